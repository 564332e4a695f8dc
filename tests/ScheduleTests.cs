/*
 * Drives the running program's schedule window the way a user would, then compares a one-line text
 * of what the chart and holiday grid show against fixed strings. OpenWithTimer1AndHoliday3May
 * gives most tests the same starting state. The tests then save, clear and load a CSV file, write
 * to the drive and read back in a fresh window, read a drive that was never written, load a CSV
 * with a bad timer number, and check the holidays tab layout. Each modal window's answer is
 * registered before the click that raises it, because that click does not return until the window
 * is answered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.FormSource.CustomizedLogic.InverterWrite;
using Xunit;

namespace ALRIRIO.Tests
{
    /// <summary>The schedule jobs: timers and holidays, CSV, write to and read from the drive.</summary>
    public class ScheduleTests
    {
        /// <summary>Opens the schedule window from the toolbar.</summary>
        private readonly List<string> unanswered = new List<string>();

        /// <summary>
        /// Returns the schedule window in front of the main window, with the schedule tab selected.
        /// </summary>
        private ScheduleForm Open(MainForm main)
        {
            Ui.Watchdog(unanswered);
            Ui.ClickItem(main, "Schedule_ToolStripButton");
            ShowTab(Ui.Child<ScheduleForm>(main), "tabPage_Schdule");
            return Ui.Child<ScheduleForm>(main);
        }

        /// <summary>The schedule window, with timer 1 and holiday row 1 set as a user sets them.</summary>
        private ScheduleForm OpenWithTimer1AndHoliday3May(MainForm main)
        {
            ScheduleForm form = Open(main);
            SetTimer1(form);
            SetHoliday3May(form);
            return form;
        }

        /// <summary>Timer 1: Run, Monday-Friday 08:00-17:30, through the timer dialog.</summary>
        private static void SetTimer1(ScheduleForm form)
        {
            Ui.Answer<ScheduleSetting>(d =>
            {
                Ui.Find<ComboBox>(d, "comboBox_Type").SelectedIndex = 1;
                Ui.Find<DateTimePicker>(d, "dateTimePicker_Start").Value = DateTime.Today.AddHours(8);
                // 17.5 hours past midnight gives the 17:30 stop time that Expected and the CSV
                // check look for.
                Ui.Find<DateTimePicker>(d, "dateTimePicker_Stop").Value = DateTime.Today.AddHours(17.5);
                foreach (string day in new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" })
                {
                    // Only Monday to Friday end up checked, which matches the five True and two
                    // False day flags asserted on the saved CSV row.
                    Ui.Find<CheckBox>(d, "checkBox_" + day).Checked = day != "Sat" && day != "Sun";
                }
                Ui.Find<Button>(d, "button_OK").PerformClick();
            });
            Ui.Find<Button>(form, "button_Timer1").PerformClick();
        }

        /// <summary>Holiday row 1 (or <paramref name="row"/>, 0-based): valid, 3 May, through the grid and the holiday dialog.</summary>
        private static void SetHoliday3May(ScheduleForm form, int row = 0)
        {
            ShowTab(form, "tabPage_Holiday");
            DataGridView grid = Ui.Find<DataGridView>(form, "dataGridView_Holiday");
            Ui.Answer<HolidaySetting>(d =>
            {
                Ui.Find<RadioButton>(d, "radioButton_Day").Checked = true;
                Ui.Find<ComboBox>(d, "comboBox_Month").SelectedIndex = 4;
                Ui.Find<NumericUpDown>(d, "numericUpDown_Day").Value = 3;
                Ui.Find<Button>(d, "button_OK").PerformClick();
            });
            Ui.ClickCell(grid, 2, row);
            Ui.ClickCell(grid, 1, row);
        }

        /// <summary>What the chart and grid show: the Monday/Saturday bars of timer 1 and holiday row 1.</summary>
        private static void ShowTab(ScheduleForm form, string page)
        {
            TabControl tabs = Ui.Find<TabControl>(form, "tabControl");
            tabs.SelectedTab = tabs.TabPages[page];
        }

        /// <summary>
        /// Renders the state under test as one string, so each test can compare it against a single
        /// literal.
        /// </summary>
        private static string Shown(ScheduleForm form)
        {
            ShowTab(form, "tabPage_Schdule");
            // Takes only the visible labels with TimerNo 0 and joins their HH:mm ranges with
            // commas. A day with no such label yields an empty string, which is why Expected has
            // two spaces after Sat.
            Func<string, string> bars = day => string.Join(",", Ui.Find<Panel>(form, "panel_" + day + "_Schedule").Controls.OfType<ScheduleLabel>()
                .Where(l => l.Visible && l.TimerNo == 0).Select(l => l.StartTime.ToString("HH:mm") + "-" + l.StopTime.ToString("HH:mm")));
            // Only the first holiday row is read, so a holiday set in any other row leaves this
            // text unchanged.
            DataGridViewRow row = Ui.Find<DataGridView>(form, "dataGridView_Holiday").Rows[0];
            return "Mon " + bars("Mon") + " Sat " + bars("Sat") + " Holiday " + row.Cells[1].Value + " " + row.Cells[2].Value + " " + row.Cells[3].Value;
        }

        /// <summary>
        /// Timer 1's Monday bar, no Saturday bar, and holiday row 1 with cells "1", "May" and "03".
        /// The cleared form of the same text is "Mon  Sat  Holiday 0 January 01".
        /// </summary>
        private const string Expected = "Mon 08:00-17:30 Sat  Holiday 1 May 03";

        [Fact]
        public void TimersAndHolidaysShowInChartAndGrid_CsvSaveClearLoadRestoresThem()
        {
            string dir = Ui.TempDir();
            string csv = Path.Combine(dir, "week.csv");
            var shown = new List<string>();
            Ui.RunProgram(main =>
            {
                ScheduleForm form = OpenWithTimer1AndHoliday3May(main);
                shown.Add(Shown(form));

                Ui.AnswerFileDialog(csv);
                Ui.Find<Button>(form, "button_Save").PerformClick();

                var texts = new List<string>();
                // Each clear button asks for confirmation, so a Yes answer is queued just before
                // each click.
                Ui.AnswerMessageBox(texts, DialogResult.Yes);
                Ui.Find<Button>(form, "button_ScheduleClear").PerformClick();
                ShowTab(form, "tabPage_Holiday");
                Ui.AnswerMessageBox(texts, DialogResult.Yes);
                Ui.Find<Button>(form, "button_HolidayClear").PerformClick();
                // This is the cleared state, which the next load must replace with the saved one.
                shown.Add(Shown(form));

                Ui.AnswerMessageBox(texts, DialogResult.No);   // do not save the changed settings first
                Ui.AnswerFileDialog(csv);
                Ui.Find<Button>(form, "button_Load").PerformClick();
                shown.Add(Shown(form));
            });

            Assert.Empty(unanswered);
            Assert.Equal(Expected, shown[0]);
            Assert.Equal("Mon  Sat  Holiday 0 January 01", shown[1]);
            Assert.Equal(Expected, shown[2]);
            string[] lines = File.ReadAllLines(csv);
            // The saved row for timer 1 starts with "1," and holds the start and stop times, then
            // the seven day flags from Monday to Sunday.
            Assert.Contains(lines, l => l.StartsWith("1,") && l.Contains("08:00,17:30,True,True,True,True,True,False,False"));
        }

        [Fact]
        public void WriteToDrive_ThenNewWindowReadsSameTimersAndHoliday()
        {
            var shown = new List<string>();
            var texts = new List<string>();
            Ui.RunProgram(main =>
            {
                ScheduleForm form = OpenWithTimer1AndHoliday3May(main);
                Ui.AnswerMessageBox(texts, DialogResult.OK);
                Ui.Find<Button>(form, "button_Write").PerformClick();
                Button ok = null;
                // If no writing window ever offers an enabled OK button, the test returns early.
                // Only one text has been recorded by then, so the count check of 2 fails.
                if (!Ui.WaitFor(() => (ok = Application.OpenForms.OfType<InverterWritingForm>().Select(f => Ui.Find<Button>(f, "button_OK")).FirstOrDefault(b => b.Enabled)) != null))
                {
                    return;
                }
                ok.PerformClick();
                // Closing the window after a write raises a message box, and this No answer is the
                // second of the three texts counted at the end.
                Ui.AnswerMessageBox(texts, DialogResult.No);   // closing: do not save to a file
                form.Close();
                Ui.WaitUntil(() => form.IsDisposed);

                // The reopened window starts cleared, which is the first text asserted. Only Read
                // from Drive then brings back timer 1 and the holiday.
                form = Open(main);
                shown.Add(Shown(form));
                Ui.AnswerMessageBox(texts, DialogResult.OK);
                Ui.Find<Button>(form, "button_ReadInverter").PerformClick();
                Ui.WaitUntil(() => (ok = Application.OpenForms.OfType<InverterWritingForm>().Select(f => Ui.Find<Button>(f, "button_OK")).FirstOrDefault(b => b.Enabled)) != null);
                ok.PerformClick();
                shown.Add(Shown(form));
            });

            Assert.Empty(unanswered);
            Assert.Equal(2, shown.Count);
            Assert.Equal("Mon  Sat  Holiday 0 January 01", shown[0]);
            Assert.Equal(Expected, shown[1]);
            // Three message boxes are counted: one after Write, one on closing and one after Read
            // from Drive.
            Assert.Equal(3, texts.Count);
        }

        /// <summary>
        /// Drive 2's schedule was never written: Read from Drive replaces the window's timer and
        /// holiday with the drive's empty ones, and the Holidays tab opens.
        /// </summary>
        [Fact]
        public void ReadFromDriveNeverWritten_ShowsEmptyTimersAndHolidays()
        {
            var texts = new List<string>();
            string shown = null;
            Ui.RunProgram(main =>
            {
                ScheduleForm form = OpenWithTimer1AndHoliday3May(main);
                // Picks the second drive, whose schedule was never written.
                Ui.Find<ComboBox>(form, "comboBox_Inverter").SelectedIndex = 1;
                // Both answers are queued in order. Handlers are tried in the order they were
                // added, and each is removed once it answers, so the first message box gets No and
                // the next one gets OK.
                Ui.AnswerMessageBox(texts, DialogResult.No);   // do not save the changed settings first
                Ui.AnswerMessageBox(texts, DialogResult.OK);
                Ui.Find<Button>(form, "button_ReadInverter").PerformClick();
                Button ok = null;
                Ui.WaitUntil(() => (ok = Application.OpenForms.OfType<InverterWritingForm>().Select(f => Ui.Find<Button>(f, "button_OK")).FirstOrDefault(b => b.Enabled)) != null);
                ok.PerformClick();
                ShowTab(form, "tabPage_Holiday");
                Ui.Find<DataGridView>(form, "dataGridView_Holiday").Refresh();
                shown = Shown(form);
            });

            Assert.Empty(unanswered);
            Assert.Equal(2, texts.Count);
            // The two message boxes recorded are the No and the OK queued above. The text shows
            // the cleared state even though timer 1 and the holiday were set before the read.
            Assert.Equal("Mon  Sat  Holiday 0 January 01", shown);
        }

        [Fact]
        public void CsvWithTimerNumberOutOfRange_GetsOpenErrorAndKeepsChart()
        {
            string dir = Ui.TempDir();
            string csv = Path.Combine(dir, "bad.csv");
            var texts = new List<string>();
            string shown = null;
            Ui.RunProgram(main =>
            {
                ScheduleForm form = OpenWithTimer1AndHoliday3May(main);
                Ui.AnswerFileDialog(csv);
                Ui.Find<Button>(form, "button_Save").PerformClick();
                // a fifth timer: the schedule has four
                File.WriteAllLines(csv, File.ReadAllLines(csv).Select(l => l.StartsWith("4,") ? "5," + l.Substring(2) : l));

                // The row that started with "4," now starts with "5,". Loading it must raise
                // exactly one message box holding the CSV open error text.
                Ui.AnswerFileDialog(csv);
                Ui.AnswerMessageBox(texts);
                Ui.Find<Button>(form, "button_Load").PerformClick();
                shown = Shown(form);
            });

            Assert.Equal(new[] { ALRIRIO.Properties.Resources.Schedule_CSVOpenError }, texts);
            // The failed load leaves the timer and holiday that were set before it unchanged.
            Assert.Equal(Expected, shown);
        }

        [Fact]
        public void HolidaysTab_ShowsAll20HolidaysWhole_TheLastIsSet_AndClearHolidaysCoversNone()
        {
            Ui.RunProgram(main =>
            {
                ScheduleForm form = Open(main);
                DataGridView grid = Ui.Reach(Ui.Find<DataGridView>(form, "dataGridView_Holiday"));
                Button clear = Ui.Reach(Ui.Find<Button>(form, "button_HolidayClear"));
                // Passing false counts only rows shown in full, so all 20 holiday rows must fit
                // without scrolling.
                Assert.Equal(20, grid.DisplayedRowCount(false));
                // The Clear Holidays button must not overlap the grid, and the message prints both
                // rectangles if it does.
                Assert.False(clear.Bounds.IntersectsWith(grid.Bounds), clear.Bounds + " over " + grid.Bounds);

                // Row 19 is the last of the 20 rows, counted from zero. Its three cells must read
                // the same as row 1's do in Expected.
                SetHoliday3May(form, 19);
                DataGridViewRow row = grid.Rows[19];
                Assert.Equal("1 May 03", row.Cells[1].Value + " " + row.Cells[2].Value + " " + row.Cells[3].Value);
            });
        }
    }
}
