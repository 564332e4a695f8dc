using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.FormSource.DriveMonitor;
using Xunit;
using Res = ALRIRIO.Properties.Resources;

namespace ALRIRIO.Tests
{
    /// <summary>Communication settings, connection table and online status (issue 3).</summary>
    public class CommunicationTests
    {
        /// <summary>A route/port/line choice as the communication dialog shows it.</summary>
        private static string Read(CommunicationForm d)
        {
            return (Ui.Find<RadioButton>(d, "USB_Radio").Checked ? "USB" : "RS-485") + " " + Ui.Find<ComboBox>(d, "Port_comboBox").Text
                + " " + Ui.Find<ComboBox>(d, "Rate_comboBox").Text + " " + Ui.Find<ComboBox>(d, "Parity_comboBox").Text
                + " " + Ui.Find<ComboBox>(d, "Stop_comboBox").Text + " " + Ui.Find<NumericUpDown>(d, "Address_numericUpDown").Value;
        }

        private static void Choose(CommunicationForm d, bool usb, string port, string rate, int parity, int stop, int address)
        {
            Ui.Find<RadioButton>(d, usb ? "USB_Radio" : "RS485_Radio").Checked = true;
            Ui.Find<ComboBox>(d, "Port_comboBox").Text = port;
            ComboBox rates = Ui.Find<ComboBox>(d, "Rate_comboBox");
            rates.SelectedIndex = rates.Items.IndexOf(rate);
            Ui.Find<ComboBox>(d, "Parity_comboBox").SelectedIndex = parity;
            Ui.Find<ComboBox>(d, "Stop_comboBox").SelectedIndex = stop;
            Ui.Find<NumericUpDown>(d, "Address_numericUpDown").Value = address;
        }

        /// <summary>Opens the dialog from the toolbar; <paramref name="act"/> works in it, then OK (or Cancel).</summary>
        private readonly List<string> unanswered = new List<string>();

        private void InDialog(MainForm main, Action<CommunicationForm> act, bool ok)
        {
            Ui.Answer<CommunicationForm>(d =>
            {
                act(d);
                Ui.Find<Button>(d, ok ? "OK_button" : "Cancel_button").PerformClick();
            });
            Ui.ClickItem(main, "ComSet_ToolStripButton");
        }

        [Fact]
        public void SettingsChosenComeBackOnReopenAndAfterRestart()
        {
            var shown = new List<string>();
            string original = null;
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                InDialog(main, d => { original = Read(d); Choose(d, true, "COM3", "19200 bps", 1, 1, 5); }, true);
                InDialog(main, d => shown.Add(Read(d)), false);
                InDialog(main, d => Choose(d, false, "COM5", "57600 bps", 2, 0, 7), true);
            });
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                InDialog(main, d => shown.Add(Read(d)), false);
                // back to the first settings
                InDialog(main, d => Choose(d, original.StartsWith("USB"), original.Split(' ')[1], original.Split(' ')[2] + " bps", 0, 0, 1), true);
            });

            Assert.Empty(unanswered);
            Assert.Equal("USB COM3 19200 bps Even 2 bit 5", shown[0]);
            Assert.Equal("RS-485 COM5 57600 bps Odd 1 bit 7", shown[1]);
        }

        /// <summary>
        /// The connection search (re-acquire button) lists both simulated drives with their station
        /// numbers in the target list; choosing the second makes the drive monitor read that drive.
        /// </summary>
        [Fact]
        public void SearchListsBothDrives_TargetChoiceChangesTheDriveRead()
        {
            string[] listed = null;
            string capacity1 = null, capacity2 = null;
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                Ui.ClickItem(main, "ConnectedRetrieval_ToolStripButton");
                Ui.ClickItem(main, "OprMonitor_ToolStripButton");
                DriveMonitorForm form = Ui.Child<DriveMonitorForm>(main);
                ComboBox target = Ui.Find<ComboBox>(form, "comboBox_INV_Target");
                listed = target.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                TabControl tabs = Ui.Find<TabControl>(form, "tabControl");
                tabs.SelectedTab = tabs.TabPages["tabPage_SystemMonitor"];
                DataGridView grid = Ui.Find<DataGridView>(form, "systemGridView");
                Func<string> cap = () => grid.Rows.Cast<DataGridViewRow>().Where(r => (r.Cells[0].Value ?? "").ToString() == "Capacity code")
                    .Select(r => (r.Cells[1].Value ?? "").ToString()).FirstOrDefault();
                Ui.WaitUntil(() => !string.IsNullOrEmpty(cap()));
                capacity1 = cap();
                target.SelectedIndex = 1;
                Ui.WaitUntil(() => !string.IsNullOrEmpty(cap()) && cap() != capacity1, 5000);
                capacity2 = cap();
                target.SelectedIndex = 0;
                Ui.WaitUntil(() => cap() == capacity1, 5000);
            });

            Assert.Empty(unanswered);
            Assert.Equal(2, listed.Length);
            Assert.Contains("[  1] Drive 1", listed[0]);
            Assert.Contains("[  2] Drive 2", listed[1]);
            Assert.Equal("3", capacity1);
            Assert.Equal("4", capacity2);
        }

        /// <summary>
        /// The status bar shows the target online, offline when it stops answering, its alarm when
        /// it trips; the online-check button turns the check off (with its warning) and on.
        /// </summary>
        [Fact]
        public void StatusBarShowsOnlineOfflineAlarm_CheckButtonTurnsCheckOffAndOn()
        {
            var states = new List<string>();
            var texts = new List<string>();
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                object onlineLabel = Ui.Field<object>(main, "label_OnlineStatus");
                object alarmLabel = Ui.Field<object>(main, "label_AlarmStatus");
                Func<string> online = () => (string)onlineLabel.GetType().GetProperty("Text").GetValue(onlineLabel, null);
                Func<string> alarm = () => (string)alarmLabel.GetType().GetProperty("Text").GetValue(alarmLabel, null);
                Ui.WaitUntil(() => online().StartsWith(Res.Str_StatusConnected));
                states.Add(online() + "/" + alarm());

                Ui.AnswerMessageBox(texts);
                Ui.ClickItem(main, "ConnectedCheck_ToolStripButton");
                states.Add(online());
                Ui.ClickItem(main, "ConnectedCheck_ToolStripButton");
                Ui.WaitUntil(() => online().StartsWith(Res.Str_StatusConnected));

                Ui.WithDrivesIni(new Dictionary<string, string> { { "Drive0_Trip", "1" } }, () =>
                {
                    Ui.WaitUntil(() => alarm() == Res.Str_StatusAlarmExist, 5000);
                    states.Add(alarm());
                });
                Ui.WithDrivesIni(new Dictionary<string, string> { { "Drive0_Online", "0" } }, () =>
                {
                    Ui.WaitUntil(() => online() == Res.Str_StatusNotConnect, 5000);
                    states.Add(online());
                });
                Ui.WaitUntil(() => online().StartsWith(Res.Str_StatusConnected), 5000);
            });

            Assert.Empty(unanswered);
            Assert.Equal(Res.Str_StatusConnected + " (Model A)/" + Res.Str_NoAlarm, states[0]);
            Assert.Equal(new[] { Res.WarnMsg_SelectNotConnectCheck }, texts);
            Assert.StartsWith(Res.Str_StatusUnknown, states[1]);
            Assert.Equal(Res.Str_StatusAlarmExist, states[2]);
            Assert.Equal(Res.Str_StatusNotConnect, states[3]);
        }
    }
}
