/*
 * Monitor function code list that gives the base list class its container tag, its two hidden-code
 * tags and the child element tag of CustomizableLogicSymbolMonitorFunctionCode.
 */
namespace ALRIRIO
{
    public class CustomizableLogicSymbolMonitorFunctionCodeList : CustomizableLogicSymbolFunctionCodeList<CustomizableLogicSymbolMonitorFunctionCode>
    {
        public const string XML_TAG_MONITOR_FUNCTION_CODES = @"MonitorFunctionCodes";
        public const string XML_TAG_MONITOR_HIDDEN1_CODES = @"MonitorHidden1Codes";
        public const string XML_TAG_MONITOR_HIDDEN2_CODES = @"MonitorHidden2Codes";

        protected override string XmlTag
        {
            get { return XML_TAG_MONITOR_FUNCTION_CODES; }
        }

        protected override string[] XmlHiddenTag
        {
            get { return m_xmlHiddenTag; }
        }

        protected override string ChildXmlTag
        {
            get { return CustomizableLogicSymbolMonitorFunctionCode.XML_TAG_MONITOR_FUNCTION_CODE; }
        }

        /// <summary>
        /// Kept per instance; the XmlHiddenTag getter returns this same array, Hidden1 first, on
        /// every call.
        /// </summary>
        private string[] m_xmlHiddenTag = new string[] { XML_TAG_MONITOR_HIDDEN1_CODES, XML_TAG_MONITOR_HIDDEN2_CODES }; 
    }
}
