/*
 * Maps class names to new activity instances for the general factory. GFClassList reports the
 * single supported name, and CreateObject builds a new NovelQANonUniformityTableActivity for it
 * and returns null for any other name.
 */
using NovelGeneralCreatorNS;
using NovelGeneralActivity;

namespace NovelQANonUniformityTableActivityNS
{

    internal class NovelGFCreator : INovelGeneralCreator
    {
        private string[] SupportClassNames =
        {
           "NovelQANonUniformityTableActivity"
        };

        public string[] GFClassList
        {
            get
            {
                return SupportClassNames;
            }
            // Assignments are ignored, so the list stays fixed.
            set
            {
            }
        }

        public object CreateObject(string strClassName)
        {
            object obj = null;
            switch (strClassName)
            {
                case "NovelQANonUniformityTableActivity":
                    obj = new NovelQANonUniformityTableActivity();
                    break;
            }

            return obj;
        }
    }
}
