/*
 * Represents one program as an XML-backed tree node that adds an execution priority to the base
 * node's data. The priority is written after the base elements and read back when a Priority
 * element is found. It is then recomputed after reading, so the program sorts after its siblings
 * under the program folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// A program of the project.
    /// </summary>
    public class CustomizableLogicProgramNode : CustomizableLogicXmlNode
    {
        public const string XML_TAG_PROGRAM = "Program";
        private const string XML_TAG_PRIORITY = "Priority";

        /// <summary>
        /// Stays 0 until set; the program folder and the priority dialog give values from 1 upward.
        /// </summary>
        private int m_nPriority = 0;

        public CustomizableLogicProgramNode() : base()
        {
        }

        public override string XmlTag
        {
            get { return XML_TAG_PROGRAM; }
        }

        public string ProgramName
        {
            get { return this.Text; }
            // Going through this setter also resets the relative path, which assigning Text
            // directly does not do here.
            set
            {
                this.Text = value;
                this.ResetRelativePath();
            }
        }

        /// <summary>
        /// Execution priority (1 = first).
        /// </summary>
        public int Priority
        {
            get { return m_nPriority; }
            set { m_nPriority = value; }
        }

        public override CustomizableLogicTreeView.Images ImageType
        {
            get { return CustomizableLogicTreeView.Images.Program; }
        }

        /// <summary>
        /// Every function block node below this program.
        /// </summary>
        public List<CustomizableLogicFunctionBlockNode> GetFunctionBlockNodeList()
        {
            List<CustomizableLogicFunctionBlockNode> list = new List<CustomizableLogicFunctionBlockNode>();
            // GetChildNodeList(true) is asked for all children, and only the function block nodes
            // among them are kept.
            foreach (CustomizableLogicXmlNode node in GetChildNodeList(true)) {
                CustomizableLogicFunctionBlockNode fbNode = node as CustomizableLogicFunctionBlockNode;
                if (fbNode != null) {
                    list.Add(fbNode);
                }
            }
            return list;
        }

        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            base.WriteXmlElement(xmlWriter);
            xmlWriter.WriteElementString(XML_TAG_PRIORITY, m_nPriority.ToString());
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            if (xmlReader.Name == XML_TAG_PRIORITY) {
                int n;
                // A non-numeric value leaves the current priority unchanged.
                if (int.TryParse(xmlReader.ReadElementString(), out n)) {
                    m_nPriority = n;
                }
            } else {
                base.ReadXmlElement(xmlReader);
            }
        }

        /// <summary>
        /// A program read from the clipboard runs after the programs already there.
        /// </summary>
        protected override void OnAfterReadXml()
        {
            CustomizableLogicProgramMainNode main = this.Parent as CustomizableLogicProgramMainNode;
            if (main != null) {
                // The value read from XML is replaced: the program takes the highest priority
                // among its siblings plus one, so siblings at 1 and 3 make it 4. Outside the
                // program folder the priority is left as it is.
                int nMax = 0;
                foreach (CustomizableLogicProgramNode node in main.GetProgramList()) {
                    if (node != this && node.Priority > nMax) {
                        nMax = node.Priority;
                    }
                }
                m_nPriority = nMax + 1;
            }
            base.OnAfterReadXml();
        }

        protected override List<string> GetDebugToolTipTextList()
        {
            List<string> list = base.GetDebugToolTipTextList();
            list.Add(string.Format("Priority: {0}", m_nPriority));
            return list;
        }
    }
}
