/*
 * Base for a symbol's function code, which is saved to XML and loaded from it as a Code element.
 * IsEnabled stays false until a non-empty code is set. ReadXml passes each element to the virtual
 * ReadXmlElement, so subclasses read their own elements and hand the rest down.
 */
using System.Xml;
using CommonParts;

namespace ALRIRIO
{
    public abstract class CustomizableLogicSymbolFunctionCode
    {
        public virtual bool IsEnabled
        {
            get { return !string.IsNullOrEmpty(m_strCode); }
        }

        /*-------------------- publicメソッド --------------------*/
        /// <summary>ファンクションコード</summary>
        public string Code
        {
            get { return m_strCode; }
            // Setting null or an empty string also leaves IsEnabled false.
            set { m_strCode = value; }
        }

        /// <summary>シンボル情報を出力する</summary>
        /// <param name="xmlWriter"></param>
        public virtual void WriteXmlElement(XmlWriter xmlWriter)
        {
            xmlWriter.WriteElementString(XML_TAG_CODE, m_strCode);
        }

        /// <summary>XMLノードを読み込む</summary>
        /// <param name="xmlReader"></param>
        public void ReadXml(XmlReader xmlReader)
        {
            XmlLoopReader.ReadXmlElement(xmlReader, ReadXmlElement);
        }

        /*-------------------- protectedメソッド --------------------*/
        /// <summary>データ要素を読み込む</summary>
        /// <param name="xmlReader"></param>
        protected virtual void ReadXmlElement(XmlReader xmlReader)
        {
            // This method does not read elements with any other name.
            if (xmlReader.Name == XML_TAG_CODE)
            {
                m_strCode = xmlReader.ReadElementString();
            }
        }

        /*-------------------- フィールド --------------------*/
        protected string m_strCode = string.Empty; // ファンクションコード

        private const string XML_TAG_CODE = @"Code"; // メンバ変数 【ファンクションコード】 タグ名
    }
}
