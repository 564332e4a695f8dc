/*
 * List of step function child blocks whose CreateSetting hook gives the base list a new, empty
 * child block each time it asks for one.
 */
namespace ALRIRIO
{
    /// <summary>
    /// ステップファンクション子ブロックのリスト
    /// </summary>
    public class CustomizableLogicStepFunctionChildBlockList : CustomizableLogicSettingItemList<CustomizableLogicStepFunctionChildBlock>
    {
        /// <summary>
        /// 子要素を作成します。
        /// </summary>
        /// <returns><see cref="CustomizableLogicStepFunctionChildBlock"/>オブジェクト</returns>
        protected override CustomizableLogicStepFunctionChildBlock CreateSetting()
        {
            // Returns a new instance on every call, so no two list entries share state.
            return new CustomizableLogicStepFunctionChildBlock();
        }
    }
}
