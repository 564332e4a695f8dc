/*
 * Sends the main window's menu, toolbar, drag-and-drop, timer and background-worker events on to
 * helpers of this form or to the active MDI child. Most handlers check which kind of child is
 * active (function-code sheet, real-time trace window, customizable-logic editor), cast
 * ActiveMdiChild to it and call that child's own command; with no suitable child active they do
 * nothing. Menu items and toolbar buttons with the same job share one helper or handler, so both
 * behave the same. Several commands refuse to run while IsChildTracing reports true. Those that
 * talk to the drive or open the connection dialog pause the periodic connection check with
 * StopConnectionCheck and restart it in a finally block. The background worker reads connection
 * data under m_connectionCheckLock and refreshes the online label when it finishes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using ALRIRIO.Class;
using ALRIRIO.FormSource.MainForm.Dialog;
using ALRIRIO.FormSource.MainForm.SettingFile;
using ALRIRIO.FormSource.ConnectionForm;

namespace ALRIRIO
{
    /// <summary>
    /// MainForm: the menu, toolbar and form event handlers the Designer wires up. Each hands the
    /// command on to the active child window or opens the window it names.
    /// </summary>
    public partial class MainForm : Form
    {
        #region ファイル

        /// <summary>
        /// A new sheet is refused in two cases, each with its own warning: while a child window is
        /// tracing, and when IsFuncFormCanOpen reports false. Only after both checks pass is
        /// FuncCodeForm_MakingNew called.
        /// </summary>
        private void New_ToolStripButton_Click(object sender, EventArgs e)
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
            FuncCodeForm_MakingNew(false);
        }

        /// <summary>
        /// The open-file dialog and everything after it are left to OpenFileWithDialog; the false
        /// flag is passed on unchanged.
        /// </summary>
        private void Open_ToolStripButton_Click(object sender, EventArgs e)
        {
            OpenFileWithDialog(false);
        }

        /// <summary>
        /// The menu item and the toolbar button both go through SaveActiveChild, so they save in
        /// the same way.
        /// </summary>
        private void Save_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveActiveChild();
        }

        private void Save_ToolStripButton_Click(object sender, EventArgs e)
        {
            SaveActiveChild();
        }

        /// <summary>
        /// 上書き保存（保存先が未定ならば名前を付けて保存）
        /// </summary>
        private void SaveActiveChild()
        {
            // The child kinds are checked in order (function-code sheet, trace window,
            // customizable-logic editor) and only the first match is saved; with none of them
            // active nothing happens.
            if (IsActive_FuncCodeForm())
            {
                FuncCodeForm form = (FuncCodeForm)ActiveMdiChild;
                // If Validate fails, the save stops before any file is touched, so values that do
                // not pass validation are never written.
                if (!form.Validate(false))
                {
                    return;
                }
                // A sheet with no path yet goes to Save As, which asks for one. The return stops
                // the overwrite below from running with an empty path.
                if (string.IsNullOrEmpty(form.SaveFilePath))
                {
                    SaveAsToolStripMenuItem_Click(this, EventArgs.Empty);
                    return;
                }
                // IsSaveFile is cleared and the path is added to the recent-file list only when
                // OverwriteSaveFuncCode returns true. On failure both stay as they were.
                if (form.OverwriteSaveFuncCode(form.SaveFilePath))
                {
                    form.IsSaveFile = false;
                    LatestFileSet(form.SaveFilePath);
                }
                return;
            }
            // A trace window is saved through its own TraceSaveOverWrite, so any choice of path is
            // made inside that form.
            if (IsActive_RealTimeTrace())
            {
                ((RealTimeTraceForm)ActiveMdiChild).TraceSaveOverWrite();
                return;
            }
            if (IsActive_CustomizableLogicForm())
            {
                // GetActivateCustomizableLogicForm is used here without a null check; it relies on
                // IsActive_CustomizableLogicForm having just returned true.
                GetActivateCustomizableLogicForm().Save();
            }
        }

        private void Print_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintActiveChild(false);
        }

        private void Print_ToolStripButton_Click(object sender, EventArgs e)
        {
            PrintActiveChild(false);
        }

        private void PrintPreview_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintActiveChild(true);
        }

        private void PrintPreview_ToolStripButton_Click(object sender, EventArgs e)
        {
            PrintActiveChild(true);
        }

        /// <summary>
        /// Sends print (bPreview false) or print preview (bPreview true) to whichever supported
        /// child is active. Every child kind gets the same shared _pageSettings and
        /// _printerSettings, so a page setup chosen once applies to all of them. With no supported
        /// child active, nothing is printed.
        /// </summary>
        private void PrintActiveChild(bool bPreview)
        {
            if (IsActive_FuncCodeForm())
            {
                FuncCodeForm form = (FuncCodeForm)ActiveMdiChild;
                if (bPreview)
                {
                    form.PrintPreview(_pageSettings, _printerSettings);
                }
                else
                {
                    form.Print(_pageSettings, _printerSettings);
                }
            }
            else if (IsActive_RealTimeTrace())
            {
                RealTimeTraceForm form = (RealTimeTraceForm)ActiveMdiChild;
                if (bPreview)
                {
                    form.PrintPreview(_pageSettings, _printerSettings);
                }
                else
                {
                    form.Print(_pageSettings, _printerSettings);
                }
            }
            else if (IsActive_CustomizableLogicForm())
            {
                CustomizableLogicForm form = GetActivateCustomizableLogicForm();
                if (bPreview)
                {
                    form.PrintPreview(_pageSettings, _printerSettings);
                }
                else
                {
                    form.Print(_pageSettings, _printerSettings);
                }
            }
        }

        /// <summary>
        /// Only the customizable-logic editor can print symbols; with any other child active, both
        /// symbol items do nothing.
        /// </summary>
        private void PrintSymbol_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsActive_CustomizableLogicForm())
            {
                GetActivateCustomizableLogicForm().PrintSymbol(_pageSettings, _printerSettings);
            }
        }

        private void PrintSymbolPreview_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsActive_CustomizableLogicForm())
            {
                GetActivateCustomizableLogicForm().PrintSymbolPreview(_pageSettings, _printerSettings);
            }
        }

        /// <summary>
        /// The dialog opens on the shared settings, and its results go back into the fields only on
        /// OK. The using block disposes the dialog in every case.
        /// </summary>
        private void PageSetup_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (PageSetupDialog dlg = new PageSetupDialog())
            {
                dlg.PageSettings = _pageSettings;
                dlg.PrinterSettings = _printerSettings;
                // EnableMetric makes the dialog convert margins between millimetres and hundredths
                // of an inch for display.
                dlg.EnableMetric = true;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _pageSettings = dlg.PageSettings;
                    _printerSettings = dlg.PrinterSettings;
                }
            }
        }

        /// <summary>
        /// Each of the six recent-file handlers passes its own menu item to OpenLatestFile, so one
        /// helper serves every entry.
        /// </summary>
        private void toolStripMenuItem_LatestFile1_Click(object sender, EventArgs e)
        {
            OpenLatestFile(LatestFile1_toolStripMenuItem);
        }

        private void toolStripMenuItem_LatestFile2_Click(object sender, EventArgs e)
        {
            OpenLatestFile(LatestFile2_toolStripMenuItem);
        }

        private void toolStripMenuItem_LatestFile3_Click(object sender, EventArgs e)
        {
            OpenLatestFile(LatestFile3_toolStripMenuItem);
        }

        private void toolStripMenuItem_LatestFile4_Click(object sender, EventArgs e)
        {
            OpenLatestFile(LatestFile4_toolStripMenuItem);
        }

        private void toolStripMenuItem_LatestFile5_Click(object sender, EventArgs e)
        {
            OpenLatestFile(LatestFile5_toolStripMenuItem);
        }

        private void toolStripMenuItem_LatestFile6_Click(object sender, EventArgs e)
        {
            OpenLatestFile(LatestFile6_toolStripMenuItem);
        }

        /// <summary>
        /// The Exit button reuses the Exit menu handler, so both close the application in the same
        /// way.
        /// </summary>
        private void Exit_ToolStripButton_Click(object sender, EventArgs e)
        {
            ExitToolsStripMenuItem_Click(sender, e);
        }

        #endregion

        #region メニュー（各機能）

        /// <summary>
        /// Real-time, historical and trace-back windows are all RealTimeTraceForm instances. Only
        /// the TRACE_MODE passed in tells them apart: RTM here, HIM for historical and TBM for
        /// trace-back.
        /// </summary>
        private void RealTime_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RealTimeTraceForm_Making("", RealTimeTraceForm.TRACE_MODE.RTM);
        }

        private void RealTime_ToolStripButton_Click(object sender, EventArgs e)
        {
            RealTimeTraceForm_Making("", RealTimeTraceForm.TRACE_MODE.RTM);
        }

        private void Historical_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RealTimeTraceForm_Making("", RealTimeTraceForm.TRACE_MODE.HIM);
        }

        private void Historical_ToolStripButton_Click(object sender, EventArgs e)
        {
            RealTimeTraceForm_Making("", RealTimeTraceForm.TRACE_MODE.HIM);
        }

        private void TraceBack_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RealTimeTraceForm_Making("", RealTimeTraceForm.TRACE_MODE.TBM);
        }

        private void TraceBack_ToolStripButton_Click(object sender, EventArgs e)
        {
            RealTimeTraceForm_Making("", RealTimeTraceForm.TRACE_MODE.TBM);
        }

        /// <summary>
        /// The drive-monitor menu item and its toolbar button both open the monitor through
        /// DriveMonitorForm_Making.
        /// </summary>
        private void DrivingMonitor_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DriveMonitorForm_Making();
        }

        private void OprMonitor_ToolStripButton_Click(object sender, EventArgs e)
        {
            DriveMonitorForm_Making();
        }

        private void CustomizedLogic_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm_Making();
        }

        private void CustomizedLogic_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm_Making();
        }

        /// <summary>
        /// マルチモニタ: there is no separate form; like the easy-menu tile it opens the
        /// customizable-logic editor.
        /// </summary>
        private void MultiMonitor_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm_Making();
        }

        private void MultiMonitor_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm_Making();
        }

        /// <summary>
        /// The schedule window is opened through ScheduleForm_Making.
        /// </summary>
        private void Schedule_ToolStripButton_Click(object sender, EventArgs e)
        {
            ScheduleForm_Making();
        }

        /// <summary>
        /// 試運転: the item only opens its submenu (drive panel, terminal panel), whose items
        /// switch the panels.
        /// </summary>
        private void TrialRun_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Trial-run panels are switched through TrialRunGlobal.switchControlVisible. The toolbar
        /// test-run button below picks the same drive panel as this menu item.
        /// </summary>
        private void TrialRun_Drive_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TrialRunGlobal.switchControlVisible(TrialRunDef.Control.MainControl);
        }

        private void TrialRun_Terminal_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TrialRunGlobal.switchControlVisible(TrialRunDef.Control.TerminalControl);
        }

        private void TestOpr_ToolStripButton_Click(object sender, EventArgs e)
        {
            TrialRunGlobal.switchControlVisible(TrialRunDef.Control.MainControl);
        }

        /// <summary>
        /// Unlocking function-code protection is handed to the active sheet; with any other child
        /// active, the item does nothing.
        /// </summary>
        private void FuncSafe_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsActive_FuncCodeForm())
            {
                ((FuncCodeForm)ActiveMdiChild).FuncSafeUnlock();
            }
        }

        /// <summary>
        /// The toolbar function-code button reuses the menu item's handler, so both take the same
        /// path.
        /// </summary>
        private void FuncCode_ToolStripButton_Click(object sender, EventArgs e)
        {
            FuncCodeSet_ToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// The easy-menu window is opened through EasyMenuForm_Making.
        /// </summary>
        private void EasyMenu_ToolStripButton_Click(object sender, EventArgs e)
        {
            EasyMenuForm_Making();
        }

        /// <summary>
        /// オプション: the add-in manager; the edited list is saved to the add-in settings file.
        /// </summary>
        private void Option_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The settings path joins the add-in folder and file names and then passes through
            // GetUserAppDir.
            string settingFile = Common.GetUserAppDir(Path.Combine(Common.MyAddinDir, Common.MyAddinSettingFile));
            // The file is loaded into MODELS_Data before the list is read, so the dialog starts
            // from what is stored.
            MODELS_Data.FromFile(settingFile);
            // The dialog gets a new List built from GetList, so its edits go into that list.
            // Cancelling leaves the loaded data and the file as they were.
            List<ModelsInfo> list = new List<ModelsInfo>(MODELS_Data.GetList());
            using (Dialog_AddinParam dlg = new Dialog_AddinParam(list))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The folder is created when it is missing, so the first save can be written
                    // even before the add-in folder exists.
                    string dir = Path.GetDirectoryName(settingFile);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    // The list returned by the dialog is written to the settings file only after
                    // OK.
                    MODELS_Data.ToFile(settingFile, dlg.GetList());
                }
            }
        }

        #endregion

        #region 設定

        /// <summary>
        /// The communication settings are opened through openCommunicationDialog.
        /// </summary>
        private void ComSet_ToolStripButton_Click(object sender, EventArgs e)
        {
            openCommunicationDialog();
        }

        /// <summary>
        /// The menu connection item and the toolbar button open the dialog without searching; the
        /// search menu item and the retrieval button pass true.
        /// </summary>
        private void MenuConnect_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            openConnectionDialog(false);
        }

        private void ConnectSet_ToolStripButton_Click(object sender, EventArgs e)
        {
            openConnectionDialog(false);
        }

        private void ConnSearch_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openConnectionDialog(true);
        }

        /// <summary>
        /// 接続設定画面を開く（bSearch: 接続機器を検索して状態と機種を表示する）
        /// </summary>
        private void openConnectionDialog(bool bSearch)
        {
            // The tracing check comes before StopConnectionCheck, so a refusal leaves the periodic
            // check running untouched.
            if (IsChildTracing())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                return;
            }

            // The connection check is paused while the modal dialog is open. The using block
            // disposes the dialog first, then finally restarts the check, even if building or
            // showing the dialog throws.
            StopConnectionCheck();
            try
            {
                using (ConnectionForm dlg = new ConnectionForm(bSearch))
                {
                    dlg.ShowDialog(this);
                }
            }
            finally
            {
                StartConnectionCheck();
            }
        }

        /// <summary>
        /// 接続機器の検索 (tool bar): as Settings > Search Connected Drives
        /// </summary>
        private void ConnectedRetrieval_ToolStripButton_Click(object sender, EventArgs e)
        {
            openConnectionDialog(true);
        }

        /// <summary>
        /// オンライン確認の切替
        /// </summary>
        private void ConnectedCheck_ToolStripButton_Click(object sender, EventArgs e)
        {
            // Flips the flag held by DLL_API and then reads it back for the button, so the button
            // shows the value actually stored. Both status labels are refreshed at once instead of
            // waiting for their timers.
            DLL_API.setCheck(!DLL_API.getCheck());
            ConnectedCheck_ToolStripButton.Checked = DLL_API.getCheck();
            UpdateOnlineStatusLabel();
            UpdateAlarmStatusLabel();
        }

        private void Language_ToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            // Any language value other than "ja" marks English as checked, so exactly one of the
            // two items is checked at any time.
            Japanese_ToolStripMenuItem.Checked = (MainSetting.Default.SelectLanguage == "ja");
            English_ToolStripMenuItem.Checked = (MainSetting.Default.SelectLanguage != "ja");
        }

        private void English_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Japanese_ToolStripMenuItem.Checked = false;
            English_ToolStripMenuItem.Checked = true;
            // Only the selection is saved; the active language switches at the next start.
            MainSetting.Default.SelectLanguage = "us";
            Common.dispWarning(Properties.Resources.WarnMsg_ChangeLangOrRegion);
        }

        /// <summary>
        /// 地域メニュー: lists the installed regions with the current one checked; a choice is
        /// saved and takes effect at the next start.
        /// </summary>
        private void RegionSpec_ToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            // The submenu is rebuilt each time it opens, and clearing first keeps one item per
            // installed region however often it opens. Only an item whose text equals
            // RegionSpecText is checked, so if no region matches, none is.
            RegionSpec_ToolStripMenuItem.DropDownItems.Clear();
            foreach (string region in API.GetInstallRegionList())
            {
                ToolStripMenuItem item = new ToolStripMenuItem(region);
                item.Checked = (region == MainSetting.Default.RegionSpecText);
                item.Click += RegionSpecItem_Click;
                RegionSpec_ToolStripMenuItem.DropDownItems.Add(item);
            }
        }

        private void RegionSpecItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // A sender that is not a menu item, or the region already chosen, returns without
            // saving or warning. Check marks are not changed here; they follow the stored value
            // the next time the submenu is rebuilt.
            if (item == null || item.Text == MainSetting.Default.RegionSpecText)
            {
                return;
            }
            MainSetting.Default.RegionSpecText = item.Text;
            Common.dispWarning(Properties.Resources.WarnMsg_ChangeLangOrRegion);
        }

        /// <summary>
        /// 日時設定: sends this computer's date and time to the target inverter.
        /// </summary>
        private void DateTime_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The date cannot be sent while a child window is tracing.
            if (IsChildTracing())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                return;
            }

            // ret is set inside try. If SetInverterDateTime throws, finally still restarts the
            // connection check, and the exception leaves the method before ret is read.
            int ret;
            StopConnectionCheck();
            try
            {
                // The target station comes from PrdAdaptor.ReadKyoku, and DateTime.Now supplies
                // this computer's local time.
                ret = API.SetInverterDateTime(PrdAdaptor.ReadKyoku(), DateTime.Now);
            }
            finally
            {
                StartConnectionCheck();
            }
            // 0 means success. Every other return value gets the same not-connected warning,
            // whatever the code.
            if (ret == 0)
            {
                Common.dispInfoOK(Properties.Resources.InfoMsg_Send_DateTime_OK);
            }
            else
            {
                Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV);
            }
        }

        #endregion

        #region 編集

        /// <summary>
        /// The function-code-only edit items are recomputed each time the menu opens, so they are
        /// enabled exactly when a function-code sheet is the active child.
        /// </summary>
        private void Edit_ToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            bool bFunc = IsActive_FuncCodeForm();
            Returns_ToolStripMenuItem.Enabled = bFunc;
            InitialValue_ToolStripMenuItem.Enabled = bFunc;
            Retrieval_ToolStripMenuItem.Enabled = bFunc;
            Export_ToolStripMenuItem.Enabled = bFunc;
            Exist_ToolStripMenuItem.Enabled = bFunc;
        }

        /// <summary>
        /// Undo goes to the active sheet's grid; with any other child active, nothing happens.
        /// </summary>
        private void ToolStripMenuItem_Returns_Click(object sender, EventArgs e)
        {
            if (IsActive_FuncCodeForm())
            {
                ((FuncCodeForm)ActiveMdiChild).LET_DataGridView_Undo();
            }
        }

        /// <summary>
        /// Setting factory values goes to the active sheet; other children ignore the item.
        /// </summary>
        private void ToolStripMenuItem_InitialValue_Click(object sender, EventArgs e)
        {
            if (IsActive_FuncCodeForm())
            {
                ((FuncCodeForm)ActiveMdiChild).LET_SetFactoryValue();
            }
        }

        /// <summary>
        /// 検索: asks for the text and shows the matching codes in the sheet's search node.
        /// </summary>
        private void ToolStripMenuItem_Retrieval_Click(object sender, EventArgs e)
        {
            if (!IsActive_FuncCodeForm())
            {
                return;
            }
            // The prompt is the menu text with its & access-key markers removed (for example
            // "&Search" becomes "Search"), the caption is this window's title, and -1,-1 lets the
            // box centre itself. Cancel returns an empty string, so no search runs.
            string text = Microsoft.VisualBasic.Interaction.InputBox(Retrieval_ToolStripMenuItem.Text.Replace("&", ""), Text, "", -1, -1);
            if (!string.IsNullOrEmpty(text))
            {
                ((FuncCodeForm)ActiveMdiChild).SetRetrieval(text);
            }
        }

        /// <summary>
        /// Export from the Edit menu reuses the CSV export handler of the list menu.
        /// </summary>
        private void Export_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CsvExport_ToolStripMenuItem_Click(sender, e);
        }

        private void Exist_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsActive_FuncCodeForm())
            {
                // the sheet's mode can only be set, so the menu check holds the state
                bool bExist = !Exist_ToolStripMenuItem.Checked;
                ((FuncCodeForm)ActiveMdiChild).IsExistMode = bExist;
                // The sheet and the menu check get the same value, so the next click turns both
                // the other way.
                Exist_ToolStripMenuItem.Checked = bExist;
            }
        }

        /// <summary>
        /// The three toolbar buttons pass 0, 1 or 2 to ClipboardCommand for cut, copy and paste.
        /// </summary>
        private void Cutout_ToolStripButton_Click(object sender, EventArgs e)
        {
            ClipboardCommand(0);
        }

        private void Copy_ToolStripButton_Click(object sender, EventArgs e)
        {
            ClipboardCommand(1);
        }

        private void Putting_ToolStripButton_Click(object sender, EventArgs e)
        {
            ClipboardCommand(2);
        }

        /// <summary>
        /// 切り取り(0)／コピー(1)／貼り付け(2) on the focused control of the active child.
        /// </summary>
        private void ClipboardCommand(int nCommand)
        {
            // With no active child there is no focused control to act on.
            if (ActiveMdiChild == null)
            {
                return;
            }
            // The child's ActiveControl may be a container, such as a user control or split
            // container. The loop steps down to the innermost focused control, so text boxes
            // nested inside containers are still found.
            Control ctrl = ActiveMdiChild.ActiveControl;
            while (ctrl is ContainerControl && ((ContainerControl)ctrl).ActiveControl != null)
            {
                ctrl = ((ContainerControl)ctrl).ActiveControl;
            }
            TextBoxBase text = ctrl as TextBoxBase;
            // While a grid cell is being edited, its editing control is a text box. Cut, copy and
            // paste then act on that text rather than on the grid.
            if (text == null && ctrl is DataGridView && ((DataGridView)ctrl).EditingControl is TextBoxBase)
            {
                text = (TextBoxBase)((DataGridView)ctrl).EditingControl;
            }
            if (text != null)
            {
                switch (nCommand)
                {
                    // Any command value other than 0 or 1 pastes.
                    case 0: text.Cut(); break;
                    case 1: text.Copy(); break;
                    default: text.Paste(); break;
                }
                return;
            }
            if (IsActive_CustomizableLogicForm())
            {
                // the editor takes them as its Ctrl+X/C/V: on the focused part that takes keys, else on the open page
                ICustomizableLogicKeyInputControl target = ctrl as ICustomizableLogicKeyInputControl;
                // Example: nCommand 1 gives Keys.Control | Keys.C, which is Ctrl+C.
                Keys key = Keys.Control | (nCommand == 0 ? Keys.X : nCommand == 1 ? Keys.C : Keys.V);
                // SendCmdKey takes a Message by ref, so a blank one is made here to satisfy the
                // call.
                Message msg = new Message();
                // The selected page can be null, and then the canvas fallback below is skipped.
                CustomizableLogicTabPage page = CustomizableLogicTabControl.FindIn(GetActivateCustomizableLogicForm()).SelectedCustomizableLogicTabPage;
                // The canvas gets the key only when the focused control does not take keys or
                // returned false for it.
                if ((target == null || !target.SendCmdKey(ref msg, key)) && page != null)
                {
                    page.CanvasControl.SendCmdKey(ref msg, key);
                }
                return;
            }
            // Outside text boxes and the editor, only copy is handled, and only for a focused
            // grid; cut and paste on a grid do nothing. GetClipboardContent returns null when
            // nothing can be copied, and then the clipboard is left as it was.
            DataGridView grid = ctrl as DataGridView;
            if (grid != null && nCommand == 1)
            {
                DataObject data = grid.GetClipboardContent();
                if (data != null)
                {
                    Clipboard.SetDataObject(data);
                }
            }
        }

        #endregion

        #region 表示

        /// <summary>
        /// The menu item and the toolbar button both go through ShowFuncCodeInfo.
        /// </summary>
        private void FuncCodeInfo_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowFuncCodeInfo();
        }

        private void FuncCodeInfo_ToolStripButton_Click(object sender, EventArgs e)
        {
            ShowFuncCodeInfo();
        }

        /// <summary>
        /// 機能コード情報: the information dialog of the current code of the active sheet.
        /// </summary>
        private void ShowFuncCodeInfo()
        {
            if (IsActive_FuncCodeForm())
            {
                ((FuncCodeForm)ActiveMdiChild).NewFuncInfoDialog(false);
            }
        }

        /// <summary>
        /// Font settings go to the sheet's grid or to the editor's FontSetting, depending on the
        /// active child; other children ignore the item.
        /// </summary>
        private void FuncCodeFont_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsActive_FuncCodeForm())
            {
                ((FuncCodeForm)ActiveMdiChild).LET_DataGridView_SetFontSize();
            }
            else if (IsActive_CustomizableLogicForm())
            {
                GetActivateCustomizableLogicForm().FontSetting();
            }
        }

        /// <summary>
        /// Recomputed each time the menu opens: import needs a function-code sheet, while export
        /// also works for the customizable-logic editor.
        /// </summary>
        private void ListEdit_ToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            bool bFunc = IsActive_FuncCodeForm();
            CsvImport_ToolStripMenuItem.Enabled = bFunc;
            CsvExport_ToolStripMenuItem.Enabled = bFunc || IsActive_CustomizableLogicForm();
        }

        /// <summary>
        /// Each error-export item needs a function-code sheet that holds that kind of error
        /// information. For any other child, or none, the `as` cast gives null and all three are
        /// disabled.
        /// </summary>
        private void lastErrorToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            FuncCodeForm form = ActiveMdiChild as FuncCodeForm;
            communicationToolStripMenuItem.Enabled = form != null && form.HasCommErrInfo;
            functionCodeImportToolStripMenuItem.Enabled = form != null && form.HasImportErrInfo;
            fileInfomationToolStripMenuItem.Enabled = form != null && form.HasExchangeErrInfo;
        }

        private void communicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FuncCodeForm form = ActiveMdiChild as FuncCodeForm;
            // Only the ERRDLG_CSV_ERROR result shows the failure warning. Any other result, or a
            // non-sheet child, stays silent.
            if (form != null && form.OutputCommErrListToCsv() == (int)FuncCodeForm.ERRDLG_CSV_RESULT.ERRDLG_CSV_ERROR)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FailureExport);
            }
        }

        private void functionCodeImportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FuncCodeForm form = ActiveMdiChild as FuncCodeForm;
            // Same pattern as the communication errors, for import errors.
            if (form != null && form.OutputImportErrListToCsv() == (int)FuncCodeForm.ERRDLG_CSV_RESULT.ERRDLG_CSV_ERROR)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FailureExport);
            }
        }

        private void fileInfomationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FuncCodeForm form = ActiveMdiChild as FuncCodeForm;
            // Same pattern again, for file-exchange errors.
            if (form != null && form.OutputExchangeErrListToCsv() == (int)FuncCodeForm.ERRDLG_CSV_RESULT.ERRDLG_CSV_ERROR)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FailureExport);
            }
        }

        /// <summary>
        /// y97（０点ＳＥＴ）表示: only the menu state is kept here; the sheets read y97 themselves.
        /// </summary>
        private void ToolStripMenuItem_y97_CheckedChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region ヘルプ

        /// <summary>
        /// ヘルプの検索: no help file ships with this program, so the item does nothing.
        /// </summary>
        private void Search_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The About dialog is shown modally over this form and disposed when it closes.
        /// </summary>
        private void About_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Dialog_About dlg = new Dialog_About())
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// The toolbar version button reuses the About handler.
        /// </summary>
        private void Version_ToolStripButton_Click(object sender, EventArgs e)
        {
            About_ToolStripMenuItem_Click(sender, e);
        }

        #endregion

        #region インバータ

        /// <summary>
        /// Reading function codes from the drive is refused while a child window is tracing.
        /// </summary>
        private void FuncCodeRetrieval_ToolStripButton_Click(object sender, EventArgs e)
        {
            if (IsChildTracing())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                return;
            }
            // With no connected inverter there is nothing to read, so the not-connected warning is
            // shown and no sheet is made.
            string[] list = API.GetConnectionInverterList();
            if (list.Length == 0)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV);
                return;
            }
            // A target index outside the list falls back to the first inverter. Example: with 3
            // inverters connected, index 5 or -1 becomes 0, while index 2 is kept.
            int nIndex = API.GetTargetInverterIndex();
            if (nIndex < 0 || nIndex >= list.Length)
            {
                nIndex = 0;
            }
            // CreateFuncCodeFormByInverterRead gets the chosen index and two flags passed on
            // unchanged.
            CreateFuncCodeFormByInverterRead(nIndex, true, false);
        }

        #endregion

        #region カスタマイズロジック ツールバー

        /// <summary>
        /// Does nothing unless an editor is active and its IsToolBoxVisible is true. The tool box
        /// from GetInstance is hidden if it is showing. Otherwise SwitchProject first points it at
        /// the active editor, and then Show(this) makes this form its owner, so it stays above the
        /// main window.
        /// </summary>
        private void CustomizableLogic_ToolBox_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form == null || !form.IsToolBoxVisible)
            {
                return;
            }
            CustomizableLogicToolBox toolBox = CustomizableLogicToolBox.GetInstance();
            if (toolBox == null)
            {
                return;
            }
            if (toolBox.Visible)
            {
                toolBox.Hide();
            }
            else
            {
                toolBox.SwitchProject(form);
                toolBox.Show(this);
            }
        }

        /// <summary>
        /// Toggles the editor's project pane, then ChangeMenu_ActiveChild brings the menu and
        /// toolbar in line with the new state.
        /// </summary>
        private void CustomizableLogic_Tree_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.ProjectWindowVisible = !form.ProjectWindowVisible;
                ChangeMenu_ActiveChild();
            }
        }

        /// <summary>
        /// Same toggle-and-refresh pattern, for the output pane.
        /// </summary>
        private void CustomizableLogic_Output_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.OutputWindowVisible = !form.OutputWindowVisible;
                ChangeMenu_ActiveChild();
            }
        }

        /// <summary>
        /// The search dialog belongs to the active editor; with no editor active, the button does
        /// nothing.
        /// </summary>
        private void CustomizableLogic_Search_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.ShowSearchDialog();
            }
        }

        /// <summary>
        /// Function-code assignment is done by the editor itself.
        /// </summary>
        private void CustomizableLogic_FunctionCode_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.AssignFunctionCode();
            }
        }

        /// <summary>
        /// Step-number assignment is done by the editor itself.
        /// </summary>
        private void CustomizableLogic_StepNo_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.AssignStepNo();
            }
        }

        /// <summary>
        /// The user-function dialog is opened by the editor.
        /// </summary>
        private void CustomizableLogic_UserFunction_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.ShowUserFunctionDialog();
            }
        }

        private void CustomizableLogic_WriteToInverter_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                // The connection check is paused during the write. finally restarts it even if
                // WriteToInverter throws.
                StopConnectionCheck();
                try
                {
                    form.WriteToInverter();
                }
                finally
                {
                    StartConnectionCheck();
                }
            }
        }

        /// <summary>
        /// The write button's look follows its Enabled state by itself; nothing more is done here.
        /// </summary>
        private void CustomizableLogic_WriteToInverter_ToolStripButton_EnabledChanged(object sender, EventArgs e)
        {
        }

        private void CustomizableLogic_Compare_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                // Compare talks to the drive as well, so it gets the same pause and finally
                // restart as the write.
                StopConnectionCheck();
                try
                {
                    form.Compare();
                }
                finally
                {
                    StartConnectionCheck();
                }
            }
        }

        /// <summary>
        /// The editor starts or stops monitoring on its own; this form keeps no monitor state.
        /// </summary>
        private void CustomizableLogic_Monitor_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.StartStopMonitor();
            }
        }

        /// <summary>
        /// The trace-monitor file is saved by the editor.
        /// </summary>
        private void CustomizableLogic_TraceMonitor_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.SaveTraceMonitorFile();
            }
        }

        private void CustomizableLogic_U00StartStop_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form == null)
            {
                return;
            }
            // The dialog starts from the station chosen last time. Its selection is stored back
            // into CustomizableLogicStartStopKyoku before disposal, so the next opening starts
            // from that station.
            using (CustomizableLogicStartStopDialog dialog = new CustomizableLogicStartStopDialog(CustomizableLogicStartStopKyoku))
            {
                dialog.LoadComboBox();
                // StartStop gets false and the editor's current online-operation state.
                dialog.StartStop(false, form.IsOnlineOperation);
                CustomizableLogicStartStopKyoku = dialog.GetSelectedKyoku();
            }
        }

        /// <summary>
        /// After the editor changes its online operation, ChangeMenu_ActiveChild refreshes menus
        /// and buttons to match.
        /// </summary>
        private void CustomizableLogic_OnlineOperation_ToolStripButton_Click(object sender, EventArgs e)
        {
            CustomizableLogicForm form = GetActivateCustomizableLogicForm();
            if (form != null)
            {
                form.OnlineOperation();
                ChangeMenu_ActiveChild();
            }
        }

        #endregion

        #region フォームイベント

        /// <summary>
        /// Menus are first brought in line with the new child. The title is the base title plus the
        /// sheet's FuncCodeName when a function-code sheet has one, otherwise the child's own Text,
        /// and only the base title when no child is active. Example: base "Main" and sheet name "A"
        /// give "Main - A".
        /// </summary>
        private void ParentForm_MdiChildActivate(object sender, EventArgs e)
        {
            ChangeMenu_ActiveChild();
            FuncCodeForm func = ActiveMdiChild as FuncCodeForm;
            if (func != null && !string.IsNullOrEmpty(func.FuncCodeName))
            {
                Text = m_strBaseTitle + " - " + func.FuncCodeName;
            }
            else if (ActiveMdiChild != null)
            {
                Text = m_strBaseTitle + " - " + ActiveMdiChild.Text;
            }
            else
            {
                Text = m_strBaseTitle;
            }
        }

        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted and shown as a copy. Other data gets None, so DragDrop
            // is not raised for it.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            // The `as string[]` cast gives null for unexpected data, which ends the drop.
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files == null)
            {
                return;
            }
            foreach (string file in files)
            {
                // Each path that exists as a file is opened by its extension. Folders and paths
                // that no longer exist are skipped.
                if (File.Exists(file))
                {
                    OpenFileByExtension(file);
                }
            }
        }

        /// <summary>
        /// Each tick of the online timer refreshes the online status label.
        /// </summary>
        private void timerOnline_Tick(object sender, EventArgs e)
        {
            UpdateOnlineStatusLabel();
        }

        /// <summary>
        /// Each tick of the alarm timer refreshes the alarm status label.
        /// </summary>
        private void timerAlarm_Tick(object sender, EventArgs e)
        {
            UpdateAlarmStatusLabel();
        }

        #endregion

        #region FM1 取得（バックグラウンド）

        /// <summary>
        /// FM1 取得: reads the connection table off the UI thread; the result is handed to
        /// RunWorkerCompleted.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // ReportProgress raises ProgressChanged on the UI thread; it throws if the worker's
            // WorkerReportsProgress is not set.
            System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)sender;
            worker.ReportProgress(0);
            // The lock keeps getData from overlapping any other code that locks
            // m_connectionCheckLock. The value read becomes e.Result for RunWorkerCompleted.
            lock (m_connectionCheckLock)
            {
                e.Result = connectData.getData();
            }
            worker.ReportProgress(100);
        }

        /// <summary>
        /// The progress reports at 0 and 100 arrive here but change nothing on screen.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in DoWork arrives as e.Error and is logged through
            // WriteTrapMessage. The online label is refreshed whether or not the work failed.
            if (e.Error != null)
            {
                Common.WriteTrapMessage(e.Error.ToString());
            }
            UpdateOnlineStatusLabel();
        }

        #endregion
    }
}
