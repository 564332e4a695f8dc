/*
 * Toolbox block captioned with the branch resource string and offering the branch parts. The
 * constructor adds three items in a fixed order, up-right, down-right and up-down-right, each
 * wrapped as a toolbox branch item that carries its display name and branch type.
 */
namespace ALRIRIO
{
    /// <summary>
    /// 分岐ブロック
    /// </summary>
    public class CustomizableLogicToolBoxBranchBlock : CustomizableLogicToolBoxBlock
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomizableLogicToolBoxBranchBlock()
            : base(CustomizableLogicResources.ToolBox_Branch)
        {
            this.AddItem(CustomizableLogicResources.ToolBox_Branch_UR, CustomizableLogicDef.BranchTypes.UR);
            this.AddItem(CustomizableLogicResources.ToolBox_Branch_DR, CustomizableLogicDef.BranchTypes.DR);
            this.AddItem(CustomizableLogicResources.ToolBox_Branch_UDR, CustomizableLogicDef.BranchTypes.UDR);
        }

        /// <summary>
        /// アイテムを追加します。
        /// </summary>
        /// <param name="strDisplayName">表示名</param>
        /// <param name="eBranchType">分岐タイプ</param>
        private void AddItem(string strDisplayName, CustomizableLogicDef.BranchTypes eBranchType)
        {
            // Wraps the name and type in a toolbox branch item and passes it to the base class's
            // AddItem overload.
            this.AddItem(new CustomizableLogicToolBoxBranch(strDisplayName, eBranchType));
        }
    }
}
