using System.Collections.Generic;
using System.IO;
using System.Xml;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// A list of catalogue entries read from XML.
    /// </summary>
    public abstract class CustomizableLogicSettingItemList<T> : List<T> where T : CustomizableLogicSettingItem
    {
        /// <summary>Makes a new, empty entry.</summary>
        protected abstract T CreateSetting();

        /// <summary>Reads the element the reader stands on as one more entry.</summary>
        public T ReadXmlChildren(XmlReader xmlReader)
        {
            T item = CreateSetting();
            item.ReadXml(xmlReader);
            Add(item);
            return item;
        }

        /// <summary>Reads every child element named strChildTag of the element the reader stands on as an entry.</summary>
        public void ReadXml(XmlReader xmlReader, string strChildTag)
        {
            XmlLoopReader.ReadXmlElement(xmlReader, delegate (XmlReader reader)
            {
                if (reader.Name == strChildTag)
                {
                    ReadXmlChildren(reader);
                }
                else
                {
                    reader.Skip();
                }
            });
        }

        /// <summary>Reads the entries named strChildTag under the root element of a file.</summary>
        public bool ReadFromFile(string strFilePath, string strChildTag)
        {
            Clear();
            if (!File.Exists(strFilePath))
            {
                return false;
            }
            using (XmlTextReader xmlReader = new XmlTextReader(strFilePath) { XmlResolver = null })
            {
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                if (xmlReader.MoveToContent() != XmlNodeType.Element)
                {
                    return false;
                }
                ReadXml(xmlReader, strChildTag);
            }
            return true;
        }
    }
}
