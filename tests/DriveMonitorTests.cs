using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.FormSource.DriveMonitor;
using Xunit;
using Res = ALRIRIO.Properties.Resources;

namespace ALRIRIO.Tests
{
    /// <summary>Trial run and drive monitor against the simulated drive (issue 6).</summary>
    public class DriveMonitorTests
    {
        private readonly List<string> unanswered = new List<string>();

        private static void UserClick(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        private static DriveMonitorForm OpenMonitor(MainForm main, string tab)
        {
            Ui.ClickItem(main, "OprMonitor_ToolStripButton");
            DriveMonitorForm form = Ui.Child<DriveMonitorForm>(main);
            ShowTab(form, tab);
            return form;
        }

        private static void ShowTab(DriveMonitorForm form, string tab)
        {
            TabControl tabs = Ui.Find<TabControl>(form, "tabControl");
            tabs.SelectedTab = tabs.TabPages[tab];
        }

        /// <summary>The rows of a grid as "cell|cell|..." texts.</summary>
        private static string[] Rows(Form form, string grid)
        {
            return Ui.Find<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => (c.Value ?? "").ToString()))).ToArray();
        }

        private static string Row(Form form, string grid, string startsWith)
        {
            return Rows(form, grid).FirstOrDefault(r => r.StartsWith(startsWith)) ?? "";
        }

        [Fact]
        public void TrialRunFwdAtEnteredFrequencyRunsTheDrive_MonitorShowsIt_StopBringsItTo0()
        {
            var texts = new List<string>();
            string running = null, ioFwd = null, ioY1 = null, stopped = null, ioFwdStopped = null, ioY1Stopped = null;
            bool fwdChecked = false;
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                Ui.ClickItem(main, "TestOpr_ToolStripButton");
                TrialRunMainControl trial = TrialRunGlobal.MainControlRef;
                var upDown = Ui.Find<FrequencyInstructionUpDown>(trial, "upDown_FrequencyInstruction");
                Button send = Ui.Find<Button>(trial, "button_FrequencyInstruction");
                Ui.WaitUntil(() => upDown.UpDownMaximum == 60m && send.Enabled);

                // beyond the maximum: the code's range warning, nothing written
                upDown.Value = 80m;
                Ui.AnswerMessageBox(texts);
                send.PerformClick();

                upDown.Value = 30m;
                send.PerformClick();
                UserClick(Ui.Find<CheckBox>(trial, "checkBox_Fwd"));

                DriveMonitorForm monitor = OpenMonitor(main, "tabPage_OperationMonitor");
                Ui.WaitUntil(() => Row(monitor, "operationGridView", "Output frequency").Contains("30.00"));
                running = Row(monitor, "operationGridView", "Output frequency");
                fwdChecked = Ui.Find<CheckBox>(trial, "checkBox_Fwd").Checked;
                ShowTab(monitor, "tabPage_IOMonitor");
                Ui.WaitUntil(() => Row(monitor, "inputDataGridView", "FWD").Length > 4);
                System.Threading.Thread.Sleep(1000);
                Ui.WaitUntil(() => true);
                ioFwd = Row(monitor, "inputDataGridView", "FWD");
                ioY1 = Row(monitor, "outputDataGridView", "Y1");

                UserClick(Ui.Find<CheckBox>(trial, "checkBox_Stp"));
                Ui.WaitUntil(() => Row(monitor, "inputDataGridView", "FWD") != ioFwd && Row(monitor, "outputDataGridView", "Y1") != ioY1, 20000);
                ioFwdStopped = Row(monitor, "inputDataGridView", "FWD");
                ioY1Stopped = Row(monitor, "outputDataGridView", "Y1");
                ShowTab(monitor, "tabPage_OperationMonitor");
                Ui.WaitUntil(() => Row(monitor, "operationGridView", "Output frequency").Contains("|0.00"), 20000);
                stopped = Row(monitor, "operationGridView", "Output frequency");

                Ui.AnswerMessageBox(texts, DialogResult.OK);   // quit the trial run
                Ui.ClickItem(main, "TestOpr_ToolStripButton");
            });

            Assert.Empty(unanswered);
            Assert.Equal(Res.WarnMsg_TrialRun_FrequencyRangeover, texts[0]);
            Assert.True(fwdChecked);
            Assert.Contains("30.00", running);
            Assert.Contains("|0.00", stopped);
            Assert.NotEqual(ioFwd, ioFwdStopped);
            Assert.NotEqual(ioY1, ioY1Stopped);
        }

        [Fact]
        public void AfterATripAlarmTabShowsIt_ResetClearsIt_HistoryClearEmptiesTheList()
        {
            var texts = new List<string>();
            string tripped = null, history = null, afterReset = null, afterClear = null;
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                DriveMonitorForm form = OpenMonitor(main, "tabPage_AlarmMonitor");
                Ui.WithDrivesIni(new Dictionary<string, string> { { "Drive0_Trip", "1" } }, () =>
                {
                    Ui.WaitUntil(() => Rows(form, "alarmGridView").Any(r => r.Contains("1")) && Rows(form, "dataGridView_AlarmLog").Length > 0);
                    System.Threading.Thread.Sleep(700);
                    Ui.WaitUntil(() => true);
                    tripped = Ui.Find<Label>(form, "label_AlarmStatus").Text;
                    history = string.Join("/", Rows(form, "dataGridView_AlarmLog"));

                    Ui.AnswerMessageBox(texts, DialogResult.OK);
                    Ui.Find<Button>(form, "button_ResetAlarm").PerformClick();
                    Ui.WaitUntil(() => Ui.Find<Label>(form, "label_AlarmStatus").Text != tripped);
                    afterReset = Ui.Find<Label>(form, "label_AlarmStatus").Text;

                    Ui.AnswerMessageBox(texts, DialogResult.OK);
                    Ui.Find<Button>(form, "button_InitAlarmHistory").PerformClick();
                    Ui.WaitUntil(() => string.Join("/", Rows(form, "dataGridView_AlarmLog")) != history);
                    afterClear = string.Join("/", Rows(form, "dataGridView_AlarmLog"));
                });
            });

            Assert.Empty(unanswered);
            Assert.Equal(2, texts.Count);
            Assert.NotEqual(tripped, afterReset);
            Assert.NotEqual(history, afterClear);
            Assert.DoesNotContain("1", afterClear.Replace("No.1", ""));
        }

        [Fact]
        public void EachCsvExportWritesItsTabsRows()
        {
            string dir = Ui.TempDir();
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                DriveMonitorForm form = OpenMonitor(main, "tabPage_IOMonitor");
                foreach (var job in new[] { Tuple.Create("tabPage_IOMonitor", "button_SaveIOMonCSV", "inputDataGridView"),
                    Tuple.Create("tabPage_SystemMonitor", "button_SaveSysMonCSV", "systemGridView"),
                    Tuple.Create("tabPage_AlarmMonitor", "button_SaveAlmMonCSV", "dataGridView_AlarmLog"),
                    Tuple.Create("tabPage_OperationMonitor", "button_SaveOpeMonCSV", "operationGridView") })
                {
                    ShowTab(form, job.Item1);
                    Ui.WaitUntil(() => Rows(form, job.Item3).Length > 0 && Rows(form, job.Item3)[0].Trim('|').Length > 0);
                    Ui.AnswerFileDialog(Path.Combine(dir, job.Item2 + ".csv"));
                    Ui.Find<Button>(form, job.Item2).PerformClick();
                }
            });

            Assert.Empty(unanswered);
            string io = File.ReadAllText(Path.Combine(dir, "button_SaveIOMonCSV.csv"));
            Assert.Contains("FWD", io);
            Assert.Contains("Y1", io);
            Assert.Contains("Capacity code", File.ReadAllText(Path.Combine(dir, "button_SaveSysMonCSV.csv")));
            Assert.True(File.ReadAllLines(Path.Combine(dir, "button_SaveAlmMonCSV.csv")).Length > 1);
            Assert.Contains("Output frequency", File.ReadAllText(Path.Combine(dir, "button_SaveOpeMonCSV.csv")));
        }
    }
}
