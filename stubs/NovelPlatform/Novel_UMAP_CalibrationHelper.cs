// Stand-in for the host platform's UMAP calibration helper: names and places the saved uniformity
// tables and records which table is current for each head, isotope and collimator.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NovelCommControllerNS
{
    public class Novel_UMAP_CalibrationHelper
    {
        private const string CurrentUMAPListFile = "CurrentUMAP.txt";

        public string GetDET_UMAP_FileName(int nDetNum, string strIsotopeName, string strDateTime)
        {
            return string.Format("DET{0}_{1}_UMAP_{2}.cal", nDetNum, strIsotopeName, strDateTime);
        }

        /// <summary>
        /// The folder of UMAP calibration files, made when it is missing.
        /// </summary>
        public string GetDETUMAP_CaliFilePath()
        {
            string strPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Calibration", "UMAP");
            Directory.CreateDirectory(strPath);
            return strPath;
        }

        /// <summary>
        /// One line a key in the folder's list file; a save replaces the line of the same key.
        /// </summary>
        public bool SaveCurrentDET_UMAP_FileName(int nDetNum, string strIsotopeName, string strFileName, int nCollType)
        {
            string strListFile = Path.Combine(GetDETUMAP_CaliFilePath(), CurrentUMAPListFile);
            string strKey = string.Format("DET{0}_{1}_{2}=", nDetNum, strIsotopeName, nCollType);
            List<string> listLines = File.Exists(strListFile)
                ? File.ReadAllLines(strListFile).Where(strLine => !strLine.StartsWith(strKey)).ToList()
                : new List<string>();
            listLines.Add(strKey + strFileName);
            File.WriteAllLines(strListFile, listLines);
            return true;
        }
    }
}
