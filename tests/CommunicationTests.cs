using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.FormSource.CommunicationForm;
using ALRIRIO.FormSource.ConnectionForm;
using ALRIRIO.FormSource.DriveMonitor;
using AlmeTo;
using Xunit;
using Res = ALRIRIO.Properties.Resources;

namespace ALRIRIO.Tests
{
    /// <summary>Communication settings, connection table and online status.</summary>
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
        /// The drive monitor lists both simulated drives with their station numbers in its target
        /// list; choosing the second makes it read that drive.
        /// </summary>
        [Fact]
        public void DriveMonitorListsBothDrives_TargetChoiceChangesTheDriveRead()
        {
            string[] listed = null;
            string capacity1 = null, capacity2 = null;
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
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
                // closed as its user closes it: its worker stops and leaves the drives to the next tests
                form.Close();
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

        /// <summary>Opens the connection table from the Settings menu item; <paramref name="act"/> works in it, then OK (or Cancel).</summary>
        private static void InTable(MainForm main, string item, Action<DataGridView> act, bool ok)
        {
            Ui.Answer<ConnectionForm>(d =>
            {
                act(Ui.Find<DataGridView>(d, "Connect_dataGridView"));
                Ui.Find<Button>(d, ok ? "OK_button" : "Cancel_button").PerformClick();
            });
            Ui.ClickItem(main, item);
        }

        private static string Row(DataGridView grid, int row)
        {
            return string.Join("|", grid.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)));
        }

        /// <summary>A user's mouse click in the middle of a grid cell.</summary>
        private static void ClickIn(DataGridView grid, string column, int row)
        {
            Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
            var e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (string step in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            {
                typeof(Control).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { e });
            }
        }

        /// <summary>The target list of a read from the drive (Settings > Function Codes): one entry per polled drive.</summary>
        private static string[] TargetList(MainForm main)
        {
            string[] list = null;
            Ui.Answer<Dialog_FileOrAmp>(d =>
            {
                list = Ui.Find<ComboBox>(d, "comboBox_INV_Target").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                Ui.Find<Button>(d, "button_Cancel").PerformClick();
            });
            Ui.ClickItem(main, "FuncCodeSet_ToolStripMenuItem");
            return list;
        }

        /// <summary>
        /// Settings > Connection Settings lists both drives checked with number, station, name and
        /// state; a click in the second's box and OK leaves it out of the target list, also after a
        /// restart, where it shows unchecked and another click and OK bring it back.
        /// </summary>
        [Fact]
        public void ConnectionTableListsBothDrives_UncheckedDriveLeavesTheTargetList()
        {
            var rows = new List<string>();
            string[] before = null, after = null, afterRestart = null, back = null;
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                before = TargetList(main);
                InTable(main, "MenuConnect_toolStripMenuItem", g =>
                {
                    rows.Add(Row(g, 0));
                    rows.Add(Row(g, 1));
                    ClickIn(g, "Col_Check", 1);
                }, true);
                after = TargetList(main);
            });
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                afterRestart = TargetList(main);
                InTable(main, "MenuConnect_toolStripMenuItem", g =>
                {
                    rows.Add(Row(g, 1));
                    ClickIn(g, "Col_Check", 1);
                }, true);
                back = TargetList(main);
            });

            Assert.Empty(unanswered);
            Assert.Equal("1|True|1|Drive 1|" + Res.Str_StatusConnected + "|", rows[0]);
            Assert.Equal("2|True|2|Drive 2|" + Res.Str_StatusConnected + "|", rows[1]);
            Assert.StartsWith("2|False|2|Drive 2|", rows[2]);
            Assert.Equal(2, before.Length);
            Assert.Single(after);
            Assert.Contains("[  1] Drive 1", after[0]);
            Assert.Equal(after, afterRestart);
            Assert.Equal(before, back);
        }

        /// <summary>
        /// Settings > Search Connected Drives, and the tool bar's button of the same name, show each
        /// line's state and model: an offline drive is "Not connected".
        /// </summary>
        [Fact]
        public void SearchShowsStateAndModel_OfflineDriveNotConnected()
        {
            var rows = new List<string>();
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                Ui.WithDrivesIni(new Dictionary<string, string> { { "Drive1_Online", "0" } }, () =>
                {
                    foreach (string item in new[] { "ConnSearch_ToolStripMenuItem", "ConnectedRetrieval_ToolStripButton" })
                    {
                        InTable(main, item, g =>
                        {
                            rows.Add(Row(g, 0));
                            rows.Add(Row(g, 1));
                        }, false);
                    }
                });
            });

            Assert.Empty(unanswered);
            Assert.Equal("1|True|1|Drive 1|" + Res.Str_StatusConnected + "|Model A", rows[0]);
            Assert.Equal("2|True|2|Drive 2|" + Res.Str_StatusNotConnect + "|", rows[1]);
            Assert.Equal(rows.Take(2), rows.Skip(2));
        }

        /// <summary>What a wizard run showed: the port it listed first and chose, the dialog's port after it, its summary.</summary>
        private class WizardRun
        {
            public string Chosen, Shown;
            public string[] Summary;
            public bool Multiline;
            public int VisibleLines;
        }

        /// <summary>
        /// Opens the communication dialog with another port (COM9), runs the wizard over RS-485 with
        /// the first serial port it lists, then cancels the dialog.
        /// </summary>
        private WizardRun RunWizard()
        {
            var run = new WizardRun();
            Exception failure = null;
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                Ui.Answer<CommunicationForm>(d => d.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        Ui.Find<ComboBox>(d, "Port_comboBox").Text = "COM9";
                        Ui.Answer<ConnectForm_Root>(w =>
                        {
                            Button forward = Ui.Find<Button>(w, "btnFoward");
                            Ui.Find<ListView>(w, "KisyuCombo").Items[0].Selected = true;
                            Ui.Find<RadioButton>(w, "Mode_Normal").Checked = true;
                            forward.PerformClick();
                            Ui.Find<RadioButton>(w, "Type_04").Checked = true;
                            forward.PerformClick();
                            ComboBox ports = Ui.Find<ComboBox>(w, "CommPortList");
                            ports.SelectedIndex = 0;
                            run.Chosen = ports.Text;
                            Ui.Find<ComboBox>(w, "comboNum").SelectedIndex = 0;
                            forward.PerformClick();
                            TextBox summary = Ui.Find<TextBox>(w, "textResult");
                            run.Summary = summary.Lines;
                            run.Multiline = summary.Multiline;
                            run.VisibleLines = summary.ClientSize.Height / summary.Font.Height;
                            Ui.Find<Button>(w, "btnOK").PerformClick();
                        });
                        Ui.Find<Button>(d, "Wizard_button").PerformClick();
                        run.Shown = Ui.Find<ComboBox>(d, "Port_comboBox").Text;
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                    Ui.Find<Button>(d, "Cancel_button").PerformClick();
                })));
                Ui.ClickItem(main, "ComSet_ToolStripButton");
            });
            Assert.Null(failure);
            Assert.Empty(unanswered);
            return run;
        }

        /// <summary>A wizard run that picks another port than the dialog's leaves that port in the dialog.</summary>
        [Fact]
        public void WizardPortReachesTheDialog()
        {
            WizardRun run = RunWizard();
            Assert.NotNull(run.Chosen);
            Assert.NotEqual("COM9", run.Chosen);
            Assert.Equal(run.Chosen, run.Shown);
        }

        /// <summary>The wizard's summary shows one setting a line, the model after its label and separator.</summary>
        [Fact]
        public void WizardSummaryShowsOneSettingALine()
        {
            WizardRun run = RunWizard();
            Assert.True(run.Multiline);
            Assert.True(run.VisibleLines >= run.Summary.Length - 1, run.VisibleLines + " of " + run.Summary.Length);
            Assert.Contains("    " + Res.Str_Invmodel + " : Model A", run.Summary);
        }

        /// <summary>
        /// Settings > Date and Time sets the target drive's clock to this computer's time with its
        /// message; an offline drive gives the not-connected warning.
        /// </summary>
        [Fact]
        public void DateAndTimeSetsTheDriveClock_OfflineDriveWarns()
        {
            var texts = new List<string>();
            TimeSpan difference = TimeSpan.MaxValue;
            Ui.RunProgram(main =>
            {
                Ui.Watchdog(unanswered);
                Ui.AnswerMessageBox(texts);
                Ui.ClickItem(main, "DateTime_ToolStripMenuItem");
                difference = SimulatedDrives.FindByStation(1).Clock - DateTime.Now;
                Ui.WithDrivesIni(new Dictionary<string, string> { { "Drive0_Online", "0" } }, () =>
                {
                    Ui.WaitUntil(() => !SimulatedDrives.FindByStation(1).Online, 5000);
                    Ui.AnswerMessageBox(texts);
                    Ui.ClickItem(main, "DateTime_ToolStripMenuItem");
                });
            });

            Assert.Empty(unanswered);
            Assert.True(Math.Abs(difference.TotalSeconds) < 5, difference.ToString());
            Assert.Equal(new[] { Res.InfoMsg_Send_DateTime_OK, Res.WarnMsg_NotConnectINV }, texts);
        }
    }
}
