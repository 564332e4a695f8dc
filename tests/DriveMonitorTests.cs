/*
 * Drives the program's trial run and drive monitor windows as a user would, inside Ui.RunProgram,
 * and keeps what each step showed in locals so the asserts run after the program has ended. Each
 * test first starts Ui.Watchdog with the shared unanswered list, so a modal window nobody answered
 * is cancelled and noted, and each test ends by asserting that list is empty. OpenMonitor,
 * ShowTab, Rows and Row read the monitor's grids as pipe-joined texts that the tests poll with
 * Ui.WaitUntil or Ui.WaitFor. A message box or file dialog is answered only if its answer is
 * queued with Ui.AnswerMessageBox or Ui.AnswerFileDialog before the click that opens it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.FormSource.DriveMonitor;
using ALRIRIO.FormSource.DriveMonitor.Dialog;
using Xunit;
using Res = ALRIRIO.Properties.Resources;

namespace ALRIRIO.Tests
{
    /// <summary>Trial run and drive monitor against the simulated drive.</summary>
    public class DriveMonitorTests
    {
        /// <summary>
        /// Filled by Ui.Watchdog with the type, title and text of each modal window it had to
        /// cancel; xUnit makes a new instance for each test, so every test starts with it empty.
        /// </summary>
        private readonly List<string> unanswered = new List<string>();

        /// <summary>
        /// Calls the protected OnClick through reflection; Invoke dispatches virtually, so the
        /// control's own override runs, and a CheckBox with AutoCheck flips its Checked state as it
        /// would under the mouse.
        /// </summary>
        private static void UserClick(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// The toolbar button opens the monitor as an MDI child; Ui.Child takes the first one that
        /// is not disposed.
        /// </summary>
        private static DriveMonitorForm OpenMonitor(MainForm main, string tab)
        {
            Ui.ClickItem(main, "OprMonitor_ToolStripButton");
            DriveMonitorForm form = Ui.Child<DriveMonitorForm>(main);
            // the monitor has read the drive's model and set up its tabs
            TextBox state = Ui.Find<TextBox>(form, "textbox_Connecting");
            // The tabs' grids are only set up once the monitor has read the drive's model, so
            // reading them before this text appears would see empty or partial rows.
            Ui.WaitUntil(() => state.Text == Res.Str_InverterStatusConnect);
            ShowTab(form, tab);
            return form;
        }

        private static void ShowTab(DriveMonitorForm form, string tab)
        {
            TabControl tabs = Ui.Find<TabControl>(form, "tabControl");
            // Selects the page by its Designer name, which TabPages uses as the key.
            tabs.SelectedTab = tabs.TabPages[tab];
        }

        /// <summary>The rows of a grid as "cell|cell|..." texts.</summary>
        private static string[] Rows(Form form, string grid)
        {
            // A null cell becomes "", so a row of two blank cells reads "|" and a row with cells
            // "Output frequency" and "30.00" reads "Output frequency|30.00".
            return Ui.Find<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => (c.Value ?? "").ToString()))).ToArray();
        }

        private static string Row(Form form, string grid, string startsWith)
        {
            // Returns "" rather than null when no row matches, so polled conditions such as
            // Contains or EndsWith stay false instead of throwing while the grid fills.
            return Rows(form, grid).FirstOrDefault(r => r.StartsWith(startsWith)) ?? "";
        }

        [Fact]
        public void TrialRunFwdAtEnteredFrequencyRunsTheDrive_MonitorShowsIt_StopBringsItTo0()
        {
            // Collects the text of each answered message box in order; texts[0] is the range
            // warning from the 80 Hz attempt.
            var texts = new List<string>();
            string running = null, ioFwd = null, ioY1 = null, stopped = null, ioFwdStopped = null, ioY1Stopped = null;
            bool fwdChecked = false;
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                var (trial, upDown, send) = OpenTrialRun(main);

                // beyond the maximum: the code's range warning, nothing written
                upDown.Value = 80m;
                // Queued before the click because the warning is modal: PerformClick does not
                // return until the box is answered.
                Ui.AnswerMessageBox(texts);
                send.PerformClick();

                upDown.Value = 30m;
                send.PerformClick();
                UserClick(Ui.Find<CheckBox>(trial, "checkBox_Fwd"));

                DriveMonitorForm monitor = OpenMonitor(main, "tabPage_OperationMonitor");
                // The drive ramps up, so the output frequency reaches 30.00 only after some time.
                Ui.WaitUntil(() => Row(monitor, "operationGridView", "Output frequency").Contains("30.00"));
                running = Row(monitor, "operationGridView", "Output frequency");

                fwdChecked = Ui.Find<CheckBox>(trial, "checkBox_Fwd").Checked;
                ShowTab(monitor, "tabPage_IOMonitor");
                // the I/O tab shows the running drive: FWD and Y1 (running) closed
                Ui.WaitUntil(() => Row(monitor, "inputDataGridView", "FWD").EndsWith("|Close") && Row(monitor, "outputDataGridView", "Y1").EndsWith("|Close"));
                ioFwd = Row(monitor, "inputDataGridView", "FWD");
                ioY1 = Row(monitor, "outputDataGridView", "Y1");

                UserClick(Ui.Find<CheckBox>(trial, "checkBox_Stp"));
                // Waits up to 20 seconds until both rows differ from their running texts, the
                // drive needing time to decelerate.
                Ui.WaitUntil(() => Row(monitor, "inputDataGridView", "FWD") != ioFwd && Row(monitor, "outputDataGridView", "Y1") != ioY1, 20000);
                ioFwdStopped = Row(monitor, "inputDataGridView", "FWD");
                ioY1Stopped = Row(monitor, "outputDataGridView", "Y1");
                ShowTab(monitor, "tabPage_OperationMonitor");
                // The pipe makes the match start at a cell: "|30.00" or "|10.00" do not contain
                // "|0.00", so only a value of exactly 0.00 (or one starting with it) passes.
                Ui.WaitUntil(() => Row(monitor, "operationGridView", "Output frequency").Contains("|0.00"), 20000);
                stopped = Row(monitor, "operationGridView", "Output frequency");

                // Clicking the trial run button a second time asks for confirmation; this answers
                // it with OK.
                Ui.AnswerMessageBox(texts, DialogResult.OK);   // quit the trial run
                Ui.ClickItem(main, "TestOpr_ToolStripButton");
            });

            Assert.Empty(unanswered);
            // The first box answered was the range warning; the box quitting the trial run follows
            // it in texts.
            Assert.Equal(Res.WarnMsg_TrialRun_FrequencyRangeover, texts[0]);
            Assert.True(fwdChecked);
            Assert.Contains("30.00", running);
            Assert.Contains("|0.00", stopped);
            Assert.NotEqual(ioFwd, ioFwdStopped);
            Assert.NotEqual(ioY1, ioY1Stopped);
        }

        /// <summary>The tool bar's trial run, once its frequency command takes input (Model A: up to 60 Hz).</summary>
        private static (TrialRunMainControl, FrequencyInstructionUpDown, Button) OpenTrialRun(MainForm main)
        {
            // Opens the trial run, whose main control is then reachable through
            // TrialRunGlobal.MainControlRef.
            Ui.ClickItem(main, "TestOpr_ToolStripButton");
            TrialRunMainControl trial = TrialRunGlobal.MainControlRef;
            var upDown = Ui.Find<FrequencyInstructionUpDown>(trial, "upDown_FrequencyInstruction");
            Button send = Ui.Find<Button>(trial, "button_FrequencyInstruction");
            // The up-down's maximum is 60 and the send button enabled only once the trial run has
            // read the drive, so setting a value before this could be clamped or go nowhere.
            Ui.WaitUntil(() => upDown.UpDownMaximum == 60m && send.Enabled);
            return (trial, upDown, send);
        }

        /// <summary>The operation tab's "Command in use" shows the frequency command the drive runs at, in Hz.</summary>
        [Fact]
        public void OperationTabShowsCommandInUseInHz()
        {
            var texts = new List<string>();
            var shown = new List<string>();
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                var (trial, upDown, send) = OpenTrialRun(main);
                upDown.Value = 25m;
                send.PerformClick();
                UserClick(Ui.Find<CheckBox>(trial, "checkBox_Fwd"));

                DriveMonitorForm monitor = OpenMonitor(main, "tabPage_OperationMonitor");
                // Takes the last cell of the named row; with no such row Row gives "", Split gives
                // one empty string and the value is "".
                Func<string, string> value = item => Row(monitor, "operationGridView", item).Split('|').Last();
                foreach (decimal hz in new[] { 25m, 40m })
                {
                    upDown.Value = hz;
                    send.PerformClick();
                    // Invariant culture so that 25m formats as "25.00" whatever the machine's
                    // decimal separator.
                    string command = hz.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                    // WaitFor returns false on timeout instead of failing, so a missed value shows
                    // up in the comparison at the end with both values in it.
                    Ui.WaitFor(() => value("Frequency command") == command && value("Command in use") == command);
                    shown.Add(value("Frequency command") + " " + value("Command in use"));
                }
                // stopped before the next test uses the drive
                UserClick(Ui.Find<CheckBox>(trial, "checkBox_Stp"));
                // The drive must be at 0.00 before quitting, since the next test uses the same
                // drive.
                Ui.WaitUntil(() => value("Output frequency") == "0.00");

                Ui.AnswerMessageBox(texts, DialogResult.OK);   // quit the trial run
                Ui.ClickItem(main, "TestOpr_ToolStripButton");
            });

            Assert.Empty(unanswered);
            Assert.Equal(new[] { "25.00 25.00", "40.00 40.00" }, shown);
        }

        /// <summary>
        /// A trip shows in the alarm tab (history and latest alarm); reset ends the active alarm (the
        /// status bar's alarm) and keeps the history; history clear empties the list.
        /// </summary>
        [Fact]
        public void AfterATripTheAlarmTabShowsItsHistory_ResetClearsTheAlarm_HistoryClearEmptiesTheList()
        {
            var texts = new List<string>();
            string[] tripped = null, afterReset = null, afterClear = null;
            string latestTripped = null, latestCleared = null, barTripped = null, barReset = null;
            string monitorIni = null, settings = null;
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                // the model's alarm display settings end in a row left blank (no Code, no Item): it is skipped
                monitorIni = Directory.GetFiles(Common.getTmpDirPath(), "MONITOR_en-US.ini", SearchOption.AllDirectories).Single();
                settings = File.ReadAllText(monitorIni);
                // The search text uses a bare "\n", so it matches only if the file is written with
                // "\n" line endings; raising RowNumber from 1 to 2 makes the program read the
                // blank row too.
                Assert.Contains("[AlarmDisp]\nRowNumber=1", settings);
                File.WriteAllText(monitorIni, settings.Replace("[AlarmDisp]\nRowNumber=1", "[AlarmDisp]\nRowNumber=2"));
                // The status bar's alarm label is read as an object and its Text through
                // reflection, so its type is not assumed here.
                object alarmLabel = Ui.Field<object>(main, "label_AlarmStatus");
                Func<string> bar = () => (string)alarmLabel.GetType().GetProperty("Text").GetValue(alarmLabel, null);
                DriveMonitorForm monitor = OpenMonitor(main, "tabPage_AlarmMonitor");
                TextBox latest = Ui.Find<TextBox>(monitor, "textBox_AlarmStatus");
                Func<string[]> log = () => Rows(monitor, "dataGridView_AlarmLog");
                // Drive0_Trip=1 is set in drives.ini for the body and the file put back
                // afterwards.
                Ui.WithDrivesIni(new Dictionary<string, string> { { "Drive0_Trip", "1" } }, () =>
                {
                    // Waits until the log has rows, the first names OC1, no row ends in "|" (every
                    // shown row has its value filled) and the status bar reports an alarm.
                    Ui.WaitUntil(() => log().Length > 0 && log()[0].Contains("OC1") && log().All(r => !r.EndsWith("|")) && bar() == Res.Str_StatusAlarmExist);
                    tripped = log();
                    latestTripped = latest.Text;
                    barTripped = bar();

                    // Reset shows an information box, queued here before the click; the history
                    // clear below does the same.
                    Ui.AnswerMessageBox(texts, DialogResult.OK);
                    Ui.Find<Button>(monitor, "button_ResetAlarm").PerformClick();
                    Ui.WaitUntil(() => bar() == Res.Str_NoAlarm);
                    barReset = bar();
                    afterReset = log();

                    Ui.AnswerMessageBox(texts, DialogResult.OK);
                    Ui.Find<Button>(monitor, "button_InitAlarmHistory").PerformClick();
                    // After the clear every row again must have a value, so the wait also rules
                    // out a half-refreshed list.
                    Ui.WaitUntil(() => !log()[0].Contains("OC1") && log().All(r => !r.EndsWith("|")));
                    afterClear = log();
                    latestCleared = latest.Text;
                });
            });
            // Puts the alarm display settings back after the program has ended, using the text
            // read before the change.
            File.WriteAllText(monitorIni, settings);

            Assert.Empty(unanswered);
            // Exactly two boxes were answered, the reset's and then the clear's.
            Assert.Equal(new[] { Res.InfoMsg_AlarmReset, Res.InfoMsg_AlarmInit }, texts);
            Assert.Equal(new[] { "Latest alarm|OC1", "Last alarm|---", "2nd last alarm (2)|---", "3rd last alarm (3)|---" }, tripped);
            Assert.Equal("OC1", latestTripped);
            Assert.Equal(Res.Str_StatusAlarmExist, barTripped);
            Assert.Equal(Res.Str_NoAlarm, barReset);
            // Reset leaves the history as it was at the trip.
            Assert.Equal(tripped, afterReset);
            Assert.Equal(new[] { "Latest alarm|---", "Last alarm|---", "2nd last alarm (2)|---", "3rd last alarm (3)|---" }, afterClear);
            Assert.Equal(Res.Str_NoAlarm, latestCleared);
        }

        /// <summary>Each tab's CSV export writes the tab's header and rows to the file chosen.</summary>
        [Fact]
        public void EachTabsCsvExportWritesTheTabsRows()
        {
            string dir = Ui.TempDir();
            var files = new Dictionary<string, string[]>();
            var shown = new Dictionary<string, string[]>();
            // Each entry gives the tab page, its CSV save button and the grid whose rows are
            // compared.
            var tabs = new[]
            {
                new[] { "tabPage_IOMonitor", "button_SaveIOMonCSV", "inputDataGridView" },
                new[] { "tabPage_SystemMonitor", "button_SaveSysMonCSV", "systemGridView" },
                new[] { "tabPage_AlarmMonitor", "button_SaveAlmMonCSV", "alarmGridView" },
                new[] { "tabPage_OperationMonitor", "button_SaveOpeMonCSV", "operationGridView" },
            };
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                DriveMonitorForm monitor = OpenMonitor(main, tabs[0][0]);
                foreach (string[] tab in tabs)
                {
                    ShowTab(monitor, tab[0]);
                    // Waits until the grid has rows and each row either has an empty first cell or
                    // a non-empty second one, so values are filled before the export.
                    Ui.WaitUntil(() => Rows(monitor, tab[2]).Length > 0 && Rows(monitor, tab[2]).All(r => r.Split('|')[0] == "" || r.Split('|')[1] != ""));
                    string path = Path.Combine(dir, tab[0] + ".csv");
                    // The save dialog opens from the button, so its answer is queued first.
                    Ui.AnswerFileDialog(path);
                    Ui.Find<Button>(monitor, tab[1]).PerformClick();
                    Ui.WaitUntil(() => File.Exists(path));
                    // The export is read back as Shift JIS.
                    files[tab[0]] = File.ReadAllLines(path, System.Text.Encoding.GetEncoding("shift_jis"));
                    shown[tab[0]] = Rows(monitor, tab[2]);
                }
            });

            Assert.Empty(unanswered);
            // header, then the tab's rows as the grids show them
            Assert.Equal("Terminal,Function,Normal,Status,Terminal,Function,Normal,Status,Terminal,Function,Unit,Value,Terminal,Function,Unit,Value", files["tabPage_IOMonitor"][0]);
            Assert.StartsWith("FWD,---,Open,Open,Y1,Running,Open,Open,", files["tabPage_IOMonitor"][1]);
            Assert.StartsWith("X1,Multi-step 1,Open,", files["tabPage_IOMonitor"][3]);
            Assert.Equal("Item,Value,Item,Value", files["tabPage_SystemMonitor"][0]);
            Assert.Equal("Model,Model A 1.5 kW 3-phase 200V,Cumulative run time (h),0", files["tabPage_SystemMonitor"][1]);
            Assert.StartsWith("Maximum frequency (Hz),60.0,", files["tabPage_SystemMonitor"][4]);
            Assert.Equal(new[] { "Item,Value,Unit", "Alarm,---," }, files["tabPage_AlarmMonitor"].Take(2));
            Assert.Equal("Item,Value", files["tabPage_OperationMonitor"][0]);
            // Blank "|" rows are skipped; each shown row, with pipes turned into commas, must
            // appear somewhere among the file's lines, so their order is not checked.
            foreach (string row in shown["tabPage_OperationMonitor"].Where(r => r != "|"))
            {
                Assert.Contains(row.Replace('|', ','), files["tabPage_OperationMonitor"]);
            }
        }

        /// <summary>
        /// The I/O layout dialog: an input taken out of the list and the layout saved, the I/O tab
        /// shows the inputs without it.
        /// </summary>
        [Fact]
        public void IoLayoutDialogChangesTheInputsShown()
        {
            string dir = Ui.TempDir();
            string[] before = null, after = null;
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                DriveMonitorForm monitor = OpenMonitor(main, "tabPage_IOMonitor");
                // The input terminals' names from the first column, with blank rows dropped.
                Func<string[]> inputs = () => Rows(monitor, "inputDataGridView").Select(r => r.Split('|')[0]).Where(n => n != "").ToArray();
                Ui.WaitUntil(() => inputs().Length > 0);
                before = inputs();
                // Queued before LoadIOFile opens the layout dialog, which is modal.
                Ui.Answer<Dialog_SelectIOMonitor>(dlg =>
                {
                    // the REV row's item set to the empty choice
                    DataTable input = Ui.Field<DataSet>(dlg, "dataSet").Tables[0];
                    // Row 1 of the input table is the REV row; its item is set to the empty
                    // choice.
                    input.Rows[1][0] = "";
                    Ui.AnswerFileDialog(Path.Combine(dir, "layout.txt"));
                    // clicked once the watcher is free again to answer the save dialog
                    dlg.BeginInvoke(new Action(() =>
                    {
                        Ui.Find<Button>(dlg, "button_saveIOFile").PerformClick();
                        Ui.Find<Button>(dlg, "button_closeIOForm").PerformClick();
                    }));
                });
                Ui.Find<Button>(monitor, "button_LoadIOFile").PerformClick();
                // The I/O tab is polled until the saved layout takes effect.
                Ui.WaitUntil(() => !inputs().SequenceEqual(before));
                after = inputs();

                // the saved layout file turned back to all inputs outside the program: reading it
                // again shows them all, each with its state
                File.Copy(Path.Combine(Application.StartupPath, "IOMonitorDisplay.txt"), Path.Combine(dir, "layout.txt"), true);
                Ui.Find<Button>(monitor, "button_LoadIniFile").PerformClick();
                // Besides all inputs being back, waits for the X5 row's fourth cell (its state) to
                // be filled.
                Ui.WaitUntil(() => inputs().SequenceEqual(before) && Row(monitor, "inputDataGridView", "X5").Split('|')[3] != "");
            });

            Assert.Empty(unanswered);
            // REV, taken out of the list in the dialog, is missing from the second list.
            Assert.Equal(new[] { "FWD", "REV", "X1", "X2", "X3", "X4", "X5" }, before);
            Assert.Equal(new[] { "FWD", "X1", "X2", "X3", "X4", "X5" }, after);
        }
    }
}
