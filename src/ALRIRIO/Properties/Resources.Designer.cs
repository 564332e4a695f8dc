namespace ALRIRIO.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ALRIRIO.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Cancel_Text {
            get {
                return ResourceManager.GetString("Cancel_Text", resourceCulture);
            }
        }
        
        internal static string Common_Encoding_CsvFile {
            get {
                return ResourceManager.GetString("Common_Encoding_CsvFile", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ComSet {
            get {
                object obj = ResourceManager.GetObject("ComSet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ConnectedCheck {
            get {
                object obj = ResourceManager.GetObject("ConnectedCheck", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ConnectedRetrieval {
            get {
                object obj = ResourceManager.GetObject("ConnectedRetrieval", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ConnectSet {
            get {
                object obj = ResourceManager.GetObject("ConnectSet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Copy {
            get {
                object obj = ResourceManager.GetObject("Copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Copy1 {
            get {
                object obj = ResourceManager.GetObject("Copy1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Custom_Check_DateTimeFormat {
            get {
                return ResourceManager.GetString("Custom_Check_DateTimeFormat", resourceCulture);
            }
        }
        
        internal static string Custom_Check_Finish {
            get {
                return ResourceManager.GetString("Custom_Check_Finish", resourceCulture);
            }
        }
        
        internal static string Custom_Check_StartMessage {
            get {
                return ResourceManager.GetString("Custom_Check_StartMessage", resourceCulture);
            }
        }
        
        internal static string Custom_Check_WRN0100 {
            get {
                return ResourceManager.GetString("Custom_Check_WRN0100", resourceCulture);
            }
        }
        
        internal static string Custom_Check_WRN0101 {
            get {
                return ResourceManager.GetString("Custom_Check_WRN0101", resourceCulture);
            }
        }
        
        internal static string Custom_Check_WRN0102 {
            get {
                return ResourceManager.GetString("Custom_Check_WRN0102", resourceCulture);
            }
        }
        
        internal static string Custom_Check_WRN0200 {
            get {
                return ResourceManager.GetString("Custom_Check_WRN0200", resourceCulture);
            }
        }
        
        internal static string Custom_Check_WRN0300 {
            get {
                return ResourceManager.GetString("Custom_Check_WRN0300", resourceCulture);
            }
        }
        
        internal static string Custom_Check_WRN0400 {
            get {
                return ResourceManager.GetString("Custom_Check_WRN0400", resourceCulture);
            }
        }
        
        internal static string Custom_Check_WRN0401 {
            get {
                return ResourceManager.GetString("Custom_Check_WRN0401", resourceCulture);
            }
        }
        
        internal static string Custom_Check_WRN0999 {
            get {
                return ResourceManager.GetString("Custom_Check_WRN0999", resourceCulture);
            }
        }
        
        internal static string Custom_Close {
            get {
                return ResourceManager.GetString("Custom_Close", resourceCulture);
            }
        }
        
        internal static string Custom_CodeChange {
            get {
                return ResourceManager.GetString("Custom_CodeChange", resourceCulture);
            }
        }
        
        internal static string Custom_CodeChangeCaption {
            get {
                return ResourceManager.GetString("Custom_CodeChangeCaption", resourceCulture);
            }
        }
        
        internal static string Custom_CombinationError {
            get {
                return ResourceManager.GetString("Custom_CombinationError", resourceCulture);
            }
        }
        
        internal static string Custom_ConfirmDelete {
            get {
                return ResourceManager.GetString("Custom_ConfirmDelete", resourceCulture);
            }
        }
        
        internal static string Custom_ConfirmDeleteCaption {
            get {
                return ResourceManager.GetString("Custom_ConfirmDeleteCaption", resourceCulture);
            }
        }
        
        internal static string Custom_CopyError {
            get {
                return ResourceManager.GetString("Custom_CopyError", resourceCulture);
            }
        }
        
        internal static string Custom_CopyErrorCaption {
            get {
                return ResourceManager.GetString("Custom_CopyErrorCaption", resourceCulture);
            }
        }
        
        internal static string Custom_DataFormatError {
            get {
                return ResourceManager.GetString("Custom_DataFormatError", resourceCulture);
            }
        }
        
        internal static string Custom_Defult_FName {
            get {
                return ResourceManager.GetString("Custom_Defult_FName", resourceCulture);
            }
        }
        
        internal static string Custom_DefultLogicSetting_FileName {
            get {
                return ResourceManager.GetString("Custom_DefultLogicSetting_FileName", resourceCulture);
            }
        }
        
        internal static string Custom_DefWrite_Error {
            get {
                return ResourceManager.GetString("Custom_DefWrite_Error", resourceCulture);
            }
        }
        
        internal static string Custom_DefWrite_ETitle {
            get {
                return ResourceManager.GetString("Custom_DefWrite_ETitle", resourceCulture);
            }
        }
        
        internal static string Custom_Error_InvMonitor {
            get {
                return ResourceManager.GetString("Custom_Error_InvMonitor", resourceCulture);
            }
        }
        
        internal static string Custom_Error_InvMonitor2 {
            get {
                return ResourceManager.GetString("Custom_Error_InvMonitor2", resourceCulture);
            }
        }
        
        internal static string Custom_Error_InvMonitor2Caption {
            get {
                return ResourceManager.GetString("Custom_Error_InvMonitor2Caption", resourceCulture);
            }
        }
        
        internal static string Custom_Error_InvMonitor3 {
            get {
                return ResourceManager.GetString("Custom_Error_InvMonitor3", resourceCulture);
            }
        }
        
        internal static string Custom_Error_InvMonitor3Caption {
            get {
                return ResourceManager.GetString("Custom_Error_InvMonitor3Caption", resourceCulture);
            }
        }
        
        internal static string Custom_Error_InvMonitor4 {
            get {
                return ResourceManager.GetString("Custom_Error_InvMonitor4", resourceCulture);
            }
        }
        
        internal static string Custom_Error_InvMonitor4Caption {
            get {
                return ResourceManager.GetString("Custom_Error_InvMonitor4Caption", resourceCulture);
            }
        }
        
        internal static string Custom_Error_InvMonitorCaption {
            get {
                return ResourceManager.GetString("Custom_Error_InvMonitorCaption", resourceCulture);
            }
        }
        
        internal static string Custom_File_Error_Mess1 {
            get {
                return ResourceManager.GetString("Custom_File_Error_Mess1", resourceCulture);
            }
        }
        
        internal static string Custom_File_Error_Mess2 {
            get {
                return ResourceManager.GetString("Custom_File_Error_Mess2", resourceCulture);
            }
        }
        
        internal static string Custom_File_Error_Mess3 {
            get {
                return ResourceManager.GetString("Custom_File_Error_Mess3", resourceCulture);
            }
        }
        
        internal static string Custom_File_Error_Mess4 {
            get {
                return ResourceManager.GetString("Custom_File_Error_Mess4", resourceCulture);
            }
        }
        
        internal static string Custom_File_Error_Mess5 {
            get {
                return ResourceManager.GetString("Custom_File_Error_Mess5", resourceCulture);
            }
        }
        
        internal static string Custom_File_Error_Title {
            get {
                return ResourceManager.GetString("Custom_File_Error_Title", resourceCulture);
            }
        }
        
        internal static string Custom_File_Filter {
            get {
                return ResourceManager.GetString("Custom_File_Filter", resourceCulture);
            }
        }
        
        internal static string Custom_File_Open_Title {
            get {
                return ResourceManager.GetString("Custom_File_Open_Title", resourceCulture);
            }
        }
        
        internal static string Custom_File_Save_Title {
            get {
                return ResourceManager.GetString("Custom_File_Save_Title", resourceCulture);
            }
        }
        
        internal static string Custom_InputValueError {
            get {
                return ResourceManager.GetString("Custom_InputValueError", resourceCulture);
            }
        }
        
        internal static string Custom_InvalidFunction {
            get {
                return ResourceManager.GetString("Custom_InvalidFunction", resourceCulture);
            }
        }
        
        internal static string Custom_InvalidInput {
            get {
                return ResourceManager.GetString("Custom_InvalidInput", resourceCulture);
            }
        }
        
        internal static string Custom_InvalidSetting {
            get {
                return ResourceManager.GetString("Custom_InvalidSetting", resourceCulture);
            }
        }
        
        internal static string Custom_InvMonitor_Title {
            get {
                return ResourceManager.GetString("Custom_InvMonitor_Title", resourceCulture);
            }
        }
        
        internal static string Custom_INVWrite_NG {
            get {
                return ResourceManager.GetString("Custom_INVWrite_NG", resourceCulture);
            }
        }
        
        internal static string Custom_InvWriteButton_Text {
            get {
                return ResourceManager.GetString("Custom_InvWriteButton_Text", resourceCulture);
            }
        }
        
        internal static string Custom_InvWriteEnd_Message {
            get {
                return ResourceManager.GetString("Custom_InvWriteEnd_Message", resourceCulture);
            }
        }
        
        internal static string Custom_InvWriteMess_Mess1 {
            get {
                return ResourceManager.GetString("Custom_InvWriteMess_Mess1", resourceCulture);
            }
        }
        
        internal static string Custom_InvWriteMess_Mess2 {
            get {
                return ResourceManager.GetString("Custom_InvWriteMess_Mess2", resourceCulture);
            }
        }
        
        internal static string Custom_InvWriteMess_Title {
            get {
                return ResourceManager.GetString("Custom_InvWriteMess_Title", resourceCulture);
            }
        }
        
        internal static string Custom_InvWriteStop_Message {
            get {
                return ResourceManager.GetString("Custom_InvWriteStop_Message", resourceCulture);
            }
        }
        
        internal static string Custom_InvWriteStoping_Message {
            get {
                return ResourceManager.GetString("Custom_InvWriteStoping_Message", resourceCulture);
            }
        }
        
        internal static string Custom_LastLogicSetting_FileName {
            get {
                return ResourceManager.GetString("Custom_LastLogicSetting_FileName", resourceCulture);
            }
        }
        
        internal static string Custom_LimitErrorCaption {
            get {
                return ResourceManager.GetString("Custom_LimitErrorCaption", resourceCulture);
            }
        }
        
        internal static string Custom_LineHelp_StatusMessage {
            get {
                return ResourceManager.GetString("Custom_LineHelp_StatusMessage", resourceCulture);
            }
        }
        
        internal static string Custom_LowerLimitError {
            get {
                return ResourceManager.GetString("Custom_LowerLimitError", resourceCulture);
            }
        }
        
        internal static string Custom_Monitor_Step {
            get {
                return ResourceManager.GetString("Custom_Monitor_Step", resourceCulture);
            }
        }
        
        internal static string Custom_NoInputCaption {
            get {
                return ResourceManager.GetString("Custom_NoInputCaption", resourceCulture);
            }
        }
        
        internal static string Custom_NoSettingValue {
            get {
                return ResourceManager.GetString("Custom_NoSettingValue", resourceCulture);
            }
        }
        
        internal static string Custom_Open {
            get {
                return ResourceManager.GetString("Custom_Open", resourceCulture);
            }
        }
        
        internal static string Custom_Output {
            get {
                return ResourceManager.GetString("Custom_Output", resourceCulture);
            }
        }
        
        internal static string Custom_OutputContext {
            get {
                return ResourceManager.GetString("Custom_OutputContext", resourceCulture);
            }
        }
        
        internal static string Custom_OutputTitle {
            get {
                return ResourceManager.GetString("Custom_OutputTitle", resourceCulture);
            }
        }
        
        internal static string Custom_SettingClear {
            get {
                return ResourceManager.GetString("Custom_SettingClear", resourceCulture);
            }
        }
        
        internal static string Custom_SettingClearCaption {
            get {
                return ResourceManager.GetString("Custom_SettingClearCaption", resourceCulture);
            }
        }
        
        internal static string Custom_SettingError {
            get {
                return ResourceManager.GetString("Custom_SettingError", resourceCulture);
            }
        }
        
        internal static string Custom_Step {
            get {
                return ResourceManager.GetString("Custom_Step", resourceCulture);
            }
        }
        
        internal static string Custom_StepContext {
            get {
                return ResourceManager.GetString("Custom_StepContext", resourceCulture);
            }
        }
        
        internal static string Custom_StepOrOutCount {
            get {
                return ResourceManager.GetString("Custom_StepOrOutCount", resourceCulture);
            }
        }
        
        internal static string Custom_StepTitle {
            get {
                return ResourceManager.GetString("Custom_StepTitle", resourceCulture);
            }
        }
        
        internal static string Custom_U01NoInput {
            get {
                return ResourceManager.GetString("Custom_U01NoInput", resourceCulture);
            }
        }
        
        internal static string Custom_U71NoInput {
            get {
                return ResourceManager.GetString("Custom_U71NoInput", resourceCulture);
            }
        }
        
        internal static string Custom_U81NoInput {
            get {
                return ResourceManager.GetString("Custom_U81NoInput", resourceCulture);
            }
        }
        
        internal static string Custom_UpperLimitError {
            get {
                return ResourceManager.GetString("Custom_UpperLimitError", resourceCulture);
            }
        }
        
        internal static string Custom_WinClose_Mess {
            get {
                return ResourceManager.GetString("Custom_WinClose_Mess", resourceCulture);
            }
        }
        
        internal static string Custom_WinClose_Mess1 {
            get {
                return ResourceManager.GetString("Custom_WinClose_Mess1", resourceCulture);
            }
        }
        
        internal static string Custom_WinClose_Monitor {
            get {
                return ResourceManager.GetString("Custom_WinClose_Monitor", resourceCulture);
            }
        }
        
        internal static string Custom_WinClose_Monitor_Title {
            get {
                return ResourceManager.GetString("Custom_WinClose_Monitor_Title", resourceCulture);
            }
        }
        
        internal static string Custom_WinClose_Title {
            get {
                return ResourceManager.GetString("Custom_WinClose_Title", resourceCulture);
            }
        }
        
        internal static string Custom_Window_Title {
            get {
                return ResourceManager.GetString("Custom_Window_Title", resourceCulture);
            }
        }
        
        internal static string Custom_WriteToInverter_ToolTip_INV {
            get {
                return ResourceManager.GetString("Custom_WriteToInverter_ToolTip_INV", resourceCulture);
            }
        }
        
        internal static string Custom_WriteToInverter_ToolTip_TP {
            get {
                return ResourceManager.GetString("Custom_WriteToInverter_ToolTip_TP", resourceCulture);
            }
        }
        
        internal static string Custom_Wrn_MonStart_Mess {
            get {
                return ResourceManager.GetString("Custom_Wrn_MonStart_Mess", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap CustomizedLogic {
            get {
                object obj = ResourceManager.GetObject("CustomizedLogic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CutOut {
            get {
                object obj = ResourceManager.GetObject("CutOut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CutOut1 {
            get {
                object obj = ResourceManager.GetObject("CutOut1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Data_Select {
            get {
                return ResourceManager.GetString("Data_Select", resourceCulture);
            }
        }
        
        internal static string DialogTitle_DefineFileError {
            get {
                return ResourceManager.GetString("DialogTitle_DefineFileError", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap EasyMenu {
            get {
                object obj = ResourceManager.GetObject("EasyMenu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EasyMenu_Whole {
            get {
                object obj = ResourceManager.GetObject("EasyMenu_Whole", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ErrorDlg_All_Files {
            get {
                return ResourceManager.GetString("ErrorDlg_All_Files", resourceCulture);
            }
        }
        
        internal static string ErrorDlg_All_Files_Filter {
            get {
                return ResourceManager.GetString("ErrorDlg_All_Files_Filter", resourceCulture);
            }
        }
        
        internal static string ErrorDlg_CSV_Files {
            get {
                return ResourceManager.GetString("ErrorDlg_CSV_Files", resourceCulture);
            }
        }
        
        internal static string ErrorDlg_CSV_Files_Filter {
            get {
                return ResourceManager.GetString("ErrorDlg_CSV_Files_Filter", resourceCulture);
            }
        }
        
        internal static string ErrorDlg_Text_Files {
            get {
                return ResourceManager.GetString("ErrorDlg_Text_Files", resourceCulture);
            }
        }
        
        internal static string ErrorDlg_Title {
            get {
                return ResourceManager.GetString("ErrorDlg_Title", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Exit {
            get {
                object obj = ResourceManager.GetObject("Exit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ExportDlg_FileName_DefineFile {
            get {
                return ResourceManager.GetString("ExportDlg_FileName_DefineFile", resourceCulture);
            }
        }
        
        internal static string ExportDlg_Filter_DefineFile {
            get {
                return ResourceManager.GetString("ExportDlg_Filter_DefineFile", resourceCulture);
            }
        }
        
        internal static string ExportDlg_Title {
            get {
                return ResourceManager.GetString("ExportDlg_Title", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap File {
            get {
                object obj = ResourceManager.GetObject("File", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Filter_FunctionCodeFile {
            get {
                return ResourceManager.GetString("Filter_FunctionCodeFile", resourceCulture);
            }
        }
        
        internal static string Filter_LockedCustomizableCodeFile {
            get {
                return ResourceManager.GetString("Filter_LockedCustomizableCodeFile", resourceCulture);
            }
        }
        
        internal static string Filter_LockedFunctionCodeFile {
            get {
                return ResourceManager.GetString("Filter_LockedFunctionCodeFile", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap FuncCode {
            get {
                object obj = ResourceManager.GetObject("FuncCode", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FuncCodeInfo {
            get {
                object obj = ResourceManager.GetObject("FuncCodeInfo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FuncCodeRetrieval {
            get {
                object obj = ResourceManager.GetObject("FuncCodeRetrieval", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string GridCol_Alarm {
            get {
                return ResourceManager.GetString("GridCol_Alarm", resourceCulture);
            }
        }
        
        internal static string GridCol_Function {
            get {
                return ResourceManager.GetString("GridCol_Function", resourceCulture);
            }
        }
        
        internal static string GridCol_Item {
            get {
                return ResourceManager.GetString("GridCol_Item", resourceCulture);
            }
        }
        
        internal static string GridCol_Log {
            get {
                return ResourceManager.GetString("GridCol_Log", resourceCulture);
            }
        }
        
        internal static string GridCol_Normal {
            get {
                return ResourceManager.GetString("GridCol_Normal", resourceCulture);
            }
        }
        
        internal static string GridCol_Status {
            get {
                return ResourceManager.GetString("GridCol_Status", resourceCulture);
            }
        }
        
        internal static string GridCol_Terminal {
            get {
                return ResourceManager.GetString("GridCol_Terminal", resourceCulture);
            }
        }
        
        internal static string GridCol_Unit {
            get {
                return ResourceManager.GetString("GridCol_Unit", resourceCulture);
            }
        }
        
        internal static string GridCol_Value {
            get {
                return ResourceManager.GetString("GridCol_Value", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Historical {
            get {
                object obj = ResourceManager.GetObject("Historical", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string HistoricalTrace_XFTFile_Name {
            get {
                return ResourceManager.GetString("HistoricalTrace_XFTFile_Name", resourceCulture);
            }
        }
        
        internal static string IDD_InvReadErr_Title {
            get {
                return ResourceManager.GetString("IDD_InvReadErr_Title", resourceCulture);
            }
        }
        
        internal static string IDD_InvWriteErr_Title {
            get {
                return ResourceManager.GetString("IDD_InvWriteErr_Title", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon idr_back {
            get {
                object obj = ResourceManager.GetObject("idr_back", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon idr_hist {
            get {
                object obj = ResourceManager.GetObject("idr_hist", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon idr_logic {
            get {
                object obj = ResourceManager.GetObject("idr_logic", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon idr_main {
            get {
                object obj = ResourceManager.GetObject("idr_main", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon idr_moni {
            get {
                object obj = ResourceManager.GetObject("idr_moni", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon idr_question {
            get {
                object obj = ResourceManager.GetObject("idr_question", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon idr_real {
            get {
                object obj = ResourceManager.GetObject("idr_real", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon idr_Schedule {
            get {
                object obj = ResourceManager.GetObject("idr_Schedule", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon idr_sdp {
            get {
                object obj = ResourceManager.GetObject("idr_sdp", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon idr_tria {
            get {
                object obj = ResourceManager.GetObject("idr_tria", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon idr_warning {
            get {
                object obj = ResourceManager.GetObject("idr_warning", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string Info_Tuningbreak {
            get {
                return ResourceManager.GetString("Info_Tuningbreak", resourceCulture);
            }
        }
        
        internal static string Info_TuningbreakfromTP {
            get {
                return ResourceManager.GetString("Info_TuningbreakfromTP", resourceCulture);
            }
        }
        
        internal static string Info_TuningWarningStop {
            get {
                return ResourceManager.GetString("Info_TuningWarningStop", resourceCulture);
            }
        }
        
        internal static string InfoMsg_AlarmInit {
            get {
                return ResourceManager.GetString("InfoMsg_AlarmInit", resourceCulture);
            }
        }
        
        internal static string InfoMsg_AlarmRequestBusy {
            get {
                return ResourceManager.GetString("InfoMsg_AlarmRequestBusy", resourceCulture);
            }
        }
        
        internal static string InfoMsg_AlarmReset {
            get {
                return ResourceManager.GetString("InfoMsg_AlarmReset", resourceCulture);
            }
        }
        
        internal static string InfoMsg_ApplySpeedValue {
            get {
                return ResourceManager.GetString("InfoMsg_ApplySpeedValue", resourceCulture);
            }
        }
        
        internal static string InfoMsg_ApplySpeedValueSucceed {
            get {
                return ResourceManager.GetString("InfoMsg_ApplySpeedValueSucceed", resourceCulture);
            }
        }
        
        internal static string InfoMsg_AutoTuningAllSaveSent {
            get {
                return ResourceManager.GetString("InfoMsg_AutoTuningAllSaveSent", resourceCulture);
            }
        }
        
        internal static string InfoMsg_AutoTuningAllSaveStart {
            get {
                return ResourceManager.GetString("InfoMsg_AutoTuningAllSaveStart", resourceCulture);
            }
        }
        
        internal static string InfoMsg_AutoTuningFinished {
            get {
                return ResourceManager.GetString("InfoMsg_AutoTuningFinished", resourceCulture);
            }
        }
        
        internal static string InfoMsg_AutoTuningIsStart {
            get {
                return ResourceManager.GetString("InfoMsg_AutoTuningIsStart", resourceCulture);
            }
        }
        
        internal static string InfoMsg_AutoTuningStopped {
            get {
                return ResourceManager.GetString("InfoMsg_AutoTuningStopped", resourceCulture);
            }
        }
        
        internal static string InfoMsg_ChangeCapacity {
            get {
                return ResourceManager.GetString("InfoMsg_ChangeCapacity", resourceCulture);
            }
        }
        
        internal static string InfoMsg_ChangeRegion {
            get {
                return ResourceManager.GetString("InfoMsg_ChangeRegion", resourceCulture);
            }
        }
        
        internal static string InfoMsg_ChangeVoltage {
            get {
                return ResourceManager.GetString("InfoMsg_ChangeVoltage", resourceCulture);
            }
        }
        
        internal static string InfoMsg_CompareTargetConfirmation {
            get {
                return ResourceManager.GetString("InfoMsg_CompareTargetConfirmation", resourceCulture);
            }
        }
        
        internal static string InfoMsg_ConnectChangeError {
            get {
                return ResourceManager.GetString("InfoMsg_ConnectChangeError", resourceCulture);
            }
        }
        
        internal static string InfoMsg_CSVFileSave {
            get {
                return ResourceManager.GetString("InfoMsg_CSVFileSave", resourceCulture);
            }
        }
        
        internal static string InfoMsg_Data {
            get {
                return ResourceManager.GetString("InfoMsg_Data", resourceCulture);
            }
        }
        
        internal static string InfoMsg_Data_Protected {
            get {
                return ResourceManager.GetString("InfoMsg_Data_Protected", resourceCulture);
            }
        }
        
        internal static string InfoMsg_DifferentCapaAndVoltFromInv {
            get {
                return ResourceManager.GetString("InfoMsg_DifferentCapaAndVoltFromInv", resourceCulture);
            }
        }
        
        internal static string InfoMsg_DifferentCapaAndVoltFromInv_TP {
            get {
                return ResourceManager.GetString("InfoMsg_DifferentCapaAndVoltFromInv_TP", resourceCulture);
            }
        }
        
        internal static string InfoMsg_DifferentCapacityFromInv {
            get {
                return ResourceManager.GetString("InfoMsg_DifferentCapacityFromInv", resourceCulture);
            }
        }
        
        internal static string InfoMsg_DifferentCapacityFromInv_TP {
            get {
                return ResourceManager.GetString("InfoMsg_DifferentCapacityFromInv_TP", resourceCulture);
            }
        }
        
        internal static string InfoMsg_DifferentFileFormat {
            get {
                return ResourceManager.GetString("InfoMsg_DifferentFileFormat", resourceCulture);
            }
        }
        
        internal static string InfoMsg_DifferentVoltageFromInv {
            get {
                return ResourceManager.GetString("InfoMsg_DifferentVoltageFromInv", resourceCulture);
            }
        }
        
        internal static string InfoMsg_DifferentVoltageFromInv_TP {
            get {
                return ResourceManager.GetString("InfoMsg_DifferentVoltageFromInv_TP", resourceCulture);
            }
        }
        
        internal static string InfoMsg_ExportCommError {
            get {
                return ResourceManager.GetString("InfoMsg_ExportCommError", resourceCulture);
            }
        }
        
        internal static string InfoMsg_FuncCodeSaveConfirmation {
            get {
                return ResourceManager.GetString("InfoMsg_FuncCodeSaveConfirmation", resourceCulture);
            }
        }
        
        internal static string InfoMsg_FuncSafeInvWrite {
            get {
                return ResourceManager.GetString("InfoMsg_FuncSafeInvWrite", resourceCulture);
            }
        }
        
        internal static string InfoMsg_FuncSafeNoSaveClose {
            get {
                return ResourceManager.GetString("InfoMsg_FuncSafeNoSaveClose", resourceCulture);
            }
        }
        
        internal static string InfoMsg_FuncSafePasswordInput {
            get {
                return ResourceManager.GetString("InfoMsg_FuncSafePasswordInput", resourceCulture);
            }
        }
        
        internal static string InfoMsg_FuncSafeSaveConfirmation {
            get {
                return ResourceManager.GetString("InfoMsg_FuncSafeSaveConfirmation", resourceCulture);
            }
        }
        
        internal static string InfoMsg_FuncSafeUnlocked {
            get {
                return ResourceManager.GetString("InfoMsg_FuncSafeUnlocked", resourceCulture);
            }
        }
        
        internal static string InfoMsg_GModelComplete {
            get {
                return ResourceManager.GetString("InfoMsg_GModelComplete", resourceCulture);
            }
        }
        
        internal static string InfoMsg_GModelSetting {
            get {
                return ResourceManager.GetString("InfoMsg_GModelSetting", resourceCulture);
            }
        }
        
        internal static string InfoMsg_HVAC_AutoTuningFinished {
            get {
                return ResourceManager.GetString("InfoMsg_HVAC_AutoTuningFinished", resourceCulture);
            }
        }
        
        internal static string InfoMsg_InitFuncCode {
            get {
                return ResourceManager.GetString("InfoMsg_InitFuncCode", resourceCulture);
            }
        }
        
        internal static string InfoMsg_InitFuncComplete {
            get {
                return ResourceManager.GetString("InfoMsg_InitFuncComplete", resourceCulture);
            }
        }
        
        internal static string InfoMsg_InitSuspend {
            get {
                return ResourceManager.GetString("InfoMsg_InitSuspend", resourceCulture);
            }
        }
        
        internal static string InfoMsg_InitWaiting {
            get {
                return ResourceManager.GetString("InfoMsg_InitWaiting", resourceCulture);
            }
        }
        
        internal static string InfoMsg_InvExistRead {
            get {
                return ResourceManager.GetString("InfoMsg_InvExistRead", resourceCulture);
            }
        }
        
        internal static string InfoMsg_InvRead {
            get {
                return ResourceManager.GetString("InfoMsg_InvRead", resourceCulture);
            }
        }
        
        internal static string InfoMsg_InvWriteAllConfirmation {
            get {
                return ResourceManager.GetString("InfoMsg_InvWriteAllConfirmation", resourceCulture);
            }
        }
        
        internal static string InfoMsg_InvWriteingStart {
            get {
                return ResourceManager.GetString("InfoMsg_InvWriteingStart", resourceCulture);
            }
        }
        
        internal static string InfoMsg_Loader_Start {
            get {
                return ResourceManager.GetString("InfoMsg_Loader_Start", resourceCulture);
            }
        }
        
        internal static string InfoMsg_NoReadableComparisonData {
            get {
                return ResourceManager.GetString("InfoMsg_NoReadableComparisonData", resourceCulture);
            }
        }
        
        internal static string InfoMsg_NoSaveClose {
            get {
                return ResourceManager.GetString("InfoMsg_NoSaveClose", resourceCulture);
            }
        }
        
        internal static string InfoMsg_ParameterError {
            get {
                return ResourceManager.GetString("InfoMsg_ParameterError", resourceCulture);
            }
        }
        
        internal static string InfoMsg_PassProtectCancel {
            get {
                return ResourceManager.GetString("InfoMsg_PassProtectCancel", resourceCulture);
            }
        }
        
        internal static string InfoMsg_PassProtectLimit {
            get {
                return ResourceManager.GetString("InfoMsg_PassProtectLimit", resourceCulture);
            }
        }
        
        internal static string InfoMsg_PasswordChanged {
            get {
                return ResourceManager.GetString("InfoMsg_PasswordChanged", resourceCulture);
            }
        }
        
        internal static string InfoMsg_PasswordError {
            get {
                return ResourceManager.GetString("InfoMsg_PasswordError", resourceCulture);
            }
        }
        
        internal static string InfoMsg_PasswordInput {
            get {
                return ResourceManager.GetString("InfoMsg_PasswordInput", resourceCulture);
            }
        }
        
        internal static string InfoMsg_PassWriteCheck {
            get {
                return ResourceManager.GetString("InfoMsg_PassWriteCheck", resourceCulture);
            }
        }
        
        internal static string InfoMsg_RtmSaveOneScreen {
            get {
                return ResourceManager.GetString("InfoMsg_RtmSaveOneScreen", resourceCulture);
            }
        }
        
        internal static string InfoMsg_Send_DateTime_OK {
            get {
                return ResourceManager.GetString("InfoMsg_Send_DateTime_OK", resourceCulture);
            }
        }
        
        internal static string InfoMsg_Send_UserDefine_Confirmation {
            get {
                return ResourceManager.GetString("InfoMsg_Send_UserDefine_Confirmation", resourceCulture);
            }
        }
        
        internal static string InfoMsg_Send_UserDefine_OK {
            get {
                return ResourceManager.GetString("InfoMsg_Send_UserDefine_OK", resourceCulture);
            }
        }
        
        internal static string InfoMsg_TPDataNull {
            get {
                return ResourceManager.GetString("InfoMsg_TPDataNull", resourceCulture);
            }
        }
        
        internal static string InfoMsg_TPExistRead {
            get {
                return ResourceManager.GetString("InfoMsg_TPExistRead", resourceCulture);
            }
        }
        
        internal static string InfoMsg_TPRead {
            get {
                return ResourceManager.GetString("InfoMsg_TPRead", resourceCulture);
            }
        }
        
        internal static string InfoMsg_TPTimeoutSetting {
            get {
                return ResourceManager.GetString("InfoMsg_TPTimeoutSetting", resourceCulture);
            }
        }
        
        internal static string InfoMsg_Trace_AutoMes {
            get {
                return ResourceManager.GetString("InfoMsg_Trace_AutoMes", resourceCulture);
            }
        }
        
        internal static string InfoMsg_TraceCannotClose {
            get {
                return ResourceManager.GetString("InfoMsg_TraceCannotClose", resourceCulture);
            }
        }
        
        internal static string InfoMsg_TraceClearConfirmation {
            get {
                return ResourceManager.GetString("InfoMsg_TraceClearConfirmation", resourceCulture);
            }
        }
        
        internal static string InfoMsg_TraceCloseConfirmation {
            get {
                return ResourceManager.GetString("InfoMsg_TraceCloseConfirmation", resourceCulture);
            }
        }
        
        internal static string InfoMsg_TraceReloadConfirmation {
            get {
                return ResourceManager.GetString("InfoMsg_TraceReloadConfirmation", resourceCulture);
            }
        }
        
        internal static string InfoMsg_TrialRun_Quit {
            get {
                return ResourceManager.GetString("InfoMsg_TrialRun_Quit", resourceCulture);
            }
        }
        
        internal static string InfoMsg_TrialRun_TargetInverterChange {
            get {
                return ResourceManager.GetString("InfoMsg_TrialRun_TargetInverterChange", resourceCulture);
            }
        }
        
        internal static string InfoMsg_UserCancel {
            get {
                return ResourceManager.GetString("InfoMsg_UserCancel", resourceCulture);
            }
        }
        
        internal static string InfoMsg_WriteAllFuncCode {
            get {
                return ResourceManager.GetString("InfoMsg_WriteAllFuncCode", resourceCulture);
            }
        }
        
        internal static string InfoMsg_WriteAllFuncCode_TP {
            get {
                return ResourceManager.GetString("InfoMsg_WriteAllFuncCode_TP", resourceCulture);
            }
        }
        
        internal static string InfoMsg_WriteChageInitFuncCode {
            get {
                return ResourceManager.GetString("InfoMsg_WriteChageInitFuncCode", resourceCulture);
            }
        }
        
        internal static string InfoMsg_WriteChageInitFuncCode_TP {
            get {
                return ResourceManager.GetString("InfoMsg_WriteChageInitFuncCode_TP", resourceCulture);
            }
        }
        
        internal static string InfoMsg_WriteChangeFuncCode {
            get {
                return ResourceManager.GetString("InfoMsg_WriteChangeFuncCode", resourceCulture);
            }
        }
        
        internal static string InfoMsg_WriteChangeFuncCode_TP {
            get {
                return ResourceManager.GetString("InfoMsg_WriteChangeFuncCode_TP", resourceCulture);
            }
        }
        
        internal static string InfoMsg_WriteData_Updata {
            get {
                return ResourceManager.GetString("InfoMsg_WriteData_Updata", resourceCulture);
            }
        }
        
        internal static string InfoMsg_WriteUserDefineFuncCode {
            get {
                return ResourceManager.GetString("InfoMsg_WriteUserDefineFuncCode", resourceCulture);
            }
        }
        
        internal static string InfoMsg_WriteUserDefineFuncCode_TP {
            get {
                return ResourceManager.GetString("InfoMsg_WriteUserDefineFuncCode_TP", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Logic {
            get {
                object obj = ResourceManager.GetObject("Logic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Monitor_CsvFilter {
            get {
                return ResourceManager.GetString("Monitor_CsvFilter", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap MultiMonitor {
            get {
                object obj = ResourceManager.GetObject("MultiMonitor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap New {
            get {
                object obj = ResourceManager.GetObject("New", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap New1 {
            get {
                object obj = ResourceManager.GetObject("New1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string OpenDlg_Filter_Addin_Files {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_Addin_Files", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_All_Files {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_All_Files", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_All_Files_Filter {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_All_Files_Filter", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_All_Loader_Files {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_All_Loader_Files", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_CSV_Files_Filter {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_CSV_Files_Filter", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_CSV_Files_Name {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_CSV_Files_Name", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_FBL_Files_Filter {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_FBL_Files_Filter", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_FBL_Files_Name {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_FBL_Files_Name", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_FBL_Only_Filter {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_FBL_Only_Filter", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_FNC_Files_Filter {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_FNC_Files_Filter", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_FNC_Files_Name {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_FNC_Files_Name", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_FNL_Files_Filter {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_FNL_Files_Filter", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_FNL_Files_Name {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_FNL_Files_Name", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_FNL_Only_Filter {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_FNL_Only_Filter", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_FNX_Files_Filter {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_FNX_Files_Filter", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_FNX_Files_Name {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_FNX_Files_Name", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_Loader3_Files {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_Loader3_Files", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_Parameter_Files {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_Parameter_Files", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_RealTimeTrace_CSV_File {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_RealTimeTrace_CSV_File", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_XHI_Files_Filter {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_XHI_Files_Filter", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_XHI_Files_Name {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_XHI_Files_Name", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_XRT_Files_Filter {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_XRT_Files_Filter", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_XRT_Files_Name {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_XRT_Files_Name", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_XTB_Files_Filter {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_XTB_Files_Filter", resourceCulture);
            }
        }
        
        internal static string OpenDlg_Filter_XTB_Files_Name {
            get {
                return ResourceManager.GetString("OpenDlg_Filter_XTB_Files_Name", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap OprMonitor {
            get {
                object obj = ResourceManager.GetObject("OprMonitor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Option {
            get {
                object obj = ResourceManager.GetObject("Option", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Paint {
            get {
                object obj = ResourceManager.GetObject("Paint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pc2amp {
            get {
                object obj = ResourceManager.GetObject("pc2amp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pcmon {
            get {
                object obj = ResourceManager.GetObject("pcmon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Print {
            get {
                object obj = ResourceManager.GetObject("Print", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Print1 {
            get {
                object obj = ResourceManager.GetObject("Print1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrintPreview {
            get {
                object obj = ResourceManager.GetObject("PrintPreview", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrintPreview1 {
            get {
                object obj = ResourceManager.GetObject("PrintPreview1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RealTime {
            get {
                object obj = ResourceManager.GetObject("RealTime", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string RealTimeTrace_InvError {
            get {
                return ResourceManager.GetString("RealTimeTrace_InvError", resourceCulture);
            }
        }
        
        internal static string RealTimeTrace_InvErrorTitle {
            get {
                return ResourceManager.GetString("RealTimeTrace_InvErrorTitle", resourceCulture);
            }
        }
        
        internal static string RealtimeTrace_XFTFile_Name {
            get {
                return ResourceManager.GetString("RealtimeTrace_XFTFile_Name", resourceCulture);
            }
        }
        
        internal static string RealTimeTrace_XHI_File_Extention {
            get {
                return ResourceManager.GetString("RealTimeTrace_XHI_File_Extention", resourceCulture);
            }
        }
        
        internal static string RealTimeTrace_XRT_File_Extention {
            get {
                return ResourceManager.GetString("RealTimeTrace_XRT_File_Extention", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Save {
            get {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string SaveDlg_Filter_CSVFile {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_CSVFile", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_DoubleFuncCodeFile {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_DoubleFuncCodeFile", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_EncryptedCustomizableFile {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_EncryptedCustomizableFile", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_EncryptedFuncCodeFile {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_EncryptedFuncCodeFile", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_FuncCodeFile {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_FuncCodeFile", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_FuncCodeFile_CSV {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_FuncCodeFile_CSV", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_RealTimeTrace_CSV_File {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_RealTimeTrace_CSV_File", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_RealTimeTrace_HTX_File {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_RealTimeTrace_HTX_File", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_RealTimeTrace_RTX_File {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_RealTimeTrace_RTX_File", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_RealTimeTrace_TBX_File {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_RealTimeTrace_TBX_File", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_RealTimeTrace_XHI_Files_Filter {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_RealTimeTrace_XHI_Files_Filter", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_RealTimeTrace_XHI_Files_Name {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_RealTimeTrace_XHI_Files_Name", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_RealTimeTrace_XRT_Files_Filter {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_RealTimeTrace_XRT_Files_Filter", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_RealTimeTrace_XRT_Files_Name {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_RealTimeTrace_XRT_Files_Name", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_TraceBack_XTB_Files_Filter {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_TraceBack_XTB_Files_Filter", resourceCulture);
            }
        }
        
        internal static string SaveDlg_Filter_TraceBack_XTB_Files_Name {
            get {
                return ResourceManager.GetString("SaveDlg_Filter_TraceBack_XTB_Files_Name", resourceCulture);
            }
        }
        
        internal static string SaveDlg_RealTimeTrace_Confirmation {
            get {
                return ResourceManager.GetString("SaveDlg_RealTimeTrace_Confirmation", resourceCulture);
            }
        }
        
        internal static string SaveDlg_RealTimeTrace_Title {
            get {
                return ResourceManager.GetString("SaveDlg_RealTimeTrace_Title", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Schedule {
            get {
                object obj = ResourceManager.GetObject("Schedule", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Schedule_Clear {
            get {
                return ResourceManager.GetString("Schedule_Clear", resourceCulture);
            }
        }
        
        internal static string Schedule_ClearCaption {
            get {
                return ResourceManager.GetString("Schedule_ClearCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_CSVDefaultExtention {
            get {
                return ResourceManager.GetString("Schedule_CSVDefaultExtention", resourceCulture);
            }
        }
        
        internal static string Schedule_CSVFileter {
            get {
                return ResourceManager.GetString("Schedule_CSVFileter", resourceCulture);
            }
        }
        
        internal static string Schedule_CSVHoliday {
            get {
                return ResourceManager.GetString("Schedule_CSVHoliday", resourceCulture);
            }
        }
        
        internal static string Schedule_CSVHolidayHeader {
            get {
                return ResourceManager.GetString("Schedule_CSVHolidayHeader", resourceCulture);
            }
        }
        
        internal static string Schedule_CSVOpenError {
            get {
                return ResourceManager.GetString("Schedule_CSVOpenError", resourceCulture);
            }
        }
        
        internal static string Schedule_CSVOpenErrorCaption {
            get {
                return ResourceManager.GetString("Schedule_CSVOpenErrorCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_CSVOpenTitle {
            get {
                return ResourceManager.GetString("Schedule_CSVOpenTitle", resourceCulture);
            }
        }
        
        internal static string Schedule_CSVSaveError {
            get {
                return ResourceManager.GetString("Schedule_CSVSaveError", resourceCulture);
            }
        }
        
        internal static string Schedule_CSVSaveErrorCaption {
            get {
                return ResourceManager.GetString("Schedule_CSVSaveErrorCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_CSVSaveTitle {
            get {
                return ResourceManager.GetString("Schedule_CSVSaveTitle", resourceCulture);
            }
        }
        
        internal static string Schedule_CSVSchedule {
            get {
                return ResourceManager.GetString("Schedule_CSVSchedule", resourceCulture);
            }
        }
        
        internal static string Schedule_CSVScheduleHeader {
            get {
                return ResourceManager.GetString("Schedule_CSVScheduleHeader", resourceCulture);
            }
        }
        
        internal static string Schedule_Date {
            get {
                return ResourceManager.GetString("Schedule_Date", resourceCulture);
            }
        }
        
        internal static string Schedule_Day {
            get {
                return ResourceManager.GetString("Schedule_Day", resourceCulture);
            }
        }
        
        internal static string Schedule_DayOfWeek {
            get {
                return ResourceManager.GetString("Schedule_DayOfWeek", resourceCulture);
            }
        }
        
        internal static string Schedule_DefaultFileName {
            get {
                return ResourceManager.GetString("Schedule_DefaultFileName", resourceCulture);
            }
        }
        
        internal static string Schedule_DefaultFileTitle {
            get {
                return ResourceManager.GetString("Schedule_DefaultFileTitle", resourceCulture);
            }
        }
        
        internal static string Schedule_DefaultTitle {
            get {
                return ResourceManager.GetString("Schedule_DefaultTitle", resourceCulture);
            }
        }
        
        internal static string Schedule_HolidayClear {
            get {
                return ResourceManager.GetString("Schedule_HolidayClear", resourceCulture);
            }
        }
        
        internal static string Schedule_HolidayClearCaption {
            get {
                return ResourceManager.GetString("Schedule_HolidayClearCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_InvErrorConnect {
            get {
                return ResourceManager.GetString("Schedule_InvErrorConnect", resourceCulture);
            }
        }
        
        internal static string Schedule_InvErrorConnectCaption {
            get {
                return ResourceManager.GetString("Schedule_InvErrorConnectCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_InvErrorConvert {
            get {
                return ResourceManager.GetString("Schedule_InvErrorConvert", resourceCulture);
            }
        }
        
        internal static string Schedule_InvErrorConvertCaption {
            get {
                return ResourceManager.GetString("Schedule_InvErrorConvertCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_InvErrorRead {
            get {
                return ResourceManager.GetString("Schedule_InvErrorRead", resourceCulture);
            }
        }
        
        internal static string Schedule_InvErrorReadCaption {
            get {
                return ResourceManager.GetString("Schedule_InvErrorReadCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_InvErrorRunning {
            get {
                return ResourceManager.GetString("Schedule_InvErrorRunning", resourceCulture);
            }
        }
        
        internal static string Schedule_InvErrorWrite {
            get {
                return ResourceManager.GetString("Schedule_InvErrorWrite", resourceCulture);
            }
        }
        
        internal static string Schedule_InvErrorWriteCaption {
            get {
                return ResourceManager.GetString("Schedule_InvErrorWriteCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_InverterRead {
            get {
                return ResourceManager.GetString("Schedule_InverterRead", resourceCulture);
            }
        }
        
        internal static string Schedule_InverterReadCaption {
            get {
                return ResourceManager.GetString("Schedule_InverterReadCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_InverterWrite {
            get {
                return ResourceManager.GetString("Schedule_InverterWrite", resourceCulture);
            }
        }
        
        internal static string Schedule_InverterWriteCaption {
            get {
                return ResourceManager.GetString("Schedule_InverterWriteCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_InvNotEnable {
            get {
                return ResourceManager.GetString("Schedule_InvNotEnable", resourceCulture);
            }
        }
        
        internal static string Schedule_InvNotEnableCaption {
            get {
                return ResourceManager.GetString("Schedule_InvNotEnableCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_InvReadComplete {
            get {
                return ResourceManager.GetString("Schedule_InvReadComplete", resourceCulture);
            }
        }
        
        internal static string Schedule_InvReadCompleteCaption {
            get {
                return ResourceManager.GetString("Schedule_InvReadCompleteCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_InvReadSucceed {
            get {
                return ResourceManager.GetString("Schedule_InvReadSucceed", resourceCulture);
            }
        }
        
        internal static string Schedule_InvWriteComplete {
            get {
                return ResourceManager.GetString("Schedule_InvWriteComplete", resourceCulture);
            }
        }
        
        internal static string Schedule_InvWriteCompleteCaption {
            get {
                return ResourceManager.GetString("Schedule_InvWriteCompleteCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_Month {
            get {
                return ResourceManager.GetString("Schedule_Month", resourceCulture);
            }
        }
        
        internal static string Schedule_NoDisplaySelectError {
            get {
                return ResourceManager.GetString("Schedule_NoDisplaySelectError", resourceCulture);
            }
        }
        
        internal static string Schedule_NoDisplaySelectErrorCaption {
            get {
                return ResourceManager.GetString("Schedule_NoDisplaySelectErrorCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_NoWeekSelectError {
            get {
                return ResourceManager.GetString("Schedule_NoWeekSelectError", resourceCulture);
            }
        }
        
        internal static string Schedule_NoWeekSelectErrorCaption {
            get {
                return ResourceManager.GetString("Schedule_NoWeekSelectErrorCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_ReadDlgText {
            get {
                return ResourceManager.GetString("Schedule_ReadDlgText", resourceCulture);
            }
        }
        
        internal static string Schedule_ReadFormText {
            get {
                return ResourceManager.GetString("Schedule_ReadFormText", resourceCulture);
            }
        }
        
        internal static string Schedule_ScheduleClear {
            get {
                return ResourceManager.GetString("Schedule_ScheduleClear", resourceCulture);
            }
        }
        
        internal static string Schedule_ScheduleClearCaption {
            get {
                return ResourceManager.GetString("Schedule_ScheduleClearCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_SettingChanged {
            get {
                return ResourceManager.GetString("Schedule_SettingChanged", resourceCulture);
            }
        }
        
        internal static string Schedule_SettingChangedCaption {
            get {
                return ResourceManager.GetString("Schedule_SettingChangedCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_Start {
            get {
                return ResourceManager.GetString("Schedule_Start", resourceCulture);
            }
        }
        
        internal static string Schedule_Stop {
            get {
                return ResourceManager.GetString("Schedule_Stop", resourceCulture);
            }
        }
        
        internal static string Schedule_StrideOverError {
            get {
                return ResourceManager.GetString("Schedule_StrideOverError", resourceCulture);
            }
        }
        
        internal static string Schedule_StrideOverErrorCaption {
            get {
                return ResourceManager.GetString("Schedule_StrideOverErrorCaption", resourceCulture);
            }
        }
        
        internal static string Schedule_TimerTitle {
            get {
                return ResourceManager.GetString("Schedule_TimerTitle", resourceCulture);
            }
        }
        
        internal static string Schedule_Type {
            get {
                return ResourceManager.GetString("Schedule_Type", resourceCulture);
            }
        }
        
        internal static string Schedule_TypeBoth {
            get {
                return ResourceManager.GetString("Schedule_TypeBoth", resourceCulture);
            }
        }
        
        internal static string Schedule_TypeInvalid {
            get {
                return ResourceManager.GetString("Schedule_TypeInvalid", resourceCulture);
            }
        }
        
        internal static string Schedule_TypeOutput {
            get {
                return ResourceManager.GetString("Schedule_TypeOutput", resourceCulture);
            }
        }
        
        internal static string Schedule_TypeRun {
            get {
                return ResourceManager.GetString("Schedule_TypeRun", resourceCulture);
            }
        }
        
        internal static string Schedule_Week {
            get {
                return ResourceManager.GetString("Schedule_Week", resourceCulture);
            }
        }
        
        internal static string Schedule_WeekFri {
            get {
                return ResourceManager.GetString("Schedule_WeekFri", resourceCulture);
            }
        }
        
        internal static string Schedule_WeekMon {
            get {
                return ResourceManager.GetString("Schedule_WeekMon", resourceCulture);
            }
        }
        
        internal static string Schedule_WeekOfMonth1 {
            get {
                return ResourceManager.GetString("Schedule_WeekOfMonth1", resourceCulture);
            }
        }
        
        internal static string Schedule_WeekOfMonth2 {
            get {
                return ResourceManager.GetString("Schedule_WeekOfMonth2", resourceCulture);
            }
        }
        
        internal static string Schedule_WeekOfMonth3 {
            get {
                return ResourceManager.GetString("Schedule_WeekOfMonth3", resourceCulture);
            }
        }
        
        internal static string Schedule_WeekOfMonth4 {
            get {
                return ResourceManager.GetString("Schedule_WeekOfMonth4", resourceCulture);
            }
        }
        
        internal static string Schedule_WeekOfMonthLast {
            get {
                return ResourceManager.GetString("Schedule_WeekOfMonthLast", resourceCulture);
            }
        }
        
        internal static string Schedule_WeekSat {
            get {
                return ResourceManager.GetString("Schedule_WeekSat", resourceCulture);
            }
        }
        
        internal static string Schedule_WeekSun {
            get {
                return ResourceManager.GetString("Schedule_WeekSun", resourceCulture);
            }
        }
        
        internal static string Schedule_WeekThu {
            get {
                return ResourceManager.GetString("Schedule_WeekThu", resourceCulture);
            }
        }
        
        internal static string Schedule_WeekTue {
            get {
                return ResourceManager.GetString("Schedule_WeekTue", resourceCulture);
            }
        }
        
        internal static string Schedule_WeekWed {
            get {
                return ResourceManager.GetString("Schedule_WeekWed", resourceCulture);
            }
        }
        
        internal static string Schedule_WriteDlgText {
            get {
                return ResourceManager.GetString("Schedule_WriteDlgText", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Splash {
            get {
                object obj = ResourceManager.GetObject("Splash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string StatusBarInformation_CreateNew {
            get {
                return ResourceManager.GetString("StatusBarInformation_CreateNew", resourceCulture);
            }
        }
        
        internal static string Str_Alarmtime {
            get {
                return ResourceManager.GetString("Str_Alarmtime", resourceCulture);
            }
        }
        
        internal static string Str_bmp {
            get {
                return ResourceManager.GetString("Str_bmp", resourceCulture);
            }
        }
        
        internal static string Str_Bps115200 {
            get {
                return ResourceManager.GetString("Str_Bps115200", resourceCulture);
            }
        }
        
        internal static string Str_Bps19200 {
            get {
                return ResourceManager.GetString("Str_Bps19200", resourceCulture);
            }
        }
        
        internal static string Str_Bps2400 {
            get {
                return ResourceManager.GetString("Str_Bps2400", resourceCulture);
            }
        }
        
        internal static string Str_Bps38400 {
            get {
                return ResourceManager.GetString("Str_Bps38400", resourceCulture);
            }
        }
        
        internal static string Str_Bps4800 {
            get {
                return ResourceManager.GetString("Str_Bps4800", resourceCulture);
            }
        }
        
        internal static string Str_Bps57600 {
            get {
                return ResourceManager.GetString("Str_Bps57600", resourceCulture);
            }
        }
        
        internal static string Str_Bps76800 {
            get {
                return ResourceManager.GetString("Str_Bps76800", resourceCulture);
            }
        }
        
        internal static string Str_Bps9600 {
            get {
                return ResourceManager.GetString("Str_Bps9600", resourceCulture);
            }
        }
        
        internal static string Str_ButtonCancel {
            get {
                return ResourceManager.GetString("Str_ButtonCancel", resourceCulture);
            }
        }
        
        internal static string Str_ButtonChangePass {
            get {
                return ResourceManager.GetString("Str_ButtonChangePass", resourceCulture);
            }
        }
        
        internal static string Str_ButtonClose {
            get {
                return ResourceManager.GetString("Str_ButtonClose", resourceCulture);
            }
        }
        
        internal static string Str_ButtonInitialize {
            get {
                return ResourceManager.GetString("Str_ButtonInitialize", resourceCulture);
            }
        }
        
        internal static string Str_ButtonNo {
            get {
                return ResourceManager.GetString("Str_ButtonNo", resourceCulture);
            }
        }
        
        internal static string Str_ButtonOK {
            get {
                return ResourceManager.GetString("Str_ButtonOK", resourceCulture);
            }
        }
        
        internal static string Str_ButtonSave {
            get {
                return ResourceManager.GetString("Str_ButtonSave", resourceCulture);
            }
        }
        
        internal static string Str_ButtonStop {
            get {
                return ResourceManager.GetString("Str_ButtonStop", resourceCulture);
            }
        }
        
        internal static string Str_ButtonYes {
            get {
                return ResourceManager.GetString("Str_ButtonYes", resourceCulture);
            }
        }
        
        internal static string Str_CancelFlg {
            get {
                return ResourceManager.GetString("Str_CancelFlg", resourceCulture);
            }
        }
        
        internal static string Str_Changed {
            get {
                return ResourceManager.GetString("Str_Changed", resourceCulture);
            }
        }
        
        internal static string Str_ChangedFlg {
            get {
                return ResourceManager.GetString("Str_ChangedFlg", resourceCulture);
            }
        }
        
        internal static string Str_Channel {
            get {
                return ResourceManager.GetString("Str_Channel", resourceCulture);
            }
        }
        
        internal static string Str_Code {
            get {
                return ResourceManager.GetString("Str_Code", resourceCulture);
            }
        }
        
        internal static string Str_Comm73Format {
            get {
                return ResourceManager.GetString("Str_Comm73Format", resourceCulture);
            }
        }
        
        internal static string Str_CommBaudRate {
            get {
                return ResourceManager.GetString("Str_CommBaudRate", resourceCulture);
            }
        }
        
        internal static string Str_CommCancel {
            get {
                return ResourceManager.GetString("Str_CommCancel", resourceCulture);
            }
        }
        
        internal static string Str_CommConnectCheck {
            get {
                return ResourceManager.GetString("Str_CommConnectCheck", resourceCulture);
            }
        }
        
        internal static string Str_CommEnd {
            get {
                return ResourceManager.GetString("Str_CommEnd", resourceCulture);
            }
        }
        
        internal static string Str_Comment {
            get {
                return ResourceManager.GetString("Str_Comment", resourceCulture);
            }
        }
        
        internal static string Str_CommentIs {
            get {
                return ResourceManager.GetString("Str_CommentIs", resourceCulture);
            }
        }
        
        internal static string Str_CommParity {
            get {
                return ResourceManager.GetString("Str_CommParity", resourceCulture);
            }
        }
        
        internal static string Str_CommPort {
            get {
                return ResourceManager.GetString("Str_CommPort", resourceCulture);
            }
        }
        
        internal static string Str_CommProtocol {
            get {
                return ResourceManager.GetString("Str_CommProtocol", resourceCulture);
            }
        }
        
        internal static string Str_CommRoute {
            get {
                return ResourceManager.GetString("Str_CommRoute", resourceCulture);
            }
        }
        
        internal static string Str_CommSearch {
            get {
                return ResourceManager.GetString("Str_CommSearch", resourceCulture);
            }
        }
        
        internal static string Str_CommSettingCheck {
            get {
                return ResourceManager.GetString("Str_CommSettingCheck", resourceCulture);
            }
        }
        
        internal static string Str_CommStationAddress {
            get {
                return ResourceManager.GetString("Str_CommStationAddress", resourceCulture);
            }
        }
        
        internal static string Str_CommStopBits {
            get {
                return ResourceManager.GetString("Str_CommStopBits", resourceCulture);
            }
        }
        
        internal static string Str_CommunicationSettings {
            get {
                return ResourceManager.GetString("Str_CommunicationSettings", resourceCulture);
            }
        }
        
        internal static string Str_CommWizard {
            get {
                return ResourceManager.GetString("Str_CommWizard", resourceCulture);
            }
        }
        
        internal static string Str_CursorA {
            get {
                return ResourceManager.GetString("Str_CursorA", resourceCulture);
            }
        }
        
        internal static string Str_CursorAB {
            get {
                return ResourceManager.GetString("Str_CursorAB", resourceCulture);
            }
        }
        
        internal static string Str_CursorB {
            get {
                return ResourceManager.GetString("Str_CursorB", resourceCulture);
            }
        }
        
        internal static string Str_DataFormat_Day {
            get {
                return ResourceManager.GetString("Str_DataFormat_Day", resourceCulture);
            }
        }
        
        internal static string Str_DataFormat_Hour {
            get {
                return ResourceManager.GetString("Str_DataFormat_Hour", resourceCulture);
            }
        }
        
        internal static string Str_DataFormat_Miniute {
            get {
                return ResourceManager.GetString("Str_DataFormat_Miniute", resourceCulture);
            }
        }
        
        internal static string Str_DataFormat_Month {
            get {
                return ResourceManager.GetString("Str_DataFormat_Month", resourceCulture);
            }
        }
        
        internal static string Str_DataFormat_Second {
            get {
                return ResourceManager.GetString("Str_DataFormat_Second", resourceCulture);
            }
        }
        
        internal static string Str_DataFormat_Year {
            get {
                return ResourceManager.GetString("Str_DataFormat_Year", resourceCulture);
            }
        }
        
        internal static string Str_DataShow {
            get {
                return ResourceManager.GetString("Str_DataShow", resourceCulture);
            }
        }
        
        internal static string Str_DetailInfo {
            get {
                return ResourceManager.GetString("Str_DetailInfo", resourceCulture);
            }
        }
        
        internal static string Str_DifferenceFuncAddress {
            get {
                return ResourceManager.GetString("Str_DifferenceFuncAddress", resourceCulture);
            }
        }
        
        internal static string Str_Disable {
            get {
                return ResourceManager.GetString("Str_Disable", resourceCulture);
            }
        }
        
        internal static string Str_DisableChanged {
            get {
                return ResourceManager.GetString("Str_DisableChanged", resourceCulture);
            }
        }
        
        internal static string Str_Discontinuous {
            get {
                return ResourceManager.GetString("Str_Discontinuous", resourceCulture);
            }
        }
        
        internal static string Str_Enable {
            get {
                return ResourceManager.GetString("Str_Enable", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand0 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand0", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand1 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand1", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand10 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand10", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand11 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand11", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand12 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand12", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand2 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand2", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand20 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand20", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand21 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand21", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand22 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand22", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand23 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand23", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand24 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand24", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand25 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand25", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand3 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand3", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand30 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand30", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand31 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand31", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand32 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand32", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand33 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand33", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand34 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand34", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand36 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand36", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand39 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand39", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand4 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand4", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand5 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand5", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand7 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand7", resourceCulture);
            }
        }
        
        internal static string Str_ENFrequencyCommand8 {
            get {
                return ResourceManager.GetString("Str_ENFrequencyCommand8", resourceCulture);
            }
        }
        
        internal static string Str_English {
            get {
                return ResourceManager.GetString("Str_English", resourceCulture);
            }
        }
        
        internal static string Str_ENOprerationCommand0 {
            get {
                return ResourceManager.GetString("Str_ENOprerationCommand0", resourceCulture);
            }
        }
        
        internal static string Str_ENOprerationCommand1 {
            get {
                return ResourceManager.GetString("Str_ENOprerationCommand1", resourceCulture);
            }
        }
        
        internal static string Str_ENOprerationCommand2 {
            get {
                return ResourceManager.GetString("Str_ENOprerationCommand2", resourceCulture);
            }
        }
        
        internal static string Str_ENOprerationCommand20 {
            get {
                return ResourceManager.GetString("Str_ENOprerationCommand20", resourceCulture);
            }
        }
        
        internal static string Str_ENOprerationCommand21 {
            get {
                return ResourceManager.GetString("Str_ENOprerationCommand21", resourceCulture);
            }
        }
        
        internal static string Str_ENOprerationCommand22 {
            get {
                return ResourceManager.GetString("Str_ENOprerationCommand22", resourceCulture);
            }
        }
        
        internal static string Str_ENOprerationCommand23 {
            get {
                return ResourceManager.GetString("Str_ENOprerationCommand23", resourceCulture);
            }
        }
        
        internal static string Str_ENOprerationCommand3 {
            get {
                return ResourceManager.GetString("Str_ENOprerationCommand3", resourceCulture);
            }
        }
        
        internal static string Str_ENOprerationCommand4 {
            get {
                return ResourceManager.GetString("Str_ENOprerationCommand4", resourceCulture);
            }
        }
        
        internal static string Str_ENOprerationCommand5 {
            get {
                return ResourceManager.GetString("Str_ENOprerationCommand5", resourceCulture);
            }
        }
        
        internal static string Str_Err {
            get {
                return ResourceManager.GetString("Str_Err", resourceCulture);
            }
        }
        
        internal static string Str_ErrorFileRead {
            get {
                return ResourceManager.GetString("Str_ErrorFileRead", resourceCulture);
            }
        }
        
        internal static string Str_Explanation {
            get {
                return ResourceManager.GetString("Str_Explanation", resourceCulture);
            }
        }
        
        internal static string Str_Filename {
            get {
                return ResourceManager.GetString("Str_Filename", resourceCulture);
            }
        }
        
        internal static string Str_FileSaveConfirmationClosed {
            get {
                return ResourceManager.GetString("Str_FileSaveConfirmationClosed", resourceCulture);
            }
        }
        
        internal static string Str_Filter {
            get {
                return ResourceManager.GetString("Str_Filter", resourceCulture);
            }
        }
        
        internal static string Str_Filter_Auto {
            get {
                return ResourceManager.GetString("Str_Filter_Auto", resourceCulture);
            }
        }
        
        internal static string Str_Filter_Nothing {
            get {
                return ResourceManager.GetString("Str_Filter_Nothing", resourceCulture);
            }
        }
        
        internal static string Str_Filter_Peak {
            get {
                return ResourceManager.GetString("Str_Filter_Peak", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand0 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand0", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand1 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand1", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand10 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand10", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand11 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand11", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand12 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand12", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand2 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand2", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand20 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand20", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand21 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand21", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand22 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand22", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand23 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand23", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand24 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand24", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand25 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand25", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand3 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand3", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand30 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand30", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand31 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand31", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand32 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand32", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand33 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand33", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand34 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand34", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand36 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand36", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand37 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand37", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand38 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand38", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand39 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand39", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand4 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand4", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand5 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand5", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand6 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand6", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand7 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand7", resourceCulture);
            }
        }
        
        internal static string Str_FrequencyCommand8 {
            get {
                return ResourceManager.GetString("Str_FrequencyCommand8", resourceCulture);
            }
        }
        
        internal static string Str_FuncCodeInfoTitle {
            get {
                return ResourceManager.GetString("Str_FuncCodeInfoTitle", resourceCulture);
            }
        }
        
        internal static string Str_FuncSafe {
            get {
                return ResourceManager.GetString("Str_FuncSafe", resourceCulture);
            }
        }
        
        internal static string Str_FuncSafeChangePass {
            get {
                return ResourceManager.GetString("Str_FuncSafeChangePass", resourceCulture);
            }
        }
        
        internal static string Str_FuncsafeFileSaveConfirmationClosed {
            get {
                return ResourceManager.GetString("Str_FuncsafeFileSaveConfirmationClosed", resourceCulture);
            }
        }
        
        internal static string Str_FunctionBlockName {
            get {
                return ResourceManager.GetString("Str_FunctionBlockName", resourceCulture);
            }
        }
        
        internal static string Str_FuncTree_Communication {
            get {
                return ResourceManager.GetString("Str_FuncTree_Communication", resourceCulture);
            }
        }
        
        internal static string Str_FuncTree_Comparison {
            get {
                return ResourceManager.GetString("Str_FuncTree_Comparison", resourceCulture);
            }
        }
        
        internal static string Str_FuncTree_Edit {
            get {
                return ResourceManager.GetString("Str_FuncTree_Edit", resourceCulture);
            }
        }
        
        internal static string Str_FuncTree_Group {
            get {
                return ResourceManager.GetString("Str_FuncTree_Group", resourceCulture);
            }
        }
        
        internal static string Str_FuncTree_InvErr {
            get {
                return ResourceManager.GetString("Str_FuncTree_InvErr", resourceCulture);
            }
        }
        
        internal static string Str_FuncTree_Root {
            get {
                return ResourceManager.GetString("Str_FuncTree_Root", resourceCulture);
            }
        }
        
        internal static string Str_FuncTree_Shipment {
            get {
                return ResourceManager.GetString("Str_FuncTree_Shipment", resourceCulture);
            }
        }
        
        internal static string Str_FuncTree_User {
            get {
                return ResourceManager.GetString("Str_FuncTree_User", resourceCulture);
            }
        }
        
        internal static string Str_GModel_Title {
            get {
                return ResourceManager.GetString("Str_GModel_Title", resourceCulture);
            }
        }
        
        internal static string Str_H_Level {
            get {
                return ResourceManager.GetString("Str_H_Level", resourceCulture);
            }
        }
        
        internal static string Str_HeaderName_ComparisonSourcee {
            get {
                return ResourceManager.GetString("Str_HeaderName_ComparisonSourcee", resourceCulture);
            }
        }
        
        internal static string Str_HeaderName_Setting {
            get {
                return ResourceManager.GetString("Str_HeaderName_Setting", resourceCulture);
            }
        }
        
        internal static string Str_HistoricalTrace {
            get {
                return ResourceManager.GetString("Str_HistoricalTrace", resourceCulture);
            }
        }
        
        internal static string Str_ILM_MNT_DIGITAL_OFF {
            get {
                return ResourceManager.GetString("Str_ILM_MNT_DIGITAL_OFF", resourceCulture);
            }
        }
        
        internal static string Str_ILM_MNT_DIGITAL_ON {
            get {
                return ResourceManager.GetString("Str_ILM_MNT_DIGITAL_ON", resourceCulture);
            }
        }
        
        internal static string Str_InitSettingNum {
            get {
                return ResourceManager.GetString("Str_InitSettingNum", resourceCulture);
            }
        }
        
        internal static string Str_InputNowCurABTime {
            get {
                return ResourceManager.GetString("Str_InputNowCurABTime", resourceCulture);
            }
        }
        
        internal static string Str_InputNowCurATime {
            get {
                return ResourceManager.GetString("Str_InputNowCurATime", resourceCulture);
            }
        }
        
        internal static string Str_InputNowCurBTime {
            get {
                return ResourceManager.GetString("Str_InputNowCurBTime", resourceCulture);
            }
        }
        
        internal static string Str_InputNowTime {
            get {
                return ResourceManager.GetString("Str_InputNowTime", resourceCulture);
            }
        }
        
        internal static string Str_Inv_No {
            get {
                return ResourceManager.GetString("Str_Inv_No", resourceCulture);
            }
        }
        
        internal static string Str_INVCloseGroup {
            get {
                return ResourceManager.GetString("Str_INVCloseGroup", resourceCulture);
            }
        }
        
        internal static string Str_INVCloseSave {
            get {
                return ResourceManager.GetString("Str_INVCloseSave", resourceCulture);
            }
        }
        
        internal static string Str_INVComp {
            get {
                return ResourceManager.GetString("Str_INVComp", resourceCulture);
            }
        }
        
        internal static string Str_InverterChecking {
            get {
                return ResourceManager.GetString("Str_InverterChecking", resourceCulture);
            }
        }
        
        internal static string Str_InverterStatusConnect {
            get {
                return ResourceManager.GetString("Str_InverterStatusConnect", resourceCulture);
            }
        }
        
        internal static string Str_InverterStatusDisConnect {
            get {
                return ResourceManager.GetString("Str_InverterStatusDisConnect", resourceCulture);
            }
        }
        
        internal static string Str_InverterStatusNotSupport {
            get {
                return ResourceManager.GetString("Str_InverterStatusNotSupport", resourceCulture);
            }
        }
        
        internal static string Str_Invmodel {
            get {
                return ResourceManager.GetString("Str_Invmodel", resourceCulture);
            }
        }
        
        internal static string Str_INVNo {
            get {
                return ResourceManager.GetString("Str_INVNo", resourceCulture);
            }
        }
        
        internal static string Str_InvRead {
            get {
                return ResourceManager.GetString("Str_InvRead", resourceCulture);
            }
        }
        
        internal static string Str_INVReadbutton {
            get {
                return ResourceManager.GetString("Str_INVReadbutton", resourceCulture);
            }
        }
        
        internal static string Str_INVSetValue {
            get {
                return ResourceManager.GetString("Str_INVSetValue", resourceCulture);
            }
        }
        
        internal static string Str_InvTarget {
            get {
                return ResourceManager.GetString("Str_InvTarget", resourceCulture);
            }
        }
        
        internal static string Str_INVTarget_FileOrAmp {
            get {
                return ResourceManager.GetString("Str_INVTarget_FileOrAmp", resourceCulture);
            }
        }
        
        internal static string Str_INVTargetNo {
            get {
                return ResourceManager.GetString("Str_INVTargetNo", resourceCulture);
            }
        }
        
        internal static string Str_InvWrite {
            get {
                return ResourceManager.GetString("Str_InvWrite", resourceCulture);
            }
        }
        
        internal static string Str_INVWriteAllCode {
            get {
                return ResourceManager.GetString("Str_INVWriteAllCode", resourceCulture);
            }
        }
        
        internal static string Str_InvWriteEditCode {
            get {
                return ResourceManager.GetString("Str_InvWriteEditCode", resourceCulture);
            }
        }
        
        internal static string Str_INVWriteReadCode {
            get {
                return ResourceManager.GetString("Str_INVWriteReadCode", resourceCulture);
            }
        }
        
        internal static string Str_InvWriteSelect {
            get {
                return ResourceManager.GetString("Str_InvWriteSelect", resourceCulture);
            }
        }
        
        internal static string Str_INVWriteShipmentCode {
            get {
                return ResourceManager.GetString("Str_INVWriteShipmentCode", resourceCulture);
            }
        }
        
        internal static string Str_INVWriteUserCode {
            get {
                return ResourceManager.GetString("Str_INVWriteUserCode", resourceCulture);
            }
        }
        
        internal static string Str_INVZokusei {
            get {
                return ResourceManager.GetString("Str_INVZokusei", resourceCulture);
            }
        }
        
        internal static string Str_IOMonitorInitialize {
            get {
                return ResourceManager.GetString("Str_IOMonitorInitialize", resourceCulture);
            }
        }
        
        internal static string Str_IsAbnormal {
            get {
                return ResourceManager.GetString("Str_IsAbnormal", resourceCulture);
            }
        }
        
        internal static string Str_Japanese {
            get {
                return ResourceManager.GetString("Str_Japanese", resourceCulture);
            }
        }
        
        internal static string Str_jpg {
            get {
                return ResourceManager.GetString("Str_jpg", resourceCulture);
            }
        }
        
        internal static string Str_KisyuUnknown {
            get {
                return ResourceManager.GetString("Str_KisyuUnknown", resourceCulture);
            }
        }
        
        internal static string Str_L_Level {
            get {
                return ResourceManager.GetString("Str_L_Level", resourceCulture);
            }
        }
        
        internal static string Str_Last1stAlarm {
            get {
                return ResourceManager.GetString("Str_Last1stAlarm", resourceCulture);
            }
        }
        
        internal static string Str_Last2ndAlarm {
            get {
                return ResourceManager.GetString("Str_Last2ndAlarm", resourceCulture);
            }
        }
        
        internal static string Str_Last3rdAlarm {
            get {
                return ResourceManager.GetString("Str_Last3rdAlarm", resourceCulture);
            }
        }
        
        internal static string Str_Last4thAlarm {
            get {
                return ResourceManager.GetString("Str_Last4thAlarm", resourceCulture);
            }
        }
        
        internal static string Str_LastAlarm {
            get {
                return ResourceManager.GetString("Str_LastAlarm", resourceCulture);
            }
        }
        
        internal static string Str_LatestAlarm {
            get {
                return ResourceManager.GetString("Str_LatestAlarm", resourceCulture);
            }
        }
        
        internal static string Str_Linecolor {
            get {
                return ResourceManager.GetString("Str_Linecolor", resourceCulture);
            }
        }
        
        internal static string Str_LineSet_Color {
            get {
                return ResourceManager.GetString("Str_LineSet_Color", resourceCulture);
            }
        }
        
        internal static string Str_LineSet_Kind {
            get {
                return ResourceManager.GetString("Str_LineSet_Kind", resourceCulture);
            }
        }
        
        internal static string Str_LineSet_KindDash {
            get {
                return ResourceManager.GetString("Str_LineSet_KindDash", resourceCulture);
            }
        }
        
        internal static string Str_LineSet_KindDashDot {
            get {
                return ResourceManager.GetString("Str_LineSet_KindDashDot", resourceCulture);
            }
        }
        
        internal static string Str_LineSet_KindDot {
            get {
                return ResourceManager.GetString("Str_LineSet_KindDot", resourceCulture);
            }
        }
        
        internal static string Str_LineSet_KindSolid {
            get {
                return ResourceManager.GetString("Str_LineSet_KindSolid", resourceCulture);
            }
        }
        
        internal static string Str_LineSet_Thickness {
            get {
                return ResourceManager.GetString("Str_LineSet_Thickness", resourceCulture);
            }
        }
        
        internal static string Str_LineSet_Title {
            get {
                return ResourceManager.GetString("Str_LineSet_Title", resourceCulture);
            }
        }
        
        internal static string Str_LineSetting {
            get {
                return ResourceManager.GetString("Str_LineSetting", resourceCulture);
            }
        }
        
        internal static string Str_LineSetting_Back {
            get {
                return ResourceManager.GetString("Str_LineSetting_Back", resourceCulture);
            }
        }
        
        internal static string Str_LineSetting_Channel {
            get {
                return ResourceManager.GetString("Str_LineSetting_Channel", resourceCulture);
            }
        }
        
        internal static string Str_LineSetting_Grid {
            get {
                return ResourceManager.GetString("Str_LineSetting_Grid", resourceCulture);
            }
        }
        
        internal static string Str_LineSetting_Trigger {
            get {
                return ResourceManager.GetString("Str_LineSetting_Trigger", resourceCulture);
            }
        }
        
        internal static string Str_LocateIs {
            get {
                return ResourceManager.GetString("Str_LocateIs", resourceCulture);
            }
        }
        
        internal static string Str_MaxNum {
            get {
                return ResourceManager.GetString("Str_MaxNum", resourceCulture);
            }
        }
        
        internal static string Str_MFlg {
            get {
                return ResourceManager.GetString("Str_MFlg", resourceCulture);
            }
        }
        
        internal static string Str_MinNum {
            get {
                return ResourceManager.GetString("Str_MinNum", resourceCulture);
            }
        }
        
        internal static string Str_Monitorname {
            get {
                return ResourceManager.GetString("Str_Monitorname", resourceCulture);
            }
        }
        
        internal static string Str_NoAlarm {
            get {
                return ResourceManager.GetString("Str_NoAlarm", resourceCulture);
            }
        }
        
        internal static string Str_NotFoundFile {
            get {
                return ResourceManager.GetString("Str_NotFoundFile", resourceCulture);
            }
        }
        
        internal static string Str_Nothing {
            get {
                return ResourceManager.GetString("Str_Nothing", resourceCulture);
            }
        }
        
        internal static string Str_Nouse {
            get {
                return ResourceManager.GetString("Str_Nouse", resourceCulture);
            }
        }
        
        internal static string Str_Open {
            get {
                return ResourceManager.GetString("Str_Open", resourceCulture);
            }
        }
        
        internal static string Str_OperationMonitorInitialize {
            get {
                return ResourceManager.GetString("Str_OperationMonitorInitialize", resourceCulture);
            }
        }
        
        internal static string Str_OperationMonitorSelect {
            get {
                return ResourceManager.GetString("Str_OperationMonitorSelect", resourceCulture);
            }
        }
        
        internal static string Str_OperationMonitorTitle {
            get {
                return ResourceManager.GetString("Str_OperationMonitorTitle", resourceCulture);
            }
        }
        
        internal static string Str_OprerationCommand0 {
            get {
                return ResourceManager.GetString("Str_OprerationCommand0", resourceCulture);
            }
        }
        
        internal static string Str_OprerationCommand1 {
            get {
                return ResourceManager.GetString("Str_OprerationCommand1", resourceCulture);
            }
        }
        
        internal static string Str_OprerationCommand2 {
            get {
                return ResourceManager.GetString("Str_OprerationCommand2", resourceCulture);
            }
        }
        
        internal static string Str_OprerationCommand20 {
            get {
                return ResourceManager.GetString("Str_OprerationCommand20", resourceCulture);
            }
        }
        
        internal static string Str_OprerationCommand21 {
            get {
                return ResourceManager.GetString("Str_OprerationCommand21", resourceCulture);
            }
        }
        
        internal static string Str_OprerationCommand22 {
            get {
                return ResourceManager.GetString("Str_OprerationCommand22", resourceCulture);
            }
        }
        
        internal static string Str_OprerationCommand23 {
            get {
                return ResourceManager.GetString("Str_OprerationCommand23", resourceCulture);
            }
        }
        
        internal static string Str_OprerationCommand3 {
            get {
                return ResourceManager.GetString("Str_OprerationCommand3", resourceCulture);
            }
        }
        
        internal static string Str_OprerationCommand39 {
            get {
                return ResourceManager.GetString("Str_OprerationCommand39", resourceCulture);
            }
        }
        
        internal static string Str_OprerationCommand4 {
            get {
                return ResourceManager.GetString("Str_OprerationCommand4", resourceCulture);
            }
        }
        
        internal static string Str_OprerationCommand5 {
            get {
                return ResourceManager.GetString("Str_OprerationCommand5", resourceCulture);
            }
        }
        
        internal static string Str_Orand {
            get {
                return ResourceManager.GetString("Str_Orand", resourceCulture);
            }
        }
        
        internal static string Str_Parity_Even {
            get {
                return ResourceManager.GetString("Str_Parity_Even", resourceCulture);
            }
        }
        
        internal static string Str_Parity_Odd {
            get {
                return ResourceManager.GetString("Str_Parity_Odd", resourceCulture);
            }
        }
        
        internal static string Str_Password {
            get {
                return ResourceManager.GetString("Str_Password", resourceCulture);
            }
        }
        
        internal static string Str_PasswordConfirm {
            get {
                return ResourceManager.GetString("Str_PasswordConfirm", resourceCulture);
            }
        }
        
        internal static string Str_PasswordCurrent {
            get {
                return ResourceManager.GetString("Str_PasswordCurrent", resourceCulture);
            }
        }
        
        internal static string Str_PasswordLabel {
            get {
                return ResourceManager.GetString("Str_PasswordLabel", resourceCulture);
            }
        }
        
        internal static string Str_PasswordNew {
            get {
                return ResourceManager.GetString("Str_PasswordNew", resourceCulture);
            }
        }
        
        internal static string Str_Pretigger {
            get {
                return ResourceManager.GetString("Str_Pretigger", resourceCulture);
            }
        }
        
        internal static string Str_Printtime {
            get {
                return ResourceManager.GetString("Str_Printtime", resourceCulture);
            }
        }
        
        internal static string Str_ProgramName {
            get {
                return ResourceManager.GetString("Str_ProgramName", resourceCulture);
            }
        }
        
        internal static string Str_ProjectName {
            get {
                return ResourceManager.GetString("Str_ProjectName", resourceCulture);
            }
        }
        
        internal static string Str_Protocol_Loader {
            get {
                return ResourceManager.GetString("Str_Protocol_Loader", resourceCulture);
            }
        }
        
        internal static string Str_RadioButton_Offline {
            get {
                return ResourceManager.GetString("Str_RadioButton_Offline", resourceCulture);
            }
        }
        
        internal static string Str_RealTimeTrace {
            get {
                return ResourceManager.GetString("Str_RealTimeTrace", resourceCulture);
            }
        }
        
        internal static string Str_sampling {
            get {
                return ResourceManager.GetString("Str_sampling", resourceCulture);
            }
        }
        
        internal static string Str_sampling_unit_ms {
            get {
                return ResourceManager.GetString("Str_sampling_unit_ms", resourceCulture);
            }
        }
        
        internal static string Str_SaveConfirm_File {
            get {
                return ResourceManager.GetString("Str_SaveConfirm_File", resourceCulture);
            }
        }
        
        internal static string Str_SaveConfirm_FuncSafeEEPROM {
            get {
                return ResourceManager.GetString("Str_SaveConfirm_FuncSafeEEPROM", resourceCulture);
            }
        }
        
        internal static string Str_SaveConfirm_WriteInv {
            get {
                return ResourceManager.GetString("Str_SaveConfirm_WriteInv", resourceCulture);
            }
        }
        
        internal static string Str_SaveConfirm_WriteTP {
            get {
                return ResourceManager.GetString("Str_SaveConfirm_WriteTP", resourceCulture);
            }
        }
        
        internal static string Str_SelectVoltCapa {
            get {
                return ResourceManager.GetString("Str_SelectVoltCapa", resourceCulture);
            }
        }
        
        internal static string Str_SettingNum {
            get {
                return ResourceManager.GetString("Str_SettingNum", resourceCulture);
            }
        }
        
        internal static string Str_SettingNumIs {
            get {
                return ResourceManager.GetString("Str_SettingNumIs", resourceCulture);
            }
        }
        
        internal static string Str_SettingRangeIs {
            get {
                return ResourceManager.GetString("Str_SettingRangeIs", resourceCulture);
            }
        }
        
        internal static string Str_ShiftJIS {
            get {
                return ResourceManager.GetString("Str_ShiftJIS", resourceCulture);
            }
        }
        
        internal static string Str_Show {
            get {
                return ResourceManager.GetString("Str_Show", resourceCulture);
            }
        }
        
        internal static string Str_StartTime {
            get {
                return ResourceManager.GetString("Str_StartTime", resourceCulture);
            }
        }
        
        internal static string Str_StatusAlarmExist {
            get {
                return ResourceManager.GetString("Str_StatusAlarmExist", resourceCulture);
            }
        }
        
        internal static string Str_StatusConnected {
            get {
                return ResourceManager.GetString("Str_StatusConnected", resourceCulture);
            }
        }
        
        internal static string Str_StatusConnectedAndProcessing {
            get {
                return ResourceManager.GetString("Str_StatusConnectedAndProcessing", resourceCulture);
            }
        }
        
        internal static string Str_StatusError {
            get {
                return ResourceManager.GetString("Str_StatusError", resourceCulture);
            }
        }
        
        internal static string Str_StatusHeader {
            get {
                return ResourceManager.GetString("Str_StatusHeader", resourceCulture);
            }
        }
        
        internal static string Str_StatusIs {
            get {
                return ResourceManager.GetString("Str_StatusIs", resourceCulture);
            }
        }
        
        internal static string Str_StatusNotConnect {
            get {
                return ResourceManager.GetString("Str_StatusNotConnect", resourceCulture);
            }
        }
        
        internal static string Str_StatusPrepareCompleted {
            get {
                return ResourceManager.GetString("Str_StatusPrepareCompleted", resourceCulture);
            }
        }
        
        internal static string Str_StatusUnknown {
            get {
                return ResourceManager.GetString("Str_StatusUnknown", resourceCulture);
            }
        }
        
        internal static string Str_Stop {
            get {
                return ResourceManager.GetString("Str_Stop", resourceCulture);
            }
        }
        
        internal static string Str_StopBit_1 {
            get {
                return ResourceManager.GetString("Str_StopBit_1", resourceCulture);
            }
        }
        
        internal static string Str_StopBit_2 {
            get {
                return ResourceManager.GetString("Str_StopBit_2", resourceCulture);
            }
        }
        
        internal static string Str_Timeperdiv {
            get {
                return ResourceManager.GetString("Str_Timeperdiv", resourceCulture);
            }
        }
        
        internal static string Str_TPCloseGroup {
            get {
                return ResourceManager.GetString("Str_TPCloseGroup", resourceCulture);
            }
        }
        
        internal static string Str_TPCloseSave {
            get {
                return ResourceManager.GetString("Str_TPCloseSave", resourceCulture);
            }
        }
        
        internal static string Str_TPComp {
            get {
                return ResourceManager.GetString("Str_TPComp", resourceCulture);
            }
        }
        
        internal static string Str_TPFindMsg {
            get {
                return ResourceManager.GetString("Str_TPFindMsg", resourceCulture);
            }
        }
        
        internal static string Str_TPNo {
            get {
                return ResourceManager.GetString("Str_TPNo", resourceCulture);
            }
        }
        
        internal static string Str_TPRead {
            get {
                return ResourceManager.GetString("Str_TPRead", resourceCulture);
            }
        }
        
        internal static string Str_TPReadbutton {
            get {
                return ResourceManager.GetString("Str_TPReadbutton", resourceCulture);
            }
        }
        
        internal static string Str_TPTarget {
            get {
                return ResourceManager.GetString("Str_TPTarget", resourceCulture);
            }
        }
        
        internal static string Str_TPTarget_FileOrAmp {
            get {
                return ResourceManager.GetString("Str_TPTarget_FileOrAmp", resourceCulture);
            }
        }
        
        internal static string Str_TPTargetNo {
            get {
                return ResourceManager.GetString("Str_TPTargetNo", resourceCulture);
            }
        }
        
        internal static string Str_TPWrite {
            get {
                return ResourceManager.GetString("Str_TPWrite", resourceCulture);
            }
        }
        
        internal static string Str_TPWriteAllCode {
            get {
                return ResourceManager.GetString("Str_TPWriteAllCode", resourceCulture);
            }
        }
        
        internal static string Str_TPWriteEditCode {
            get {
                return ResourceManager.GetString("Str_TPWriteEditCode", resourceCulture);
            }
        }
        
        internal static string Str_TPWriteReadCode {
            get {
                return ResourceManager.GetString("Str_TPWriteReadCode", resourceCulture);
            }
        }
        
        internal static string Str_TPWriteSelect {
            get {
                return ResourceManager.GetString("Str_TPWriteSelect", resourceCulture);
            }
        }
        
        internal static string Str_TPWriteShipmentCode {
            get {
                return ResourceManager.GetString("Str_TPWriteShipmentCode", resourceCulture);
            }
        }
        
        internal static string Str_TPWriteUserCode {
            get {
                return ResourceManager.GetString("Str_TPWriteUserCode", resourceCulture);
            }
        }
        
        internal static string Str_Trace {
            get {
                return ResourceManager.GetString("Str_Trace", resourceCulture);
            }
        }
        
        internal static string Str_Trace_Advanced {
            get {
                return ResourceManager.GetString("Str_Trace_Advanced", resourceCulture);
            }
        }
        
        internal static string Str_Traceback {
            get {
                return ResourceManager.GetString("Str_Traceback", resourceCulture);
            }
        }
        
        internal static string Str_Tracetype {
            get {
                return ResourceManager.GetString("Str_Tracetype", resourceCulture);
            }
        }
        
        internal static string Str_Trigger {
            get {
                return ResourceManager.GetString("Str_Trigger", resourceCulture);
            }
        }
        
        internal static string Str_Trigger_Down {
            get {
                return ResourceManager.GetString("Str_Trigger_Down", resourceCulture);
            }
        }
        
        internal static string Str_Trigger_Up {
            get {
                return ResourceManager.GetString("Str_Trigger_Up", resourceCulture);
            }
        }
        
        internal static string Str_Triggercondition {
            get {
                return ResourceManager.GetString("Str_Triggercondition", resourceCulture);
            }
        }
        
        internal static string Str_TriggerTime {
            get {
                return ResourceManager.GetString("Str_TriggerTime", resourceCulture);
            }
        }
        
        internal static string Str_TriggerWait {
            get {
                return ResourceManager.GetString("Str_TriggerWait", resourceCulture);
            }
        }
        
        internal static string Str_Unit {
            get {
                return ResourceManager.GetString("Str_Unit", resourceCulture);
            }
        }
        
        internal static string Str_UsbTarget_Inv {
            get {
                return ResourceManager.GetString("Str_UsbTarget_Inv", resourceCulture);
            }
        }
        
        internal static string Str_UsbTarget_InvDirect {
            get {
                return ResourceManager.GetString("Str_UsbTarget_InvDirect", resourceCulture);
            }
        }
        
        internal static string Str_UsbTarget_RtuInv {
            get {
                return ResourceManager.GetString("Str_UsbTarget_RtuInv", resourceCulture);
            }
        }
        
        internal static string Str_UsbTarget_RtuTP {
            get {
                return ResourceManager.GetString("Str_UsbTarget_RtuTP", resourceCulture);
            }
        }
        
        internal static string Str_UsbTarget_TP {
            get {
                return ResourceManager.GetString("Str_UsbTarget_TP", resourceCulture);
            }
        }
        
        internal static string Str_Version {
            get {
                return ResourceManager.GetString("Str_Version", resourceCulture);
            }
        }
        
        internal static string Str_Warning {
            get {
                return ResourceManager.GetString("Str_Warning", resourceCulture);
            }
        }
        
        internal static string Str_WaveDetail_AlternateName {
            get {
                return ResourceManager.GetString("Str_WaveDetail_AlternateName", resourceCulture);
            }
        }
        
        internal static string Str_WaveDetail_FilterAuto {
            get {
                return ResourceManager.GetString("Str_WaveDetail_FilterAuto", resourceCulture);
            }
        }
        
        internal static string Str_WaveDetail_FilterManual {
            get {
                return ResourceManager.GetString("Str_WaveDetail_FilterManual", resourceCulture);
            }
        }
        
        internal static string Str_WaveDetail_FilterPeak {
            get {
                return ResourceManager.GetString("Str_WaveDetail_FilterPeak", resourceCulture);
            }
        }
        
        internal static string Str_WaveDetail_Inverter {
            get {
                return ResourceManager.GetString("Str_WaveDetail_Inverter", resourceCulture);
            }
        }
        
        internal static string Str_WaveDetail_Level {
            get {
                return ResourceManager.GetString("Str_WaveDetail_Level", resourceCulture);
            }
        }
        
        internal static string Str_WaveDetail_Signal {
            get {
                return ResourceManager.GetString("Str_WaveDetail_Signal", resourceCulture);
            }
        }
        
        internal static string Str_WaveDetail_Trigger {
            get {
                return ResourceManager.GetString("Str_WaveDetail_Trigger", resourceCulture);
            }
        }
        
        internal static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        internal static string String2 {
            get {
                return ResourceManager.GetString("String2", resourceCulture);
            }
        }
        
        internal static string StrSettingItem {
            get {
                return ResourceManager.GetString("StrSettingItem", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap TestOpr {
            get {
                object obj = ResourceManager.GetObject("TestOpr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Toolbar {
            get {
                object obj = ResourceManager.GetObject("Toolbar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TraceBack {
            get {
                object obj = ResourceManager.GetObject("TraceBack", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TraceBack_Alarm1 {
            get {
                return ResourceManager.GetString("TraceBack_Alarm1", resourceCulture);
            }
        }
        
        internal static string TraceBack_Alarm2 {
            get {
                return ResourceManager.GetString("TraceBack_Alarm2", resourceCulture);
            }
        }
        
        internal static string TraceBack_Alarm3 {
            get {
                return ResourceManager.GetString("TraceBack_Alarm3", resourceCulture);
            }
        }
        
        internal static string TraceBack_AlarmLast {
            get {
                return ResourceManager.GetString("TraceBack_AlarmLast", resourceCulture);
            }
        }
        
        internal static string TraceBack_XTB_File_Extention {
            get {
                return ResourceManager.GetString("TraceBack_XTB_File_Extention", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap TrialUpdate {
            get {
                object obj = ResourceManager.GetObject("TrialUpdate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string UserDefined1_Text {
            get {
                return ResourceManager.GetString("UserDefined1_Text", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Version {
            get {
                object obj = ResourceManager.GetObject("Version", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string WarnMsg_AddinAutoRemove {
            get {
                return ResourceManager.GetString("WarnMsg_AddinAutoRemove", resourceCulture);
            }
        }
        
        internal static string WarnMsg_AlarmFound {
            get {
                return ResourceManager.GetString("WarnMsg_AlarmFound", resourceCulture);
            }
        }
        
        internal static string WarnMsg_AlarmInitWrong {
            get {
                return ResourceManager.GetString("WarnMsg_AlarmInitWrong", resourceCulture);
            }
        }
        
        internal static string WarnMsg_AlarmRestWrong {
            get {
                return ResourceManager.GetString("WarnMsg_AlarmRestWrong", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ApplySpeedValueFailed {
            get {
                return ResourceManager.GetString("WarnMsg_ApplySpeedValueFailed", resourceCulture);
            }
        }
        
        internal static string WarnMsg_AutoTuning {
            get {
                return ResourceManager.GetString("WarnMsg_AutoTuning", resourceCulture);
            }
        }
        
        internal static string WarnMsg_AutoTuningAlarm {
            get {
                return ResourceManager.GetString("WarnMsg_AutoTuningAlarm", resourceCulture);
            }
        }
        
        internal static string WarnMsg_AutoTuningBlockedMode {
            get {
                return ResourceManager.GetString("WarnMsg_AutoTuningBlockedMode", resourceCulture);
            }
        }
        
        internal static string WarnMsg_AutoTuningFailedInit {
            get {
                return ResourceManager.GetString("WarnMsg_AutoTuningFailedInit", resourceCulture);
            }
        }
        
        internal static string WarnMsg_AutoTuningInvIsBX {
            get {
                return ResourceManager.GetString("WarnMsg_AutoTuningInvIsBX", resourceCulture);
            }
        }
        
        internal static string WarnMsg_AutoTuningInvIsNotOther {
            get {
                return ResourceManager.GetString("WarnMsg_AutoTuningInvIsNotOther", resourceCulture);
            }
        }
        
        internal static string WarnMsg_AutoTuningInvIsRunning {
            get {
                return ResourceManager.GetString("WarnMsg_AutoTuningInvIsRunning", resourceCulture);
            }
        }
        
        internal static string WarnMsg_AutoTuningInvIsTIMEOUT {
            get {
                return ResourceManager.GetString("WarnMsg_AutoTuningInvIsTIMEOUT", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CannotOpenCapacityFile {
            get {
                return ResourceManager.GetString("WarnMsg_CannotOpenCapacityFile", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CannotUseCapacity {
            get {
                return ResourceManager.GetString("WarnMsg_CannotUseCapacity", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CapaErr {
            get {
                return ResourceManager.GetString("WarnMsg_CapaErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CapaFileSelectErr {
            get {
                return ResourceManager.GetString("WarnMsg_CapaFileSelectErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CapaReadError {
            get {
                return ResourceManager.GetString("WarnMsg_CapaReadError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ChangeLangOrRegion {
            get {
                return ResourceManager.GetString("WarnMsg_ChangeLangOrRegion", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CollisionSameLink {
            get {
                return ResourceManager.GetString("WarnMsg_CollisionSameLink", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CollisionSameLink_TP {
            get {
                return ResourceManager.GetString("WarnMsg_CollisionSameLink_TP", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CommentSize {
            get {
                return ResourceManager.GetString("WarnMsg_CommentSize", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Communication_Blakout {
            get {
                return ResourceManager.GetString("WarnMsg_Communication_Blakout", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Communication_Blakout_TP {
            get {
                return ResourceManager.GetString("WarnMsg_Communication_Blakout_TP", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CommunicationAbnormality {
            get {
                return ResourceManager.GetString("WarnMsg_CommunicationAbnormality", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ConnectLook {
            get {
                return ResourceManager.GetString("WarnMsg_ConnectLook", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ConnSetTraceNotUse {
            get {
                return ResourceManager.GetString("WarnMsg_ConnSetTraceNotUse", resourceCulture);
            }
        }
        
        internal static string WarnMsg_CopyErr {
            get {
                return ResourceManager.GetString("WarnMsg_CopyErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DataMissMatch {
            get {
                return ResourceManager.GetString("WarnMsg_DataMissMatch", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Definefile1 {
            get {
                return ResourceManager.GetString("WarnMsg_Definefile1", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Definefile2 {
            get {
                return ResourceManager.GetString("WarnMsg_Definefile2", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DefineFileNotFound {
            get {
                return ResourceManager.GetString("WarnMsg_DefineFileNotFound", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DefineFileNotMatchVersion {
            get {
                return ResourceManager.GetString("WarnMsg_DefineFileNotMatchVersion", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DefineFileNotMatchVersion_End {
            get {
                return ResourceManager.GetString("WarnMsg_DefineFileNotMatchVersion_End", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DifferenceFuncAddress {
            get {
                return ResourceManager.GetString("WarnMsg_DifferenceFuncAddress", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DifferenceFuncAddress_TP {
            get {
                return ResourceManager.GetString("WarnMsg_DifferenceFuncAddress_TP", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DifferenceVoltageCapacityInverter {
            get {
                return ResourceManager.GetString("WarnMsg_DifferenceVoltageCapacityInverter", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DifferenceVoltageCapacityInverter_TP {
            get {
                return ResourceManager.GetString("WarnMsg_DifferenceVoltageCapacityInverter_TP", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DifferentFileExtention {
            get {
                return ResourceManager.GetString("WarnMsg_DifferentFileExtention", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DifferentGenerationOptional {
            get {
                return ResourceManager.GetString("WarnMsg_DifferentGenerationOptional", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DifferentGenerationOptional_TP {
            get {
                return ResourceManager.GetString("WarnMsg_DifferentGenerationOptional_TP", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DifferentGenerationOptionalFile {
            get {
                return ResourceManager.GetString("WarnMsg_DifferentGenerationOptionalFile", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DifferentInvModel {
            get {
                return ResourceManager.GetString("WarnMsg_DifferentInvModel", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DifferentTPModel {
            get {
                return ResourceManager.GetString("WarnMsg_DifferentTPModel", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DisableCustomizeLogic {
            get {
                return ResourceManager.GetString("WarnMsg_DisableCustomizeLogic", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Discontinuous {
            get {
                return ResourceManager.GetString("WarnMsg_Discontinuous", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DIV {
            get {
                return ResourceManager.GetString("WarnMsg_DIV", resourceCulture);
            }
        }
        
        internal static string WarnMsg_DriveDifferentModel {
            get {
                return ResourceManager.GetString("WarnMsg_DriveDifferentModel", resourceCulture);
            }
        }
        
        internal static string WarnMsg_EncodingMiss {
            get {
                return ResourceManager.GetString("WarnMsg_EncodingMiss", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Err_Sampling {
            get {
                return ResourceManager.GetString("WarnMsg_Err_Sampling", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Err_TimeOver {
            get {
                return ResourceManager.GetString("WarnMsg_Err_TimeOver", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ExportViewInfo {
            get {
                return ResourceManager.GetString("WarnMsg_ExportViewInfo", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FailedCreateList {
            get {
                return ResourceManager.GetString("WarnMsg_FailedCreateList", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FailedToDecrypt {
            get {
                return ResourceManager.GetString("WarnMsg_FailedToDecrypt", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FailureCommErrExport {
            get {
                return ResourceManager.GetString("WarnMsg_FailureCommErrExport", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FailureExport {
            get {
                return ResourceManager.GetString("WarnMsg_FailureExport", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FailureImport {
            get {
                return ResourceManager.GetString("WarnMsg_FailureImport", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FailureInitialization {
            get {
                return ResourceManager.GetString("WarnMsg_FailureInitialization", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FailureOpenSaveFile {
            get {
                return ResourceManager.GetString("WarnMsg_FailureOpenSaveFile", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FailureVoltageCapacityChanged {
            get {
                return ResourceManager.GetString("WarnMsg_FailureVoltageCapacityChanged", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FileExist {
            get {
                return ResourceManager.GetString("WarnMsg_FileExist", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FileMakeWrong {
            get {
                return ResourceManager.GetString("WarnMsg_FileMakeWrong", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FileNotFound {
            get {
                return ResourceManager.GetString("WarnMsg_FileNotFound", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FileNotFoundComparisonTarget {
            get {
                return ResourceManager.GetString("WarnMsg_FileNotFoundComparisonTarget", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FileOpen {
            get {
                return ResourceManager.GetString("WarnMsg_FileOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FilePathTooLong {
            get {
                return ResourceManager.GetString("WarnMsg_FilePathTooLong", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FileSaveErr {
            get {
                return ResourceManager.GetString("WarnMsg_FileSaveErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FileSizeOver {
            get {
                return ResourceManager.GetString("WarnMsg_FileSizeOver", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FN1Overwrite {
            get {
                return ResourceManager.GetString("WarnMsg_FN1Overwrite", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ForcedEnding {
            get {
                return ResourceManager.GetString("WarnMsg_ForcedEnding", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FunccodeOpenDialog {
            get {
                return ResourceManager.GetString("WarnMsg_FunccodeOpenDialog", resourceCulture);
            }
        }
        
        internal static string WarnMsg_FuncMemError {
            get {
                return ResourceManager.GetString("WarnMsg_FuncMemError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_GModel_FileError {
            get {
                return ResourceManager.GetString("WarnMsg_GModel_FileError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_GModel_NoSelected {
            get {
                return ResourceManager.GetString("WarnMsg_GModel_NoSelected", resourceCulture);
            }
        }
        
        internal static string WarnMsg_GModel_NotChecked {
            get {
                return ResourceManager.GetString("WarnMsg_GModel_NotChecked", resourceCulture);
            }
        }
        
        internal static string WarnMsg_GModel_SettingError {
            get {
                return ResourceManager.GetString("WarnMsg_GModel_SettingError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_GModel_SpecificModel {
            get {
                return ResourceManager.GetString("WarnMsg_GModel_SpecificModel", resourceCulture);
            }
        }
        
        internal static string WarnMsg_GModelNotExist {
            get {
                return ResourceManager.GetString("WarnMsg_GModelNotExist", resourceCulture);
            }
        }
        
        internal static string WarnMsg_H101NotFound {
            get {
                return ResourceManager.GetString("WarnMsg_H101NotFound", resourceCulture);
            }
        }
        
        internal static string WarnMsg_IllegalFile {
            get {
                return ResourceManager.GetString("WarnMsg_IllegalFile", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Init_TPConect {
            get {
                return ResourceManager.GetString("WarnMsg_Init_TPConect", resourceCulture);
            }
        }
        
        internal static string WarnMsg_InitializationDefaultError {
            get {
                return ResourceManager.GetString("WarnMsg_InitializationDefaultError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_InvAccessFailure {
            get {
                return ResourceManager.GetString("WarnMsg_InvAccessFailure", resourceCulture);
            }
        }
        
        internal static string WarnMsg_InvalidDefineFile_InvalidFuncCode {
            get {
                return ResourceManager.GetString("WarnMsg_InvalidDefineFile_InvalidFuncCode", resourceCulture);
            }
        }
        
        internal static string WarnMsg_InvalidKeypadVersion {
            get {
                return ResourceManager.GetString("WarnMsg_InvalidKeypadVersion", resourceCulture);
            }
        }
        
        internal static string WarnMsg_InvalidSystemCodes {
            get {
                return ResourceManager.GetString("WarnMsg_InvalidSystemCodes", resourceCulture);
            }
        }
        
        internal static string WarnMsg_InvCennectLook {
            get {
                return ResourceManager.GetString("WarnMsg_InvCennectLook", resourceCulture);
            }
        }
        
        internal static string WarnMsg_InverterConnectErr {
            get {
                return ResourceManager.GetString("WarnMsg_InverterConnectErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_INVName {
            get {
                return ResourceManager.GetString("WarnMsg_INVName", resourceCulture);
            }
        }
        
        internal static string WarnMsg_InvNotConnected {
            get {
                return ResourceManager.GetString("WarnMsg_InvNotConnected", resourceCulture);
            }
        }
        
        internal static string WarnMsg_IoCommDisconnect {
            get {
                return ResourceManager.GetString("WarnMsg_IoCommDisconnect", resourceCulture);
            }
        }
        
        internal static string WarnMsg_KisyuCode {
            get {
                return ResourceManager.GetString("WarnMsg_KisyuCode", resourceCulture);
            }
        }
        
        internal static string WarnMsg_LinkError {
            get {
                return ResourceManager.GetString("WarnMsg_LinkError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ListCreateError {
            get {
                return ResourceManager.GetString("WarnMsg_ListCreateError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_MakeFileErr {
            get {
                return ResourceManager.GetString("WarnMsg_MakeFileErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_MaxBackupErr {
            get {
                return ResourceManager.GetString("WarnMsg_MaxBackupErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NoChangableFuncCode {
            get {
                return ResourceManager.GetString("WarnMsg_NoChangableFuncCode", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NoChangableFuncCodeLoader {
            get {
                return ResourceManager.GetString("WarnMsg_NoChangableFuncCodeLoader", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NoCustomizableDefine {
            get {
                return ResourceManager.GetString("WarnMsg_NoCustomizableDefine", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NoFnc {
            get {
                return ResourceManager.GetString("WarnMsg_NoFnc", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NoSaveCancel {
            get {
                return ResourceManager.GetString("WarnMsg_NoSaveCancel", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NoSaveClose {
            get {
                return ResourceManager.GetString("WarnMsg_NoSaveClose", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NoSaveOpen {
            get {
                return ResourceManager.GetString("WarnMsg_NoSaveOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotAddinFormat {
            get {
                return ResourceManager.GetString("WarnMsg_NotAddinFormat", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotAllSave {
            get {
                return ResourceManager.GetString("WarnMsg_NotAllSave", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NoTargetChangeInitValue {
            get {
                return ResourceManager.GetString("WarnMsg_NoTargetChangeInitValue", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NoTargetFuncCode {
            get {
                return ResourceManager.GetString("WarnMsg_NoTargetFuncCode", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotConnectINV {
            get {
                return ResourceManager.GetString("WarnMsg_NotConnectINV", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotCusSheetInv {
            get {
                return ResourceManager.GetString("WarnMsg_NotCusSheetInv", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotExistFile {
            get {
                return ResourceManager.GetString("WarnMsg_NotExistFile", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotExistFuncCode {
            get {
                return ResourceManager.GetString("WarnMsg_NotExistFuncCode", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotExpectErr {
            get {
                return ResourceManager.GetString("WarnMsg_NotExpectErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotFound_InverterPort {
            get {
                return ResourceManager.GetString("WarnMsg_NotFound_InverterPort", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotFound_INVPortList {
            get {
                return ResourceManager.GetString("WarnMsg_NotFound_INVPortList", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotFound_KeypadPort {
            get {
                return ResourceManager.GetString("WarnMsg_NotFound_KeypadPort", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotFound_PortList {
            get {
                return ResourceManager.GetString("WarnMsg_NotFound_PortList", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotGetINVModel {
            get {
                return ResourceManager.GetString("WarnMsg_NotGetINVModel", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotGetKeypadModel {
            get {
                return ResourceManager.GetString("WarnMsg_NotGetKeypadModel", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotGetReadModel {
            get {
                return ResourceManager.GetString("WarnMsg_NotGetReadModel", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotGetTPModel {
            get {
                return ResourceManager.GetString("WarnMsg_NotGetTPModel", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotGetWriteModel {
            get {
                return ResourceManager.GetString("WarnMsg_NotGetWriteModel", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotParamater {
            get {
                return ResourceManager.GetString("WarnMsg_NotParamater", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotPortNo {
            get {
                return ResourceManager.GetString("WarnMsg_NotPortNo", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotScheduleFile {
            get {
                return ResourceManager.GetString("WarnMsg_NotScheduleFile", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotSelectBank {
            get {
                return ResourceManager.GetString("WarnMsg_NotSelectBank", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotTraceData {
            get {
                return ResourceManager.GetString("WarnMsg_NotTraceData", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotWritable {
            get {
                return ResourceManager.GetString("WarnMsg_NotWritable", resourceCulture);
            }
        }
        
        internal static string WarnMsg_NotWritable_TP {
            get {
                return ResourceManager.GetString("WarnMsg_NotWritable_TP", resourceCulture);
            }
        }
        
        internal static string WarnMsg_OutOfRangeFuncCodeValue {
            get {
                return ResourceManager.GetString("WarnMsg_OutOfRangeFuncCodeValue", resourceCulture);
            }
        }
        
        internal static string WarnMsg_OutOfRangeFuncCodeValue_Pre_Value {
            get {
                return ResourceManager.GetString("WarnMsg_OutOfRangeFuncCodeValue_Pre_Value", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PasswordConflict {
            get {
                return ResourceManager.GetString("WarnMsg_PasswordConflict", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PasswordLocked {
            get {
                return ResourceManager.GetString("WarnMsg_PasswordLocked", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PasswordLocked_TP {
            get {
                return ResourceManager.GetString("WarnMsg_PasswordLocked_TP", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PasswordNotChanged {
            get {
                return ResourceManager.GetString("WarnMsg_PasswordNotChanged", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PasswordNotSatisfy {
            get {
                return ResourceManager.GetString("WarnMsg_PasswordNotSatisfy", resourceCulture);
            }
        }
        
        internal static string WarnMsg_PasswordProtecting {
            get {
                return ResourceManager.GetString("WarnMsg_PasswordProtecting", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ProhibitNoSelectUserDefine {
            get {
                return ResourceManager.GetString("WarnMsg_ProhibitNoSelectUserDefine", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RangeOver {
            get {
                return ResourceManager.GetString("WarnMsg_RangeOver", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RangeOver_TP {
            get {
                return ResourceManager.GetString("WarnMsg_RangeOver_TP", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ReadHeaderArea {
            get {
                return ResourceManager.GetString("WarnMsg_ReadHeaderArea", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ReadHeaderCapa {
            get {
                return ResourceManager.GetString("WarnMsg_ReadHeaderCapa", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ReadHeaderModel {
            get {
                return ResourceManager.GetString("WarnMsg_ReadHeaderModel", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ReadHeaderVersion {
            get {
                return ResourceManager.GetString("WarnMsg_ReadHeaderVersion", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ReadHeaderVolt {
            get {
                return ResourceManager.GetString("WarnMsg_ReadHeaderVolt", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ReadOnly {
            get {
                return ResourceManager.GetString("WarnMsg_ReadOnly", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ReadOnlyFile {
            get {
                return ResourceManager.GetString("WarnMsg_ReadOnlyFile", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RecodeInvError {
            get {
                return ResourceManager.GetString("WarnMsg_RecodeInvError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RecodeParamError {
            get {
                return ResourceManager.GetString("WarnMsg_RecodeParamError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RecodeRomError {
            get {
                return ResourceManager.GetString("WarnMsg_RecodeRomError", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RecodeSetting {
            get {
                return ResourceManager.GetString("WarnMsg_RecodeSetting", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RegionMissMatch {
            get {
                return ResourceManager.GetString("WarnMsg_RegionMissMatch", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RegionSpecGetFailure {
            get {
                return ResourceManager.GetString("WarnMsg_RegionSpecGetFailure", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ResetErr {
            get {
                return ResourceManager.GetString("WarnMsg_ResetErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_ReStartErr {
            get {
                return ResourceManager.GetString("WarnMsg_ReStartErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RS485DoubleDefinition {
            get {
                return ResourceManager.GetString("WarnMsg_RS485DoubleDefinition", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RTM_ExportFailure {
            get {
                return ResourceManager.GetString("WarnMsg_RTM_ExportFailure", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RTM_ImportFailure {
            get {
                return ResourceManager.GetString("WarnMsg_RTM_ImportFailure", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RTM_ImportUnmatch {
            get {
                return ResourceManager.GetString("WarnMsg_RTM_ImportUnmatch", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RTM_NotInstall {
            get {
                return ResourceManager.GetString("WarnMsg_RTM_NotInstall", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RTM_UnmatchModel {
            get {
                return ResourceManager.GetString("WarnMsg_RTM_UnmatchModel", resourceCulture);
            }
        }
        
        internal static string WarnMsg_RTM_UnmatchRegion {
            get {
                return ResourceManager.GetString("WarnMsg_RTM_UnmatchRegion", resourceCulture);
            }
        }
        
        internal static string WarnMsg_SelectNotConnectCheck {
            get {
                return ResourceManager.GetString("WarnMsg_SelectNotConnectCheck", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Send_DateTime_NG {
            get {
                return ResourceManager.GetString("WarnMsg_Send_DateTime_NG", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Send_UserDefine_NG {
            get {
                return ResourceManager.GetString("WarnMsg_Send_UserDefine_NG", resourceCulture);
            }
        }
        
        internal static string WarnMsg_SFPasswordProtection {
            get {
                return ResourceManager.GetString("WarnMsg_SFPasswordProtection", resourceCulture);
            }
        }
        
        internal static string WarnMsg_SpeedCalculationFailed {
            get {
                return ResourceManager.GetString("WarnMsg_SpeedCalculationFailed", resourceCulture);
            }
        }
        
        internal static string WarnMsg_SpeedParameterTab {
            get {
                return ResourceManager.GetString("WarnMsg_SpeedParameterTab", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_01H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_01H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_02H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_02H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_03H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_03H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_04H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_04H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_05H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_05H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_06H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_06H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_07H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_07H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_08H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_08H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_09H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_09H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_0AH {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_0AH", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_0BH {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_0BH", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_0CH {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_0CH", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_10H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_10H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_11H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_11H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_12H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_12H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_13H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_13H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_16H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_16H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_18H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_18H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_1CH {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_1CH", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_1DH {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_1DH", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_1EH {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_1EH", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_20H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_20H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_21H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_21H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_22H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_22H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_23H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_23H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_28H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_28H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_29H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_29H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_2AH {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_2AH", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_2BH {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_2BH", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_2FH {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_2FH", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_40H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_40H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_41H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_41H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_42H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_42H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_44H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_44H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_45H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_45H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_46H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_46H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_47H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_47H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_48H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_48H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_49H {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_49H", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_4AH {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_4AH", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_4BH {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_4BH", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_4EH {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_4EH", resourceCulture);
            }
        }
        
        internal static string WarnMsg_StatusErr_4FH {
            get {
                return ResourceManager.GetString("WarnMsg_StatusErr_4FH", resourceCulture);
            }
        }
        
        internal static string WarnMsg_SupportLink {
            get {
                return ResourceManager.GetString("WarnMsg_SupportLink", resourceCulture);
            }
        }
        
        internal static string WarnMsg_SystemFileFailure {
            get {
                return ResourceManager.GetString("WarnMsg_SystemFileFailure", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TargetInverterNotFound {
            get {
                return ResourceManager.GetString("WarnMsg_TargetInverterNotFound", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TimeoutErr {
            get {
                return ResourceManager.GetString("WarnMsg_TimeoutErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TP_CancelCode {
            get {
                return ResourceManager.GetString("WarnMsg_TP_CancelCode", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TP_ConnNotSupport {
            get {
                return ResourceManager.GetString("WarnMsg_TP_ConnNotSupport", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TP_DifferentKisyu {
            get {
                return ResourceManager.GetString("WarnMsg_TP_DifferentKisyu", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TP_InvalidVersion {
            get {
                return ResourceManager.GetString("WarnMsg_TP_InvalidVersion", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TPConn_TraceNG {
            get {
                return ResourceManager.GetString("WarnMsg_TPConn_TraceNG", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TPExistWrite {
            get {
                return ResourceManager.GetString("WarnMsg_TPExistWrite", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TPFunctionWrite {
            get {
                return ResourceManager.GetString("WarnMsg_TPFunctionWrite", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TPVersionNotMatch {
            get {
                return ResourceManager.GetString("WarnMsg_TPVersionNotMatch", resourceCulture);
            }
        }
        
        internal static string WarnMsg_Trace_ImportMismatch {
            get {
                return ResourceManager.GetString("WarnMsg_Trace_ImportMismatch", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceAlreadyRunning {
            get {
                return ResourceManager.GetString("WarnMsg_TraceAlreadyRunning", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceBankErr {
            get {
                return ResourceManager.GetString("WarnMsg_TraceBankErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceBankFuncErr {
            get {
                return ResourceManager.GetString("WarnMsg_TraceBankFuncErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceCancel {
            get {
                return ResourceManager.GetString("WarnMsg_TraceCancel", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceInhibitChar {
            get {
                return ResourceManager.GetString("WarnMsg_TraceInhibitChar", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceInvSettingErr {
            get {
                return ResourceManager.GetString("WarnMsg_TraceInvSettingErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceNoDefinition {
            get {
                return ResourceManager.GetString("WarnMsg_TraceNoDefinition", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceNotExpectErr {
            get {
                return ResourceManager.GetString("WarnMsg_TraceNotExpectErr", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceNotHistorical {
            get {
                return ResourceManager.GetString("WarnMsg_TraceNotHistorical", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceNotOpen {
            get {
                return ResourceManager.GetString("WarnMsg_TraceNotOpen", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceRestriction {
            get {
                return ResourceManager.GetString("WarnMsg_TraceRestriction", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceRunningEnd {
            get {
                return ResourceManager.GetString("WarnMsg_TraceRunningEnd", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceRunningStart {
            get {
                return ResourceManager.GetString("WarnMsg_TraceRunningStart", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceStart {
            get {
                return ResourceManager.GetString("WarnMsg_TraceStart", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceTrg {
            get {
                return ResourceManager.GetString("WarnMsg_TraceTrg", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceTrgNo {
            get {
                return ResourceManager.GetString("WarnMsg_TraceTrgNo", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TraceUnmatchKisyu {
            get {
                return ResourceManager.GetString("WarnMsg_TraceUnmatchKisyu", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TrialRun_DifferentKisyu {
            get {
                return ResourceManager.GetString("WarnMsg_TrialRun_DifferentKisyu", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TrialRun_FrequencyRangeover {
            get {
                return ResourceManager.GetString("WarnMsg_TrialRun_FrequencyRangeover", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TrialRun_MissingCtrl {
            get {
                return ResourceManager.GetString("WarnMsg_TrialRun_MissingCtrl", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TrialRun_PassLock {
            get {
                return ResourceManager.GetString("WarnMsg_TrialRun_PassLock", resourceCulture);
            }
        }
        
        internal static string WarnMsg_TrialRun_Retry {
            get {
                return ResourceManager.GetString("WarnMsg_TrialRun_Retry", resourceCulture);
            }
        }
        
        internal static string WarnMsg_UncorrespondenceExtention {
            get {
                return ResourceManager.GetString("WarnMsg_UncorrespondenceExtention", resourceCulture);
            }
        }
        
        internal static string WarnMsg_UnknownVersion {
            get {
                return ResourceManager.GetString("WarnMsg_UnknownVersion", resourceCulture);
            }
        }
        
        internal static string WarnMsg_User_Cansel {
            get {
                return ResourceManager.GetString("WarnMsg_User_Cansel", resourceCulture);
            }
        }
        
        internal static string WarnMsg_User_Cansel_TP {
            get {
                return ResourceManager.GetString("WarnMsg_User_Cansel_TP", resourceCulture);
            }
        }
        
        internal static string WarnMsg_UserName {
            get {
                return ResourceManager.GetString("WarnMsg_UserName", resourceCulture);
            }
        }
        
        internal static string WarnMsg_WriteFieldNull {
            get {
                return ResourceManager.GetString("WarnMsg_WriteFieldNull", resourceCulture);
            }
        }
        
        internal static string WarnMsg_WriteInverter {
            get {
                return ResourceManager.GetString("WarnMsg_WriteInverter", resourceCulture);
            }
        }
        
        internal static string WarnMsg_WriteOverFailure {
            get {
                return ResourceManager.GetString("WarnMsg_WriteOverFailure", resourceCulture);
            }
        }
    }
}
