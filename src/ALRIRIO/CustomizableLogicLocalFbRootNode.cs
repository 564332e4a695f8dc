using System;

namespace ALRIRIO
{
    /// <summary>
    /// The folder of the project's local function blocks.
    /// </summary>
    public class CustomizableLogicLocalFbRootNode : CustomizableLogicFunctionBlockRootNode
    {
        public CustomizableLogicLocalFbRootNode() : base()
        {
        }

        public override CustomizableLogicXmlNode CreateChildNode()
        {
            return new CustomizableLogicLocalFbNode();
        }
    }
}
