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
    }
}
