/*
 * Represents a master function block in the logic tree. A node whose parent is the master FB root
 * node is the template, saved as a file in the master FB folder; other nodes with the same master
 * GUID are its references. Nodes register with the root's GUID dictionary when created, after
 * being read from XML and when refreshed, and the root uses that dictionary to find a GUID's
 * template. References take their properties and, when they have none, their drawing from the
 * template, working through nested blocks first. Saving writes the XML file, removes the file of
 * the other encryption kind and records the block in the global master FB list. Deleting a
 * template removes its files, its list entry and its toolbox item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CommonParts;
using WrapProject;

namespace ALRIRIO
{
    /// <summary>
    /// A master FB. A node directly under the master FB folder is the template (saved as a file);
    /// the nodes of the same master GUID elsewhere are its references.
    /// </summary>
    public class CustomizableLogicMasterFbNode : CustomizableLogicFunctionBlockNode
    {
        /// <summary>
        /// The root element name that SaveAsMasterFb writes.
        /// </summary>
        public const string XML_TAG_MASTER_FB_FILE = "MasterFunctionBlock";

        /// <summary>
        /// A plain flag, set through SetDropOrPaseteProcessing and read through its property.
        /// </summary>
        private bool m_bDropOrPaseteProcessing = false;

        public CustomizableLogicMasterFbNode() : base()
        {
        }

        /// <summary>
        /// The parent is not used; the node comes back empty. CreateChildNode uses this to get a
        /// blank child.
        /// </summary>
        public static CustomizableLogicMasterFbNode Create(ICustomizableLogicXmlNodeParent parent)
        {
            return new CustomizableLogicMasterFbNode();
        }

        /// <summary>
        /// Creates a new master FB with the properties given, as the last child of tvnParent.
        /// </summary>
        public static CustomizableLogicMasterFbNode Create(CustomizableLogicTreeNode tvnParent, CustomizableLogicFunctionBlockInfo fbInfo, int nDepth)
        {
            if (tvnParent == null || fbInfo == null)
            {
                return null;
            }
            // Creation is refused past the configured nesting depth, and a MaxNestFB of 0 or less
            // means no limit. For example, with MaxNestFB = 3, nDepth 3 is allowed and nDepth 4
            // returns null.
            if (nDepth > CustomizableLogicIni.CSTMINF.MaxNestFB && CustomizableLogicIni.CSTMINF.MaxNestFB > 0)
            {
                return null;
            }
            CustomizableLogicMasterFbNode node = new CustomizableLogicMasterFbNode();
            node.SetFunctionBlockInfo(fbInfo);
            // A block without a master GUID gets a new one, because the GUID dictionary's add
            // ignores empty keys.
            if (string.IsNullOrEmpty(node.FunctionBlockInfo.MasterGuid))
            {
                node.FunctionBlockInfo.IssueNewMasterGuid();
            }
            // AddNode comes first, so that RegistLinkedNode can find the root by walking Parent.
            tvnParent.AddNode(node);
            node.RegistLinkedNode();
            node.OnAfterPropertyChanged();
            return node;
        }

        public override CustomizableLogicXmlNode CreateChildNode()
        {
            return Create(this);
        }

        public override CustomizableLogicTreeView.Images ImageType
        {
            get { return this.IsLocked ? CustomizableLogicTreeView.Images.MasterFbLocked : CustomizableLogicTreeView.Images.MasterFb; }
        }

        public CustomizableLogicMasterFbRootNode MasterFbRootNode
        {
            get
            {
                // The nearest ancestor root is used first. A node with no root above it falls back
                // to the tree view's root.
                for (TreeNode node = this.Parent; node != null; node = node.Parent) {
                    if (node is CustomizableLogicMasterFbRootNode) {
                        return node as CustomizableLogicMasterFbRootNode;
                    }
                }
                CustomizableLogicTreeView treeView = this.CustomizableLogicTreeView;
                return treeView != null ? treeView.MasterFbRootNode : null;
            }
        }

        /// <summary>
        /// True for the node directly under the master FB folder.
        /// </summary>
        public bool IsTemplate
        {
            // Only a direct child counts, so a master FB nested inside a template is a reference.
            get { return this.Parent is CustomizableLogicMasterFbRootNode; }
        }

        public CustomizableLogicDef.FbTypes FbType
        {
            get { return IsTemplate ? CustomizableLogicDef.FbTypes.MasterFbTemplate : CustomizableLogicDef.FbTypes.MasterFbReference; }
        }

        /// <summary>
        /// True while the node is out of the tree (deleted and kept for undo).
        /// </summary>
        public bool IsPossbleDeleted
        {
            // Also true when the node sits in a TreeView of another type.
            get { return this.TreeView == null || !(this.TreeView is CustomizableLogicTreeView); }
        }

        public bool IsNeedSave
        {
            // Needs saving when its properties have changed or it holds an open tab page or layout
            // XML.
            get { return this.IsPropertyChanged || this.CustomizableLogicTabPage != null || this.LayoutXml != null; }
        }

        public bool IsDropOrPaseteProcessing
        {
            get { return m_bDropOrPaseteProcessing; }
        }

        public bool SetDropOrPaseteProcessing(bool bValue)
        {
            // Returns the old value, which lets a caller put it back afterwards.
            bool bOld = m_bDropOrPaseteProcessing;
            m_bDropOrPaseteProcessing = bValue;
            return bOld;
        }

        public void RegistLinkedNode()
        {
            CustomizableLogicMasterFbRootNode root = this.MasterFbRootNode;
            if (root != null)
            {
                // Registered under the current MasterGuid; the dictionary's add skips a node it
                // already lists.
                root.RegistMasterFbNode(this.FunctionBlockInfo.MasterGuid, this);
            }
        }

        /// <summary>
        /// The template nodes to save for this node: its own template and those of the master FBs
        /// nested in it.
        /// </summary>
        public List<CustomizableLogicMasterFbNode> CollectSaveNode()
        {
            List<CustomizableLogicMasterFbNode> list = new List<CustomizableLogicMasterFbNode>();
            CustomizableLogicMasterFbRootNode root = this.MasterFbRootNode;
            List<CustomizableLogicMasterFbNode> candidates = new List<CustomizableLogicMasterFbNode>();
            candidates.Add(this);
            foreach (CustomizableLogicXmlNode child in GetChildNodeList(true)) {
                if (child is CustomizableLogicMasterFbNode) {
                    candidates.Add(child as CustomizableLogicMasterFbNode);
                }
            }
            foreach (CustomizableLogicMasterFbNode node in candidates) {
                // A reference is mapped to its template by GUID. For example, three references of
                // one GUID add that template once, and only if IsNeedSave is true.
                CustomizableLogicMasterFbNode template = node.IsTemplate ? node : (root != null ? root.GetTemplateNode(node.FunctionBlockInfo.MasterGuid) : null);
                if (template != null && !list.Contains(template) && template.IsNeedSave) {
                    list.Add(template);
                }
            }
            return list;
        }

        /// <summary>
        /// A reference takes the properties of its template. Returns false when the template of a
        /// reference is missing.
        /// </summary>
        public bool UpdateMasterFbTabPageReference()
        {
            // Nested blocks are refreshed first, depth first. A false from any of them stops the
            // walk and is passed up.
            foreach (CustomizableLogicXmlNode child in GetChildNodeList(false)) {
                CustomizableLogicMasterFbNode childFb = child as CustomizableLogicMasterFbNode;
                if (childFb != null && !childFb.UpdateMasterFbTabPageReference()) {
                    return false;
                }
            }
            // A template is its own source, so it needs no refresh after its children.
            if (this.IsTemplate)
            {
                return true;
            }
            // Re-registering before the lookup keeps this node listed under its current GUID.
            RegistLinkedNode();
            CustomizableLogicMasterFbRootNode root = this.MasterFbRootNode;
            if (root == null)
            {
                return true;
            }
            CustomizableLogicMasterFbNode template = root.GetTemplateNode(this.FunctionBlockInfo.MasterGuid);
            // With no root or no live template, the reference is left as it is and true is still
            // returned.
            if (template == null)
            {
                return true;
            }
            // Properties are copied only when they differ. The tree text then follows the new
            // name, and the relative path is reset.
            if (!template.FunctionBlockInfo.Equals(this.FunctionBlockInfo)) {
                this.FunctionBlockInfo.CopyFrom(template.FunctionBlockInfo);
                this.Text = this.FunctionBlockInfo.Name;
                this.ResetRelativePath();
            }
            // A reference without a drawing of its own shows the template's drawing.
            if (this.CustomizableLogicTabPage == null && this.LayoutXml == null && template != this) {
                string strLayout = template.GetOwnLayoutXml();
                if (!string.IsNullOrEmpty(strLayout)) {
                    this.LayoutXml = strLayout;
                    this.SetLayoutReaded(false);
                }
            }
            return true;
        }

        /// <summary>
        /// Tells the FB symbols that show this node that its properties may have changed.
        /// </summary>
        public void UpdateMasterFbControlReference()
        {
            OnFunctionBlockInfoChanged(EventArgs.Empty);
        }

        public bool SaveAsMasterFb(string strFilePath)
        {
            // When the layout has neither been read nor is held as XML, ReadLayout loads it before
            // writing.
            if (!this.IsLayoutReaded && this.LayoutXml == null)
            {
                ReadLayout();
            }
            bool bResult = SaveAsXmlFile(strFilePath, XML_TAG_MASTER_FB_FILE);
            if (bResult) {
                this.FunctionBlockInfo.ResetNameChanged();
                // A lock change changes the file kind: the file of the other kind is removed so
                // the folder holds the block once.
                try {
                    // Saving to an encrypted file targets the plain extension for removal, and any
                    // other save targets the encrypted one.
                    CustomizableLogicDef.FileTypes eOther = CustomizableLogicFunc.GetFileType(strFilePath) == CustomizableLogicDef.FileTypes.EncriptedFb
                        ? CustomizableLogicDef.FileTypes.NotEncriptedFb : CustomizableLogicDef.FileTypes.EncriptedFb;
                    string strOther = System.IO.Path.ChangeExtension(strFilePath, CustomizableLogicFunc.GetExtention(eOther));
                    // Equal paths are skipped so the file just written is kept. File errors are
                    // swallowed, and the save still returns true.
                    if (strOther != strFilePath && System.IO.File.Exists(strOther)) {
                        System.IO.File.Delete(strOther);
                    }
                } catch (Exception) {
                }
                // Runs only after a successful write.
                RegisterMasterFbInfo(strFilePath);
            }
            return bResult;
        }

        protected override void OnAfterReadXml()
        {
            base.OnAfterReadXml();
            // A node read from XML registers under the GUID it was read with.
            RegistLinkedNode();
        }

        /// <summary>
        /// A block saved into the master FB folder for the first time joins the list of master
        /// FBs (so that its next save updates it instead of adding it again).
        /// </summary>
        private void RegisterMasterFbInfo(string strFilePath)
        {
            try {
                // Both folders are made full and lose a trailing separator before comparing, so a
                // folder given with and without the separator matches. The string comparison is
                // case-sensitive.
                string strDir = System.IO.Path.GetFullPath(System.IO.Path.GetDirectoryName(strFilePath)).TrimEnd(System.IO.Path.DirectorySeparatorChar);
                string strMasterDir = System.IO.Path.GetFullPath(CustomizableLogicIni.CSTMINF.MasterFBFullPath).TrimEnd(System.IO.Path.DirectorySeparatorChar);
                if (strDir != strMasterDir) {
                    return;
                }
                CustomizableLogicMasterFbInfo info = CustomizableLogicGlobal.GetMasterFb(this.FunctionBlockInfo.MasterGuid);
                if (info == null) {
                    info = new CustomizableLogicMasterFbInfo(strFilePath);
                    info.CopyFrom(this.FunctionBlockInfo);
                    info.ResetNameChanged();
                    CustomizableLogicGlobal.MasterFbList.Add(info);
                } else {
                    info.FilePath = strFilePath;
                    info.ResetNameChanged();
                }
            } catch (Exception) {
            }
        }

        public override bool IsReadTabLayoutFromXml()
        {
            CustomizableLogicMasterFbRootNode root = this.MasterFbRootNode;
            // The root can stop every block under it from reading its tab layout from XML.
            if (root != null && !root.IsReadTabLayoutFromXml())
            {
                return false;
            }
            return base.IsReadTabLayoutFromXml();
        }

        public override bool Delete(CustomizableLogicTreeView treeView)
        {
            // The root and the template state are taken before base.Delete, because a node taken
            // out of the tree has no Parent left to test.
            CustomizableLogicMasterFbRootNode root = this.MasterFbRootNode;
            bool bTemplate = this.IsTemplate;
            bool bResult = base.Delete(treeView);
            if (bResult && bTemplate)
            {
                DeleteMasterFbFile();
            }
            // The dictionary is rebuilt only while the root is still in a tree.
            if (bResult && root != null && root.TreeView != null)
            {
                root.RemakeMasterFbDictionary();
            }
            return bResult;
        }

        /// <summary>
        /// A deleted template leaves the master FB folder and the toolbox.
        /// </summary>
        private void DeleteMasterFbFile()
        {
            try {
                foreach (CustomizableLogicDef.FileTypes eType in new CustomizableLogicDef.FileTypes[] { CustomizableLogicDef.FileTypes.NotEncriptedFb, CustomizableLogicDef.FileTypes.EncriptedFb }) {
                    // Both the plain and encrypted files are removed, and their paths are built
                    // from OriginalName, not from FilePath.
                    string strPath = CustomizableLogicIni.CSTMINF.GetMasterFBFilePath(this.FunctionBlockInfo.OriginalName, eType);
                    if (System.IO.File.Exists(strPath)) {
                        System.IO.File.Delete(strPath);
                    }
                }
                CustomizableLogicMasterFbInfo info = CustomizableLogicGlobal.GetMasterFb(this.FunctionBlockInfo.MasterGuid);
                if (info != null) {
                    CustomizableLogicGlobal.MasterFbList.Remove(info);
                }
                CustomizableLogicToolBox toolBox = CustomizableLogicToolBox.GetInstance();
                if (toolBox != null) {
                    // When the global list has no entry, the node's own info is passed to the
                    // toolbox.
                    toolBox.DeleteMasterFb(info ?? this.FunctionBlockInfo);
                }
            } catch (Exception) {
            }
        }
    }
}
