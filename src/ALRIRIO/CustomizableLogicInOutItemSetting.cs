using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// A signal of a signal catalogue: its number, the number of its inverted form, names and type.
    /// </summary>
    public class CustomizableLogicInOutItemSetting : CustomizableLogicSettingKisyuItem
    {
        private const string XML_TAG_NO = "No";
        private const string XML_TAG_INVERSE_NO = "InverseNo";
        private const string XML_TAG_NAME = "Name";
        private const string XML_TAG_INVERSE_NAME = "InverseName";
        private const string XML_TAG_FUNCTION_TYPE = "FunctionType";
        private const string XML_TAG_NORMAL_OPEN_TEXT = "NormalOpenText";

        private readonly CustomizableLogicInOutSetting.FileTypes m_eFileType;

        public CustomizableLogicInOutItemSetting(CustomizableLogicInOutSetting.FileTypes eFileType)
        {
            m_eFileType = eFileType;
            No = string.Empty;
            InverseNo = string.Empty;
            Name = string.Empty;
            InverseName = string.Empty;
            SelectedSignalNormalOpenText = string.Empty;
            FunctionType = CustomizableLogicDef.SignalTypes.Digital;
        }

        public CustomizableLogicInOutSetting.FileTypes FileType { get { return m_eFileType; } }

        /// <summary>Signal number (normally open form).</summary>
        public string No { get; private set; }

        /// <summary>Number of the inverted (normally closed) form; empty when there is none.</summary>
        public string InverseNo { get; private set; }

        public string Name { get; private set; }

        public string InverseName { get; private set; }

        public CustomizableLogicDef.SignalTypes FunctionType { get; private set; }

        /// <summary>State text of the signal when it is "1" and normally closed.</summary>
        public string SelectedSignalNormalOpenText { get; private set; }

        /// <summary>Name of the signal in the normal or inverted form.</summary>
        public string GetSignalNameText(bool bNormalOpen)
        {
            if (!bNormalOpen)
            {
                return string.IsNullOrEmpty(InverseName) ? string.Format("{0} (NC)", Name) : InverseName;
            }
            return Name;
        }

        /// <summary>Number and name for a search result.</summary>
        public string GetSearchResultText(bool bNormalOpen)
        {
            string strNo = bNormalOpen ? No : (string.IsNullOrEmpty(InverseNo) ? No : InverseNo);
            return string.Format("{0}: {1}", strNo, GetSignalNameText(bNormalOpen));
        }

        /// <summary>Short text of an FB terminal number ("IN1", "OUT2").</summary>
        public static string GetFbInOutShortString(CustomizableLogicInOutSetting.FileTypes eFileType, int nFbInOutNo)
        {
            return string.Format(eFileType == CustomizableLogicInOutSetting.FileTypes.OutputFunction ? "OUT{0}" : "IN{0}", nFbInOutNo);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", No, Name);
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            switch (xmlReader.Name)
            {
                case XML_TAG_NO: No = xmlReader.ReadElementString().Trim(); break;
                case XML_TAG_INVERSE_NO: InverseNo = xmlReader.ReadElementString().Trim(); break;
                case XML_TAG_NAME: Name = xmlReader.ReadElementString(); break;
                case XML_TAG_INVERSE_NAME: InverseName = xmlReader.ReadElementString(); break;
                case XML_TAG_FUNCTION_TYPE: FunctionType = CustomizableLogicFunc.ToSignalType(xmlReader.ReadElementString()); break;
                case XML_TAG_NORMAL_OPEN_TEXT: SelectedSignalNormalOpenText = xmlReader.ReadElementString(); break;
                default: base.ReadXmlElement(xmlReader); break;
            }
        }
    }
}
