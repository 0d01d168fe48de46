// Stand-in for the host platform's path helper: the folders that the platform keeps beside the
// application.
using System;
using System.IO;

namespace NovelPathHelper
{
    public static class AlgorithmHelper
    {
        /// <summary>
        /// The folder of the algorithms' parameter templates.
        /// </summary>
        public static string AlgorithmNEMA_TemplatesPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlgorithmTemplates"); }
        }
    }
}
