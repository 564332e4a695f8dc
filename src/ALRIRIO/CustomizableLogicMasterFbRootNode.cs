/*
 * Builds and maintains a tree root whose child nodes are master function blocks, and keeps a
 * dictionary that groups those nodes by master GUID. LoadMasterFb reads every file in
 * CustomizableLogicGlobal.MasterFbList into child nodes and registers each one. It then refreshes
 * tab-page links and control references. While that load runs, IsReadTabLayoutFromXml reports
 * false. Property edits, deletes, undo targets and saves all look nodes up through the dictionary.
 * After nodes are removed, RemakeMasterFbDictionary rebuilds the groups from the entry nodes of
 * the tree.
 */
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

using CommonParts;
using WrapProject;

namespace ALRIRIO
{
    public class CustomizableLogicMasterFbRootNode : CustomizableLogicFunctionBlockRootNode
    {
        public int MasterFbTemplateCount
        {
            // Counts every master FB node that the default child search finds under this root, not
            // only dictionary entries.
            get { return ControlFunc.GetChildNodeList<CustomizableLogicMasterFbNode>(this).Count; }
        }

        public bool CanCreateMasterFb
        {
            // For example, with MaxNumFB at 10, nine nodes allow another master FB and ten do not.
            get { return MasterFbTemplateCount < CustomizableLogicIni.CSTMINF.MaxNumFB; }
        }

        public bool IsDropOrPaseteProcessing
        {
            get { return m_bDropOrPaseteProcessing; }
        }

        public void LoadMasterFb()
        {
            // While this flag is set, IsReadTabLayoutFromXml returns false for nodes read by
            // AddMasterFb.
            m_bMasterFbLoading = true;
            m_masterFbNodeDictionary.Clear();
            foreach (CustomizableLogicMasterFbInfo masterFbInfo in CustomizableLogicGlobal.MasterFbList) {
                AddMasterFb(masterFbInfo);
            }
            // The link and reference passes run only after every file is added, so they see the
            // complete set of loaded nodes.
            UpdateMasterFbLink();
            UpdateMasterFbControlAndNodeReference();
            m_bMasterFbLoading = false;
        }

        public CustomizableLogicMasterFbNode GetTemplateNode(string strMasterGuid)
        {
            return m_masterFbNodeDictionary.GetTemplateNode(strMasterGuid);
        }

        public bool IsLinked(CustomizableLogicMasterFbNode tvnMasterFb)
        {
            bool bRet = false;
            string strGuid = tvnMasterFb.FunctionBlockInfo.MasterGuid;
            // A GUID that has no entry, or whose entry is null, counts as not linked. Otherwise
            // the check tests whether this exact node is in the list.
            if (m_masterFbNodeDictionary.ContainsKey(strGuid) && m_masterFbNodeDictionary[strGuid] != null) {
                bRet = m_masterFbNodeDictionary[strGuid].Contains(tvnMasterFb);
            }
            return bRet;
        }

        public List<CustomizableLogicMasterFbNode> GetMasterFbNodeList(string strMasterGuid)
        {
            return m_masterFbNodeDictionary.GetNodeList(strMasterGuid);
        }

        public List<CustomizableLogicMasterFbNode> GetMasterFbReferenceNodeList(string strMasterGuid)
        {
            return m_masterFbNodeDictionary.GetReferenceNodeList(strMasterGuid);
        }

        public void RegistMasterFbNode(string strMasterGuid, CustomizableLogicMasterFbNode tvnMasterFb)
        {
            // Null or empty GUIDs are ignored, and a node already listed under the GUID is not
            // added a second time.
            if (string.IsNullOrEmpty(strMasterGuid))  return;
            if (m_masterFbNodeDictionary.ContainsKey(strMasterGuid) && m_masterFbNodeDictionary[strMasterGuid] != null) {
                if (!m_masterFbNodeDictionary[strMasterGuid].Contains(tvnMasterFb)) {
                    m_masterFbNodeDictionary.add(strMasterGuid, tvnMasterFb);
                }
            } else {
                m_masterFbNodeDictionary.add(strMasterGuid, tvnMasterFb);
            }
        }

        public void AdjustMasterFbNode()
        {
            m_masterFbNodeDictionary.AdjustGuid();
        }

        public void RemakeMasterFbDictionary()
        {
            m_masterFbNodeDictionary.Clear();
            // Only entry-level nodes are registered here, while
            // UpdateMasterFbControlAndNodeReference below walks all nodes.
            foreach (CustomizableLogicMasterFbNode masterFbNode in ControlFunc.GetChildNodeList<CustomizableLogicMasterFbNode>(this, VgxTreeNodeSearchMethod.EntryOnly)) {
                RegistMasterFbNode(masterFbNode.FunctionBlockInfo.MasterGuid, masterFbNode);
            }
            UpdateMasterFbLink();
            UpdateMasterFbControlAndNodeReference();
        }

