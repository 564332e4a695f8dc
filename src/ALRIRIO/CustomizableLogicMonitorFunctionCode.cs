/*
 * Carries the five WA function codes that the monitor group's GetFunctionCode returns for one
 * step.
 */
namespace ALRIRIO
{
    public class CustomizableLogicMonitorFunctionCode
    {
        public string WA00FunctionCode { get; set; }
        public string WA01FunctionCode { get; set; }
        public string WA02FunctionCode { get; set; }
        public string WA03FunctionCode { get; set; }
        public string WA04FunctionCode { get; set; }
    }
}
