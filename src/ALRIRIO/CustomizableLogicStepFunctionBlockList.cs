namespace ALRIRIO
{
    /// <summary>
    /// The blocks of a step function group.
    /// </summary>
    public class CustomizableLogicStepFunctionBlockList : CustomizableLogicSettingItemList<CustomizableLogicStepFunctionBlock>
    {
        protected override CustomizableLogicStepFunctionBlock CreateSetting()
        {
            return new CustomizableLogicStepFunctionBlock();
        }
    }
}
