/*
 * Write function code list that gives the base list class its container tag, its two hidden-code
 * tags and the child element tag of CustomizableLogicSymbolWriteFunctionCode.
 */
namespace ALRIRIO
{
    public class CustomizableLogicSymbolWriteFunctionCodeList : CustomizableLogicSymbolFunctionCodeList<CustomizableLogicSymbolWriteFunctionCode>
    {
        public const string XML_TAG_WRITE_FUNCTION_CODES = @"WriteFunctionCodes";
        public const string XML_TAG_WRITE_HIDDEN1_CODES = @"WriteHidden1Codes";
        public const string XML_TAG_WRITE_HIDDEN2_CODES = @"WriteHidden2Codes";

        protected override string XmlTag
        {
            get { return XML_TAG_WRITE_FUNCTION_CODES; }
        }

        protected override string[] XmlHiddenTag
        {
            get { return m_xmlHiddenTag; }
        }

        protected override string ChildXmlTag
        {
            get { return CustomizableLogicSymbolWriteFunctionCode.XML_TAG_WRITE_FUNCTION_CODE; }
        }

        /// <summary>
        /// The XmlHiddenTag getter returns these tags in this order, first Hidden1 and then
        /// Hidden2.
        /// </summary>
        private string[] m_xmlHiddenTag = new string[] { XML_TAG_WRITE_HIDDEN1_CODES, XML_TAG_WRITE_HIDDEN2_CODES };
    }
}
