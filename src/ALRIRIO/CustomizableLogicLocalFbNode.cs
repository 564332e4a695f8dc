using System;

namespace ALRIRIO
{
    /// <summary>
    /// A function block that belongs to the project only.
    /// </summary>
    public class CustomizableLogicLocalFbNode : CustomizableLogicFunctionBlockNode
    {
        public CustomizableLogicLocalFbNode() : base()
        {
        }

        public override CustomizableLogicTreeView.Images ImageType
        {
            get { return this.IsLocked ? CustomizableLogicTreeView.Images.LocalFbLocked : CustomizableLogicTreeView.Images.LocalFb; }
        }
    }
}