        public bool UpdateMasterFbLink()
        {
            foreach (CustomizableLogicMasterFbNode masterFbNode in ControlFunc.GetChildNodeList<CustomizableLogicMasterFbNode>(this, VgxTreeNodeSearchMethod.EntryOnly)) {
                // Stops at the first node whose update fails and returns false, so later nodes
                // keep their old tab-page reference.
                if (!masterFbNode.UpdateMasterFbTabPageReference()) return false;
            }
            return true;
        }

        public void UpdateMasterFbProperty(CustomizableLogicFunctionBlockInfo fbInfo)
        {
            // Every node grouped under the edited block's GUID receives a copy of the info and its
            // name. Each node then raises its property-changed and info-changed notifications.
            foreach (CustomizableLogicMasterFbNode masterFbNode in m_masterFbNodeDictionary.GetNodeList(fbInfo.MasterGuid)) {
                masterFbNode.FunctionBlockInfo.CopyFrom(fbInfo);
                masterFbNode.FunctionBlockName = fbInfo.Name;
                masterFbNode.OnAfterPropertyChanged();
                masterFbNode.OnFunctionBlockInfoChanged(new System.EventArgs());
            }
        }

        public void DeleteMasterFb(CustomizableLogicMasterFbNode tvnMasterFb, bool bDeleteTemplate, CustomizableLogicMasterFbNode tvnMasterFbParent)
        {
            // With bDeleteTemplate true, every node under the GUID is removed. Otherwise only
            // references whose parent matches tvnMasterFbParent are removed, as chosen by
            // CollectDeleteReferenceNodeList.
            var targetNodeList = bDeleteTemplate ?
                                    m_masterFbNodeDictionary.GetNodeList(tvnMasterFb.FunctionBlockInfo.MasterGuid) :
                                    CollectDeleteReferenceNodeList(tvnMasterFb, tvnMasterFbParent);
            foreach (CustomizableLogicMasterFbNode node in targetNodeList) {
                CustomizableLogicTreeNode.Delete(node);
                // The dictionary is rebuilt after each single deletion, so its groups match the
                // tree between deletions.
                RemakeMasterFbDictionary();
            }
        }

        public void UpdateMasterFbControlAndNodeReference()
        {
            foreach (CustomizableLogicMasterFbNode tvnMasterFb in ControlFunc.GetChildNodeList<CustomizableLogicMasterFbNode>(this, VgxTreeNodeSearchMethod.AllNodes)) {
                tvnMasterFb.UpdateMasterFbControlReference();
            }
        }

        public void SaveMasterFb()
        {
            var targetNodeList = CollectSaveNodeList();
            if (targetNodeList != null && targetNodeList.Count >= 1) {
                foreach (CustomizableLogicMasterFbNode tvnMasterFb in targetNodeList) {
                    // The layout is read on demand. A node whose layout still cannot be read stops
                    // the whole save with a displayed error and an exception.
                    if (!tvnMasterFb.IsLayoutReaded)    tvnMasterFb.ReadLayout();
                    if (!tvnMasterFb.IsLayoutReaded) {
                        string strError = string.Format(CustomizableLogicResources.InternalError_ClosedFBSaveRequest, tvnMasterFb.FunctionBlockName);
                        Common.dispError(strError);
                        throw new System.InvalidOperationException(strError);
                    }
                    // A failed save also throws, and nodes saved earlier in this loop stay saved.
                    if (!CustomizableLogicTreeView.SaveMasterFb(tvnMasterFb))  throw new System.InvalidOperationException();
                }
            }
        }

        public override void OnTreeViewClear()
        {
            m_masterFbNodeDictionary.Clear();
            // After a clear the dictionary field is null, so the dictionary-based members here
            // need LoadMasterFb or another path to assign a new dictionary first.
            m_masterFbNodeDictionary = null;
            base.OnTreeViewClear();
        }

        public override bool IsReadTabLayoutFromXml()
        {
            return !m_bMasterFbLoading;
        }

        public bool SetDropOrPaseteProcessing(bool bValue)
        {
            // Returns the previous value so a caller can restore it after a nested drop or paste.
            bool bOld = m_bDropOrPaseteProcessing;
            m_bDropOrPaseteProcessing = bValue;
            return bOld;
        }

