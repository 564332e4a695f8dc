/*
 * Write-side symbol function code that also carries a 16-bit value, saved as a Value element after
 * Code.
 */
using System;
using System.Xml;

namespace ALRIRIO
{
    public class CustomizableLogicSymbolWriteFunctionCode : CustomizableLogicSymbolFunctionCode
    {
        public const string XML_TAG_WRITE_FUNCTION_CODE = @"WriteFunctionCode";

        private const string XML_TAG_VALUE = @"Value";

        private UInt16 m_usValue;

        public UInt16 Value
        {
            get { return m_usValue; }
            set { m_usValue = value; }
        }

        public override void WriteXmlElement(XmlWriter xmlWriter)
        {
            base.WriteXmlElement(xmlWriter);
            // Saved in decimal while ToString shows hex, so 300 is written as 300 and shown as
            // 0x012C.
            xmlWriter.WriteElementString(XML_TAG_VALUE, m_usValue.ToString());
        }

        public override string ToString()
        {
            return string.Format("Code: {0} / Value: 0x{1:X4}", m_strCode, m_usValue);
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            // Value is read here and every other element goes to the base class, which reads Code.
            if (xmlReader.Name == XML_TAG_VALUE)
            {
                m_usValue = ConversionFunc.parse(xmlReader.ReadElementString(), (UInt16)0);
                return;
            }
            base.ReadXmlElement(xmlReader);
        }
    }
}
