/*
 * String-keyed dictionary of child blocks, filled by the CreateDictionary calls of tabs and
 * groups.
 */
namespace ALRIRIO
{
    public class CustomizableLogicStepFunctionChildBlockDictionary : System.Collections.Generic.Dictionary<string, CustomizableLogicStepFunctionChildBlock>
    {
    }
}
