/*
 * Keeps the project's name, explanation and Comm value on the top tree node and writes and reads
 * them as one Project element with three child elements. None of the nodes below it are written
 * here.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// The project (top node of the tree).
    /// </summary>
    public class CustomizableLogicProjectNode : CustomizableLogicTreeNode
    {
        public const string XML_TAG_PROJECT = "Project";

        private string m_strProjectName = string.Empty;
        private string m_strExplanation = string.Empty;

        public CustomizableLogicProjectNode() : base()
        {
        }

        public string ProjectName
        {
            get { return m_strProjectName; }
            // Null becomes an empty string, so the value written to XML is never null.
            set { m_strProjectName = value ?? string.Empty; }
        }

        public string Explanation
        {
            get { return m_strExplanation; }
            set { m_strExplanation = value ?? string.Empty; }
        }

        public override CustomizableLogicTreeView.Images ImageType
        {
            get { return this.IsLocked ? CustomizableLogicTreeView.Images.FolderLocked : CustomizableLogicTreeView.Images.Folder; }
        }

        public void WriteXml(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(XML_TAG_PROJECT);
            xmlWriter.WriteElementString("Name", m_strProjectName);
            xmlWriter.WriteElementString("Explanation", m_strExplanation);
            xmlWriter.WriteElementString("Comm", this.Comm);
            xmlWriter.WriteEndElement();
        }

        public void ReadXml(XmlReader xmlReader)
        {
            ReadChildElements(xmlReader, ReadXmlElement);
        }

        private void ReadXmlElement(XmlReader xmlReader)
        {
            // Elements other than Name, Explanation and Comm are skipped; a value whose element is
            // missing keeps what it held before.
            switch (xmlReader.Name) {
                // The Name element fills ProjectName, not the node's Text.
                case "Name": m_strProjectName = xmlReader.ReadElementString(); break;
                case "Explanation": m_strExplanation = xmlReader.ReadElementString(); break;
                case "Comm": this.Comm = xmlReader.ReadElementString(); break;
                default: xmlReader.Skip(); break;
            }
        }
    }
}
