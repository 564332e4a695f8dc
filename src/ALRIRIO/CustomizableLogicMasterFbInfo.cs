using System;
using System.IO;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// A master FB saved as a file in the master FB folder.
    /// </summary>
    public class CustomizableLogicMasterFbInfo : CustomizableLogicFunctionBlockInfo
    {
        private string m_strFilePath = string.Empty;
        private CustomizableLogicToolBoxItem m_toolBoxItem = null;

        public CustomizableLogicMasterFbInfo()
        {
        }

        public CustomizableLogicMasterFbInfo(string strFilePath)
        {
            m_strFilePath = strFilePath ?? string.Empty;
        }

        public string FilePath
        {
            get { return m_strFilePath; }
            set { m_strFilePath = value ?? string.Empty; }
        }

        public CustomizableLogicDef.FileTypes FileType
        {
            get { return CustomizableLogicFunc.GetFileType(m_strFilePath); }
        }

        /// <summary>
        /// The toolbox item that shows this master FB (null when not in the toolbox).
        /// </summary>
        public CustomizableLogicToolBoxItem ToolBoxItem
        {
            get { return m_toolBoxItem; }
            set { m_toolBoxItem = value; }
        }

        /// <summary>
        /// Reads the FB header (the first FunctionBlockInfo element) of a master FB file.
        /// Returns null when the file cannot be read.
        /// </summary>
        public static CustomizableLogicMasterFbInfo ReadHeader(string strFilePath)
        {
            try {
                System.Text.StringBuilder sb = CustomizableLogicFunc.ReadStringFromFile(strFilePath);
                if (sb == null) {
                    return null;
                }
                using (XmlReader xmlReader = XmlReader.Create(new StringReader(sb.ToString()))) {
                    if (xmlReader.ReadToFollowing(XML_TAG_INFO)) {
                        CustomizableLogicMasterFbInfo info = new CustomizableLogicMasterFbInfo(strFilePath);
                        info.ReadXml(xmlReader);
                        return info;
                    }
                }
            } catch {
            }
            return null;
        }
    }
}
