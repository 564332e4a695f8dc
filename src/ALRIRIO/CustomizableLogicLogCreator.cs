/*
 * Builds the entries of a logic check: each static factory picks a fixed code and type and a
 * localized message text, fills its placeholders from the arguments, and returns a creator holding
 * those values. Every factory goes through Create, so every creator they make has log level 0.
 * Codes starting with E are paired with Error and those starting with W with Warning. The instance
 * properties only expose the four values given to the constructor.
 */
using System;

namespace ALRIRIO
{
    /// <summary>
    /// The catalogue of the messages of the logic check: each factory gives the message, its
    /// type (error or warning), its log level and its code.
    /// </summary>
    public class CustomizableLogicLogCreator
    {
        private readonly string m_strMessage;
        private readonly CustomizableLogicLog.LogTypes m_eLogType;
        private readonly int m_nLogLevel;
        private readonly string m_strCode;

        public CustomizableLogicLogCreator(string strMessage, CustomizableLogicLog.LogTypes eLogType, int nLogLevel, string strCode)
        {
            // Null text or code is stored as empty, so the properties never return null.
            m_strMessage = strMessage ?? string.Empty;
            m_eLogType = eLogType;
            m_nLogLevel = nLogLevel;
            m_strCode = strCode ?? string.Empty;
        }

        public string Message { get { return m_strMessage; } }

        public CustomizableLogicLog.LogTypes LogTypes { get { return m_eLogType; } }

        public int LogLevel { get { return m_nLogLevel; } }

        public string Code { get { return m_strCode; } }

        /// <summary>
        /// string.Format that tolerates fewer arguments than placeholders.
        /// </summary>
        private static string Format(string strFormat, string[] args)
        {
            // Always four values: missing or null arguments become empty strings, and arguments
            // after the fourth are dropped. Example: args {"A"} with format "{0}-{1}" gives "A-";
            // a format using {4} or higher makes string.Format throw FormatException.
            string[] values = new string[4];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = (args != null && i < args.Length && args[i] != null) ? args[i] : string.Empty;
            }
            return string.Format(strFormat, values);
        }

        /// <summary>
        /// Shared builder for the factories below; the level is fixed at 0 for all of them.
        /// </summary>
        private static CustomizableLogicLogCreator Create(string strCode, CustomizableLogicLog.LogTypes eType, string strMessage)
        {
            return new CustomizableLogicLogCreator(strMessage, eType, 0, strCode);
        }

        public static CustomizableLogicLogCreator _OutputText_Unconnected(string strOutputText, bool bInput, bool bWarning)
        {
            // Only an unconnected input without the warning flag is an error. For example, bInput
            // true and bWarning false give E100 and Error, while any output, or an input with
            // bWarning true, gives W101 and Warning; the text is used as the message unchanged.
            bool bError = bInput && !bWarning;
            return Create(bError ? "E100" : "W101", bError ? CustomizableLogicLog.LogTypes.Error : CustomizableLogicLog.LogTypes.Warning, strOutputText);
        }

        public static CustomizableLogicLogCreator _OutputText_DuplicateOutputSelection(params string[] args)
        {
            // Factories taking params go through Format, so callers may pass fewer values than the
            // resource text has placeholders, up to four.
            return Create("E120", CustomizableLogicLog.LogTypes.Error, Format(CustomizableLogicResources.OutputText_DuplicateOutputSelection, args));
        }

        public static CustomizableLogicLogCreator _OutputText_FBInOutNotAdd()
        {
            // Factories without arguments use the resource text unchanged.
            return Create("E130", CustomizableLogicLog.LogTypes.Error, CustomizableLogicResources.OutputText_FBInOutNotAdd);
        }

        public static CustomizableLogicLogCreator _OutputText_FBInOutNotDoubling(params string[] args)
        {
            // A duplicated in-out is reported with up to four values filled into the text.
            return Create("E131", CustomizableLogicLog.LogTypes.Error, Format(CustomizableLogicResources.OutputText_FBInOutNotDoubling, args));
        }

        public static CustomizableLogicLogCreator _OutputText_FBInputMismatch()
        {
            return Create("E132", CustomizableLogicLog.LogTypes.Error, CustomizableLogicResources.OutputText_FBInputMismatch);
        }

        public static CustomizableLogicLogCreator _OutputText_FBLogicSymbolNotSet(string strTabName)
        {
            // Single-argument factories call string.Format directly, so a resource text using {1}
            // or higher would throw FormatException.
            return Create("W133", CustomizableLogicLog.LogTypes.Warning, string.Format(CustomizableLogicResources.OutputText_FBLogicSymbolNotSet, strTabName));
        }

        public static CustomizableLogicLogCreator _OutputText_FBOutputMismatch()
        {
            return Create("E134", CustomizableLogicLog.LogTypes.Error, CustomizableLogicResources.OutputText_FBOutputMismatch);
        }