        public SafetyList<CustomizableLogicMasterFbNode> GetDeletePossibleUndoTarget(CustomizableLogicMasterFbNode tvnMasterFb, CustomizableLogicMasterFbNode tvnMasterFbParent)
        {
            // Gives the same node list that DeleteMasterFb uses when bDeleteTemplate is false.
            return CollectDeleteReferenceNodeList(tvnMasterFb, tvnMasterFbParent);
        }

        public override CustomizableLogicXmlNode CreateChildNode()
        {
            return CustomizableLogicMasterFbNode.Create(this);
        }

        protected override List<string> GetDebugToolTipTextList()
        {
            List<string> strRet = base.GetDebugToolTipTextList();
            strRet.Add("Master FB References -->");
            foreach (string key in m_masterFbNodeDictionary.Keys) {
                strRet.Add(string.Format("[{0}]", key));
                foreach (CustomizableLogicMasterFbNode node in m_masterFbNodeDictionary[key]) {
                    int nIndex = m_masterFbNodeDictionary[key].IndexOf(node);
                    // Each line is numbered from 1 by list position and marked "(DEL)" when the
                    // node reports IsPossbleDeleted. An example is "1. <(DEL)Name> Path: ...".
                    strRet.Add(string.Format("{0}. <{1}{2}> Path: {3}", nIndex + 1, (node.IsPossbleDeleted ? "(DEL)" : ""), node.Text, node.FullPath));
                }
            }
            strRet.Add("<-- Master FB References");
            return strRet;
        }

        private void AddMasterFb(CustomizableLogicMasterFbInfo masterFbInfo)
        {
            StringBuilder sb = CustomizableLogicFunc.ReadStringFromFile(masterFbInfo.FilePath);
            // The node created by ReadFromXml is taken to be the last child of this root. It is
            // registered under the GUID from the file info, not the GUID stored in the node.
            if (sb != null && CustomizableLogicFunctionBlockNode.ReadFromXml(this, sb)) {
                CustomizableLogicMasterFbNode tvnMasterFb = LastChildNode as CustomizableLogicMasterFbNode;
                if (tvnMasterFb != null) m_masterFbNodeDictionary.add(masterFbInfo.MasterGuid, tvnMasterFb);
            }
        }

        private SafetyList<CustomizableLogicMasterFbNode> CollectDeleteReferenceNodeList(CustomizableLogicMasterFbNode tvnMasterFb, CustomizableLogicMasterFbNode tvnMasterFbParent)
        {
            SafetyList<CustomizableLogicMasterFbNode> rNodeList = new SafetyList<CustomizableLogicMasterFbNode>();
            foreach (CustomizableLogicMasterFbNode tvnReference in m_masterFbNodeDictionary.GetReferenceNodeList(tvnMasterFb.FunctionBlockInfo.MasterGuid)) {
                CustomizableLogicMasterFbNode tvnParent = tvnReference.Parent as CustomizableLogicMasterFbNode;
                // Parents are matched by master GUID, not by identity. A reference under any node
                // that shares tvnMasterFbParent's GUID is therefore collected.
                if (tvnParent != null && tvnParent.FunctionBlockInfo.MasterGuid == tvnMasterFbParent.FunctionBlockInfo.MasterGuid) {
                    rNodeList.Add(tvnReference);
                }
            }
            return rNodeList;
        }

        private SafetyList<CustomizableLogicMasterFbNode> CollectSaveNodeList()
        {
            SafetyList<CustomizableLogicMasterFbNode> NodeList = new SafetyList<CustomizableLogicMasterFbNode>();
            try {
                // Every node in the tree contributes its CollectSaveNode results, and a node
                // returned by several of them is kept only once.
                foreach (CustomizableLogicMasterFbNode tvnMasterFb in ControlFunc.GetChildNodeList<CustomizableLogicMasterFbNode>(this, VgxTreeNodeSearchMethod.AllNodes)) {
                    foreach (CustomizableLogicMasterFbNode tvnMasterFb2 in tvnMasterFb.CollectSaveNode()) {
                        if (!NodeList.Contains(tvnMasterFb2)) NodeList.Add(tvnMasterFb2);
                    }
                }
            } catch {
                ;
            }
            return NodeList;
        }

        /// <summary>
        /// Groups nodes by master GUID. It is cleared on every reload or rebuild and set to null
        /// when the tree view is cleared.
        /// </summary>
        private CustomizableLogicMasterFbNodeDictionary m_masterFbNodeDictionary = new CustomizableLogicMasterFbNodeDictionary();
        private bool m_bMasterFbLoading = false;
        /// <summary>
        /// Set only through SetDropOrPaseteProcessing and read through IsDropOrPaseteProcessing.
        /// </summary>
        private bool m_bDropOrPaseteProcessing = false;
    }
}
