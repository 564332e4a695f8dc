/*
 * Pair of U71 and U81 function codes for one output selection.
 */
namespace ALRIRIO
{
    public class CustomizableLogicOutputFunctionCode
    {
        public string U71FunctionCode { get; set; }
        public string U81FunctionCode { get; set; }
    }
}
