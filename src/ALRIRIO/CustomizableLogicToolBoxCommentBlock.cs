/*
 * Toolbox block captioned with the comment resource, holding a single comment item.
 */
namespace ALRIRIO
{
    class CustomizableLogicToolBoxCommentBlock : CustomizableLogicToolBoxBlock
    {
        public CustomizableLogicToolBoxCommentBlock()
            : base(ALRIRIO.CustomizableLogicResources.ToolBox_Comment)
        {
            this.AddItem(new CustomizableLogicToolBoxComment());
        }
    }
}
