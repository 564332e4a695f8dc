/*
 * A folder node that holds function block nodes and keeps a running number for naming new blocks.
 * The number is saved as an attribute of the folder's XML element and read back before the
 * children. Each child element whose tag matches is created by the subclass's CreateChildNode,
 * added to the folder, then filled from the XML; other elements are skipped. GetFunctionBlockList
 * collects the blocks returned by GetChildNodeList(true) into a dictionary keyed by name.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// A folder of function blocks (local or master).
    /// </summary>
    public abstract class CustomizableLogicFunctionBlockRootNode : CustomizableLogicTreeNode, ICustomizableLogicXmlNodeParent
    {
        public const string XML_TAG_FUNCTION_BLOCKS = "FunctionBlocks";

        /// <summary>
        /// Starts at 0; DefaultChildName and the property dialog treat any value below 1 as 1, so
        /// the first name proposed is FB1.
        /// </summary>
        private int m_nNextChildNo = 0;

        protected CustomizableLogicFunctionBlockRootNode() : base()
        {
        }

        public CustomizableLogicTreeNode Instance
        {
            get { return this; }
        }

        public string ChildXmlTag
        {
            get { return CustomizableLogicFunctionBlockNode.XML_TAG_FUNCTION_BLOCK; }
        }

        public abstract CustomizableLogicXmlNode CreateChildNode();

        public List<CustomizableLogicXmlNode> GetChildNodeList(bool bGetAllChildren)
        {
            return CustomizableLogicXmlNode.CollectChildNodeList(this, bGetAllChildren);
        }

        /// <summary>
        /// Number used to name the next new block ("FB{n}").
        /// </summary>
        public int NextChildNo
        {
            get { return m_nNextChildNo; }
        }

        public string DefaultChildName
        {
            get { return string.Format("FB{0}", Math.Max(1, m_nNextChildNo)); }
        }

        public void MoveNextChildNo()
        {
            // Not bounded here; UndoChildNo steps it back but never below 0.
            m_nNextChildNo++;
        }

        public void UndoChildNo()
        {
            if (m_nNextChildNo > 0)
            {
                m_nNextChildNo--;
            }
        }

        /// <summary>
        /// The blocks in the folder by name (upper-cased when bUpperCase).
        /// </summary>
        public Dictionary<string, CustomizableLogicFunctionBlockNode> GetFunctionBlockList(bool bUpperCase, bool bWithoutMasterFbReference)
        {
            Dictionary<string, CustomizableLogicFunctionBlockNode> dictionary = new Dictionary<string, CustomizableLogicFunctionBlockNode>();
            foreach (CustomizableLogicXmlNode node in GetChildNodeList(true)) {
                CustomizableLogicFunctionBlockNode fbNode = node as CustomizableLogicFunctionBlockNode;
                if (fbNode == null) {
                    continue;
                }
                // When asked, master FB nodes that are references are left out; templates are
                // kept.
                if (bWithoutMasterFbReference && fbNode is CustomizableLogicMasterFbNode && !(fbNode as CustomizableLogicMasterFbNode).IsTemplate) {
                    continue;
                }
                // With bUpperCase, names that differ only in letter case share one key; on a
                // duplicate key the first block found is kept and later ones are dropped.
                string strKey = bUpperCase ? fbNode.FunctionBlockName.ToUpper() : fbNode.FunctionBlockName;
                if (!dictionary.ContainsKey(strKey)) {
                    dictionary.Add(strKey, fbNode);
                }
            }
            return dictionary;
        }

        public override CustomizableLogicTreeView.Images ImageType
        {
            get { return CustomizableLogicTreeView.Images.Folder; }
        }

        public void WriteXml(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(XML_TAG_FUNCTION_BLOCKS);
            // Written as an attribute of the start element, so ReadXml can read it before it
            // reaches any child.
            xmlWriter.WriteAttributeString("NextChildNo", m_nNextChildNo.ToString());
            foreach (CustomizableLogicXmlNode node in GetChildNodeList(false))
            {
                node.WriteXml(xmlWriter);
            }
            xmlWriter.WriteEndElement();
        }

        public void ReadXml(XmlReader xmlReader)
        {
            int n;
            // A missing or unreadable attribute leaves the current number unchanged.
            if (int.TryParse(xmlReader.GetAttribute("NextChildNo"), out n))
            {
                m_nNextChildNo = n;
            }
            ReadChildElements(xmlReader, ReadChildXml);
        }

        private void ReadChildXml(XmlReader xmlReader)
        {
            if (xmlReader.Name != ChildXmlTag) {
                // Unknown elements are skipped together with their content.
                xmlReader.Skip();
                return;
            }
            CustomizableLogicXmlNode child = CreateChildNode();
            // The child is added to the folder before its XML is read, and its relative path and
            // image are refreshed only after the read has filled it in.
            this.AddNode(child);
            child.ReadXml(xmlReader);
            child.ResetRelativePath();
            child.UpdateImage();
        }
    }
}
