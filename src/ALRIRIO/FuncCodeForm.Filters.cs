using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ALRIRIO.Class;
using ALRIRIO.Properties;
using AlmeTo;

namespace ALRIRIO
{
    /// <summary>
    /// FuncCodeForm: sheet properties for MainForm, the grid constants, the tree filters, the
    /// button and menu handlers, drive read/write, printing pages and the file-information tab.
    /// </summary>
    public partial class FuncCodeForm : Form
    {
        #region 定数

        /// <summary>Grid column indexes by the names UpdateFuncCodeDataGridViewRow uses.</summary>
        private static class FunctionCode
        {
            public const int SHOW_EDEVGX_COL_NO_CODE = COLMUN_NO;
            public const int SHOW_EDEVGX_COL_NO_NAME = COLMUN_FUNCCODE;
            public const int SHOW_EDEVGX_COL_NO_SETUP = COLMUN_SETTING;
            public const int SHOW_EDEVGX_COL_NO_ERR_MSG = COLMUN_ERROR_CODE;
            public const int SHOW_EDEVGX_COL_NO_INFO = COLMUN_SETAREA;
            public const int SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT = COLMUN_FACTORYVAL;
            public const int SHOW_EDEVGX_COL_NO_RANGE_LOW = COLMUN_MINVAL;
            public const int SHOW_EDEVGX_COL_NO_RANGE_HIGH = COLMUN_MAXVAL;
            public const int SHOW_EDEVGX_COL_NO_STEP = COLMUN_CWIDTH;
            public const int SHOW_EDEVGX_COL_NO_UNIT = COLMUN_UNIT;
            public const int SHOW_EDEVGX_COL_NO_COPY = COLMUN_DATCPY;
            public const int SHOW_EDEVGX_COL_NO_EXCL_INVERTER = COLMUN_CANCELFLG;
            public const int SHOW_EDEVGX_COL_NO_DATATYPE = COLMUN_DATFMT;
            public const int SHOW_EDEVGX_COL_NO_HEX_SETTING = COLMUN_HEXADECIMAL;
            public const int SHOW_EDEVGX_COL_NO_HIDDEN_SENDDATA = COLMUN_CHANGEVAL;
            public const int SHOW_EDEVGX_COL_NO_HIDDEN_CHANGEFLG = COLMUN_CHANGEFLG;
        }

        /// <summary>Display texts and marker values of the grid.</summary>
        private static class Const
        {
            public const string DISP_HEX_SVAE_DEFFAULT_VALUE = "0x0000";
            /// <summary>Stored marker of every special word (see WrapFuncCode.setValue).</summary>
            public const double DISP_IS_INF = 32767.0;
            public const double DISP_IS_ZERO = 0.0;
            public const string DISP_SPECIAL_MARU_MARU_MARU = "999";
            public const string DISP_SPECIAL_OFF = "OFF";
            public const string DISP_SPECIAL_INFINIT = "Infinit";
            public const string DISP_SPECIAL_TEST = "Test";
            public const string DISP_SPECIAL_AUTO = "Auto";
            public const string DISP_SPECIAL_INHERIT = "Inherit";
            public const string DISP_SPECIAL_CONT = "Cont.";
            public const string DISP_SPECIAL_ONOFF = "On/Off";
            public const string DISP_SPECIAL_INTDBR = "IntDBR";
            public const string DISP_SPECIAL_DECEL = "Decel";
            public const string DISP_SPECIAL_MEAS = "Meas";
            public const int FLG_ON = 1;
        }

        /// <summary>Editing type of a code (WrapFuncCode.getEditTypeFlg).</summary>
        private enum editType
        {
            TextType = 0,
            OnlyCombobox = 1,
        }

        /// <summary>Optional grid columns, by the bit order of DataGridViewSetting.DispListFlg.</summary>
        private enum DataGridView_Column
        {
            COMP_SETVALUE = COLMUN_CMPSETVAL,
            USER_DEFINE = COLMUN_SETAREA,
            DEFAULT_VALUE = COLMUN_FACTORYVAL,
            MINVALUE = COLMUN_MINVAL,
            MAXVALUE = COLMUN_MAXVAL,
            UNIT = COLMUN_UNIT,
            RUN_WRITE = COLMUN_DRIVECNG,
            READ_ONLY = COLMUN_READONLY,
            NOTE1 = COLMUN_DATCPY,
            NOTE2 = COLMUN_CANCELFLG,
            FORMAT = COLMUN_DATFMT,
            FORMAT_FIT_DATAGRID = COLMUN_HEXADECIMAL,
        }

        /// <summary>Result of the closing sequence.</summary>
        private enum ResultState
        {
            NORMAL = 0,
            CENCELED = 1,
        }

        #endregion

        #region プロパティ

        private string fileNamePath = "";

        /// <summary>Name that identifies the sheet window (and its copies).</summary>
        public string FormName
        {
            get { return formName; }
            set { formName = value; }
        }

        /// <summary>Number of the window among the windows of the same sheet (0: the only one).</summary>
        public int FormNumber
        {
            get { return formNumber; }
            set { formNumber = value; }
        }

        /// <summary>Window title: the sheet name, with ":n" for a second window.</summary>
        public string FormTitle
        {
            get
            {
                // Uses the file name when there is one, otherwise the form name. Window number 2
                // of "Sheet" gives "Sheet:2".
                string name = string.IsNullOrEmpty(fileName) ? formName : fileName;
                if (formNumber > 0)
                {
                    return name + ":" + formNumber;
                }
                return name;
            }
        }

        /// <summary>File name of the sheet shown in the title.</summary>
        public string FuncCodeName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>Path of the sheet file (open / save).</summary>
        public string SaveFilePath
        {
            get { return saveFilePath; }
            set { saveFilePath = value; }
        }

