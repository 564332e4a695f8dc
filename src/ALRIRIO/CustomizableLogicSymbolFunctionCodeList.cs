using System.Collections.Generic;
using System.Xml;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// The function codes a symbol writes or monitors, saved as a group element of the layout.
    /// </summary>
    public abstract class CustomizableLogicSymbolFunctionCodeList<T> : List<T> where T : CustomizableLogicSymbolFunctionCode, new()
    {
        /// <summary>Group element name.</summary>
        protected abstract string XmlTag { get; }

        /// <summary>Group element names for the hidden symbols (by index).</summary>
        protected abstract string[] XmlHiddenTag { get; }

        /// <summary>Element name of one entry.</summary>
        protected abstract string ChildXmlTag { get; }

        /// <summary>The group element name.</summary>
        public string GroupXmlTag
        {
            get { return XmlTag; }
        }

        /// <summary>Empties the list and adds nCount empty entries.</summary>
        public void Clear(int nCount)
        {
            Clear();
            for (int i = 0; i < nCount; i++)
            {
                Add(new T());
            }
        }

        /// <summary>Writes the list as its group element (nothing when empty).</summary>
        public void WriteXml(XmlWriter xmlWriter)
        {
            WriteXml(xmlWriter, XmlTag);
        }

        /// <summary>Writes the list under the hidden-symbol group element of the index.</summary>
        public void WriteHiddenXml(XmlWriter xmlWriter, int nIndex)
        {
            string[] tags = XmlHiddenTag;
            if (tags == null || nIndex < 0 || nIndex >= tags.Length)
            {
                return;
            }
            WriteXml(xmlWriter, tags[nIndex]);
        }

        private void WriteXml(XmlWriter xmlWriter, string strTag)
        {
            if (this.Count == 0)
            {
                return;
            }
            xmlWriter.WriteStartElement(strTag);
            foreach (T item in this)
            {
                xmlWriter.WriteStartElement(ChildXmlTag);
                item.WriteXmlElement(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>Reads the entries of the group element the reader stands on (whatever its name).</summary>
        public void ReadXml(XmlReader xmlReader)
        {
            this.Clear();
            XmlLoopReader.ReadXmlElement(xmlReader, ReadChildXml);
        }

        /// <summary>True when the element name is this list's group element.</summary>
        public bool IsXmlTag(string strName)
        {
            return strName == XmlTag;
        }

        private void ReadChildXml(XmlReader xmlReader)
        {
            if (xmlReader.Name == ChildXmlTag)
            {
                T item = new T();
                item.ReadXml(xmlReader);
                Add(item);
            }
        }
    }
}