        public static CustomizableLogicLogCreator _OutputText_InOutFBLink_DoublingOutput(string strConnectNo)
        {
            // The connector number arrives already as text and fills {0}.
            return Create("E140", CustomizableLogicLog.LogTypes.Error, string.Format(CustomizableLogicResources.OutputText_InOutFBLink_DoublingOutput, strConnectNo));
        }

        public static CustomizableLogicLogCreator _OutputText_InOutFBLink_NotAdd()
        {
            return Create("E141", CustomizableLogicLog.LogTypes.Error, CustomizableLogicResources.OutputText_InOutFBLink_NotAdd);
        }

        public static CustomizableLogicLogCreator _OutputText_InOutFBLink_NotPairInput(string strConnectNo)
        {
            return Create("E142", CustomizableLogicLog.LogTypes.Error, string.Format(CustomizableLogicResources.OutputText_InOutFBLink_NotPairInput, strConnectNo));
        }

        public static CustomizableLogicLogCreator _OutputText_InOutFBLink_NotPairOutput(string strConnectNo)
        {
            // Unlike the unpaired input case E142, an unpaired output is only a warning.
            return Create("W143", CustomizableLogicLog.LogTypes.Warning, string.Format(CustomizableLogicResources.OutputText_InOutFBLink_NotPairOutput, strConnectNo));
        }

        public static CustomizableLogicLogCreator _OutputText_InOutNoLogicSymbol()
        {
            return Create("E150", CustomizableLogicLog.LogTypes.Error, CustomizableLogicResources.OutputText_InOutNoLogicSymbol);
        }

        public static CustomizableLogicLogCreator _OutputText_InOutPGLink_DoublingOutput(string strConnectNo)
        {
            return Create("E160", CustomizableLogicLog.LogTypes.Error, string.Format(CustomizableLogicResources.OutputText_InOutPGLink_DoublingOutput, strConnectNo));
        }

        public static CustomizableLogicLogCreator _OutputText_InOutPGLink_NotAdd()
        {
            return Create("E161", CustomizableLogicLog.LogTypes.Error, CustomizableLogicResources.OutputText_InOutPGLink_NotAdd);
        }

        public static CustomizableLogicLogCreator _OutputText_InOutPGLink_NotPairInput(string strConnectNo)
        {
            return Create("E162", CustomizableLogicLog.LogTypes.Error, string.Format(CustomizableLogicResources.OutputText_InOutPGLink_NotPairInput, strConnectNo));
        }

        public static CustomizableLogicLogCreator _OutputText_InOutPGLink_NotPairOutput(string strConnectNo)
        {
            // As with the other link kind, an unpaired output is a warning while an unpaired input
            // (E162) is an error.
            return Create("W163", CustomizableLogicLog.LogTypes.Warning, string.Format(CustomizableLogicResources.OutputText_InOutPGLink_NotPairOutput, strConnectNo));
        }

        public static CustomizableLogicLogCreator _OutputText_InputStepSymbolNeeded(CustomizableLogicConnectInfo connectInfo, CustomizableLogicSymbolControl symbol)
        {
            // The symbol's name fills the text, or an empty string when no symbol is given.
            return Create("E170", CustomizableLogicLog.LogTypes.Error, string.Format(CustomizableLogicResources.OutputText_InputStepSymbolNeeded, symbol != null ? symbol.SymbolName : string.Empty));
        }

        public static CustomizableLogicLogCreator _OutputText_LineUnconnected()
        {
            return Create("E180", CustomizableLogicLog.LogTypes.Error, CustomizableLogicResources.OutputText_LineUnconnected);
        }

        public static CustomizableLogicLogCreator _OutputText_LineUnconnected_KA0(string strSymbolName)
        {
            // Missing connection on this named symbol is only a warning, while E180 reports an
            // unconnected line as an error.
            return Create("W181", CustomizableLogicLog.LogTypes.Warning, string.Format(CustomizableLogicResources.OutputText_LineUnconnected_KA0, strSymbolName));
        }

        public static CustomizableLogicLogCreator _OutputText_LocationDoubling()
        {
            return Create("W190", CustomizableLogicLog.LogTypes.Warning, CustomizableLogicResources.OutputText_LocationDoubling);
        }

        public static CustomizableLogicLogCreator _OutputText_MaxFBCountOver(string strMax)
        {
            // The limit is passed as text, so the caller decides how the number is written.
            return Create("E200", CustomizableLogicLog.LogTypes.Error, string.Format(CustomizableLogicResources.OutputText_MaxFBCountOver, strMax));
        }

        public static CustomizableLogicLogCreator _OutputText_MaxFBNestOver(string strMax)
        {
            return Create("E201", CustomizableLogicLog.LogTypes.Error, string.Format(CustomizableLogicResources.OutputText_MaxFBNestOver, strMax));
        }

        public static CustomizableLogicLogCreator _OutputText_NotUsedFunctionCodeProperty(CustomizableLogicLogicControl logicControl)
        {
            // A null logic control gives an empty name in the text.
            return Create("W210", CustomizableLogicLog.LogTypes.Warning, string.Format(CustomizableLogicResources.OutputText_NotUsedFunctionCodeProperty, logicControl != null ? logicControl.SymbolName : string.Empty));
        }

