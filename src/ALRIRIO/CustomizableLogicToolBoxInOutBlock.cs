/*
 * Builds the terminal block of the tool box, captioned with the input and output resource texts
 * joined by "/". Input and output items always come first. They are followed by the two function
 * block link items when the tool box type is FunctionBlock, and by the two program link items for
 * any other type.
 */
namespace ALRIRIO
{
    /// <summary>
    /// The terminal items of the tool box: input and output, and the link symbols of programs or
    /// of function blocks.
    /// </summary>
    public class CustomizableLogicToolBoxInOutBlock : CustomizableLogicToolBoxBlock
    {
        public CustomizableLogicToolBoxInOutBlock(CustomizableLogicDef.ToolBoxTypes eToolBoxType)
            : base(CustomizableLogicResources.ToolBox_In + "/" + CustomizableLogicResources.ToolBox_Out)
        {
            this.AddItem(new CustomizableLogicToolBoxInOut(CustomizableLogicResources.ToolBox_In, CustomizableLogicDef.InOutTypes.In));
            this.AddItem(new CustomizableLogicToolBoxInOut(CustomizableLogicResources.ToolBox_Out, CustomizableLogicDef.InOutTypes.Out));
            // Any type value other than FunctionBlock, not only a program, gets the program link
            // items.
            if (eToolBoxType == CustomizableLogicDef.ToolBoxTypes.FunctionBlock)
            {
                this.AddItem(new CustomizableLogicToolBoxInOut(CustomizableLogicResources.ToolBox_LinkFbIn, CustomizableLogicDef.InOutTypes.LinkFbIn));
                this.AddItem(new CustomizableLogicToolBoxInOut(CustomizableLogicResources.ToolBox_LinkFbOut, CustomizableLogicDef.InOutTypes.LinkFbOut));
            }
            else
            {
                this.AddItem(new CustomizableLogicToolBoxInOut(CustomizableLogicResources.ToolBox_LinkProgramIn, CustomizableLogicDef.InOutTypes.LinkProgramIn));
                this.AddItem(new CustomizableLogicToolBoxInOut(CustomizableLogicResources.ToolBox_LinkProgramOut, CustomizableLogicDef.InOutTypes.LinkProgramOut));
            }
        }
    }
}
