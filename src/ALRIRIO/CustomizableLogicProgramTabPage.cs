/*
 * Provides the editor tab page of a program: it hands the program node to the base tab page,
 * returns that node typed as a program, and reports the Program tab page type.
 */
namespace ALRIRIO
{
    /// <summary>
    /// The tab page of a program.
    /// </summary>
    public class CustomizableLogicProgramTabPage : CustomizableLogicTabPage
    {
        public CustomizableLogicProgramTabPage(CustomizableLogicProgramNode tvnProgram)
            : base(tvnProgram)
        {
        }

        public CustomizableLogicProgramNode ProgramNode
        {
            get { return this.CustomizableLogicTreeNode as CustomizableLogicProgramNode; }
        }

        public override CustomizableLogicDef.TabPages Type
        {
            get { return CustomizableLogicDef.TabPages.Program; }
        }
    }
}