        /// <summary>True while the sheet holds changes not saved to its file.</summary>
        public bool IsSaveFile
        {
            get { return isSaveFile; }
            set { isSaveFile = value; }
        }

        /// <summary>Definition file of the sheet (path for a new sheet, name after opening).</summary>
        public string FileNamePath
        {
            get { return fileNamePath; }
            // A null value is stored as an empty string.
            set { fileNamePath = value ?? ""; }
        }

        public int NAmpNo
        {
            get { return nAmpNo; }
            set { nAmpNo = value; }
        }

        public int NKisyu
        {
            get { return nKisyu; }
            set { nKisyu = value; }
        }

        public int NVolt
        {
            get { return nVolt; }
            set { nVolt = value; }
        }

        public int NCapa
        {
            get { return nCapa; }
            set { nCapa = value; }
        }

        /// <summary>Region index of the sheet.</summary>
        public int NInitSetVal
        {
            get { return nInitSetVal; }
            set { nInitSetVal = value; }
        }

        private string FIT_Label_NowFileData
        {
            get { return FIT_label_NowFileData.Text; }
            set { FIT_label_NowFileData.Text = value; }
        }

        private string FIT_Label_SaveFileData
        {
            get { return FIT_label_SaveFileData.Text; }
            set { FIT_label_SaveFileData.Text = value; }
        }

        private string FIT_Label_FileNameData
        {
            get { return FIT_label_FileNameData.Text; }
            set { FIT_label_FileNameData.Text = value; }
        }

        private string FIT_Label_ModelData
        {
            get { return FIT_label_ModelData.Text; }
            set { FIT_label_ModelData.Text = value; }
        }

        #endregion

        #region 表示判定

        /// <summary>
        /// Whether a code may be shown under the current unlock state: the secret level, and the
        /// functional-safety codes (communication flag 3) only while unlocked.
        /// </summary>
        private bool IsDispSecret(WrapFuncCode funcCode)
        {
            // Functional-safety codes stay hidden in any other state, whatever their secret level.
            if (funcCode.getCommunicationFlg() == FUNCSAFE_COMMUNICATION && stateSecretFuncSafe != SECRET_FUNCSAFE_STATE.FUNCSAFE)
            {
                return false;
            }
            return IsDispSecret(funcCode.getSecret());
        }

        /// <summary>The same rule as UpdateAllFuncCodeDataGridView uses to hide rows.</summary>
        private bool IsRowDisplayable(WrapFuncCode funcCode)
        {
            if (!IsDispSecret(funcCode))
            {
                return false;
            }
            int secret = funcCode.getSecret();
            bool ordinary = funcCode.getDispFlg() == 1 && secret == 0 && funcCode.getPWZokuseiFlg() == 0;
            // Level 2 is tested first because it also shows the level 1 codes. Unlocked secret
            // codes are shown whatever their display flag.
            if (isDecodeSecretCode2())
            {
                return secret == 1 || secret == 2 || ordinary;
            }
            if (isDecodeSecretCode1())
            {
                return secret == 1 || ordinary;
            }
            return ordinary;
        }

        /// <summary>A comparison result is shown for codes present on both sides.</summary>
        private bool IsDispComparisonResult(WrapFuncCode funcCode)
        {
            // Codes with communication flag 1 get no comparison result, even when they are present
            // on both sides.
            return funcCode.getExistFlg() == 1 && funcCode.getCommunicationFlg() != 1;
        }

        private static bool IsGroupCode(WrapFuncCode funcCode)
        {
            byte comm = funcCode.getCommunicationFlg();
            // A code with any other communication flag is in neither group, so FilterAllList and
            // the group filters never show it. The error, user-list, comparison and search filters
            // can still show it.
            return comm == 0 || comm == FUNCSAFE_COMMUNICATION;
        }

        private static bool IsCommCode(WrapFuncCode funcCode)
        {
            byte comm = funcCode.getCommunicationFlg();
            return comm == 1 || comm == 8;
        }

        #endregion

        #region ツリーフィルタ

        /// <summary>
        /// Shows the rows for which the condition holds (and that may be shown), hides the others;
        /// returns the first shown row, or -1.
        /// </summary>
        private int FilterRows(Predicate<WrapFuncCode> condition)
        {
            int first = -1;
            if (funcCodeCollection == null)
            {
                return first;
            }
            // Uses the smaller of the code count and the row count, so neither list is indexed
            // past its end when they differ. Rows beyond it keep their visibility.
            int n = Math.Min(funcCodeCollection.getSizeAllFuncCode(), LET_dataGridView.Rows.Count);
            if (LET_dataGridView.CurrentCell != null && n > 0)
            {
                try
                {
                    // The current cell is cleared before rows are hidden, so its row can be hidden
                    // too. A failure to clear is ignored.
                    LET_dataGridView.CurrentCell = null;
                }
                catch (Exception)
                {
                }
            }
            for (int i = 0; i < n; i++)
            {
                WrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);
                // Every filter goes through IsRowDisplayable, so no filter shows a row the unlock
                // state hides.
                bool visible = IsRowDisplayable(funcCode) && condition(funcCode);
                LET_dataGridView.Rows[i].Visible = visible;
                if (visible && first < 0)
                {
                    first = i;
                }
            }
            return first;
        }

        private int FilterAllInvisible()
        {
            return FilterRows(f => false);
        }

        private int FilterAllList()
        {
            // Communication codes join the full list only while isDispCommCode is set.
            return FilterRows(f => IsGroupCode(f) || (isDispCommCode && IsCommCode(f)));
        }

        private int FilterGroupList()
        {
            return FilterRows(IsGroupCode);
        }

