/*
 * Keeps, for each master GUID, the list of master FB nodes carrying it, and finds the template
 * among them by IsTemplate. Lookups return copies of the lists, so callers can filter or change
 * them without touching the stored lists. AdjustGuid rebuilds the whole map from the nodes'
 * current GUIDs.
 */
using System;
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// Master FB nodes by master GUID.
    /// </summary>
    public class CustomizableLogicMasterFbNodeDictionary : Dictionary<string, List<CustomizableLogicMasterFbNode>>
    {
        public void add(string strMasterGuid, CustomizableLogicMasterFbNode node)
        {
            // Empty keys and null nodes are ignored. A node already in the list is not added
            // twice.
            if (string.IsNullOrEmpty(strMasterGuid) || node == null)
            {
                return;
            }
            List<CustomizableLogicMasterFbNode> list;
            if (!this.TryGetValue(strMasterGuid, out list) || list == null) {
                list = new List<CustomizableLogicMasterFbNode>();
                this[strMasterGuid] = list;
            }
            if (!list.Contains(node))
            {
                list.Add(node);
            }
        }

        public List<CustomizableLogicMasterFbNode> GetNodeList(string strMasterGuid)
        {
            List<CustomizableLogicMasterFbNode> list;
            if (strMasterGuid != null && this.TryGetValue(strMasterGuid, out list) && list != null) {
                // A copy is returned, and an unknown or null GUID gives an empty list, never null.
                return new List<CustomizableLogicMasterFbNode>(list);
            }
            return new List<CustomizableLogicMasterFbNode>();
        }

        public List<CustomizableLogicMasterFbNode> GetReferenceNodeList(string strMasterGuid)
        {
            return GetNodeList(strMasterGuid).FindAll(node => !node.IsTemplate);
        }

        public CustomizableLogicMasterFbNode GetTemplateNode(string strMasterGuid)
        {
            // Templates out of the tree are skipped. The first live template in the list is
            // returned, or null.
            return GetNodeList(strMasterGuid).Find(node => node.IsTemplate && !node.IsPossbleDeleted);
        }

        /// <summary>
        /// Moves every node under the key of its current GUID and drops deleted nodes.
        /// </summary>
        public void AdjustGuid()
        {
            // Nodes are gathered without duplicates before Clear and then re-added by their
            // current GUID, skipping nodes out of the tree. For example, a node listed under GUID
            // A that now carries B ends up under B alone.
            List<CustomizableLogicMasterFbNode> all = new List<CustomizableLogicMasterFbNode>();
            foreach (List<CustomizableLogicMasterFbNode> list in this.Values) {
                if (list == null) {
                    continue;
                }
                foreach (CustomizableLogicMasterFbNode node in list) {
                    if (!all.Contains(node)) {
                        all.Add(node);
                    }
                }
            }
            this.Clear();
            foreach (CustomizableLogicMasterFbNode node in all) {
                if (!node.IsPossbleDeleted) {
                    add(node.FunctionBlockInfo.MasterGuid, node);
                }
            }
        }
    }
}
