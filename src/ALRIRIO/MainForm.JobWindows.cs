/*
 * Main MDI window logic. It opens the child windows (function-code sheets, drive monitor,
 * schedule, traces, customizable-logic editors, easy menu), routes a chosen file to a window by
 * its extension, and keeps six recent files in MainSetting. A background thread polls the target
 * inverter's online state and trip bit into volatile fields. UpdateOnlineStatusLabel and
 * UpdateAlarmStatusLabel turn those fields into status-bar text and colours. Code that talks to
 * the inverter can bracket its work with StopConnectionCheck and StartConnectionCheck, which share
 * m_connectionCheckLock with the thread. Several of the opening calls are refused while a trace
 * window is tracing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using AlmeTo;
using ALRIRIO.Class;
using ALRIRIO.FormSource.ConnectionForm;
using ALRIRIO.FormSource.DriveMonitor;
using ALRIRIO.FormSource.EasyMenuForm;
using ALRIRIO.FormSource.MainForm.SettingFile;

namespace ALRIRIO
{
    /// <summary>
    /// MainForm: construction, the members other windows call, the online/alarm watch and the
    /// start and end of the program.
    /// </summary>
    public partial class MainForm : Form
    {
        #region フィールド

        private PageSettings _pageSettings = new PageSettings();
        private PrinterSettings _printerSettings = new PrinterSettings();

        /// <summary>
        /// Station number last chosen in the customizable-logic start/stop dialog.
        /// </summary>
        public short CustomizableLogicStartStopKyoku { get; set; }

        /// <summary>Online state of the target inverter, written by the check thread.</summary>
        private volatile int m_nOnlineState = ONL_INV_STATE_UNKNOWN;
        /// <summary>LCC_INV_STATUS bits of the target inverter, written by the check thread.</summary>
        private volatile int m_nInvStatus = 0;
        /// <summary>Model name of the target inverter reported by the link.</summary>
        private string m_strOnlineKisyu = "";
        /// <summary>Ends the check thread.</summary>
        private volatile bool m_bStopConnectionThread = false;
        /// <summary>Held by the check thread while it talks to the link.</summary>
        private readonly object m_connectionCheckLock = new object();

        /// <summary>Status word 2 (function code M14); bit 11 is set while the drive is tripped.</summary>
        private const string FUNC_STATUS2 = "M14";
        /// <summary>
        /// 0x0800 is 1 &lt;&lt; 11. It is ANDed with the M14 word that ConnectCheckPass reads.
        /// </summary>
        private const int STATUS2_TRIP = 0x0800;

        /// <summary>
        /// These stay lower case because OpenFileByExtension lower-cases the extension before the
        /// switch, so "LOG.RT2" matches EXT_RT2.
        /// </summary>
        private const string EXT_FNC = ".fnc";
        private const string EXT_FNL = ".fnl";
        private const string EXT_FNX = ".fnx";
        private const string EXT_FN1 = ".fn1";
        private const string EXT_RT1 = ".rt1";
        private const string EXT_RT2 = ".rt2";
        private const string EXT_RTM = ".rtm";
        private const string EXT_HT1 = ".ht1";
        private const string EXT_HT2 = ".ht2";
        private const string EXT_HIM = ".him";
        private const string EXT_TB1 = ".tb1";
        private const string EXT_TB2 = ".tb2";
        private const string EXT_FBL = ".fbl";
        private const string EXT_CSV = ".csv";

        /// <summary>
        /// This equals the six LatestFile_n settings. The list is padded to this count and then
        /// list[0] to list[5] are read, so a value below 6 would make those reads fail.
        /// </summary>
        private const int MAX_LATEST_FILE = 6;

        /// <summary>Window title from the form resources; the active sheet's name is appended.</summary>
        private string m_strBaseTitle = "";

        #endregion

        #region コンストラクタ

        public MainForm()
        {
            InitializeComponent();
            // The MDI area follows the window's size (the docking panel stays hidden under Mono, where it would cover the children).
            foreach (Control c in Controls)
            {
                if (c is MdiClient)
                {
                    c.Dock = DockStyle.Fill;
                }
            }
            // Taken right after InitializeComponent, before any sheet name has been appended.
            m_strBaseTitle = Text;

            try
            {
                // A resource that fails to load leaves the toolbar bitmap null instead of ending
                // construction.
                Toolbar_bmp = Properties.Resources.EasyMenu;
            }
            catch
            {
                Toolbar_bmp = null;
            }

            // These are the link settings of the current connection type. openCommunicationDialog
            // reads them again after its dialog closes.
            dataComm = DLL_API.getSetting(DLL_API.getType());

            // 試運転パネルの登録
            TrialRunGlobal.DockPanelRef = dockPanel;
            TrialRunGlobal.MainControlMenu = TrialRun_Drive_ToolStripMenuItem;
            TrialRunGlobal.TerminalControlMenu = TrialRun_Terminal_ToolStripMenuItem;
            TrialRunGlobal.MainControlButton = TestOpr_ToolStripButton;
            TrialRunGlobal.MainControlRef = trialRunMainControl;
            TrialRunGlobal.TerminalControlRef = trialRunTerminalControl;

            ConnectCheckTimerInit();
            ToolBarEventInit();
            MainMenuEventInit();
            LatestFileInit();

            // メニューのチェック状態
            // (the bars' Visible reads false until the window is shown: the marks follow the Designer)
            Main_ToolStripMenuItem.Checked = true;
            StatusBar_ToolStripMenuItem.Checked = true;
            // Any saved language other than "ja" checks English, so exactly one of the two items
            // is marked.
            Japanese_ToolStripMenuItem.Checked = (MainSetting.Default.SelectLanguage == "ja");
            English_ToolStripMenuItem.Checked = (MainSetting.Default.SelectLanguage != "ja");
            // Likewise for the two VG items: VG5 is marked only when the saved value is V005, and
            // VGX otherwise.
            VG5Mode_ToolStripMenuItem.Checked = (GetVGXModeValue() == (int)MainSetting.VGXMode.V005);
            VGXMode_ToolStripMenuItem.Checked = !VG5Mode_ToolStripMenuItem.Checked;

            CIniReadCustom ini = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            // 0 is passed as the default here; any non-zero value turns custom CSV on.
            m_bEnableCustomCSV = (ini.GetIniInt(INI_SECTION_CUSTOM_CSV, INI_KEY_CUSTOM_CSV, 0) != 0);

            // This state is handed to each Dialog_FileOrAmp and is read again after the
            // communication dialog.
            UsbRtuTP = CommunicationAPI.IsRtuTp();

            // トレース対象機種: the last one used, or the first model of the region when that
            // model is not (or no longer) available
            string[] models = API.GetModelList();
            // Example: a saved model that is absent from the current list is replaced by
            // models[0]. An empty list leaves the setting unchanged.
            if (models.Length > 0 && Array.IndexOf(models, MainSetting.Default.CurrentInv) < 0)
            {
                MainSetting.Default.CurrentInv = models[0];
            }

            // 地域メニューの項目
            RegionSpec_ToolStripMenuItem_DropDownOpened(this, EventArgs.Empty);

            // the status labels sit over the right end of the status bar
            label_OnlineStatus.BringToFront();
            label_AlarmStatus.BringToFront();

            // m_nOnlineState is still unknown here and no child is open, so the labels start blank
            // or unknown and the child-dependent menu items start disabled.
            UpdateOnlineStatusLabel();
            UpdateAlarmStatusLabel();
            ChangeMenu_ActiveChild();
        }

        #endregion

        #region 他画面から呼ばれる処理

        /// <summary>
        /// 通信設定ダイアログを開く
        /// </summary>
        public void openCommunicationDialog()
        {
            // The link settings cannot be changed while any trace window is tracing.
            if (IsChildTracing())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                return;
            }

            // The check thread is paused while the dialog is open. The finally block resumes it
            // even if the dialog throws.
            StopConnectionCheck();
            try
            {
                using (CommunicationForm dlg = new CommunicationForm())
                {
                    dlg.ShowDialog(this);
                }
                // These are read again so the link type, the RTU TP state and the check button
                // follow any change made in the dialog.
                dataComm = DLL_API.getSetting(DLL_API.getType());
                UsbRtuTP = CommunicationAPI.IsRtuTp();
                ConnectedCheck_ToolStripButton.Checked = getCheck();
            }
            finally
            {
                StartConnectionCheck();
            }
        }

        /// <summary>
        /// ファンクションコード編集画面を作る。
        /// A bool argument asks for the sheet with the new/file/inverter choice; an export from the
        /// customizable-logic editor (CustomizableLogicExportInfo) opens a new sheet for its model
        /// holding the exported values.
        /// </summary>
        public void FuncCodeForm_Making_Inv(object arg)
        {
            if (IsChildTracing())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                return;
            }
            if (!IsFuncFormCanOpen())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FunccodeOpenDialog);
                return;
            }

            // An export from the customizable-logic editor skips the choice dialog and opens a
            // sheet at once.
            CustomizableLogicExportInfo exportInfo = arg as CustomizableLogicExportInfo;
            if (exportInfo != null)
            {
                FuncCodeForm_MakingFromExport(exportInfo);
                return;
            }

            using (Dialog_FileOrAmp dlg = new Dialog_FileOrAmp(Dialog_FileOrAmp.AmpOrTouch.Amp, this, UsbRtuTP))
            {
                SetDialogTargetList(dlg);
                dlg.ShowDialog(this);
                bool bCustomizable = dlg.CheckBox_CustomizableLogic;
                // ButtonState 0 makes a new sheet. 1 opens the file dialog limited to
                // function-code filters. 2 reads from the inverter picked in the dialog. Any other
                // value, such as a closed dialog, does nothing.
                switch (dlg.ButtonState)
                {
                    case 0:
                        FuncCodeForm_MakingNew(bCustomizable);
                        break;
                    case 1:
                        OpenFileWithDialog(true);
                        break;
                    case 2:
                        CreateFuncCodeFormByInverterRead(dlg.ComboBox_INV_Target_index, true, bCustomizable);
                        break;
                }
            }
        }

        /// <summary>
        /// Fills the dialog's target list with the connected inverters and selects the current
        /// target.
        /// </summary>
        private static void SetDialogTargetList(Dialog_FileOrAmp dlg)
        {
            string[] list = API.GetConnectionInverterList();
            dlg.SetTargetInverterList(list);
            int nTarget = API.GetTargetInverterIndex();
            if (list.Length > 0)
            {
                // A target outside the list falls back to the first entry; for example, -1 with
                // three inverters selects 0. An empty list gets no selection.
                dlg.SetInvNum((nTarget >= 0 && nTarget < list.Length) ? nTarget : 0);
            }
        }

        /// <summary>
        /// タッチパネル用のファンクションコード編集画面を作る（タッチパネルとの読込み／新規／ファイル）
        /// </summary>
        public void FuncCodeForm_Making_TouchPanel(bool bShowDialog)
        {
            if (IsChildTracing())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                return;
            }
            if (!IsFuncFormCanOpen())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FunccodeOpenDialog);
                return;
            }

            // The same three choices as FuncCodeForm_Making_Inv, with the dialog in touch-panel
            // mode and no export path.
            using (Dialog_FileOrAmp dlg = new Dialog_FileOrAmp(Dialog_FileOrAmp.AmpOrTouch.Touch, this, UsbRtuTP))
            {
                SetDialogTargetList(dlg);
                dlg.ShowDialog(this);
                bool bCustomizable = dlg.CheckBox_CustomizableLogic;
                switch (dlg.ButtonState)
                {
                    case 0:
                        FuncCodeForm_MakingNew(bCustomizable);
                        break;
                    case 1:
                        OpenFileWithDialog(true);
                        break;
                    case 2:
                        CreateFuncCodeFormByInverterRead(dlg.ComboBox_INV_Target_index, true, bCustomizable);
                        break;
                }
            }
        }

        /// <summary>
        /// インバータから読み込んだファンクションコード編集画面を作る
        /// </summary>
        /// <param name="nInvIndex">接続インバータ一覧の位置</param>
        /// <param name="bShowError">エラーを表示する</param>
        /// <param name="bCustomizableOnly">カスタマイズ機種のみ</param>
        public bool CreateFuncCodeFormByInverterRead(int nInvIndex, bool bShowError, bool bCustomizableOnly)
        {
            // A negative index means no inverter was chosen. bShowError decides whether the
            // warning appears; the result is false either way.
            if (nInvIndex < 0)
            {
                if (bShowError)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV);
                }
                return false;
            }
            if (!IsFuncFormCanOpen())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FunccodeOpenDialog);
                return false;
            }

            bool bResult = false;
            Cursor current = Cursor.Current;
            // The check thread is paused while the sheet reads from the inverter. The finally
            // block restores the cursor and resumes checking on every path, including an
            // exception.
            StopConnectionCheck();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The link is switched to the chosen inverter before the sheet is built.
                API.ChangeTargetInverter(nInvIndex);

                FuncCodeForm form = new FuncCodeForm();
                form.Activated += ChangeMenu_FuncCodeFormActive;
                form.NAmpNo = nInvIndex;
                form.CustomizableOnly = bCustomizableOnly ? 1 : 0;
                // The counter is raised before InitForm, so a failed read still uses up a number
                // and the next sheet's name skips it.
                make_funk_cnt++;
                form.FormName = Properties.Resources.StatusBarInformation_CreateNew + make_funk_cnt.ToString();

                // Mode 2 is the read from the inverter. FuncCodeForm_MakingNew passes 0 and
                // FuncCodeForm_OpenFile passes 1.
                int nRet = form.InitForm(2, bCustomizableOnly);
                if (nRet != 0)
                {
                    if (bShowError)
                    {
                        DispFuncCodeFormError(form, nRet, Properties.Resources.WarnMsg_NotConnectINV);
                    }
                    // A failed sheet is disposed without ever getting an MDI parent or being
                    // shown.
                    form.Dispose();
                }
                else
                {
                    form.MdiParent = this;
                    form.Show();
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and reported like a failed connection, and bResult stays
                // false.
                Common.WriteTrapMessage(ex.ToString());
                if (bShowError)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV);
                }
            }
            finally
            {
                Cursor.Current = current;
                StartConnectionCheck();
            }
            return bResult;
        }

        /// <summary>
        /// 運転モニタ画面を作る
        /// </summary>
        public DriveMonitorForm DriveMonitorForm_Making()
        {
            if (IsChildTracing())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                return null;
            }
            // There is only one drive monitor. An open one is brought forward and returned instead
            // of making a new one.
            foreach (Form child in MdiChildren)
            {
                if (child is DriveMonitorForm && !child.IsDisposed)
                {
                    child.Activate();
                    return (DriveMonitorForm)child;
                }
            }

            DriveMonitorForm form = null;
            try
            {
                form = new DriveMonitorForm();
                // A form that disposed itself during construction is not shown, and the caller
                // gets null.
                if (form.IsDisposed)
                {
                    return null;
                }
                form.MdiParent = this;
                form.Show();
            }
            catch (Exception ex)
            {
                Common.WriteTrapMessage(ex.ToString());
                Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV);
                // An exception after construction disposes the partly made form, and the caller
                // gets null.
                if (form != null && !form.IsDisposed)
                {
                    form.Dispose();
                }
                form = null;
            }
            return form;
        }

        /// <summary>
        /// カスタマイズロジック編集画面を作る（新規作成またはファイル読込み）
        /// </summary>
        public void CustomizableLogicForm_Making()
        {
            if (IsChildTracing())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                return;
            }

            using (CustomizableLogicStartupDialog dlg = new CustomizableLogicStartupDialog())
            {
                // Cancelling the startup dialog opens nothing.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // ReadFile hands the chosen path to OpenCustomizableLogicFile. Any other mode
                // leaves the using block and builds a new editor below.
                if (dlg.SelectedMode == CustomizableLogicStartupDialog.Modes.ReadFile)
                {
                    OpenCustomizableLogicFile(dlg.SelectedFilePath);
                    return;
                }
            }

            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The first argument is true here and false in OpenCustomizableLogicFile, the two
                // places that build this editor.
                CustomizableLogicForm form = new CustomizableLogicForm(true, CustomizableLogicIni.STARTUP.Inverter);
                if (form.IsDisposed)
                {
                    return;
                }
                form.MdiParent = this;
                form.Show();
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// スケジュール画面を作る
        /// </summary>
        public void ScheduleForm_Making()
        {
            if (IsChildTracing())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                return;
            }
            // A second schedule window is never made; the open one is activated instead.
            foreach (Form child in MdiChildren)
            {
                if (child is ScheduleForm && !child.IsDisposed)
                {
                    child.Activate();
                    return;
                }
            }
            ScheduleForm form = new ScheduleForm();
            if (form.IsDisposed)
            {
                return;
            }
            form.MdiParent = this;
            form.Show();
        }

        /// <summary>
        /// トレース画面（リアルタイム／ヒストリカル／トレースバック）を作る。
        /// An empty path starts a new trace on the link; a path opens that trace file.
        /// </summary>
        public RealTimeTraceForm RealTimeTraceForm_Making(string strFilePath, RealTimeTraceForm.TRACE_MODE mode)
        {
            // Only a live trace is refused while another trace runs. Opening a saved trace file is
            // allowed at any time.
            bool bFile = !string.IsNullOrEmpty(strFilePath);
            if (!bFile && IsChildTracing())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                return null;
            }

            CommunicationViewData comm = DLL_API.getSetting(DLL_API.getType());
            RealTimeTraceForm form = null;
            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The second argument is true only for a live trace. A file view gets an empty
                // path here and loads the file through TraceOpenFile below.
                form = new RealTimeTraceForm(mode, !bFile, this, bFile ? strFilePath : "", comm.nConnectType, comm.nUSBConTarget);
                if (form.IsDisposed)
                {
                    return null;
                }
                if (bFile)
                {
                    // A file that fails to load closes the form and is not added to the
                    // recent-file list.
                    if (!form.TraceOpenFile(strFilePath))
                    {
                        form.Close();
                        return null;
                    }
                    LatestFileSet(strFilePath);
                }
                form.MdiParent = this;
                form.Show();
            }
            catch (Exception ex)
            {
                // Any exception is logged without a message box, the form is disposed, and the
                // caller gets null.
                Common.WriteTrapMessage(ex.ToString());
                if (form != null && !form.IsDisposed)
                {
                    form.Dispose();
                }
                form = null;
            }
            finally
            {
                Cursor.Current = current;
            }
            return form;
        }

        /// <summary>
        /// 接続設定（接続テーブル）を返す
        /// </summary>
        public ConnectViewDataTable GetConnectSetting()
        {
            // The table is read under the check lock, so it is never read in the middle of a check
            // pass.
            lock (m_connectionCheckLock)
            {
                return connectData.getData();
            }
        }

        /// <summary>
        /// オンライン状態監視を止める（他の機能がインバータと通信する間）。
        /// Returns once any check pass in progress has finished.
        /// </summary>
        public void StopConnectionCheck()
        {
            // The flag is set before the empty lock. A pass that has not started yet sees the flag
            // and is skipped, and taking the lock waits out a pass that already holds it. In the
            // reverse order, a pass could begin after the wait and use the link alongside the
            // caller.
            isLockedConnectionCheck = true;
            lock (m_connectionCheckLock)
            {
            }
        }

        /// <summary>
        /// オンライン状態監視を再開する
        /// </summary>
        public void StartConnectionCheck()
        {
            // Calls are not counted: a single Start clears the flag however many Stops came before
            // it.
            isLockedConnectionCheck = false;
        }

        /// <summary>
        /// インバータと通信する画面（トレース中、運転モニタ、スケジュール、試運転）が開いているか
        /// </summary>
        public bool CheckOpenForm_Conection()
        {
            foreach (Form child in MdiChildren)
            {
                // Drive monitor and schedule windows count whenever they are open. Trace windows
                // count only while tracing, and logic editors only in online operation.
                if (child is DriveMonitorForm || child is ScheduleForm)
                {
                    return true;
                }
                RealTimeTraceForm trace = child as RealTimeTraceForm;
                if (trace != null && trace.GetTraceRunning())
                {
                    return true;
                }
                CustomizableLogicForm logic = child as CustomizableLogicForm;
                if (logic != null && logic.IsOnlineOperation)
                {
                    return true;
                }
            }
            // The trial-run panel counts while it is visible, whichever window is active.
            if (trialRunMainControl != null && trialRunMainControl.Visible)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 最近使ったファイルに追加する
        /// </summary>
        public void LatestFileSet(string strFilePath)
        {
            if (string.IsNullOrEmpty(strFilePath))
            {
                return;
            }
            List<string> list = GetLatestFileList();
            // Matching ignores case, so "C:\A.FNC" replaces "c:\a.fnc", and the path then moves to
            // the top. For example, [x, y, z] with y opened becomes [y, x, z].
            list.RemoveAll(x => string.Equals(x, strFilePath, StringComparison.OrdinalIgnoreCase));
            list.Insert(0, strFilePath);
            // The list is trimmed to six, then padded with empty strings, because all six settings
            // are written below.
            while (list.Count > MAX_LATEST_FILE)
            {
                list.RemoveAt(list.Count - 1);
            }
            while (list.Count < MAX_LATEST_FILE)
            {
                list.Add("");
            }
            MainSetting.Default.LatestFile_1 = list[0];
            MainSetting.Default.LatestFile_2 = list[1];
            MainSetting.Default.LatestFile_3 = list[2];
            MainSetting.Default.LatestFile_4 = list[3];
            MainSetting.Default.LatestFile_5 = list[4];
            MainSetting.Default.LatestFile_6 = list[5];
            LatestFileInit();
        }

        #endregion

        #region 最近使用ファイル

        private List<string> GetLatestFileList()
        {
            List<string> list = new List<string>();
            foreach (string s in new string[] {
                MainSetting.Default.LatestFile_1, MainSetting.Default.LatestFile_2, MainSetting.Default.LatestFile_3,
                MainSetting.Default.LatestFile_4, MainSetting.Default.LatestFile_5, MainSetting.Default.LatestFile_6 })
            {
                // Empty settings are skipped, so gaps between filled slots close up in the
                // returned list.
                if (!string.IsNullOrEmpty(s))
                {
                    list.Add(s);
                }
            }
            return list;
        }

        /// <summary>
        /// 最近使ったファイルのメニュー項目を設定する。
        /// Returns whether the parent menu stays available: it does once any item has a file.
        /// </summary>
        private bool LatestFileSet(ToolStripMenuItem item, string strFilePath, bool bParentAvailable, string strPrefix)
        {
            bool bExist = !string.IsNullOrEmpty(strFilePath);
            item.Available = bExist;
            item.Tag = bExist ? strFilePath : null;
            // An empty item keeps the bare prefix as its text while it is hidden.
            item.Text = bExist ? strPrefix + strFilePath : strPrefix;
            // The parent was reset to available before the first item, and is hidden only when
            // no item has a file.
            if (item == LatestFile1_toolStripMenuItem)
            {
                // Example, when each call gets the previous result: items 1 to 6 with only item 3
                // set return false, false, true, true, true, true. The last call's result tells
                // whether any item has a file.
                return bExist;
            }
            return bParentAvailable || bExist;
        }

        private void OpenLatestFile(ToolStripMenuItem item)
        {
            string strPath = item.Tag as string;
            if (string.IsNullOrEmpty(strPath))
            {
                return;
            }
            // A path that no longer exists is warned about and removed from the saved list. The
            // rest close up and are padded back to six, the menu is rebuilt, and nothing opens.
            if (!File.Exists(strPath))
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FileOpen);
                List<string> list = GetLatestFileList();
                list.RemoveAll(x => x == strPath);
                while (list.Count < MAX_LATEST_FILE)
                {
                    list.Add("");
                }
                MainSetting.Default.LatestFile_1 = list[0];
                MainSetting.Default.LatestFile_2 = list[1];
                MainSetting.Default.LatestFile_3 = list[2];
                MainSetting.Default.LatestFile_4 = list[3];
                MainSetting.Default.LatestFile_5 = list[4];
                MainSetting.Default.LatestFile_6 = list[5];
                LatestFileInit();
                return;
            }
            OpenFileByExtension(strPath);
        }

        #endregion

        #region ファンクションコード画面

        private void FuncCodeForm_MakingNew(bool bCustomizableOnly)
        {
            using (Dialog_Initialization dlg = new Dialog_Initialization())
            {
                // Cancelling the initialization dialog makes no sheet.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                Cursor current = Cursor.Current;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    FuncCodeForm form = new FuncCodeForm();
                    form.Activated += ChangeMenu_FuncCodeFormActive;
                    make_funk_cnt++;
                    form.FormName = Properties.Resources.StatusBarInformation_CreateNew + make_funk_cnt.ToString();
                    // The model, region, voltage, capacity and definition file come from the
                    // dialog's choices. Mode 0 then builds a new sheet from them.
                    form.NKisyu = dlg.InvTypeIndex;
                    form.NInitSetVal = dlg.SelectTikiIndex;
                    form.NVolt = dlg.VoltageIndex;
                    form.NCapa = dlg.CapacityIndex;
                    form.FileNamePath = dlg.FilePath;
                    form.CustomizableOnly = bCustomizableOnly ? 1 : 0;

                    int nRet = form.InitForm(0, bCustomizableOnly);
                    if (nRet != 0)
                    {
                        DispFuncCodeFormError(form, nRet, Properties.Resources.WarnMsg_DefineFileNotFound);
                        form.Dispose();
                        return;
                    }
                    form.MdiParent = this;
                    form.Show();
                }
                finally
                {
                    Cursor.Current = current;
                }
            }
        }

        private void FuncCodeForm_MakingFromExport(CustomizableLogicExportInfo exportInfo)
        {
            CustomizableLogicKisyuInfo kisyu = exportInfo.InverterInfo.Kisyu;
            // A model the list does not know stops here with the sheet-open warning.
            int nListIndex = API.ToModelIndex(kisyu.KisyuEnum);
            if (nListIndex < 0)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FunccodeOpenDialog);
                return;
            }
            // The region and voltage codes from the export are turned into list indices for the
            // model found above.
            int nRegion = API.ToRegionIndex(kisyu.RegionCode);
            int nVolt = API.ToVoltageIndex(kisyu.VoltageCode, nRegion, nListIndex);
            int nCapa = 0;
            // This walks the capacity indices until the list ends (an empty string) or a value
            // lies within 0.0001 of the exported capacity. Example: capacities 0.4, 0.75 and 1.5
            // with an export of 0.75 give nCapa 1. With no match, nCapa stays 0, the first
            // capacity. At most 256 indices are tried.
            for (int i = 0; i < 256; i++)
            {
                string strCapa = API.ToCapacityString(i, nRegion, nListIndex, nVolt);
                if (string.IsNullOrEmpty(strCapa))
                {
                    break;
                }
                if (Math.Abs(API.ToCapacityValue(i, nRegion, nListIndex, nVolt) - exportInfo.InverterInfo.Capacity) < 0.0001)
                {
                    nCapa = i;
                    break;
                }
            }

            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                FuncCodeForm form = new FuncCodeForm();
                form.Activated += ChangeMenu_FuncCodeFormActive;
                make_funk_cnt++;
                form.FormName = Properties.Resources.StatusBarInformation_CreateNew + make_funk_cnt.ToString();
                form.NKisyu = nListIndex;
                form.NInitSetVal = nRegion;
                form.NVolt = nVolt;
                form.NCapa = nCapa;
                // NAmpNo takes the inverter index named by the export, and CustomizableOnly is
                // always on for this path.
                form.NAmpNo = exportInfo.InvTargetIndex;
                form.FileNamePath = API.FindDefinitionFile(nListIndex);
                form.CustomizableOnly = 1;

                int nRet = form.InitForm(0, true);
                if (nRet != 0)
                {
                    DispFuncCodeFormError(form, nRet, Properties.Resources.WarnMsg_DefineFileNotFound);
                    form.Dispose();
                    return;
                }
                // The exported values are applied only after InitForm succeeded, and only then is
                // the sheet shown.
                form.SetFuncCodeValues(exportInfo.FunctionCodeValues);
                form.MdiParent = this;
                form.Show();
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// 保存ファイルからファンクションコード編集画面を作る
        /// </summary>
        private bool FuncCodeForm_OpenFile(string strFilePath)
        {
            if (!IsFuncFormCanOpen())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FunccodeOpenDialog);
                return false;
            }

            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Only the .fnl extension, compared without case, opens the sheet in customizable
                // mode.
                bool bCustomizable = string.Equals(Path.GetExtension(strFilePath), EXT_FNL, StringComparison.OrdinalIgnoreCase);
                FuncCodeForm form = new FuncCodeForm();
                form.Activated += ChangeMenu_FuncCodeFormActive;
                form.SaveFilePath = strFilePath;
                form.FormName = Path.GetFileName(strFilePath);
                form.FuncCodeName = Path.GetFileName(strFilePath);
                form.CustomizableOnly = bCustomizable ? 1 : 0;

                int nRet = form.InitForm(1, bCustomizable);
                if (nRet != 0)
                {
                    // m_bShowFileOpenErrorMessage gates this message. The same flag is passed by
                    // reference to the logic editor's Open, which can change it.
                    if (m_bShowFileOpenErrorMessage)
                    {
                        DispFuncCodeFormError(form, nRet, Properties.Resources.WarnMsg_FailureOpenSaveFile);
                    }
                    form.Dispose();
                    return false;
                }
                form.MdiParent = this;
                form.Show();
                // The recent-file list is updated only after the sheet is shown.
                LatestFileSet(strFilePath);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and always reported, whatever m_bShowFileOpenErrorMessage
                // holds.
                Common.WriteTrapMessage(ex.ToString());
                Common.dispWarning(Properties.Resources.WarnMsg_FailureOpenSaveFile);
                return false;
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// InitForm のエラー表示: -1 means the sheet already warned; otherwise the sheet's message
        /// for the code, or the given text when it has none.
        /// </summary>
        private static void DispFuncCodeFormError(FuncCodeForm form, int nRet, string strDefault)
        {
            if (nRet == -1)
            {
                return;
            }
            string msg = form.GetErrorMessage(nRet);
            Common.dispWarning(string.IsNullOrEmpty(msg) ? strDefault : msg);
        }

        /// <summary>
        /// CSV をファンクションコード編集画面に取り込む
        /// </summary>
        private bool FuncCodeForm_CsvImport(string strFilePath)
        {
            FuncCodeForm form = ActiveMdiChild as FuncCodeForm;
            if (form == null)
            {
                return false;
            }
            // Only -1 draws the generic warning here. Any other non-zero code returns false with
            // no message from this method.
            int nRet = form.CsvImport(strFilePath);
            if (nRet == -1)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FailureImport);
            }
            return nRet == 0;
        }

        #endregion

        #region ファイルを開く

        private void OpenCustomizableLogicFile(string strFilePath)
        {
            if (string.IsNullOrEmpty(strFilePath))
            {
                return;
            }
            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                CustomizableLogicForm form = new CustomizableLogicForm(false, CustomizableLogicIni.STARTUP.Inverter);
                if (form.IsDisposed)
                {
                    return;
                }
                // This editor gets its MDI parent before Open. A failed Open closes it rather than
                // disposing it.
                form.MdiParent = this;
                if (!form.Open(strFilePath, ref m_bShowFileOpenErrorMessage))
                {
                    form.Close();
                    return;
                }
                form.Show();
                // The file is added to the recent list only after it opened and the editor is
                // shown.
                LatestFileSet(strFilePath);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// ファイルを種類（拡張子）ごとの画面で開く
        /// </summary>
        private void OpenFileByExtension(string strFilePath)
        {
            // Example: "DATA.HT2" gives ".ht2", which opens a historical trace view.
            string ext = Path.GetExtension(strFilePath).ToLowerInvariant();
            switch (ext)
            {
                case EXT_FNC:
                case EXT_FNL:
                case EXT_FNX:
                case EXT_FN1:
                    // Only function-code files check for a running trace here. Trace files go to
                    // RealTimeTraceForm_Making, which lets file views through, and .fbl files are
                    // not checked.
                    if (IsChildTracing())
                    {
                        Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                        return;
                    }
                    FuncCodeForm_OpenFile(strFilePath);
                    break;
                case EXT_RT1:
                case EXT_RT2:
                case EXT_RTM:
                    RealTimeTraceForm_Making(strFilePath, RealTimeTraceForm.TRACE_MODE.RTM);
                    break;
                case EXT_HT1:
                case EXT_HT2:
                case EXT_HIM:
                    RealTimeTraceForm_Making(strFilePath, RealTimeTraceForm.TRACE_MODE.HIM);
                    break;
                case EXT_TB1:
                case EXT_TB2:
                    RealTimeTraceForm_Making(strFilePath, RealTimeTraceForm.TRACE_MODE.TBM);
                    break;
                case EXT_FBL:
                    OpenCustomizableLogicFile(strFilePath);
                    break;
                case EXT_CSV:
                    // a trace CSV names its kind in its first line ([REALTIMETRACE] etc.)
                    RealTimeTraceForm.TRACE_MODE csvMode;
                    // A CSV without one of the three markers on its first line is not opened.
                    if (TraceCsvMode(strFilePath, out csvMode))
                    {
                        RealTimeTraceForm_Making(strFilePath, csvMode);
                    }
                    else
                    {
                        Common.dispWarning(Properties.Resources.WarnMsg_FileOpen);
                    }
                    break;
                default:
                    Common.dispWarning(Properties.Resources.WarnMsg_FileOpen);
                    break;
            }
        }

        /// <summary>The trace kind that a trace CSV file's first line names; false for any other file.</summary>
        private static bool TraceCsvMode(string strFilePath, out RealTimeTraceForm.TRACE_MODE mode)
        {
            mode = RealTimeTraceForm.TRACE_MODE.RTM;
            string first;
            try
            {
                // The file is read as Shift_JIS. Any read error counts as not being a trace CSV.
                using (StreamReader reader = new StreamReader(strFilePath, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    // An empty file gives an empty line, which matches no marker.
                    first = reader.ReadLine() ?? "";
                }
            }
            catch (Exception)
            {
                return false;
            }
            // RTM was already set above, so the realtime marker returns at once.
            if (first.StartsWith("[REALTIMETRACE]"))
            {
                return true;
            }
            if (first.StartsWith("[HISTRICALTRACE]"))
            {
                mode = RealTimeTraceForm.TRACE_MODE.HIM;
                return true;
            }
            if (first.StartsWith("[TRACEBACK]"))
            {
                mode = RealTimeTraceForm.TRACE_MODE.TBM;
                return true;
            }
            return false;
        }

        /// <summary>
        /// ファイルを開くダイアログ.
        /// Function-code sheets always; with bFuncCodeOnly false also trace data and, where
        /// XLoader.ini [FuncFS] enables them (1), the customizable-logic sheets (FNL) and projects
        /// (FBL).
        /// </summary>
        private void OpenFileWithDialog(bool bFuncCodeOnly)
        {
            CIniReadCustom ini = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            // Both flags are read with default 0. A non-zero FNL value adds its filter to both
            // dialog kinds; a non-zero FBL value adds its filter only to the full dialog.
            bool bFnl = ini.GetIniInt(INI_SECTION_FuncFS, INI_Value_FNL, 0) != 0;
            bool bFbl = ini.GetIniInt(INI_SECTION_FuncFS, INI_Value_FBL, 0) != 0;

            List<string> filters = new List<string>();
            filters.Add(Properties.Resources.OpenDlg_Filter_FNC_Files_Name + Properties.Resources.OpenDlg_Filter_FNC_Files_Filter);
            filters.Add(Properties.Resources.OpenDlg_Filter_FNX_Files_Name + Properties.Resources.OpenDlg_Filter_FNX_Files_Filter);
            if (bFnl)
            {
                filters.Add(Properties.Resources.OpenDlg_Filter_FNL_Files_Name + Properties.Resources.OpenDlg_Filter_FNL_Files_Filter);
            }
            if (!bFuncCodeOnly)
            {
                // The trace, CSV and FBL filters appear only when the dialog is not limited to
                // function codes.
                filters.Add(Properties.Resources.SaveDlg_Filter_RealTimeTrace_RTX_File + "|*.RT2;*.RT1;*.RTM");
                filters.Add(Properties.Resources.SaveDlg_Filter_RealTimeTrace_HTX_File + "|*.HT2;*.HT1;*.HIM");
                filters.Add(Properties.Resources.SaveDlg_Filter_RealTimeTrace_TBX_File + "|*.TB2;*.TB1");
                filters.Add(Properties.Resources.SaveDlg_Filter_RealTimeTrace_CSV_File.Trim() + "|*.CSV;*.csv");
                if (bFbl)
                {
                    filters.Add(Properties.Resources.OpenDlg_Filter_FBL_Files_Name + Properties.Resources.OpenDlg_Filter_FBL_Files_Filter);
                }
            }
            filters.Add(Properties.Resources.OpenDlg_Filter_All_Files + Properties.Resources.OpenDlg_Filter_All_Files_Filter);

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.InitialDirectory = Common.GetInitialDir();
                // an entry whose texts are missing ("|" alone, or no "|") is left out
                filters.RemoveAll(f => string.IsNullOrEmpty(f) || f.IndexOf('|') <= 0 || f.EndsWith("|"));
                try
                {
                    ofd.Filter = string.Join("|", filters.ToArray());
                }
                catch (ArgumentException)
                {
                    // The Filter setter throws ArgumentException for a malformed string. The
                    // dialog then offers all files.
                    ofd.Filter = "*.*|*.*";
                }
                if (ofd.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // The chosen folder becomes the start folder of the next dialog.
                Common.SetInitialDir(Path.GetDirectoryName(ofd.FileName));
                OpenFileByExtension(ofd.FileName);
            }
        }

        #endregion

        #region 子画面の判定

        /// <summary>
        /// This and the three helpers below read ActiveMdiChild, so they follow whichever child has
        /// focus; with no child they give false or null.
        /// </summary>
        private bool IsActive_FuncCodeForm()
        {
            return ActiveMdiChild is FuncCodeForm;
        }

        private bool IsActive_RealTimeTrace()
        {
            return ActiveMdiChild is RealTimeTraceForm;
        }

        private bool IsActive_CustomizableLogicForm()
        {
            return ActiveMdiChild is CustomizableLogicForm;
        }

        private CustomizableLogicForm GetActivateCustomizableLogicForm()
        {
            return ActiveMdiChild as CustomizableLogicForm;
        }

        /// <summary>
        /// トレース中の子画面があるか
        /// </summary>
        private bool IsChildTracing()
        {
            // A single tracing window makes this true, and callers then refuse to start a new link
            // or open a sheet.
            foreach (Form child in MdiChildren)
            {
                RealTimeTraceForm trace = child as RealTimeTraceForm;
                if (trace != null && trace.GetTraceRunning())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ファンクションコードシートをもう 1 枚開けるか（最大 MAX_FUNCFORM_COUNT 枚）
        /// </summary>
        private bool IsFuncFormCanOpen()
        {
            int nCount = 0;
            // Every FuncCodeForm child counts, whatever it shows. Once MAX_FUNCFORM_COUNT sheets
            // are open, no more can open.
            foreach (Form child in MdiChildren)
            {
                if (child is FuncCodeForm)
                {
                    nCount++;
                }
            }
            return nCount < MAX_FUNCFORM_COUNT;
        }

        private void ChangeMenu_FuncCodeFormActive(object sender, EventArgs e)
        {
            ChangeMenu_ActiveChild();
        }

        /// <summary>
        /// アクティブな子画面に合わせてメニュー・ツールバーを切り替える
        /// </summary>
        private void ChangeMenu_ActiveChild()
        {
            Form child = ActiveMdiChild;
            bool bFunc = child is FuncCodeForm;
            bool bTrace = child is RealTimeTraceForm;
            bool bLogic = child is CustomizableLogicForm;
            bool bAny = child != null;

            // From the constructor, with no active child, this disables every item handled here.
            Save_ToolStripMenuItem.Enabled = bFunc || bTrace || bLogic;
            Save_ToolStripButton.Enabled = Save_ToolStripMenuItem.Enabled;
            SaveAs_ToolStripMenuItem.Enabled = Save_ToolStripMenuItem.Enabled;
            Print_ToolStripMenuItem.Enabled = bFunc || bTrace || bLogic;
            Print_ToolStripButton.Enabled = Print_ToolStripMenuItem.Enabled;
            PrintPreview_ToolStripMenuItem.Enabled = Print_ToolStripMenuItem.Enabled;
            PrintPreview_ToolStripButton.Enabled = Print_ToolStripMenuItem.Enabled;
            PrintSymbol_ToolStripMenuItem.Enabled = bLogic;
            PrintSymbolPreview_ToolStripMenuItem.Enabled = bLogic;
            Close_ToolStripMenuItem.Enabled = bAny;
            // New-window and the edit items need a function-code sheet. Copy also works for
            // traces, and cut and paste also work for logic editors.
            NewWindowToolStripMenuItem.Enabled = bFunc;

            Edit_ToolStripMenuItem.Enabled = bFunc;
            ListEdit_ToolStripMenuItem.Enabled = bFunc;
            CsvImport_ToolStripMenuItem.Enabled = bFunc;
            CsvExport_ToolStripMenuItem.Enabled = bFunc || bLogic;
            FuncCodeInfo_ToolStripButton.Enabled = bFunc || bTrace;
            FuncCodeInfo_ToolStripMenuItem.Enabled = bFunc || bTrace;
            FuncCodeFont_ToolStripMenuItem.Enabled = bFunc || bLogic;
            FuncSafe_ToolStripMenuItem.Enabled = bFunc;
            Cutout_ToolStripButton.Enabled = bFunc || bLogic;
            Copy_ToolStripButton.Enabled = bFunc || bTrace || bLogic;
            Putting_ToolStripButton.Enabled = bFunc || bLogic;

            // Every logic-editor tool is enabled only while a logic editor is the active child.
            foreach (ToolStripItem item in new ToolStripItem[] {
                CustomizableLogic_ToolBox_ToolStripButton, CustomizableLogic_Tree_ToolStripButton,
                CustomizableLogic_Output_ToolStripButton, CustomizableLogic_Search_ToolStripButton,
                CustomizableLogic_FunctionCode_ToolStripButton, CustomizableLogic_StepNo_ToolStripButton,
                CustomizableLogic_UserFunction_ToolStripButton, CustomizableLogic_WriteToInverter_ToolStripButton,
                CustomizableLogic_Compare_ToolStripButton, CustomizableLogic_Monitor_ToolStripButton,
                CustomizableLogic_TraceMonitor_ToolStripButton, CustomizableLogic_U00StartStop_ToolStripButton,
                CustomizableLogic_OnlineOperation_ToolStripButton,
                CustomizableLogic_ToolBox_ToolStripMenuItem, CustomizableLogic_Tree_ToolStripMenuItem,
                CustomizableLogic_Output_ToolStripMenuItem })
            {
                item.Enabled = bLogic;
            }
            // The tree and output items mirror the active editor's panes. The toolbox items stay
            // enabled only while that editor's toolbox is visible.
            if (bLogic)
            {
                CustomizableLogicForm logic = (CustomizableLogicForm)child;
                CustomizableLogic_Tree_ToolStripButton.Checked = logic.ProjectWindowVisible;
                CustomizableLogic_Tree_ToolStripMenuItem.Checked = logic.ProjectWindowVisible;
                CustomizableLogic_Output_ToolStripButton.Checked = logic.OutputWindowVisible;
                CustomizableLogic_Output_ToolStripMenuItem.Checked = logic.OutputWindowVisible;
                CustomizableLogic_ToolBox_ToolStripButton.Enabled = logic.IsToolBoxVisible;
                CustomizableLogic_ToolBox_ToolStripMenuItem.Enabled = logic.IsToolBoxVisible;
            }
        }

        #endregion

        #region VG モード

        /// <summary>
        /// The constructor compares this value with MainSetting.VGXMode.V005 to mark one of the two
        /// mode items.
        /// </summary>
        private int GetVGXModeValue()
        {
            return MainSetting.Default.VGXModeValue;
        }

        private void SetVGXModeValue(int nValue)
        {
            // The value is saved at once rather than waiting for MainForm_FormClosed.
            MainSetting.Default.VGXModeValue = nValue;
            MainSetting.Default.Save();
        }

        #endregion

        #region ステータスバー

        private void DispInformationToStatusLabelAtMouseEnterMenu(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item == null)
            {
                return;
            }
            // The tooltip is preferred; otherwise the item text is shown with its mnemonic
            // ampersands removed, so "&Open" shows "Open".
            string text = item.ToolTipText;
            if (string.IsNullOrEmpty(text))
            {
                text = item.Text ?? "";
                text = text.Replace("&", "");
            }
            label_info.Text = text;
        }

        private void ClearInformationToStatusLabelAtMouseLeaveMenu(object sender, EventArgs e)
        {
            label_info.Text = "";
        }

        private void UpdateOnlineStatusLabel()
        {
            string text;
            Color color;
            // With the check button off, the label shows unknown whatever the thread last wrote.
            if (!ConnectedCheck_ToolStripButton.Checked)
            {
                text = Properties.Resources.Str_StatusUnknown;
                color = SystemColors.Control;
            }
            else
            {
                switch (m_nOnlineState)
                {
                    case ONL_INV_STATE_ONLINE:
                        text = Properties.Resources.Str_StatusConnected;
                        color = Color.LightGreen;
                        break;
                    case ONL_INV_STATE_ONLINE_P:
                        text = Properties.Resources.Str_StatusConnectedAndProcessing;
                        color = Color.LightGreen;
                        break;
                    case ONL_INV_STATE_ERROR:
                        text = Properties.Resources.Str_StatusNotConnect;
                        color = Color.LightGray;
                        break;
                    default:
                        text = Properties.Resources.Str_StatusUnknown;
                        color = SystemColors.Control;
                        break;
                }
            }
            // The model name is appended only in the plain online state, not in the
            // online-processing state.
            string kisyu = m_strOnlineKisyu;
            if (m_nOnlineState == ONL_INV_STATE_ONLINE && !string.IsNullOrEmpty(kisyu))
            {
                text = text + " (" + kisyu + ")";
            }
            if (label_OnlineStatus.Text != text)
            {
                label_OnlineStatus.Text = text;
            }
            label_OnlineStatus.BackColor = color;
        }

        private void UpdateAlarmStatusLabel()
        {
            // The volatile status is read once, so every test below sees the same value.
            int status = m_nInvStatus;
            bool online = ConnectedCheck_ToolStripButton.Checked && (m_nOnlineState == ONL_INV_STATE_ONLINE || m_nOnlineState == ONL_INV_STATE_ONLINE_P);
            string text;
            Color color;
            if (!online)
            {
                text = "";
                color = SystemColors.Control;
            }
            else if ((status & LCC_INV_STATUS_COMM_ERR) != 0)
            {
                // A communication error outranks an alarm: with both bits set, the label shows the
                // error in yellow.
                text = Properties.Resources.Str_StatusError;
                color = Color.Yellow;
            }
            else if ((status & LCC_INV_STATUS_ALARM) != 0)
            {
                text = Properties.Resources.Str_StatusAlarmExist;
                color = Color.Red;
            }
            else
            {
                text = Properties.Resources.Str_NoAlarm;
                color = Color.LightGreen;
            }
            if (label_AlarmStatus.Text != text)
            {
                label_AlarmStatus.Text = text;
            }
            label_AlarmStatus.BackColor = color;
        }

        #endregion

        #region 通信スレッドメソッド後半

        /// <summary>
        /// オンライン状態監視スレッド。
        /// Runs in the background; while the check is off in the link settings, or locked by
        /// StopConnectionCheck, it only waits. Each pass asks the link for the state of the target
        /// inverter and, when it is online, reads whether it is tripped (M14 bit 11).
        /// </summary>
        private void GetConnectCheck_SubThread()
        {
            // A background thread does not keep the process running once the window has closed.
            Thread.CurrentThread.IsBackground = true;
            while (!m_bStopConnectionThread)
            {
                int nInterval = 1000;
                try
                {
                    // The flag is tested again inside the lock. StopConnectionCheck may set it
                    // while this thread waits for the lock, and the second test then skips the
                    // pass.
                    if (!isLockedConnectionCheck)
                    {
                        lock (m_connectionCheckLock)
                        {
                            if (!isLockedConnectionCheck && !m_bStopConnectionThread)
                            {
                                nInterval = ConnectCheckPass();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure resets the shared state to unknown, and the loop goes on with
                    // the default interval of 1000 ms.
                    m_nOnlineState = ONL_INV_STATE_UNKNOWN;
                    m_nInvStatus = 0;
                    System.Diagnostics.Debug.WriteLine(ex.ToString());
                }

                // sleep in short steps so that closing does not wait for a whole interval
                for (int waited = 0; waited < nInterval && !m_bStopConnectionThread; waited += 100)
                {
                    // Example: an interval of 250 ms sleeps at 0, 100 and 200, three sleeps or 300
                    // ms in all. The stop flag is checked before each sleep.
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// One check pass; returns the interval to wait before the next one (ms).
        /// </summary>
        private int ConnectCheckPass()
        {
            int nInterval = connectData.GetConectCheckInterval();
            // Intervals under 200 ms, zero and negative included, become 1000 ms. For example, 150
            // gives 1000 and 200 stays 200.
            if (nInterval < 200)
            {
                nInterval = 1000;
            }
            // With the check switched off in the settings, the state is unknown and the link is
            // not used.
            if (!connectData.getCheck())
            {
                m_nOnlineState = ONL_INV_STATE_UNKNOWN;
                m_nInvStatus = 0;
                return nInterval;
            }

            // The table is taken before ReadyState; both run under the check lock that the caller
            // holds.
            ConnectViewDataTable table = connectData.getData();
            connectData.ReadyState();

            // the target inverter: the m_nInvIndex-th checked line of the connection table
            int nTarget = API.GetTargetInverterIndex();
            // A negative target index keeps the previous m_nInvIndex.
            if (nTarget >= 0)
            {
                m_nInvIndex = nTarget;
            }
            ConnectViewDataLine target = null;
            int nSlot = -1;
            int nChecked = 0;
            // Finds the m_nInvIndex-th checked row, counting from 0, or the first checked row when
            // there are fewer. Example: checked rows 0, 2 and 5 with m_nInvIndex 1 give row 2;
            // with m_nInvIndex 4 they give row 0.
            for (int i = 0; i < table.nConnectionNum; i++)
            {
                ConnectViewDataLine line = table.dataLines[i];
                if (line == null || !line.bCheck)
                {
                    continue;
                }
                if (nChecked == m_nInvIndex || target == null)
                {
                    target = line;
                    nSlot = i;
                }
                if (nChecked == m_nInvIndex)
                {
                    break;
                }
                nChecked++;
            }
            if (target == null)
            {
                m_nOnlineState = ONL_INV_STATE_UNKNOWN;
                m_nInvStatus = 0;
                m_strOnlineKisyu = "";
                return nInterval;
            }

            string kisyu = "";
            // getState takes the table row nSlot, not the position among the checked rows.
            int nState = connectData.getState(nSlot, ref kisyu);
            currentConnect = target;
            m_strOnlineKisyu = kisyu;

            if (nState == ConnectViewDataLine.KEY_CONNECTED)
            {
                int status = 0;
                try
                {
                    // A read that throws still counts as online but sets the communication-error
                    // bit. A set trip bit sets the alarm bit.
                    ushort status2 = PrdAdaptor.ReadFuncCode((short)target.nID, FUNC_STATUS2);
                    if ((status2 & STATUS2_TRIP) != 0)
                    {
                        status |= LCC_INV_STATUS_ALARM;
                    }
                }
                catch
                {
                    status |= LCC_INV_STATUS_COMM_ERR;
                }
                m_nInvStatus = status;
                m_nOnlineState = ONL_INV_STATE_ONLINE;
            }
            else if (nState == ConnectViewDataLine.KEY_NOT_CONNECT)
            {
                // A not-connected answer shows as the error state, with no alarm bits.
                m_nInvStatus = 0;
                m_nOnlineState = ONL_INV_STATE_ERROR;
            }
            else
            {
                m_nInvStatus = 0;
                m_nOnlineState = ONL_INV_STATE_UNKNOWN;
            }
            return nInterval;
        }

        /// <summary>
        /// オンライン状態監視スレッドを終了する
        /// </summary>
        private void StopConnectionCheckThread()
        {
            m_bStopConnectionThread = true;
            // While sleeping, the thread sees the flag within about 100 ms, but a pass in progress
            // finishes first. After 3 s the close goes on anyway, and only a debug line is
            // written.
            if (threadConnectionCheck != null && threadConnectionCheck.IsAlive)
            {
                if (!threadConnectionCheck.Join(3000))
                {
                    System.Diagnostics.Debug.WriteLine("connection check thread did not end");
                }
            }
        }

        #endregion

        #region 起動・終了

        private void MainForm_Shown(object sender, EventArgs e)
        {
            flgMain = true;

            // スプラッシュ表示
            opForm = new Dialog_Opening();
            opForm.Show(this);
            opForm.Refresh();
            // DoEvents lets the splash paint before the decryption blocks the UI thread.
            Application.DoEvents();

            try
            {
                // 機種データの復号（一時フォルダ MODELS へ展開）
                bool bDecrypt;
                try
                {
                    // An exception counts as a failed decryption. Add-ins are installed only after
                    // a successful one.
                    bDecrypt = MODELS_Decrypt.mDecrypt();
                }
                catch (Exception ex)
                {
                    Common.WriteTrapMessage(ex.ToString());
                    bDecrypt = false;
                }
                if (!bDecrypt)
                {
                    // This flag also keeps the easy menu from opening below.
                    flgMainDecryptErr = true;
                    opForm.Hide();
                    Common.dispWarning(Properties.Resources.WarnMsg_FailedToDecrypt);
                }
                else
                {
                    // アドインの適用
                    InstallAddins();
                }
            }
            finally
            {
                // The splash is closed and released on every path, including an exception from the
                // add-in step.
                opForm.Close();
                opForm.Dispose();
                opForm = null;
            }
            // the trace settings it reads lie in the model data, extracted above
            GetConnectInfo();

            // かんたんメニュー
            if (!flgMainDecryptErr && EasyMenuFormSettings.Default.EasyMenu_Flg)
            {
                // The easy menu opens at start only when decryption succeeded and its setting asks
                // for it.
                EasyMenuForm_Making();
            }
        }

        /// <summary>
        /// 登録済みのアドイン（Documents/…/Add-IN/AddinSetting.xml）のうち有効なものを一時 MODELS に結合する
        /// </summary>
        private void InstallAddins()
        {
            try
            {
                string settingFile = Common.GetUserAppDir(Path.Combine(Common.MyAddinDir, Common.MyAddinSettingFile));
                // A non-zero result from reading the setting file installs no add-ins.
                if (MODELS_Data.FromFile(settingFile) != 0)
                {
                    return;
                }
                IReadOnlyList<ModelsInfo> list = MODELS_Data.GetList();
                for (int i = 0; i < list.Count; i++)
                {
                    ModelsInfo info = list[i];
                    // Only entries with the Enable bit and a path are tried. A missing file or a
                    // failed install adds IsError and keeps the other bits.
                    if ((info.State & AddINState.Enable) != AddINState.Enable || string.IsNullOrEmpty(info.Path))
                    {
                        continue;
                    }
                    if (!File.Exists(info.Path))
                    {
                        MODELS_Data.SetState(i, info.State | AddINState.IsError);
                        continue;
                    }
                    MODELS_AddIN addin = new MODELS_AddIN();
                    // Each add-in is merged into the temporary folder given by
                    // Common.getTmpDirPath.
                    enAddIN_Result result = addin.InstallAddIn(info.Path, Common.getTmpDirPath());
                    if (result != enAddIN_Result.SUCCESS)
                    {
                        MODELS_Data.SetState(i, info.State | AddINState.IsError);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so the remaining add-ins are skipped; it is only
                // logged.
                Common.WriteTrapMessage(ex.ToString());
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timers stop and the check thread ends before the settings are saved.
            timerOnline.Stop();
            timerAlarm.Stop();
            StopConnectionCheckThread();
            try
            {
                MainSetting.Default.Save();
                EasyMenuFormSettings.Default.Save();
            }
            catch (Exception ex)
            {
                // A failed save is logged without a message.
                Common.WriteTrapMessage(ex.ToString());
            }
        }

        /// <summary>
        /// かんたんメニューを開く（既に開いていれば前面へ）
        /// </summary>
        private void EasyMenuForm_Making()
        {
            // There is a single easy menu; an open one is brought forward instead.
            foreach (Form child in MdiChildren)
            {
                if (child is EasyMenuForm && !child.IsDisposed)
                {
                    child.Activate();
                    return;
                }
            }
            EasyMenuForm form = new EasyMenuForm();
            form.MdiParent = this;
            form.Show();
        }

        #endregion
    }
}
