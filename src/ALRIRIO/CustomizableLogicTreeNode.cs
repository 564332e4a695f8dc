using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// Base of every node of the customizable logic project tree.
    /// </summary>
    public class CustomizableLogicTreeNode : System.Windows.Forms.TreeNode
    {
        private CustomizableLogicTabPage m_tabPage = null;
        private ContextMenuStrip m_childrenContextMenuStrip = null;
        private string m_strComm = string.Empty;
        private string m_strRelativePath = null;

        public CustomizableLogicTreeNode() : base()
        {
        }

        /// <summary>
        /// Context menu given to the children added through AddNode.
        /// </summary>
        public ContextMenuStrip ChidlenContextMenuStrip
        {
            get { return m_childrenContextMenuStrip; }
            set { m_childrenContextMenuStrip = value; }
        }

        /// <summary>
        /// The tab page that shows this node (null while the node has no page).
        /// </summary>
        public virtual CustomizableLogicTabPage CustomizableLogicTabPage
        {
            get { return m_tabPage; }
            set { m_tabPage = value; }
        }

        public CustomizableLogicTreeView CustomizableLogicTreeView
        {
            get { return this.TreeView as CustomizableLogicTreeView; }
        }

        public CustomizableLogicTreeNode LastChildNode
        {
            get
            {
                if (this.Nodes.Count <= 0)
                {
                    return null;
                }
                return this.Nodes[this.Nodes.Count - 1] as CustomizableLogicTreeNode;
            }
        }

        /// <summary>
        /// Makes this node the selected node of its tree view.
        /// </summary>
        public void Select()
        {
            if (this.TreeView != null)
            {
                this.TreeView.SelectedNode = this;
            }
        }

        public CustomizableLogicTreeNode ParentNode
        {
            get { return this.Parent as CustomizableLogicTreeNode; }
        }

        /// <summary>
        /// The password lock of the node (an encoded password; empty when not locked).
        /// </summary>
        public virtual string Comm
        {
            get { return m_strComm; }
            set { m_strComm = value ?? string.Empty; }
        }

        public virtual bool IsLocked
        {
            get { return !string.IsNullOrEmpty(this.Comm); }
        }

        /// <summary>
        /// True when this node or one of its ancestors is locked.
        /// </summary>
        public bool IsAncestorLocked
        {
            get
            {
                for (TreeNode node = this; node != null; node = node.Parent) {
                    CustomizableLogicTreeNode clNode = node as CustomizableLogicTreeNode;
                    if (clNode != null && clNode.IsLocked) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Path of the node below its root folder ("\Name", "\Parent\Name"), used to refer to a
        /// program or function block from the layouts.
        /// </summary>
        public virtual string RelativePath
        {
            get
            {
                if (m_strRelativePath == null)
                {
                    m_strRelativePath = MakeRelativePath();
                }
                return m_strRelativePath;
            }
        }

        public void ResetRelativePath()
        {
            m_strRelativePath = null;
            foreach (TreeNode node in this.Nodes) {
                CustomizableLogicTreeNode clNode = node as CustomizableLogicTreeNode;
                if (clNode != null) {
                    clNode.ResetRelativePath();
                }
            }
        }

        protected virtual string MakeRelativePath()
        {
            CustomizableLogicTreeNode parent = this.Parent as CustomizableLogicTreeNode;
            string strParent = (parent != null && parent is CustomizableLogicXmlNode) ? parent.RelativePath : string.Empty;
            return strParent + "\\" + this.Text;
        }

        public void AddNode(CustomizableLogicTreeNode node)
        {
            InsertNode(this.Nodes.Count, node);
        }

        public void InsertNode(int nIndex, CustomizableLogicTreeNode node)
        {
            if (node == null)
            {
                return;
            }
            if (nIndex < 0 || nIndex > this.Nodes.Count)
            {
                nIndex = this.Nodes.Count;
            }
            this.Nodes.Insert(nIndex, node);
            if (node.ContextMenuStrip == null && m_childrenContextMenuStrip != null) {
                node.ContextMenuStrip = m_childrenContextMenuStrip;
            } else if (node.ContextMenuStrip == null && node.GetType() == this.GetType()) {
                // A block nested in a block of the same kind gets the same menu.
                node.ContextMenuStrip = this.ContextMenuStrip;
            }
            node.ResetRelativePath();
            node.UpdateImage();
        }

        public virtual CustomizableLogicTreeView.Images ImageType
        {
            get { return this.IsExpanded ? CustomizableLogicTreeView.Images.FolderOpen : CustomizableLogicTreeView.Images.Folder; }
        }

        public virtual void UpdateImage()
        {
            CustomizableLogicTreeView treeView = this.CustomizableLogicTreeView;
            if (treeView == null)
            {
                return;
            }
            int nIndex = treeView.GetImageIndex(this.ImageType);
            if (nIndex >= 0) {
                this.ImageIndex = nIndex;
                this.SelectedImageIndex = nIndex;
            }
            foreach (TreeNode node in this.Nodes) {
                CustomizableLogicTreeNode clNode = node as CustomizableLogicTreeNode;
                if (clNode != null) {
                    clNode.UpdateImage();
                }
            }
        }

        public virtual bool CanOpenProgram()
        {
            return false;
        }

        /// <summary>
        /// Called on the top nodes when the tree view is cleared, to release what they hold.
        /// </summary>
        public virtual void OnTreeViewClear()
        {
            foreach (TreeNode node in this.Nodes) {
                CustomizableLogicTreeNode clNode = node as CustomizableLogicTreeNode;
                if (clNode != null) {
                    clNode.OnTreeViewClear();
                }
            }
            m_tabPage = null;
        }

        /// <summary>
        /// Deletes the node (and its descendants) from the tree; its tab page is closed first.
        /// </summary>
        public static bool Delete(CustomizableLogicTreeNode node)
        {
            if (node == null)
            {
                return false;
            }
            CustomizableLogicTreeView treeView = node.CustomizableLogicTreeView;
            if (treeView != null)
            {
                return node.Delete(treeView);
            }
            node.Remove();
            return true;
        }

        public virtual bool Delete(CustomizableLogicTreeView treeView)
        {
            if (treeView != null && treeView.CustomizableLogicTabControl != null) {
                List<CustomizableLogicTreeNode> list = ControlFunc.GetChildNodeList<CustomizableLogicTreeNode>(this, 0);
                list.Add(this);
                foreach (CustomizableLogicTreeNode node in list) {
                    if (node.CustomizableLogicTabPage != null) {
                        treeView.CustomizableLogicTabControl.CloseProgram(node);
                    }
                }
            }
            if (this.Parent == null)
            {
                return false;
            }
            this.Remove();
            return true;
        }

        public string GetToolTipText()
        {
            return string.Join(Environment.NewLine, GetDebugToolTipTextList().ToArray());
        }

        /// <summary>
        /// Whether the tab layouts of the children are read while their XML is read. A parent
        /// that loads many children at once may return false and read the layouts later.
        /// </summary>
        public virtual bool IsReadTabLayoutFromXml()
        {
            CustomizableLogicTreeNode parent = this.Parent as CustomizableLogicTreeNode;
            return parent != null ? parent.IsReadTabLayoutFromXml() : true;
        }

        /// <summary>
        /// Calls handler for each child element of the element the reader stands on (or, for a
        /// reader not yet started, of its first element), and leaves the reader after the end of
        /// that element. handler must consume the element it is given.
        /// </summary>
        public static void ReadChildElements(System.Xml.XmlReader xmlReader, Action<System.Xml.XmlReader> handler)
        {
            if (xmlReader.ReadState == System.Xml.ReadState.Initial)
            {
                xmlReader.Read();
            }
            xmlReader.MoveToContent();
            if (xmlReader.NodeType != System.Xml.XmlNodeType.Element)
            {
                return;
            }
            if (xmlReader.IsEmptyElement) {
                xmlReader.Read();
                return;
            }
            int nDepth = xmlReader.Depth;
            xmlReader.Read();
            while (!xmlReader.EOF) {
                if (xmlReader.NodeType == System.Xml.XmlNodeType.EndElement && xmlReader.Depth <= nDepth) {
                    xmlReader.Read();
                    break;
                }
                if (xmlReader.NodeType == System.Xml.XmlNodeType.Element) {
                    int nChildDepth = xmlReader.Depth;
                    string strName = xmlReader.Name;
                    IXmlLineInfo lineInfo = xmlReader as IXmlLineInfo;
                    int nLine = lineInfo != null ? lineInfo.LineNumber : -1;
                    int nPos = lineInfo != null ? lineInfo.LinePosition : -1;
                    handler(xmlReader);
                    // A handler that left the reader where it was would loop for ever: skip.
                    if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.Depth == nChildDepth && xmlReader.Name == strName
                        && lineInfo != null && lineInfo.LineNumber == nLine && lineInfo.LinePosition == nPos) {
                        xmlReader.Skip();
                    }
                } else {
                    xmlReader.Read();
                }
            }
        }

        protected virtual List<string> GetDebugToolTipTextList()
        {
            List<string> list = new List<string>();
            list.Add(string.Format("Node: {0} ({1})", this.Text, this.GetType().Name));
            list.Add(string.Format("Path: {0}", this.FullPath));
            list.Add(string.Format("Locked: {0}", this.IsLocked));
            return list;
        }
    }
}