        public static CustomizableLogicLogCreator _OutputText_NotUsedInOut(string strText)
        {
            return Create("W211", CustomizableLogicLog.LogTypes.Warning, string.Format(CustomizableLogicResources.OutputText_NotUsedInOut, strText));
        }

        public static CustomizableLogicLogCreator _OutputText_NotUsedSymbol(string strSymbolName)
        {
            return Create("W212", CustomizableLogicLog.LogTypes.Warning, string.Format(CustomizableLogicResources.OutputText_SymbolNotConnected, strSymbolName));
        }

        public static CustomizableLogicLogCreator _OutputText_OutputFbNoRange(params string[] args)
        {
            return Create("E220", CustomizableLogicLog.LogTypes.Error, Format(CustomizableLogicResources.OutputText_OutputFbNoRange, args));
        }

        public static CustomizableLogicLogCreator _OutputText_OutputNotRange(string strMax)
        {
            // The upper limit is shown as given; this factory does not check the range itself.
            return Create("E221", CustomizableLogicLog.LogTypes.Error, string.Format(CustomizableLogicResources.OutputText_OutputNotRange, strMax));
        }

        public static CustomizableLogicLogCreator _OutputText_OutputNotSelect(string strInOut)
        {
            // The in-out text fills {0} of the message.
            return Create("E222", CustomizableLogicLog.LogTypes.Error, string.Format(CustomizableLogicResources.OutputText_OutputNotSelect, strInOut));
        }

        public static CustomizableLogicLogCreator _OutputText_Overlaps()
        {
            return Create("W230", CustomizableLogicLog.LogTypes.Warning, CustomizableLogicResources.OutputText_Overlaps);
        }

        public static CustomizableLogicLogCreator _OutputText_SameLogicLoop()
        {
            return Create("E240", CustomizableLogicLog.LogTypes.Error, CustomizableLogicResources.OutputText_SameLogicLoop);
        }

        public static CustomizableLogicLogCreator _OutputText_SameSymbolLoop()
        {
            return Create("E241", CustomizableLogicLog.LogTypes.Error, CustomizableLogicResources.OutputText_SameSymbolLoop);
        }

        public static CustomizableLogicLogCreator _OutputText_SpecialFuncConversionDoubling()
        {
            return Create("E250", CustomizableLogicLog.LogTypes.Error, CustomizableLogicResources.OutputText_SpecialFuncConversionDoubling);
        }

        public static CustomizableLogicLogCreator _OutputText_SpecialFuncWriteUsedByPlurality(params string[] args)
        {
            // Several users of one write are listed through Format, with at most four values.
            return Create("E251", CustomizableLogicLog.LogTypes.Error, Format(CustomizableLogicResources.OutputText_SpecialFuncWriteUsedByPlurality, args));
        }

        public static CustomizableLogicLogCreator _OutputText_StepNoAlreadyUsed(string strStepNo)
        {
            // The step number already in use fills {0}.
            return Create("E260", CustomizableLogicLog.LogTypes.Error, string.Format(CustomizableLogicResources.OutputText_StepNoAlreadyUsed, strStepNo));
        }

        public static CustomizableLogicLogCreator _OutputText_StepNoMaxOver(string strMax)
        {
            return Create("E261", CustomizableLogicLog.LogTypes.Error, string.Format(CustomizableLogicResources.OutputText_StepNoMaxOver, strMax));
        }

        public static CustomizableLogicLogCreator _OutputText_StepNoRepeats(string strCount)
        {
            // The repeat count is passed as text into {0}.
            return Create("E262", CustomizableLogicLog.LogTypes.Error, string.Format(CustomizableLogicResources.OutputText_StepNoRepeats, strCount));
        }

        public static CustomizableLogicLogCreator _OutputText_SymbolMeasureConversionDoubling()
        {
            return Create("E270", CustomizableLogicLog.LogTypes.Error, CustomizableLogicResources.OutputText_SymbolMeasureConversionDoubling);
        }

        public static CustomizableLogicLogCreator _OutputText_SymbolMeasureInverseTransformDoubling()
        {
            return Create("E271", CustomizableLogicLog.LogTypes.Error, CustomizableLogicResources.OutputText_SymbolMeasureInverseTransformDoubling);
        }

        public static CustomizableLogicLogCreator _OutputText_TypeMismatchInOut(params string[] args)
        {
            // Type mismatch messages take up to four values through Format; missing ones print as
            // nothing.
            return Create("E280", CustomizableLogicLog.LogTypes.Error, Format(CustomizableLogicResources.OutputText_TypeMismatchInOut, args));
        }

        public static CustomizableLogicLogCreator _OutputText_TypeMismatchInOutCstmSignal(params string[] args)
        {
            // Same as E280 but uses its own resource text and code.
            return Create("E281", CustomizableLogicLog.LogTypes.Error, Format(CustomizableLogicResources.OutputText_TypeMismatchInOutCstmSignal, args));
        }
    }
}
