/*
 * Base for tree nodes that are saved as XML elements holding a name, an explanation, an optional
 * Layout element and a Children element with nested nodes. A node's layout lives in one of two
 * places. While no tab page exists, it is raw Layout XML text in LayoutXml. Once ReadLayout has
 * created a tab page and parsed the text into it, the text is dropped. Writing follows the same
 * split: it takes the layout from the tab page when there is one and otherwise copies the kept
 * text unchanged. Reading creates one child per matching element through CreateChildNode, recurses
 * into it, and calls OnAfterReadXml on each child once its subtree is read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// A tree node that is saved as XML with its layout: programs and function blocks.
    /// The layout (the drawing of its tab page) is kept as XML text while no tab page holds it.
    /// </summary>
    public abstract class CustomizableLogicXmlNode : CustomizableLogicTreeNode, ICustomizableLogicXmlNodeParent
    {
        /// <summary>
        /// ReadXmlElement switches on these same names and skips any other element, so a renamed
        /// tag would cause that element in already saved files to be skipped.
        /// </summary>
        public const string XML_TAG_NAME = "Name";
        public const string XML_TAG_EXPLANATION = "Explanation";
        public const string XML_TAG_LAYOUT = "Layout";
        public const string XML_TAG_CHILDREN = "Children";

        /// <summary>
        /// Holds the whole Layout element, including its own tag, as returned by ReadOuterXml. This
        /// lets WriteLayoutXml write it back raw. It is null when nothing is kept.
        /// </summary>
        private string m_strLayoutXml = null;
        /// <summary>
        /// Set once the kept text has been parsed into a tab page, and cleared again whenever a new
        /// Layout element is read.
        /// </summary>
        private bool m_bLayoutReaded = false;
        private string m_strExplanation = string.Empty;

        protected CustomizableLogicXmlNode() : base()
        {
        }

        /// <summary>
        /// Tag of the element that holds this node.
        /// </summary>
        public abstract string XmlTag { get; }

        /// <summary>
        /// Child elements whose tag differs from this one are skipped by ReadChildXml.
        /// </summary>
        public virtual string ChildXmlTag
        {
            get { return CustomizableLogicFunctionBlockNode.XML_TAG_FUNCTION_BLOCK; }
        }

        public CustomizableLogicTreeNode Instance
        {
            get { return this; }
        }

        public virtual string Explanation
        {
            get { return m_strExplanation; }
            // Null becomes empty, so WriteXmlElement always writes an Explanation element.
            set { m_strExplanation = value ?? string.Empty; }
        }

        public bool IsLayoutReaded
        {
            // An existing tab page counts as read even if the flag was never set.
            get { return m_bLayoutReaded || this.CustomizableLogicTabPage != null; }
        }

        /// <summary>
        /// The layout XML kept for a node whose tab page has not read it yet (null when none).
        /// </summary>
        public string LayoutXml
        {
            get { return m_strLayoutXml; }
            set { m_strLayoutXml = value; }
        }

        public void SetLayoutReaded(bool bReaded)
        {
            m_bLayoutReaded = bReaded;
        }

        public override bool CanOpenProgram()
        {
            return !this.IsAncestorLocked;
        }

        public virtual CustomizableLogicXmlNode CreateChildNode()
        {
            return new CustomizableLogicLocalFbNode();
        }

        public List<CustomizableLogicXmlNode> GetChildNodeList(bool bGetAllChildren)
        {
            return CollectChildNodeList(this, bGetAllChildren);
        }

        /// <summary>
        /// Collects depth first in tree order. With bGetAllChildren, each child is followed by its
        /// own descendants: for children B (holding C) and D, the result is B, C, D. Tree nodes of
        /// other types are skipped together with their subtrees, and the parent itself is never
        /// included.
        /// </summary>
        internal static List<CustomizableLogicXmlNode> CollectChildNodeList(TreeNode parent, bool bGetAllChildren)
        {
            List<CustomizableLogicXmlNode> list = new List<CustomizableLogicXmlNode>();
            foreach (TreeNode node in parent.Nodes) {
                CustomizableLogicXmlNode xmlNode = node as CustomizableLogicXmlNode;
                if (xmlNode == null) {
                    continue;
                }
                list.Add(xmlNode);
                if (bGetAllChildren) {
                    list.AddRange(CollectChildNodeList(xmlNode, true));
                }
            }
            return list;
        }

        /// <summary>
        /// Makes the node's tab page (without showing it) and reads the kept layout into it.
        /// </summary>
        public virtual bool ReadLayout()
        {
            // Returns at once when already read, so repeated calls do not rebuild the tab page.
            if (this.IsLayoutReaded)
            {
                return true;
            }
            CustomizableLogicTreeView treeView = this.CustomizableLogicTreeView;
            if (treeView == null || treeView.CustomizableLogicTabControl == null)
            {
                return false;
            }
            // Any exception while creating the page or parsing the layout is reported as false,
            // without clearing the kept text or setting the flag.
            try {
                CustomizableLogicTabPage tabPage = treeView.CustomizableLogicTabControl.CreateTabPage(this);
                if (tabPage == null) {
                    return false;
                }
                if (!string.IsNullOrEmpty(m_strLayoutXml)) {
                    // MoveToContent places the reader on the Layout element itself, which the tab
                    // page then reads.
                    using (XmlReader xmlReader = XmlReader.Create(new StringReader(m_strLayoutXml))) {
                        xmlReader.MoveToContent();
                        tabPage.ReadLayoutXml(xmlReader);
                    }
                }
                // From here on, the tab page is the one source of the layout, and WriteLayoutXml
                // takes it from there.
                m_strLayoutXml = null;
                m_bLayoutReaded = true;
                return true;
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Opens the node in the tab control.
        /// </summary>
        public bool Open()
        {
            CustomizableLogicTreeView treeView = this.CustomizableLogicTreeView;
            if (treeView == null || treeView.CustomizableLogicTabControl == null)
            {
                return false;
            }
            // The layout is read into the tab page before OpenProgram, and success is judged by
            // whether a tab page exists afterwards.
            if (!this.ReadLayout())
            {
                return false;
            }
            treeView.CustomizableLogicTabControl.OpenProgram(this);
            return this.CustomizableLogicTabPage != null;
        }

        /// <summary>
        /// The XML of this node with its layout and its children (used for copy and paste, master
        /// FB files and export).
        /// </summary>
        public StringBuilder GetLayoutXml()
        {
            // Indented and without an XML declaration, so the text can be pasted or wrapped in
            // another root element.
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Indent = true;
            using (XmlWriter xmlWriter = XmlWriter.Create(sb, settings)) {
                WriteXml(xmlWriter, true);
            }
            return sb;
        }

        /// <summary>
        /// Without the layout, only the name, explanation and children are written.
        /// </summary>
        public void WriteXml(XmlWriter xmlWriter)
        {
            WriteXml(xmlWriter, false);
        }

        public virtual void WriteXml(XmlWriter xmlWriter, bool bWithLayout)
        {
            // The order is name, explanation, optional Layout, then Children. ReadXmlElement
            // accepts any order because it switches on each element's name.
            xmlWriter.WriteStartElement(this.XmlTag);
            WriteXmlElement(xmlWriter);
            if (bWithLayout)
            {
                WriteLayoutXml(xmlWriter);
            }
            // Only direct children are listed here; each child writes its own subtree, so every
            // node is written exactly once.
            List<CustomizableLogicXmlNode> children = GetChildNodeList(false);
            if (children.Count > 0) {
                xmlWriter.WriteStartElement(XML_TAG_CHILDREN);
                foreach (CustomizableLogicXmlNode child in children) {
                    child.WriteXml(xmlWriter, bWithLayout);
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        protected virtual void WriteXmlElement(XmlWriter xmlWriter)
        {
            xmlWriter.WriteElementString(XML_TAG_NAME, this.Text);
            xmlWriter.WriteElementString(XML_TAG_EXPLANATION, this.Explanation);
        }

        /// <summary>
        /// The Layout element of this node alone (null when it has none).
        /// </summary>
        public string GetOwnLayoutXml()
        {
            // Without a tab page, the kept text is returned as is, possibly null. Otherwise the
            // layout is written fresh from the tab page.
            if (this.CustomizableLogicTabPage == null)
            {
                return m_strLayoutXml;
            }
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            using (XmlWriter xmlWriter = XmlWriter.Create(sb, settings)) {
                WriteLayoutXml(xmlWriter);
            }
            return sb.ToString();
        }

        protected void WriteLayoutXml(XmlWriter xmlWriter)
        {
            if (this.CustomizableLogicTabPage != null) {
                xmlWriter.WriteStartElement(XML_TAG_LAYOUT);
                this.CustomizableLogicTabPage.WriteLayoutXml(xmlWriter);
                xmlWriter.WriteEndElement();
            } else if (!string.IsNullOrEmpty(m_strLayoutXml)) {
                // The kept text already contains the Layout tag, so no element is opened here, and
                // WriteRaw writes it without checking it.
                xmlWriter.WriteRaw(m_strLayoutXml);
            }
        }

        public virtual void ReadXml(XmlReader xmlReader)
        {
            ReadChildElements(xmlReader, ReadXmlElement);
        }

        protected virtual void ReadXmlElement(XmlReader xmlReader)
        {
            // Every case consumes the element it is on (ReadElementString, ReadOuterXml, Skip or
            // the nested read), which leaves the reader at the next sibling. Unknown tags are
            // skipped together with their content.
            switch (xmlReader.Name) {
                case XML_TAG_NAME:
                    this.Text = xmlReader.ReadElementString();
                    break;
                case XML_TAG_EXPLANATION:
                    this.Explanation = xmlReader.ReadElementString();
                    break;
                case XML_TAG_LAYOUT:
                    // The layout is not parsed here. It is kept as text until ReadLayout, and the
                    // flag is cleared so the new text counts as unread.
                    m_strLayoutXml = xmlReader.ReadOuterXml();
                    m_bLayoutReaded = false;
                    break;
                case XML_TAG_CHILDREN:
                    ReadChildElements(xmlReader, ReadChildXml);
                    break;
                default:
                    xmlReader.Skip();
                    break;
            }
        }

        private void ReadChildXml(XmlReader xmlReader)
        {
            // An element of another kind is skipped whole. For example, a program element under a
            // node whose ChildXmlTag is the function block tag is ignored.
            if (xmlReader.Name != this.ChildXmlTag) {
                xmlReader.Skip();
                return;
            }
            CustomizableLogicXmlNode child = CreateChildNode();
            // The child is added to the tree before it is read, so it already has its tree view
            // while reading and in OnAfterReadXml.
            this.AddNode(child);
            child.ReadXml(xmlReader);
            // Runs after the child's subtree is read, and the grandchildren's calls happen inside
            // child.ReadXml, so this post-processing goes bottom up.
            child.OnAfterReadXml();
        }

        /// <summary>
        /// Called after the node and its children were read from XML.
        /// </summary>
        protected virtual void OnAfterReadXml()
        {
            this.ResetRelativePath();
            // The layout is parsed at once only when IsReadTabLayoutFromXml agrees. Otherwise it
            // stays as text until ReadLayout or Open.
            if (this.LayoutXml != null && IsReadTabLayoutFromXml())
            {
                ReadLayout();
            }
        }

        /// <summary>
        /// Reads one node element from source as the last child of parent.
        /// </summary>
        public static bool ReadFromXml(ICustomizableLogicXmlNodeParent parent, StringBuilder source)
        {
            if (parent == null || source == null)
            {
                return false;
            }
            try {
                // A program pasted as a function block (or the other way round) is read from the
                // element of the other kind: name, explanation, layout and children carry over.
                string strTag = parent.ChildXmlTag;
                // For a parent whose ChildXmlTag is the function block tag, the other tag is the
                // program tag, and the reverse.
                string strOtherTag = strTag == CustomizableLogicProgramNode.XML_TAG_PROGRAM ? CustomizableLogicFunctionBlockNode.XML_TAG_FUNCTION_BLOCK : CustomizableLogicProgramNode.XML_TAG_PROGRAM;
                using (XmlReader xmlReader = XmlReader.Create(new StringReader(source.ToString()))) {
                    xmlReader.MoveToContent();
                    // The source is a node element of either kind, or a file whose root wraps one.
                    if (xmlReader.Name != strTag && xmlReader.Name != strOtherTag && !xmlReader.ReadToFollowing(strTag)) {
                        return false;
                    }
                    CustomizableLogicXmlNode child = parent.CreateChildNode();
                    if (child == null) {
                        return false;
                    }
                    // As in ReadChildXml, the child is attached before its content is read.
                    parent.Instance.AddNode(child);
                    child.ReadXml(xmlReader);
                    child.OnAfterReadXml();
                    child.UpdateImage();
                    return true;
                }
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Writes the node with its layout into a file (encrypted when the extension says so).
        /// </summary>
        public bool SaveAsXmlFile(string strFilePath, string strRootTag)
        {
            try {
                // The file type, and with it the encrypted or plain path, is decided from the file
                // path.
                CustomizableLogicDef.FileTypes eFileType = CustomizableLogicFunc.GetFileType(strFilePath);
                if (eFileType == CustomizableLogicDef.FileTypes.EncriptedFb || eFileType == CustomizableLogicDef.FileTypes.EncriptedProject) {
                    using (CustomizableLogicEncriptedXmlWriter encriptedXml = new CustomizableLogicEncriptedXmlWriter())
                    using (XmlTextWriter xmlWriter = encriptedXml.CreateXmlWriter(strRootTag)) {
                        WriteXml(xmlWriter, true);
                        return encriptedXml.Save(strFilePath);
                    }
                }
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                // UTF-8 without a byte order mark.
                settings.Encoding = new UTF8Encoding(false);
                using (XmlWriter xmlWriter = XmlWriter.Create(strFilePath, settings)) {
                    xmlWriter.WriteStartDocument();
                    // The node element is wrapped in strRootTag. ReadFromXml can unwrap such a
                    // file by searching forward for the child tag.
                    xmlWriter.WriteStartElement(strRootTag);
                    WriteXml(xmlWriter, true);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                }
                // Any exception during writing is reported as false.
                return true;
            } catch (Exception) {
                return false;
            }
        }

        public override void OnTreeViewClear()
        {
            base.OnTreeViewClear();
        }

        protected override List<string> GetDebugToolTipTextList()
        {
            List<string> list = base.GetDebugToolTipTextList();
            // The debug tooltip adds the relative path and the layout read state.
            list.Add(string.Format("RelativePath: {0}", this.RelativePath));
            list.Add(string.Format("LayoutReaded: {0}", this.IsLayoutReaded));
            return list;
        }
    }
}
