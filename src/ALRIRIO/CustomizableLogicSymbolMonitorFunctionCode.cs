/*
 * Monitor-side symbol function code that adds only its XML element name and a ToString showing the
 * code.
 */
namespace ALRIRIO
{
    public class CustomizableLogicSymbolMonitorFunctionCode : CustomizableLogicSymbolFunctionCode
    {
        public const string XML_TAG_MONITOR_FUNCTION_CODE = @"MonitorFunctionCode";

        public override string ToString()
        {
            return string.Format("Code: {0}", m_strCode);
        }
    }
}
