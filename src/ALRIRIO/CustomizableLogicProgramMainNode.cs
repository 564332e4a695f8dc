/*
 * Keeps the program nodes of a project as its direct tree children and manages them. It creates
 * programs under a count limit with unique names (ignoring case), proposes default names from a
 * counter, orders programs by their Priority values and renumbers them. It also writes and reads
 * the whole set as one XML element. A new program gets the priority after the current count, so it
 * starts at the end of the run order. The name counter is saved with the XML; DefaultChildName
 * only reads it, while MoveNextChildNo and UndoChildNo move it.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// The folder of the programs.
    /// </summary>
    public class CustomizableLogicProgramMainNode : CustomizableLogicTreeNode, ICustomizableLogicXmlNodeParent
    {
        public const string XML_TAG_PROGRAMS = "Programs";

        /// <summary>
        /// Start number for default names, saved as the NextChildNo attribute; a read value below 1
        /// is treated as 1 by DefaultChildName.
        /// </summary>
        private int m_nNextChildNo = 1;

        public CustomizableLogicProgramMainNode() : base()
        {
        }

        public CustomizableLogicTreeNode Instance
        {
            get { return this; }
        }

        public string ChildXmlTag
        {
            get { return CustomizableLogicProgramNode.XML_TAG_PROGRAM; }
        }

        public CustomizableLogicXmlNode CreateChildNode()
        {
            CustomizableLogicProgramNode node = new CustomizableLogicProgramNode();
            // Counted before the node joins the tree: with three programs the new one gets
            // priority 4.
            node.Priority = GetProgramList().Count + 1;
            return node;
        }

        public List<CustomizableLogicXmlNode> GetChildNodeList(bool bGetAllChildren)
        {
            return CustomizableLogicXmlNode.CollectChildNodeList(this, bGetAllChildren);
        }

        public override CustomizableLogicTreeView.Images ImageType
        {
            get { return CustomizableLogicTreeView.Images.Folder; }
        }

        public string DefaultChildName
        {
            get
            {
                // Example: with the counter at 2 and Program2 and program3 already present,
                // Program2 and then Program3 are taken (names match ignoring case), and Program4
                // is returned. The counter itself is not changed here.
                int nNo = Math.Max(1, m_nNextChildNo);
                string strName = string.Format("Program{0}", nNo);
                while (FindChildNode(strName, null) != null) {
                    nNo++;
                    strName = string.Format("Program{0}", nNo);
                }
                return strName;
            }
        }

        public void MoveNextChildNo()
        {
            m_nNextChildNo++;
        }

        public void UndoChildNo()
        {
            if (m_nNextChildNo > 1)
            {
                m_nNextChildNo--;
            }
        }

        public bool CanCreateProgram
        {
            // A MaxNumPG of zero or less means no limit; with MaxNumPG 4 and four programs no more
            // can be created.
            get { return CustomizableLogicIni.CSTMINF.MaxNumPG <= 0 || GetProgramList().Count < CustomizableLogicIni.CSTMINF.MaxNumPG; }
        }

        public bool CanChangePriority
        {
            get { return GetProgramList().Count >= 2; }
        }

        /// <summary>
        /// The program run first (the one with the top priority).
        /// </summary>
        public CustomizableLogicProgramNode StartupProgram
        {
            get
            {
                List<CustomizableLogicProgramNode> list = GetNodeListPriorityOrder();
                return list.Count > 0 ? list[0] : null;
            }
        }

        public List<CustomizableLogicProgramNode> GetProgramList()
        {
            List<CustomizableLogicProgramNode> list = new List<CustomizableLogicProgramNode>();
            // Only direct children of the program type count, in tree order; other child nodes are
            // skipped.
            foreach (System.Windows.Forms.TreeNode node in this.Nodes) {
                if (node is CustomizableLogicProgramNode) {
                    list.Add(node as CustomizableLogicProgramNode);
                }
            }
            return list;
        }

        /// <summary>
        /// The programs by priority (ties keep the tree order).
        /// </summary>
        public List<CustomizableLogicProgramNode> GetNodeListPriorityOrder()
        {
            List<CustomizableLogicProgramNode> list = GetProgramList();
            // Each program is paired with its tree index so equal priorities fall back to that
            // index, since List.Sort alone may reorder equal elements. Example: priorities 2, 1, 2
            // at indices 0, 1, 2 give the order index 1, index 0, index 2.
            List<KeyValuePair<int, CustomizableLogicProgramNode>> ordered = new List<KeyValuePair<int, CustomizableLogicProgramNode>>();
            for (int i = 0; i < list.Count; i++)
            {
                ordered.Add(new KeyValuePair<int, CustomizableLogicProgramNode>(i, list[i]));
            }
            ordered.Sort((a, b) => {
                int n = a.Value.Priority.CompareTo(b.Value.Priority);
                return n != 0 ? n : a.Key.CompareTo(b.Key);
            });
            return ordered.ConvertAll(pair => pair.Value);
        }

        /// <summary>
        /// Gives the programs the priorities 1..n in the order of the list.
        /// </summary>
        public void SetPriorityOrder(IList<CustomizableLogicProgramNode> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Nodes are renumbered as given; whether they are children of this folder is not
                // checked.
                list[i].Priority = i + 1;
            }
        }

        public CustomizableLogicProgramNode FindChildNode(string strName, CustomizableLogicProgramNode bypass)
        {
            foreach (CustomizableLogicProgramNode node in GetProgramList()) {
                // bypass leaves one node out, so a program being renamed does not clash with its
                // own name.
                if (node != bypass && string.Compare(node.Text, strName, StringComparison.OrdinalIgnoreCase) == 0) {
                    return node;
                }
            }
            return null;
        }

        public CustomizableLogicProgramNode CreateProgram(string strProgramName)
        {
            if (!CanCreateProgram)
            {
                return null;
            }
            // A null, empty or already used name (ignoring case) gives null instead of a node, as
            // does a reached program limit.
            if (string.IsNullOrEmpty(strProgramName) || FindChildNode(strProgramName, null) != null)
            {
                return null;
            }
            CustomizableLogicProgramNode node = CreateChildNode() as CustomizableLogicProgramNode;
            node.Text = strProgramName;
            this.AddNode(node);
            node.SetLayoutReaded(true);
            return node;
        }

        public void WriteXml(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(XML_TAG_PROGRAMS);
            xmlWriter.WriteAttributeString("NextChildNo", m_nNextChildNo.ToString());
            // Programs are written in tree order, not priority order; each keeps its own Priority
            // value.
            foreach (CustomizableLogicProgramNode node in GetProgramList())
            {
                node.WriteXml(xmlWriter);
            }
            xmlWriter.WriteEndElement();
        }

        public void ReadXml(XmlReader xmlReader)
        {
            int n;
            // The attribute is read while the reader is still on the Programs start element; a
            // missing or non-numeric value keeps the current counter.
            if (int.TryParse(xmlReader.GetAttribute("NextChildNo"), out n))
            {
                m_nNextChildNo = n;
            }
            ReadChildElements(xmlReader, ReadChildXml);
        }

        private void ReadChildXml(XmlReader xmlReader)
        {
            // Elements other than Program are skipped whole.
            if (xmlReader.Name != ChildXmlTag) {
                xmlReader.Skip();
                return;
            }
            CustomizableLogicXmlNode child = CreateChildNode();
            // The node is added to the tree before it reads, so it already has this folder as its
            // parent during ReadXml.
            this.AddNode(child);
            child.ReadXml(xmlReader);
            child.ResetRelativePath();
            child.UpdateImage();
        }
    }
}
