// Stand-in for the host platform's configuration: reads the system configuration XML beside the
// application.
using System;
using System.IO;
using System.Xml;

namespace NovelMedicalPlatformConfigNS
{
    public class NovelMedicalPlatformConfig
    {
        private static NovelMedicalPlatformConfig m_instance = null;
        private readonly XmlDocument m_xmlSystemConfig = new XmlDocument();

        private NovelMedicalPlatformConfig()
        {
            m_xmlSystemConfig.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemConfig.xml"));
        }

        public static NovelMedicalPlatformConfig Instance()
        {
            if (m_instance == null)
            {
                m_instance = new NovelMedicalPlatformConfig();
            }
            return m_instance;
        }

        /// <summary>
        /// strPath names the elements from the root, separated by '\'. Returns null when the
        /// element or the attribute is missing.
        /// </summary>
        public string GetAttributeValue(string strPath, string strAttribute)
        {
            XmlElement element = m_xmlSystemConfig.SelectSingleNode("/" + strPath.Replace('\\', '/')) as XmlElement;
            if (element == null || !element.HasAttribute(strAttribute))
            {
                return null;
            }
            return element.GetAttribute(strAttribute);
        }
    }
}
