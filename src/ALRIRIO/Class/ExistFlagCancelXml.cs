/*
 * Loads a per-model table that maps function-code names to cancel flags. The constructor finds the
 * XML file's name in XLoader.ini under the startup folder and, if that file exists, walks it with
 * CommonParts.XmlLoopReader.ReadXmlElement. ReadBaseFile descends into CancelDef elements,
 * ReadBaseChild builds one entry per child, and ReadCancel fills that entry's name and flag.
 * TryGetCancelFlag then answers lookups from the resulting dictionary.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using ALRIRIO;


namespace ALRIRIO.Class
{
    public class ExistFlagCancelXml
    {
        public class ExistFlagCancel
        {
            private string m_strFunctionCodeName = "";
            private byte m_byCancelFlag = 0;

            public string FunctionCodeName
            {
                get { return m_strFunctionCodeName; }
                set { m_strFunctionCodeName = value; }
            }

            public byte CancelFlag
            {
                get { return m_byCancelFlag; }
                set { m_byCancelFlag = value; }
            }
    }

        private const string INI_XLOADER_PATH = "XLoader.ini";                                  //ローダー情報ファイル
        private const string INI_SECTION_KISYUINF = "KISYUINF";
        private const string INI_KEY_KISYUALARMFILE = "KisyuInf{0}_CancelFileName";

        private const string INI_ELEMENT_CANCELDEF = "CancelDef";
        private const string INI_ELEMENT_FUNCTIONCODE = "FunctionCode";
        private const string INI_ELEMENT_FUNCTIONCODENAME = "FunctionCodeName";
        private const string INI_ELEMENT_CANCELFLAG = "CancelFlag";


        private Dictionary<string, byte> m_dicExistFlagCancel = new Dictionary<string, byte>();
        /// <summary>
        /// Shared by ReadBaseChild and ReadCancel: ReadBaseChild replaces it before the subtree is
        /// read and ReadCancel writes into it, so the entry can be added only after the subtree
        /// callbacks finish.
        /// </summary>
        private ExistFlagCancel m_clsExistFlagCancel;

        public ExistFlagCancelXml(int nKisyu)
        {
            CIniReadCustom inireadCustom = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            string strSection = INI_SECTION_KISYUINF;
            // For nKisyu 3 the key is "KisyuInf3_CancelFileName"; the value read there is combined
            // with the startup folder.
            string strKey = string.Format(INI_KEY_KISYUALARMFILE, nKisyu);
            string strPath = Path.Combine(Application.StartupPath, inireadCustom.GetIniString(strSection, strKey));
            // When the file does not exist, the dictionary stays empty and every lookup returns
            // false.
            if (File.Exists(strPath))
            {
                CommonParts.XmlLoopReader.ReadXmlElement(new XmlTextReader(strPath) { XmlResolver = null }, ReadBaseFile);
            }
        }

        private void ReadBaseFile(XmlReader xmlReader)
        {
            if (xmlReader.Name == INI_ELEMENT_CANCELDEF)
            {
                CommonParts.XmlLoopReader.ReadXmlElement(xmlReader, ReadBaseChild);
            }
        }

        private void ReadBaseChild(XmlReader xmlReader)
        {
            m_clsExistFlagCancel = new ExistFlagCancel();

            if (xmlReader.Name == INI_ELEMENT_FUNCTIONCODE)
            {
                using (XmlReader xmlChild = xmlReader.ReadSubtree())
                {
                    CommonParts.XmlLoopReader.ReadXmlElement(xmlChild, ReadCancel);
                }
            }

            // An entry is added for each child reached here, also for children other than
            // FunctionCode, which add "" with flag 0; Dictionary.Add throws on a repeated name.
            m_dicExistFlagCancel.Add(m_clsExistFlagCancel.FunctionCodeName, m_clsExistFlagCancel.CancelFlag);
        }

        private void ReadCancel(XmlReader xmlReader)
        {
            switch (xmlReader.Name)
            {
                case INI_ELEMENT_FUNCTIONCODENAME:
                    m_clsExistFlagCancel.FunctionCodeName = xmlReader.ReadElementString();
                    break;
                case INI_ELEMENT_CANCELFLAG:
                    byte byCancelFlag = 0;
                    // A flag that is not a whole number from 0 to 255 leaves the flag at 0.
                    if (byte.TryParse(xmlReader.ReadElementString(), out byCancelFlag))
                    {
                        m_clsExistFlagCancel.CancelFlag = byCancelFlag;
                    }
                    break;
            }
        }

        public bool TryGetCancelFlag(string strFunctionCode, out byte byCancelFlag)
        {
            if (m_dicExistFlagCancel.ContainsKey(strFunctionCode))
            {
                byCancelFlag = m_dicExistFlagCancel[strFunctionCode];
                return true;
            }
            else
            {
                // A missing code yields false with the flag set to 0.
                byCancelFlag = 0;
                return false;
            }
        }
    }
}
