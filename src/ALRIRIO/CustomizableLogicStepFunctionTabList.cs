/*
 * List of step function tabs whose CreateSetting hook gives the base list a new, empty tab each
 * time it asks for one.
 */
namespace ALRIRIO
{
    /// <summary>
    /// ステップファンクションタブのリスト
    /// </summary>
    public class CustomizableLogicStepFunctionTabList : CustomizableLogicSettingItemList<CustomizableLogicStepFunctionTab>
    {
        /// <summary>
        /// 子要素を作成します。
        /// </summary>
        /// <returns><see cref="CustomizableLogicStepFunctionTab"/>オブジェクト</returns>
        protected override CustomizableLogicStepFunctionTab CreateSetting()
        {
            return new CustomizableLogicStepFunctionTab();
        }
    }
}
