/*
 * Keeps the tool box group of master function blocks in step with the global master FB list, one
 * item per master GUID. The constructor adds an item for each entry of that list, and later
 * additions, updates and deletions go through AddFunctionBlock and DeleteFunctionBlock, both of
 * which match items by MasterGuid. An info whose GUID already has an item updates that item rather
 * than adding a second one, so duplicate GUIDs collapse to a single item.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// The master function blocks of the tool box.
    /// </summary>
    public class CustomizableLogicToolBoxMasterFbBlock : CustomizableLogicToolBoxBlock
    {
        public CustomizableLogicToolBoxMasterFbBlock()
            : base(CustomizableLogicResources.Lock_Target_MasterFb)
        {
            foreach (CustomizableLogicMasterFbInfo info in CustomizableLogicGlobal.MasterFbList)
            {
                AddFunctionBlock(info);
            }
        }

        /// <summary>Adds an item for a master FB (or updates the one it has).</summary>
        public void AddFunctionBlock(CustomizableLogicFunctionBlockInfo fbInfo)
        {
            // A null info is ignored, and the layout is left as it is.
            if (fbInfo == null)
            {
                return;
            }
            foreach (CustomizableLogicToolBoxFunctionBlock item in FindItemList<CustomizableLogicToolBoxFunctionBlock>())
            {
                // Only the first item with a matching GUID is updated, and the method returns
                // before AdjustLayout because no item was added.
                if (item.FunctionBlockInfo.MasterGuid == fbInfo.MasterGuid)
                {
                    item.UpdateProperty(fbInfo);
                    return;
                }
            }
            CustomizableLogicToolBoxFunctionBlock newItem = new CustomizableLogicToolBoxFunctionBlock(fbInfo);
            // Only a master FB info gets a link back to its new item; any other info kind is still
            // added but keeps no link.
            CustomizableLogicMasterFbInfo masterFbInfo = fbInfo as CustomizableLogicMasterFbInfo;
            if (masterFbInfo != null)
            {
                masterFbInfo.ToolBoxItem = newItem;
            }
            AddItem(newItem);
            AdjustLayout();
        }

        /// <summary>Removes the item of a master FB.</summary>
        public void DeleteFunctionBlock(string strMasterGuid)
        {
            // Every item with the GUID is deleted, not just the first; with no match only the
            // layout is redone.
            foreach (CustomizableLogicToolBoxFunctionBlock item in FindItemList<CustomizableLogicToolBoxFunctionBlock>())
            {
                if (item.FunctionBlockInfo.MasterGuid == strMasterGuid)
                {
                    DeleteItem(item);
                }
            }
            AdjustLayout();
        }
    }
}
