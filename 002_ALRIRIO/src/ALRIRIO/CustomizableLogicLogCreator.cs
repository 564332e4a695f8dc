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
            string[] values = new string[4];
            for (int i = 0; i < values.Length; i++) values[i] = (args != null && i < args.Length && args[i] != null) ? args[i] : string.Empty;
            return string.Format(strFormat, values);
        }

        private static CustomizableLogicLogCreator Create(string strCode, CustomizableLogicLog.LogTypes eType, string strMessage)
        {
            return new CustomizableLogicLogCreator(strMessage, eType, 0, strCode);
        }

        public static CustomizableLogicLogCreator _OutputText_Unconnected(string strOutputText, bool bInput, bool bWarning)
        {
            bool bError = bInput && !bWarning;
            return Create(bError ? "E100" : "W101", bError ? CustomizableLogicLog.LogTypes.Error : CustomizableLogicLog.LogTypes.Warning, strOutputText);
        }

        public static CustomizableLogicLogCreator _OutputText_DuplicateOutputSelection(params string[] args)
        {
            return Create("E120", CustomizableLogicLog.LogTypes.Error, Format("The output selection {0} is used by more than one output symbol.", args));
        }

        public static CustomizableLogicLogCreator _OutputText_FBInOutNotAdd()
        {
            return Create("E130", CustomizableLogicLog.LogTypes.Error, "The function block has no input or output symbol.");
        }

        public static CustomizableLogicLogCreator _OutputText_FBInOutNotDoubling(params string[] args)
        {
            return Create("E131", CustomizableLogicLog.LogTypes.Error, Format("The function block {0} terminal {1} is used more than once.", args));
        }

        public static CustomizableLogicLogCreator _OutputText_FBInputMismatch()
        {
            return Create("E132", CustomizableLogicLog.LogTypes.Error, "The inputs of the function block symbol do not match the inputs of the function block.");
        }

        public static CustomizableLogicLogCreator _OutputText_FBLogicSymbolNotSet(string strTabName)
        {
            return Create("W133", CustomizableLogicLog.LogTypes.Warning, string.Format("No logic symbol is placed in the function block {0}.", strTabName));
        }

        public static CustomizableLogicLogCreator _OutputText_FBOutputMismatch()
        {
            return Create("E134", CustomizableLogicLog.LogTypes.Error, "The outputs of the function block symbol do not match the outputs of the function block.");
        }

        public static CustomizableLogicLogCreator _OutputText_InOutFBLink_DoublingOutput(string strConnectNo)
        {
            return Create("E140", CustomizableLogicLog.LogTypes.Error, string.Format("The FB link output {0} is used more than once.", strConnectNo));
        }

        public static CustomizableLogicLogCreator _OutputText_InOutFBLink_NotAdd()
        {
            return Create("E141", CustomizableLogicLog.LogTypes.Error, "The FB link symbol has no connection number.");
        }

        public static CustomizableLogicLogCreator _OutputText_InOutFBLink_NotPairInput(string strConnectNo)
        {
            return Create("E142", CustomizableLogicLog.LogTypes.Error, string.Format("The FB link input {0} has no matching output.", strConnectNo));
        }

        public static CustomizableLogicLogCreator _OutputText_InOutFBLink_NotPairOutput(string strConnectNo)
        {
            return Create("W143", CustomizableLogicLog.LogTypes.Warning, string.Format("The FB link output {0} has no matching input.", strConnectNo));
        }

        public static CustomizableLogicLogCreator _OutputText_InOutNoLogicSymbol()
        {
            return Create("E150", CustomizableLogicLog.LogTypes.Error, "The input/output symbol is not connected to a logic symbol.");
        }

        public static CustomizableLogicLogCreator _OutputText_InOutPGLink_DoublingOutput(string strConnectNo)
        {
            return Create("E160", CustomizableLogicLog.LogTypes.Error, string.Format("The program link output {0} is used more than once.", strConnectNo));
        }

        public static CustomizableLogicLogCreator _OutputText_InOutPGLink_NotAdd()
        {
            return Create("E161", CustomizableLogicLog.LogTypes.Error, "The program link symbol has no connection number.");
        }

        public static CustomizableLogicLogCreator _OutputText_InOutPGLink_NotPairInput(string strConnectNo)
        {
            return Create("E162", CustomizableLogicLog.LogTypes.Error, string.Format("The program link input {0} has no matching output.", strConnectNo));
        }

        public static CustomizableLogicLogCreator _OutputText_InOutPGLink_NotPairOutput(string strConnectNo)
        {
            return Create("W163", CustomizableLogicLog.LogTypes.Warning, string.Format("The program link output {0} has no matching input.", strConnectNo));
        }

        public static CustomizableLogicLogCreator _OutputText_InputStepSymbolNeeded(CustomizableLogicConnectInfo connectInfo, CustomizableLogicSymbolControl symbol)
        {
            return Create("E170", CustomizableLogicLog.LogTypes.Error, string.Format("The input of {0} must be connected to a step symbol.", symbol != null ? symbol.SymbolName : string.Empty));
        }

        public static CustomizableLogicLogCreator _OutputText_LineUnconnected()
        {
            return Create("E180", CustomizableLogicLog.LogTypes.Error, "A line is not connected at both ends.");
        }

        public static CustomizableLogicLogCreator _OutputText_LineUnconnected_KA0(string strSymbolName)
        {
            return Create("W181", CustomizableLogicLog.LogTypes.Warning, string.Format("The custom input of {0} is not connected.", strSymbolName));
        }

        public static CustomizableLogicLogCreator _OutputText_LocationDoubling()
        {
            return Create("W190", CustomizableLogicLog.LogTypes.Warning, "Symbols are placed at the same location.");
        }

        public static CustomizableLogicLogCreator _OutputText_MaxFBCountOver(string strMax)
        {
            return Create("E200", CustomizableLogicLog.LogTypes.Error, string.Format("More than {0} function blocks are used.", strMax));
        }

        public static CustomizableLogicLogCreator _OutputText_MaxFBNestOver(string strMax)
        {
            return Create("E201", CustomizableLogicLog.LogTypes.Error, string.Format("Function blocks are nested {0} levels or deeper.", strMax));
        }

        public static CustomizableLogicLogCreator _OutputText_NotUsedFunctionCodeProperty(CustomizableLogicLogicControl logicControl)
        {
            return Create("W210", CustomizableLogicLog.LogTypes.Warning, string.Format("The function code property of {0} is not used.", logicControl != null ? logicControl.SymbolName : string.Empty));
        }

        public static CustomizableLogicLogCreator _OutputText_NotUsedInOut(string strText)
        {
            return Create("W211", CustomizableLogicLog.LogTypes.Warning, string.Format("{0} is not used.", strText));
        }

        public static CustomizableLogicLogCreator _OutputText_NotUsedSymbol(string strSymbolName)
        {
            return Create("W212", CustomizableLogicLog.LogTypes.Warning, string.Format("The symbol {0} is not connected to anything.", strSymbolName));
        }

        public static CustomizableLogicLogCreator _OutputText_OutputFbNoRange(params string[] args)
        {
            return Create("E220", CustomizableLogicLog.LogTypes.Error, Format("The function block {0} number {1} is out of range (1 to {2}).", args));
        }

        public static CustomizableLogicLogCreator _OutputText_OutputNotRange(string strMax)
        {
            return Create("E221", CustomizableLogicLog.LogTypes.Error, string.Format("The output selection is out of range (1 to {0}).", strMax));
        }

        public static CustomizableLogicLogCreator _OutputText_OutputNotSelect(string strInOut)
        {
            return Create("E222", CustomizableLogicLog.LogTypes.Error, string.Format("No output is selected for {0}.", strInOut));
        }

        public static CustomizableLogicLogCreator _OutputText_Overlaps()
        {
            return Create("W230", CustomizableLogicLog.LogTypes.Warning, "Symbols overlap.");
        }

        public static CustomizableLogicLogCreator _OutputText_SameLogicLoop()
        {
            return Create("E240", CustomizableLogicLog.LogTypes.Error, "The logic forms a loop with itself.");
        }

        public static CustomizableLogicLogCreator _OutputText_SameSymbolLoop()
        {
            return Create("E241", CustomizableLogicLog.LogTypes.Error, "The signal returns to the same symbol.");
        }

        public static CustomizableLogicLogCreator _OutputText_SpecialFuncConversionDoubling()
        {
            return Create("E250", CustomizableLogicLog.LogTypes.Error, "The special conversion function is used by more than one symbol.");
        }

        public static CustomizableLogicLogCreator _OutputText_SpecialFuncWriteUsedByPlurality(params string[] args)
        {
            return Create("E251", CustomizableLogicLog.LogTypes.Error, Format("{0}: the special function code {1} is written by more than one symbol.", args));
        }

        public static CustomizableLogicLogCreator _OutputText_StepNoAlreadyUsed(string strStepNo)
        {
            return Create("E260", CustomizableLogicLog.LogTypes.Error, string.Format("The step number {0} is already used.", strStepNo));
        }

        public static CustomizableLogicLogCreator _OutputText_StepNoMaxOver(string strMax)
        {
            return Create("E261", CustomizableLogicLog.LogTypes.Error, string.Format("The step numbers exceed the maximum {0}.", strMax));
        }

        public static CustomizableLogicLogCreator _OutputText_StepNoRepeats(string strCount)
        {
            return Create("E262", CustomizableLogicLog.LogTypes.Error, string.Format("The same step number is given {0} times.", strCount));
        }

        public static CustomizableLogicLogCreator _OutputText_SymbolMeasureConversionDoubling()
        {
            return Create("E270", CustomizableLogicLog.LogTypes.Error, "The measure conversion is used by more than one symbol.");
        }

        public static CustomizableLogicLogCreator _OutputText_SymbolMeasureInverseTransformDoubling()
        {
            return Create("E271", CustomizableLogicLog.LogTypes.Error, "The inverse measure conversion is used by more than one symbol.");
        }

        public static CustomizableLogicLogCreator _OutputText_TypeMismatchInOut(params string[] args)
        {
            return Create("E280", CustomizableLogicLog.LogTypes.Error, Format("The signal types do not match: {0} / {1}", args));
        }

        public static CustomizableLogicLogCreator _OutputText_TypeMismatchInOutCstmSignal(params string[] args)
        {
            return Create("E281", CustomizableLogicLog.LogTypes.Error, Format("The signal type of the custom signal does not match: {0}", args));
        }
    }
}
