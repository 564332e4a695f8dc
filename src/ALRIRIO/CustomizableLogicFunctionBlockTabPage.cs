using System;
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// The tab page that shows the inside of a function block.
    /// </summary>
    public class CustomizableLogicFunctionBlockTabPage : CustomizableLogicTabPage
    {
        private CustomizableLogicFunctionBlockControl m_functionBlockSymbol = null;

        public CustomizableLogicFunctionBlockTabPage(CustomizableLogicFunctionBlockNode tvnFunctionBlock) : base(tvnFunctionBlock)
        {
        }

        public CustomizableLogicFunctionBlockNode FunctionBlockNode
        {
            get { return this.CustomizableLogicTreeNode as CustomizableLogicFunctionBlockNode; }
        }

        public CustomizableLogicFunctionBlockInfo FunctionBlockInfo
        {
            get
            {
                CustomizableLogicFunctionBlockNode node = this.FunctionBlockNode;
                return node != null ? node.FunctionBlockInfo : new CustomizableLogicFunctionBlockInfo();
            }
        }

        /// <summary>
        /// True while the page edits a master FB template (not one of its references).
        /// </summary>
        public bool IsMasterEditMode
        {
            get
            {
                CustomizableLogicMasterFbNode node = this.CustomizableLogicTreeNode as CustomizableLogicMasterFbNode;
                return node != null && node.IsTemplate;
            }
        }

        /// <summary>
        /// The FB symbol that this page is the inside of (null for a template).
        /// </summary>
        public CustomizableLogicFunctionBlockControl FunctionBlockSymbol
        {
            get { return m_functionBlockSymbol; }
            set { m_functionBlockSymbol = value; }
        }

        /// <summary>
        /// The FB input (or output) terminal symbols on the page by terminal number (from 1).
        /// </summary>
        public Dictionary<int, CustomizableLogicInOutControl> GetFunctionBlockInOutControlDictionary(CustomizableLogicDef.InOutTypes eInOutType)
        {
            Dictionary<int, CustomizableLogicInOutControl> dictionary = new Dictionary<int, CustomizableLogicInOutControl>();
            if (this.CanvasControl == null)
            {
                return dictionary;
            }
            CustomizableLogicInOutControl.SymbolDetailTypes eDetail = eInOutType == CustomizableLogicDef.InOutTypes.In
                ? CustomizableLogicInOutControl.SymbolDetailTypes.FbIn : CustomizableLogicInOutControl.SymbolDetailTypes.FbOut;
            foreach (CustomizableLogicInOutControl control in this.CanvasControl.GetControlList<CustomizableLogicInOutControl>()) {
                if (control.SymbolDetailType != eDetail || control.IsPossibleUndoDeleted) {
                    continue;
                }
                if (!dictionary.ContainsKey(control.FbInOutNo)) {
                    dictionary.Add(control.FbInOutNo, control);
                }
            }
            return dictionary;
        }
    }
}
