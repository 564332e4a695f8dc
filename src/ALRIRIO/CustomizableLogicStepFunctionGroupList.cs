/*
 * List of step function groups whose CreateSetting hook gives the base list a new, empty group
 * each time it asks for one.
 */
namespace ALRIRIO
{
    /// <summary>
    /// ステップファンクショングループのリスト
    /// </summary>
    public class CustomizableLogicStepFunctionGroupList : CustomizableLogicSettingItemList<CustomizableLogicStepFunctionGroup>
    {
        /// <summary>
        /// 子要素を作成します。
        /// </summary>
        /// <returns><see cref="CustomizableLogicStepFunctionGroup"/>オブジェクト</returns>
        protected override CustomizableLogicStepFunctionGroup CreateSetting()
        {
            return new CustomizableLogicStepFunctionGroup();
        }
    }
}