        /// <summary>Codes whose value differs from the factory value.</summary>
        private int FilterChangeValue()
        {
            // Values are compared as text, so two values that print the same count as unchanged.
            return FilterRows(f => IsGroupCode(f) && f.getValue().ToString() != f.getDefaltValue().ToString());
        }

        /// <summary>Codes edited in this sheet.</summary>
        private int FilterEditValue()
        {
            return FilterRows(f => IsGroupCode(f) && f.getChangeFlg() == 1);
        }

        /// <summary>Codes with a read/write or range error.</summary>
        private int FilterInvErrValue()
        {
            return FilterRows(f => f.getErrorFlg() != 0);
        }

        /// <summary>Codes in any user list.</summary>
        private int FilterUserDefinition()
        {
            return FilterRows(f => f.getUserDefineBitArray() != 0);
        }

        /// <summary>Codes in the user list of the given bit (1, 2, 4, 8, 16).</summary>
        private int FilterUserDefinitionNo(int bit)
        {
            // User1 to User5 use bits 1, 2, 4, 8 and 16. A code can be in several lists at once.
            return FilterRows(f => (f.getUserDefineBitArray() & bit) != 0);
        }

        private int FilterCommunicationList()
        {
            return FilterRows(IsCommCode);
        }

        /// <summary>
        /// Codes that differ from the compared sheet or drive, with the compared value in the
        /// comparison column.
        /// </summary>
        private int FilterComparison()
        {
            LET_DataGridView_CompChangeColumns(true);
            LET_Text_CompParam_EditingName.Text = Text;
            // The drive's name when the comparison was made with a drive, otherwise the file name
            // without its folder.
            LET_Text_CompParam_TargetName.Text = funcCodeCollection.getCmpInverterName() != ""
                ? funcCodeCollection.getCmpInverterName() : Path.GetFileName(funcCodeCollection.getCmpFileName());
            // The comparison column is filled for every row, hidden ones included, before the
            // filter picks the rows.
            int n = Math.Min(funcCodeCollection.getSizeAllFuncCode(), LET_dataGridView.Rows.Count);
            for (int i = 0; i < n; i++)
            {
                WrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);
                LET_dataGridView.Rows[i].Cells[COLMUN_CMPSETVAL].Value = IsDispComparisonResult(funcCode) ? ToCompareString(funcCode.getComparisonValue(), funcCode) : "";
            }
            return FilterRows(f => f.getComparisonFlg() == 1 && IsDispComparisonResult(f));
        }

        /// <summary>Display text of a value the way the setting column shows it.</summary>
        private string ToCompareString(double value, WrapFuncCode funcCode)
        {
            if (funcCode.getEditTypeFlg() == (int)editType.OnlyCombobox)
            {
                foreach (string item in funcCode.getListContents().Split(','))
                {
                    // A list code shows the list item whose setting value equals the value. With
                    // no match, the plain number is shown.
                    if (DefinitionFile.GetListSettingValue(item, -1, false) == DefinitionFile.ListSettingValue(value))
                    {
                        return item;
                    }
                }
                return value.ToString();
            }
            if (IsHexDisp(funcCode))
            {
                return FIT_GetFuncHexString(value, funcCode.getDataFormat());
            }
            return ToDataGridString(value, funcCode);
        }

        /// <summary>Codes whose code or name holds the search text.</summary>
        private int FilterRetrieval()
        {
            string key = (retrievalStr ?? "").Trim();
            // An empty or blank search text shows every displayable row. Otherwise the search is a
            // case-insensitive partial match on code or name.
            return FilterRows(f => key.Length == 0
                || f.getCode().IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0
                || f.getName().IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>Sets the search text and shows the search result in the tree.</summary>
        public void SetRetrieval(string text)
        {
            retrievalStr = text ?? "";
            LET_ChangeSelectTree("RetrievalNode");
        }

        private int FilterFunctionGroupCode(string initial)
        {
            return FilterRows(f => IsGroupCode(f) && f.getInitial() == initial);
        }

        private int FilterFunctionCommCode(string initial)
        {
            return FilterRows(f => IsCommCode(f) && f.getInitial() == initial);
        }

        #endregion

        #region ツリー

        /// <summary>
        /// The tree of the sheet: the root (all codes) with, in this order, the function-code
        /// groups [0], changed-from-factory [1], edited [2], drive errors [3], the user lists
        /// [4] (User1..User5), the communication groups [5], comparison [6] and search [7].
        /// </summary>
        private static TreeNode LET_CreateRootNode()
        {
            TreeNode user = new TreeNode(Resources.Str_FuncTree_User) { Name = "UserNode" };
            for (int i = 1; i <= 5; i++)
            {
                // UserReleaseToolStripMenuItem_Click matches the names User1 to User5 to bits 1 to
                // 16.
                user.Nodes.Add(new TreeNode("User" + i) { Name = "User" + i });
            }
            TreeNode root = new TreeNode(Resources.Str_FuncTree_Root) { Name = "RootNode" };
            root.Nodes.Add(new TreeNode(Resources.Str_FuncTree_Group) { Name = "GroupNode" });
            root.Nodes.Add(new TreeNode(Resources.Str_FuncTree_Shipment) { Name = "ShipmentNode" });
            root.Nodes.Add(new TreeNode(Resources.Str_FuncTree_Edit) { Name = "EditNode" });
            root.Nodes.Add(new TreeNode(Resources.Str_FuncTree_InvErr) { Name = "InvErrNode" });
            root.Nodes.Add(user);
            root.Nodes.Add(new TreeNode(Resources.Str_FuncTree_Communication) { Name = "CommunicationNode" });
            root.Nodes.Add(new TreeNode(Resources.Str_FuncTree_Comparison) { Name = "ComparisonNode" });
            root.Nodes.Add(new TreeNode(Resources.Str_CommSearch) { Name = "RetrievalNode" });
            return root;
        }

        #endregion

        #region グリッド作成

        private void Init_FuncCodeDataGridView()
        {
            CreateFuncCodeDataGridView();
        }

        /// <summary>The drive's touch-panel link state: 1 USB connected, 0 none, -1 error.</summary>
        private unsafe int TouchPanel_Connect_Check()
        {
            Byte wConStatus = 0;
            // Any non-zero API result counts as an error, whatever the status byte holds.
            if (API.Loader_Func_TP_Connect_check(&wConStatus) != 0)
            {
                return -1;
            }
            return (int)wConStatus;
        }

        #endregion

        #region ファイル情報タブ

        /// <summary>Keeps the comment box text as the sheet's comment.</summary>
        private void FIT_CommentSet()
        {
            if (funcCodeCollection != null)
            {
                funcCodeCollection.setComment(FIT_richTextBox_Comment.Text);
            }
        }

        /// <summary>Fills the file-information tab from the sheet.</summary>
        private void UpdateFileInfo()
        {
            if (funcCodeCollection == null)
            {
                return;
            }
            try
            {
                string[] models = API.GetModelList();
                int index = API.ToModelIndex(funcCodeCollection.getModelCode());
                // The index is checked against the list. On an unknown model or a failure, the two
                // labels keep their text.
                if (index >= 0 && index < models.Length)
                {
                    FIT_label_TypeData.Text = models[index];
                    FIT_label_ModelData.Text = models[index];
                }
            }
            catch (Exception)
            {
            }
            try
            {
                FIT_label_RegionData.Text = API.ToRegionString(nInitSetVal, nKisyu);
                FIT_label_VoltageData.Text = API.ToVoltageString(nVolt, nInitSetVal, nKisyu);
                FIT_label_CapacityData.Text = API.ToCapacityString(nCapa, nInitSetVal, nKisyu, nVolt);
            }
            catch (Exception)
            {
                FIT_label_RegionData.Text = nInitSetVal.ToString();
                FIT_label_VoltageData.Text = nVolt.ToString();
                FIT_label_CapacityData.Text = nCapa.ToString();
            }
            // Empty for a sheet that has never been saved.
            FIT_label_FileNameData.Text = string.IsNullOrEmpty(saveFilePath) ? "" : Path.GetFileName(saveFilePath);
            FIT_label_NowFileData.Text = funcCodeCollection.getFilePath();
        }

        private void FIT_TabPage_Enter(object sender, EventArgs e)
        {
            UpdateFileInfo();
        }

        private void FIT_richTextBox_Comment_Change(object sender, EventArgs e)
        {
            // The sheet is marked changed only in the NOT_INITIALIZE state, and only when the text
            // differs from the stored comment.
            if (nInitState == NOT_INITIALIZE && funcCodeCollection != null && FIT_richTextBox_Comment.Text != funcCodeCollection.getComment())
            {
                IsSaveFile = true;
            }
        }

        /// <summary>Chooses another definition file for the sheet (values kept where codes match).</summary>
        private void FIT_button_Setting_Click(object sender, EventArgs e)
        {
            using (Dialog_DefineFileSelect dialog = new Dialog_DefineFileSelect(API.ToKisyuApply(nKisyu)))
            {
                dialog.SelectedFilePath = funcCodeCollection.getOpenDspFile();
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    funcCodeCollection.changeDefineFile(dialog.SelectedFilePath, nKisyu, nInitSetVal, nVolt, nCapa, m_nCustomizableOnly);
                }
                catch (Exception)
                {
                    // On failure nothing below runs, so the grid, the tree and the changed flag
                    // stay as they were.
                    Common.dispWarning(Resources.WarnMsg_DefineFileNotFound);
                    return;
                }
                // The row count is updated before the tree and the filter, since FilterRows stops
                // at the smaller of the row and code counts.
                FileNamePath = funcCodeCollection.getFilePath();
                UpdateDataGridViewRowsCount();
                LET_MakeTree_GroupNode();
                LET_MakeTree_CommNode();
                FilterAllList();
                UpdateFileInfo();
                IsSaveFile = true;
            }
        }

        #endregion

        #region SPDタブ

        /// <summary>Fills the speed tab when it is selected.</summary>
        private void SPD_tabPage_Initial()
        {
            try
            {
                SPD_DefineFuncBox();
                SPD_DefineGridview();
                // the speed the listed codes are scaled from: the sheet's elevator speed, until an apply sets it
                if (double.IsNaN(m_dBeforeElevator))
                {
                    m_dBeforeElevator = ((WrapFuncCode)SPD_textBox_ElevatorConst.Tag).getValue();
                }
            }
            catch (Exception ex)
            {
                Common.WriteTrapMessage(ex.Message);
            }
        }

        #endregion

        #region 自動チューニング

        private void ATT_button_Start_Click(object sender, EventArgs e)
        {
            ATT_StartAutoTuning();
        }

        /// <summary>Clears the tuning-result grid.</summary>
        private void Init_ATT_DGV_Remove()
        {
            ATT_dataGridView.Rows.Clear();
        }

        /// <summary>Releases the motor drive circuit (y99 back to 0).</summary>
        private void ATT_STOP(short kyoku)
        {
            try
            {
                // Errors are ignored, so stopping never raises an exception.
                PrdAdaptor.WriteFuncCode(kyoku, "y99", 0);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Reads the raw values of the given items from the drive (NaN where unreadable).</summary>
        private double[] ATT_ReadTuningValue(AutoTuningSettingItem[] items)
        {
            short kyoku = PrdAdaptor.ReadKyoku();
            double[] values = new double[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                // NaN marks a code left empty or a read that failed. ATT_UpdateFuncGridView skips
                // NaN results.
                values[i] = double.NaN;
                if (string.IsNullOrEmpty(items[i].FunctionCode))
                {
                    continue;
                }
                try
                {
                    values[i] = PrdAdaptor.ReadFuncCode(kyoku, items[i].FunctionCode);
                }
                catch (Exception)
                {
                }
            }
            return values;
        }

        /// <summary>Stores the tuned values that changed into the sheet and its grid.</summary>
        private void ATT_UpdateFuncGridView(double[] before, double[] after, AutoTuningSettingItem[] items)
        {
            bool changed = false;
            for (int i = 0; i < items.Length && i < before.Length && i < after.Length; i++)
            {
                // NaN never equals anything, so a failed before-read followed by a good after-read
                // still stores the value.
                if (double.IsNaN(after[i]) || before[i] == after[i] || string.IsNullOrEmpty(items[i].FunctionCode))
                {
                    continue;
                }
                try
                {
                    WrapFuncCode funcCode = funcCodeCollection.getFuncCode(items[i].FunctionCode);
                    // The cast drops the fraction: 12.7 is stored as 12.
                    funcCode.setValueUInt16((ushort)after[i], nInitState);
                    changed = true;
                }
                catch (Exception)
                {
                }
            }
            // The grid is refreshed and the sheet marked changed only when at least one value was
            // stored.
            if (changed)
            {
                UpdateAllFuncCodeDataGridView("");
                IsSaveFile = true;
            }
        }

        #endregion

        #region ボタン・メニュー

        private void button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button_Print_Click(object sender, EventArgs e)
        {
            MainForm parent = MdiParent as MainForm;
            // Uses the main window's print settings when it has them, otherwise fresh defaults for
            // this print only.
            PageSettings pageSettings = parent != null && parent.PageSettings != null ? parent.PageSettings : new PageSettings();
            PrinterSettings printerSettings = parent != null && parent.PrinterSettings != null ? parent.PrinterSettings : new PrinterSettings();
            PrintPreview(pageSettings, printerSettings);
        }

        /// <summary>Opens the detail (information) window of the current code.</summary>
        private void button_Detailed_Click(object sender, EventArgs e)
        {
            GetCommentDialog(false, false);
        }

        private void button_FuncInfo_Click(object sender, EventArgs e)
        {
            GetCommentDialog(false, false);
        }

        /// <summary>Sets the current code to its factory value.</summary>
        private void button_Init_Click(object sender, EventArgs e)
        {
            if (ExistCell())
            {
                LET_SetFactoryValue();
            }
        }

        private void Init_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            button_Init_Click(sender, e);
        }

        /// <summary>Opens the value dialog for the current code.</summary>
        private void button_Setting_Click(object sender, EventArgs e)
        {
            if (ExistCell())
            {
                LET_DataGridView_ChangeSetValue(true);
            }
        }

        /// <summary>Shows the codes whose value differs from the factory value.</summary>
        private void button_Shipment_Click(object sender, EventArgs e)
        {
            LET_ChangeSelectTree("ShipmentNode");
        }

        /// <summary>Saves the drive's RAM values into its memory (all save).</summary>
        private void button_AllSave_Click(object sender, EventArgs e)
        {
            if (Common.dispInfoOKCancel(Resources.InfoMsg_AutoTuningAllSaveStart) != DialogResult.OK)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            // Starts as a failure, so an exception also shows the warning.
            int ret = -1;
            try
            {
                ret = autoInfo.SendAllSave(PrdAdaptor.ReadKyoku());
            }
            catch (Exception)
            {
            }
            // The cursor is restored before the message box appears.
            Cursor.Current = Cursors.Default;
            if (ret != 0)
            {
                Common.dispWarning(Resources.WarnMsg_NotAllSave);
            }
            else
            {
                Common.dispInfoOK(Resources.InfoMsg_AutoTuningAllSaveSent);
            }
        }

        private void SetUserDefineBit(int bit, bool set)
        {
            if (!ExistCell())
            {
                return;
            }
            // The selected rows, or the current row when none is selected.
            foreach (DataGridViewRow row in LET_dataGridView.SelectedRows.Count > 0 ? (System.Collections.IEnumerable)LET_dataGridView.SelectedRows : new DataGridViewRow[] { LET_dataGridView.CurrentRow })
            {
                // Skips a missing current row and any row beyond the sheet's codes.
                if (row == null || row.Index < 0 || row.Index >= funcCodeCollection.getSizeAllFuncCode())
                {
                    continue;
                }
                WrapFuncCode funcCode = funcCodeCollection.getFuncCode(row.Index);
                byte value = funcCode.getUserDefineBitArray();
                // Setting ORs the bit in; clearing takes it out. For example, 22 (User2, User3,
                // User5) without bit 4 gives 18. Clearing with bit 0 empties every list.
                value = set ? (byte)(value | bit) : (byte)(bit == 0 ? 0 : value & ~bit);
                funcCode.setUserDefineBitArray(value);
            }
            // The sheet is marked changed even when no bit actually changed.
            IsSaveFile = true;
            treeView_Upload();
        }

        private void User1ToolStripMenuItem_Click(object sender, EventArgs e) { SetUserDefineBit(1, true); }
        private void User2ToolStripMenuItem_Click(object sender, EventArgs e) { SetUserDefineBit(2, true); }
        private void User3ToolStripMenuItem_Click(object sender, EventArgs e) { SetUserDefineBit(4, true); }
        private void User4ToolStripMenuItem_Click(object sender, EventArgs e) { SetUserDefineBit(8, true); }
        private void User5ToolStripMenuItem_Click(object sender, EventArgs e) { SetUserDefineBit(16, true); }

        /// <summary>Removes the code from the selected user list (or from all lists).</summary>
        private void UserReleaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int bit = 0;
            TreeNode node = LET_treeView_FuncCode.SelectedNode;
            // Only a selected User1 to User5 node (level 2 under UserNode) picks a single list.
            // Any other selection leaves bit 0, which removes the codes from all lists.
            if (node != null && node.Level == 2 && node.Parent.Name == "UserNode")
            {
                switch (node.Name)
                {
                    case "User1": bit = 1; break;
                    case "User2": bit = 2; break;
                    case "User3": bit = 4; break;
                    case "User4": bit = 8; break;
                    case "User5": bit = 16; break;
                }
            }
            SetUserDefineBit(bit, false);
        }

        private void LET_dataGridView_Enter(object sender, EventArgs e)
        {
            if (ExistCell())
            {
                int row = LET_dataGridView.CurrentCell.RowIndex;
                // Guards against a current row with no code behind it.
                if (row >= 0 && row < funcCodeCollection.getSizeAllFuncCode())
                {
                    WrapFuncCode funcCode = funcCodeCollection.getFuncCode(row);
                    SelectPrm_SetValue(funcCode.getCode(), ToDataGridString(funcCode.getDefaltValue(), funcCode));
                }
            }
        }

        private void LET_dataGridView_Leave(object sender, EventArgs e)
        {
            LET_dataGridView.EndEdit();
        }

        private void FuncCodeForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Z)
            {
                LET_DataGridView_Undo();
                e.Handled = true;
            }
            // Ctrl+Shift+1 / Ctrl+Shift+2: the password input of the secret codes (level 1 / 2)
            else if (e.Control && e.Shift && (e.KeyCode == Keys.D1 || e.KeyCode == Keys.D2))
            {
                // D1 or D2 minus D0 gives level 1 or 2.
                LET_SpecialInputKey((byte)(e.KeyCode - Keys.D0));
                e.Handled = true;
            }
        }

        private void PrintPreviewDialog_MouseWheel(object sender, MouseEventArgs e)
        {
            PrintPreviewDialog dialog = sender as PrintPreviewDialog;
            if (dialog == null)
            {
                return;
            }
            foreach (Control c in dialog.Controls)
            {
                PrintPreviewControl preview = c as PrintPreviewControl;
                if (preview != null)
                {
                    // Wheel down goes to the next page, wheel up to the previous one. Only the
                    // lower end is clamped here.
                    int page = preview.StartPage + (e.Delta < 0 ? 1 : -1);
                    preview.StartPage = Math.Max(0, page);
                }
            }
        }

        private void comboBox_INV_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeTargetInverter(sender, e);
        }

        #endregion

        #region インバータ読み出し・書き込み

        /// <summary>
        /// Builds the sheet from the connected drive: the model's definitions, then every value
        /// read from the drive. Returns 0 or an error code (GetErrorMessage).
        /// </summary>
        private int InverterReading_Init_Preparation()
        {
            // A definition failure shows a warning and returns -1.
            int num = funcCodeCollection.init(FileNamePath, nKisyu, nInitSetVal, nVolt, nCapa, m_nCustomizableOnly);
            if (num != 0)
            {
                Common.dispWarning(Resources.WarnMsg_DefineFileNotFound);
                return -1;
            }
            num = funcCodeCollection.readFromInverter(NAmpNo);
            // A cancel returns -1 with no message. Other non-zero read results carry on and are
            // returned at the end.
            if (num == WrapFuncCodeCollection.RET_USER_CANCEL)
            {
                return -1;
            }
            FIT_label_ReadDateData.Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            // Codes the drive refused (password lock) are listed, as after a re-read.
            dispInverterError();
            // The sheet takes the drive's voltage (low 4 bits of u96) and capacity (u98).
            try
            {
                // Takes the low 4 bits of u96; for example, 0x23 gives 3 before the index
                // conversion.
                int volt = API.ToVoltageIndex((ushort)((ushort)funcCodeCollection.getFuncCode("u96").getValue() & 0x0F), nInitSetVal, nKisyu);
                if (volt >= 0)
                {
                    nVolt = volt;
                    int capa = API.ToCapacityIndex((ushort)funcCodeCollection.getFuncCode("u98").getValue(), nInitSetVal, nKisyu, nVolt);
                    if (capa >= 0)
                    {
                        nCapa = capa;
                    }
                }
            }
            catch (Exception)
            {
            }
            return num;
        }

        /// <summary>Reads the whole sheet again from the drive.</summary>
        private void button_Read_Click(object sender, EventArgs e)
        {
            if (Common.dispInfoOKCancel(Resources.InfoMsg_InvRead) != DialogResult.OK)
            {
                return;
            }
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            int ret = funcCodeCollection.readFromInverter(NAmpNo);
            // The cursor is restored before any message.
            Cursor.Current = current;
            if (ret != 0)
            {
                string msg = GetErrorMessage(ret);
                Common.dispWarning(string.IsNullOrEmpty(msg) ? Resources.WarnMsg_NotConnectINV : msg);
            }
            // The grid, the tree and the error list are refreshed even after a failed read.
            UpdateAllFuncCodeDataGridView("");
            treeView_Upload();
            dispInverterError();
        }

        /// <summary>
        /// Lists the codes the drive refused in the last read or write, under the tree's name for
        /// them, and keeps the list as the sheet's communication error list (null when none).
        /// </summary>
        private void dispInverterError()
        {
            ErrorDialog_WriteReadErr dialog = new ErrorDialog_WriteReadErr(Resources.Str_FuncTree_InvErr);
            foreach (WrapFuncCode funcCode in funcCodeCollection.getFuncCodes())
            {
                if (funcCode.getErrorFlg() != 0 && IsDispSecret(funcCode.getSecret()))
                {
                    dialog.setFileReadErr(funcCode.getCode(), funcCode.getName(), funcCode.getErrorCode());
                }
            }
            // With nothing to list, the dialog is disposed without being shown and the kept list
            // is cleared.
            if (!dialog.IsErrorExist())
            {
                LastCommErrInfo = null;
                dialog.Dispose();
                return;
            }
            LastCommErrInfo = dialog.GetErrorData();
            dialog.ShowDialog();
        }

        /// <summary>Writes the sheet to the drive: every code, or only the edited ones.</summary>
        private void button_Writ_Click(object sender, EventArgs e)
        {
            // Nothing is written when validation fails.
            if (!Validate(false))
            {
                return;
            }
            // Yes writes every code, No writes only the edited ones, and Cancel writes nothing.
            DialogResult choice = MessageBox.Show(this, Properties.Resources.InfoMsg_InvWriteAllConfirmation,
                Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (choice == DialogResult.Cancel)
            {
                return;
            }
            WriteSheetToInverter(choice == DialogResult.Yes ? WriteType.All : WriteType.Changed);
        }

        /// <summary>
        /// Writes the sheet's edited values to the drive (on closing). Returns 0 on success,
        /// otherwise non-zero (a warning or the error list was shown).
        /// </summary>
        private int Close_InverterWritingPreparation()
        {
            return WriteSheetToInverter(WriteType.Changed);
        }

        /// <summary>The progress dialog's counts: its timer may still write them after a write returns.</summary>
        private static readonly IntPtr commWriteCounts = System.Runtime.InteropServices.Marshal.AllocHGlobal(2 * sizeof(int));

        /// <summary>
        /// Writes on a worker while the progress dialog (InfoDialog_CommWrite) polls the counts and
        /// can cancel; the worker's end (Singleton.Flg = 2) closes the dialog.
        /// </summary>
        private unsafe int WriteSheetToInverter(WriteType type)
        {
            // Set by the worker, and read only after Join, once the worker has finished.
            int ret = 0;
            int* counts = (int*)commWriteCounts;
            // Counts and flags are reset before each write, because a Flg of 2 is the end signal
            // the dialog waits for.
            counts[0] = 0;
            counts[1] = 0;
            Singleton.Instance.Flg = 0;
            Singleton.Instance.NCancelFlg = 0;
            var worker = new System.Threading.Thread(() =>
            {
                // WriteType.All writes every code; any other type writes only the edited codes.
                ret = funcCodeCollection.writeToInverter(NAmpNo, type != WriteType.All);
                Singleton.Instance.Flg = 2;
            });
            // The touch-panel state is read once, before the worker starts.
            using (var progress = new InfoDialog_CommWrite(0, counts, counts + 1, funcCodeCollection, TouchPanel_Connect_Check(), UsbRtuTP))
            {
                // Started before ShowDialog, which blocks until the dialog closes.
                worker.Start();
                progress.ShowDialog(this);
            }
            // The dialog disposes itself at the end; under Mono that leaves the other forms disabled.
            foreach (Form form in Application.OpenForms)
            {
                form.Enabled = true;
            }
            // Waits for the worker in case the dialog closed before writeToInverter returned, so
            // ret holds its result.
            worker.Join();
            // The grid is refreshed whatever the result, before any message.
            UpdateAllFuncCodeDataGridView("");
            // Tested before the sign checks, so a cancel returns without a warning.
            if (ret == WrapFuncCodeCollection.RET_USER_CANCEL)
            {
                return ret;
            }
            if (ret < 0)
            {
                Common.dispWarning(Resources.WarnMsg_NotConnectINV);
                return ret;
            }
            // A positive result lists the codes the drive refused and keeps that list in
            // LastCommErrInfo.
            if (ret > 0)
            {
                dispInverterError();
                return ret;
            }
            // Only a full success clears the kept error list.
            LastCommErrInfo = null;
            return 0;
        }

        /// <summary>
        /// Compares the sheet with the connected drive (Yes) or with a saved sheet file (No) and
        /// shows the differences in the comparison view.
        /// </summary>
        private void LET_button_Comp_Click(object sender, EventArgs e)
        {
            DialogResult choice = MessageBox.Show(this, Properties.Resources.InfoMsg_CompareTargetConfirmation,
                Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (choice == DialogResult.Cancel)
            {
                return;
            }
            if (choice == DialogResult.Yes)
            {
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                int ret;
                string name = comboBox_INV.SelectedItem != null ? comboBox_INV.SelectedItem.ToString() : "";
                // The drive is read into a separate collection, so the sheet keeps its own values.
                using (WrapFuncCodeCollection drive = new WrapFuncCodeCollection(funcCodeCollection))
                {
                    ret = drive.readFromInverter(NAmpNo);
                    if (ret == 0)
                    {
                        // The comparison runs only after a good read. On failure, the warning
                        // appears after the cursor is restored.
                        funcCodeCollection.compareWith(drive, name, "");
                    }
                }
                Cursor.Current = current;
                if (ret != 0)
                {
                    Common.dispWarning(Resources.WarnMsg_NotConnectINV);
                    return;
                }
                // Cleared because this comparison is with the drive, not a file.
                fileName_cmp = "";
                UpdateAllFuncCodeDataGridView("");
                LET_ChangeSelectTree("ComparisonNode");
                return;
            }
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = Resources.SaveDlg_Filter_EncryptedFuncCodeFile + "|*.FNL;*.FBL";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The temp name is built from the current file time, in the user's documents
                // folder.
                string temp = Path.Combine(Common.GetUserDefaultDocument(""), DateTime.Now.ToFileTime().ToString() + ".tmp");
                using (WrapFuncCodeCollection other = new WrapFuncCodeCollection())
                {
                    int num;
                    try
                    {
                        Common.DecompressionFile(dialog.FileName, temp);
                        num = other.readFromFile(dialog.FileName, NAmpNo, temp, m_nCustomizableOnly);
                    }
                    catch (Exception)
                    {
                        // An exception counts as a failure.
                        num = 1;
                    }
                    finally
                    {
                        // The temp file is removed in every case, including a failed read.
                        if (File.Exists(temp))
                        {
                            File.Delete(temp);
                        }
                    }
                    // Results 0 and 39 both go on to the comparison. Any other result shows a
                    // warning and returns before comparing.
                    if (num != 0 && num != 39)
                    {
                        Common.dispWarning(Resources.WarnMsg_DefineFileNotFound);
                        return;
                    }
                    funcCodeCollection.compareWith(other, "", dialog.FileName);
                }
                fileName_cmp = dialog.FileName;
                UpdateAllFuncCodeDataGridView("");
                LET_ChangeSelectTree("ComparisonNode");
            }
        }

        #endregion

        #region 印刷ページ

        /// <summary>
        /// Prints one page: the title and model line, the column header, then as many rows as fit;
        /// the comment follows the last row.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // _currentLine below zero marks the first page of a print run. The rows and the
            // comment lines are built here once, and the later pages reuse them.
            if (_currentLine < 0)
            {
                MakePrintData(e);
                if (_dataItems == null)
                {
                    // MakePrintData fills the comparison layout only; the other layouts print the
                    // shown rows as code, name, value, factory value.
                    _dataItems = new List<PrintItem>();
                    _dataItemsX = new List<int>(_headerItemX);
                    foreach (DataGridViewRow r in LET_dataGridView.Rows)
                    {
                        if (!r.Visible)
                        {
                            continue;
                        }
                        PrintItem item = new PrintItem(_headerItem._text.Length);
                        int[] cols = { COLMUN_NO, COLMUN_FUNCCODE, COLMUN_SETTING, COLMUN_FACTORYVAL };
                        // Only as many grid columns are taken as the header has; the rest are left
                        // out.
                        for (int k = 0; k < cols.Length && k < item._text.Length; k++)
                        {
                            object v = r.Cells[cols[k]].FormattedValue;
                            item._text[k] = v == null ? "" : v.ToString();
                        }
                        _dataItems.Add(item);
                    }
                }
                // Carriage returns are dropped so that CR LF and LF both end a line. An empty
                // comment gives one empty line.
                _commentItems = new List<string>((FIT_richTextBox_Comment.Text ?? "").Replace("\r", "").Split('\n'));
                _currentLine = 0;
                _currentDataLine = 0;
            }

            float y = e.MarginBounds.Top;
            g.DrawString(Text, _font, Brushes.Black, e.MarginBounds.Left, y);
            g.DrawString(_currentPage.ToString(), _font, Brushes.Black, e.MarginBounds.Right - 30, y);
            y += _lineHeight;
            g.DrawString(_invModelItem ?? "", _font, Brushes.Black, e.MarginBounds.Left, y);
            y += _lineHeight;
            g.DrawLine(_thickPen, e.MarginBounds.Left, y, e.MarginBounds.Right, y);
            y += 2;
            for (int k = 0; k < _headerItem._text.Length && k < _headerItemX.Count; k++)
            {
                g.DrawString(_headerItem._text[k] ?? "", _font, Brushes.Black, _headerItemX[k], y);
            }
            y += _lineHeight;
            g.DrawLine(_thinPen, e.MarginBounds.Left, y, e.MarginBounds.Right, y);
            y += 2;

            // A row is printed only if its full line height fits above the bottom margin; the rest
            // wait for the next page.
            while (_currentDataLine < _dataItems.Count && y + _lineHeight <= e.MarginBounds.Bottom)
            {
                PrintItem item = _dataItems[_currentDataLine];
                for (int k = 0; k < item._text.Length && k < _dataItemsX.Count; k++)
                {
                    string text = item._text[k] ?? "";
                    float x = _dataItemsX[k];
                    if (_dataItemAlignment != null && k < _dataItemAlignment.Count && _dataItemAlignment[k] == Alignment.Right)
                    {
                        // For a right-aligned column the stored X is the right edge, so the text
                        // starts its measured width to the left of it.
                        x -= g.MeasureString(text, _font).Width;
                    }
                    g.DrawString(text, _font, Brushes.Black, x, y);
                }
                y += _lineHeight;
                _currentDataLine++;
            }

            if (_currentDataLine >= _dataItems.Count)
            {
                // The comment heading is drawn only once, and only when it and at least one
                // comment line still fit. Otherwise it moves to the next page.
                if (_currentLine == 0 && y + _lineHeight * 2 <= e.MarginBounds.Bottom)
                {
                    g.DrawLine(_DotPen, e.MarginBounds.Left, y, e.MarginBounds.Right, y);
                    y += 2;
                    g.DrawString(_commentStr ?? "", _font, Brushes.Black, e.MarginBounds.Left, y);
                    y += _lineHeight;
                    _currentLine = 1;
                }
                // From here _currentLine counts from 1, so comment line _currentLine - 1 is the
                // next one to print. The count carries across pages.
                while (_currentLine > 0 && _currentLine - 1 < _commentItems.Count && y + _lineHeight <= e.MarginBounds.Bottom)
                {
                    g.DrawString(_commentItems[_currentLine - 1], _font, Brushes.Black, e.MarginBounds.Left, y);
                    y += _lineHeight;
                    _currentLine++;
                }
                // Everything has been printed. The state goes back to -1, no rows and page 1, so
                // the next preview or print of the same document builds its data again.
                if (_currentLine > 0 && _currentLine - 1 >= _commentItems.Count)
                {
                    e.HasMorePages = false;
                    _currentLine = -1;
                    _dataItems = null;
                    _currentPage = 1;
                    return;
                }
            }
            // Reached while rows or comment lines remain. Each further page repeats the title, the
            // model line and the column header.
            e.HasMorePages = true;
            _currentPage++;
        }

        #endregion
    }
}
