using System.Xml;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// An entry of a setting catalogue read from XML: each child element of the entry's element is
    /// handed to ReadXmlElement, then OnReadXmlFinished runs.
    /// </summary>
    public abstract class CustomizableLogicSettingItem
    {
        /// <summary>Reads the element the reader stands on.</summary>
        public virtual void ReadXml(XmlReader xmlReader)
        {
            XmlLoopReader.ReadXmlElement(xmlReader, ReadXmlElement);
            OnReadXmlFinished();
        }

        /// <summary>Reads one child element; unknown ones are skipped.</summary>
        protected virtual void ReadXmlElement(XmlReader xmlReader)
        {
            xmlReader.Skip();
        }

        /// <summary>Called after every child element has been read.</summary>
        protected virtual void OnReadXmlFinished()
        {
        }
    }
}
