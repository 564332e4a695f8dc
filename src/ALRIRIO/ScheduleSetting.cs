/*
 * Two modal edit dialogs built in code: one for a single schedule timer and one for a holiday row.
 * Each one clones the object assigned to its property, loads the clone into its controls through
 * SetControls, and writes control values back into the clone only in its OK click handler. The
 * caller's object is therefore never modified, and the edited result is read back from the
 * property after OK. The timer dialog also paints a preview bar of the chosen time range,
 * repainted whenever either time picker changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// タイマー1本の設定ダイアログ（種別・開始/停止時刻・曜日）。
    /// TimerSetting に渡したタイマーの複製を編集し、OK で TimerSetting に結果を返す。
    /// </summary>
    public class ScheduleSetting : Form
    {
        /// <summary>
        /// Starts as a default timer so the SetControls call at the end of InitializeComponent has
        /// values to show before TimerSetting is assigned.
        /// </summary>
        private ScheduleTimer m_timer = new ScheduleTimer();
        private int m_grabWidth = 2;

        private Label label_Type;
        private ComboBox comboBox_Type;
        private Label label_Start;
        private DateTimePicker dateTimePicker_Start;
        private Label label_Stop;
        private DateTimePicker dateTimePicker_Stop;
        private GroupBox groupBox_Week;
        /// <summary>
        /// Index 0 is Monday through index 6 Sunday; SetControls and the OK handler both rely on
        /// this order.
        /// </summary>
        private CheckBox[] checkBox_Week = new CheckBox[7];
        private Panel panel_Bar;
        private Button button_OK;
        private Button button_Cancel;

        // names of the day check boxes (checkBox_Mon ...); their texts come from the resources
        private static readonly string[] WEEK_TEXT = { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" };
        /// <summary>
        /// The combo box's item index maps to the display type at the same index here, so this
        /// order must match the strings added in InitializeComponent.
        /// </summary>
        private static readonly ScheduleDisplayType[] TYPE_ITEMS = {
            ScheduleDisplayType.Invalid, ScheduleDisplayType.Run, ScheduleDisplayType.Output, ScheduleDisplayType.Both };

        public ScheduleSetting()
        {
            InitializeComponent();
        }

        /// <summary>編集するタイマー</summary>
        public ScheduleTimer TimerSetting
        {
            get { return m_timer; }
            set
            {
                // A null value becomes a fresh default timer; otherwise a clone is edited so the
                // caller's timer stays untouched.
                m_timer = (value == null) ? new ScheduleTimer() : value.Clone();
                SetControls();
            }
        }

        /// <summary>設定範囲の色</summary>
        public Color SettingColor
        {
            get { return panel_Bar.BackColor; }
            set { panel_Bar.BackColor = value; }
        }

        /// <summary>つまみの幅</summary>
        public int GrabWidth
        {
            get { return m_grabWidth; }
            // Widths below 1 are raised to 1, and the preview is repainted with the new grab
            // width.
            set { m_grabWidth = Math.Max(1, value); panel_Bar.Invalidate(); }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            label_Type = new Label() { Text = Properties.Resources.Schedule_Type, Location = new Point(12, 15), AutoSize = true, Name = "label_Type" };
            comboBox_Type = new ComboBox() { Location = new Point(90, 12), Width = 120, DropDownStyle = ComboBoxStyle.DropDownList, Name = "comboBox_Type" };
            comboBox_Type.Items.AddRange(new object[] { Properties.Resources.Schedule_TypeInvalid, Properties.Resources.Schedule_TypeRun, Properties.Resources.Schedule_TypeOutput, Properties.Resources.Schedule_TypeBoth });
            label_Start = new Label() { Text = Properties.Resources.Schedule_Start, Location = new Point(12, 45), AutoSize = true, Name = "label_Start" };
            dateTimePicker_Start = new DateTimePicker() { Location = new Point(90, 42), Width = 80, Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true, Name = "dateTimePicker_Start" };
            label_Stop = new Label() { Text = Properties.Resources.Schedule_Stop, Location = new Point(12, 75), AutoSize = true, Name = "label_Stop" };
            dateTimePicker_Stop = new DateTimePicker() { Location = new Point(90, 72), Width = 80, Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true, Name = "dateTimePicker_Stop" };
            groupBox_Week = new GroupBox() { Text = Properties.Resources.Schedule_DayOfWeek, Location = new Point(12, 104), Size = new Size(336, 52), Name = "groupBox_Week" };
            string[] weekText = { Properties.Resources.Schedule_WeekMon, Properties.Resources.Schedule_WeekTue, Properties.Resources.Schedule_WeekWed,
                Properties.Resources.Schedule_WeekThu, Properties.Resources.Schedule_WeekFri, Properties.Resources.Schedule_WeekSat, Properties.Resources.Schedule_WeekSun };
            for (int i = 0; i < checkBox_Week.Length; i++)
            {
                checkBox_Week[i] = new CheckBox() { Text = weekText[i], Location = new Point(8 + i * 46, 20), Width = 46, Name = "checkBox_" + WEEK_TEXT[i] };
                groupBox_Week.Controls.Add(checkBox_Week[i]);
            }
            panel_Bar = new Panel() { Location = new Point(12, 164), Size = new Size(336, 16), BorderStyle = BorderStyle.FixedSingle, BackColor = Color.White, Name = "panel_Bar" };
            panel_Bar.Paint += new PaintEventHandler(panel_Bar_Paint);
            dateTimePicker_Start.ValueChanged += delegate { panel_Bar.Invalidate(); };
            dateTimePicker_Stop.ValueChanged += delegate { panel_Bar.Invalidate(); };
            button_OK = new Button() { Text = Properties.Resources.Str_ButtonOK, Location = new Point(192, 190), Size = new Size(75, 25), DialogResult = DialogResult.OK, Name = "button_OK" };
            button_OK.Click += new EventHandler(button_OK_Click);
            button_Cancel = new Button() { Text = Properties.Resources.Str_ButtonCancel, Location = new Point(273, 190), Size = new Size(75, 25), DialogResult = DialogResult.Cancel, Name = "button_Cancel" };

            this.Controls.AddRange(new Control[] { label_Type, comboBox_Type, label_Start, dateTimePicker_Start, label_Stop, dateTimePicker_Stop, groupBox_Week, panel_Bar, button_OK, button_Cancel });
            this.AcceptButton = button_OK;
            this.CancelButton = button_Cancel;
            this.ClientSize = new Size(360, 226);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Properties.Resources.Schedule_TimerTitle;
            this.Name = "ScheduleSetting";
            this.ResumeLayout(false);
            this.PerformLayout();
            SetControls();
        }

        private void SetControls()
        {
            // Returns early if the controls have not been created yet.
            if (comboBox_Type == null)
            {
                return;
            }
            // The title shows the one-based timer number, so TimerNo 2 appends 3.
            this.Text = Properties.Resources.Schedule_TimerTitle + (m_timer.TimerNo + 1).ToString();
            int typeIndex = Array.IndexOf(TYPE_ITEMS, m_timer.DisplayType);
            // A display type missing from TYPE_ITEMS falls back to the first item.
            comboBox_Type.SelectedIndex = typeIndex < 0 ? 0 : typeIndex;
            // Only hour and minute are carried over, placed on today's date.
            dateTimePicker_Start.Value = DateTime.Today.AddHours(m_timer.StartTime.Hour).AddMinutes(m_timer.StartTime.Minute);
            dateTimePicker_Stop.Value = DateTime.Today.AddHours(m_timer.StopTime.Hour).AddMinutes(m_timer.StopTime.Minute);
            ScheduleWeek w = m_timer.TimerScheduleWeek;
            bool[] days = { w.Monday, w.Tuesday, w.Wednesday, w.Thursday, w.Friday, w.Saturday, w.Sunday };
            for (int i = 0; i < days.Length; i++)
            {
                checkBox_Week[i].Checked = days[i];
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Math.Max turns a SelectedIndex of -1 (nothing selected) into the first item.
            m_timer.DisplayType = TYPE_ITEMS[Math.Max(0, comboBox_Type.SelectedIndex)];
            // 時・分だけを残す（CSV読込と同じく当日の日付に揃える）
            m_timer.StartTime = DateTime.Parse(dateTimePicker_Start.Value.ToString("HH:mm"));
            m_timer.StopTime = DateTime.Parse(dateTimePicker_Stop.Value.ToString("HH:mm"));
            // A new ScheduleWeek replaces the old one instead of modifying it in place.
            ScheduleWeek w = new ScheduleWeek();
            w.Monday = checkBox_Week[0].Checked;
            w.Tuesday = checkBox_Week[1].Checked;
            w.Wednesday = checkBox_Week[2].Checked;
            w.Thursday = checkBox_Week[3].Checked;
            w.Friday = checkBox_Week[4].Checked;
            w.Saturday = checkBox_Week[5].Checked;
            w.Sunday = checkBox_Week[6].Checked;
            m_timer.TimerScheduleWeek = w;
        }

        /// <summary>24時間の目盛りに設定範囲とつまみを描く</summary>
        private void panel_Bar_Paint(object sender, PaintEventArgs e)
        {
            int width = panel_Bar.ClientSize.Width;
            int height = panel_Bar.ClientSize.Height;
            // Minutes since midnight are scaled to the panel width; with width 288, 06:00 gives
            // 360*288/1440 = 72.
            int start = (dateTimePicker_Start.Value.Hour * 60 + dateTimePicker_Start.Value.Minute) * width / 1440;
            int stop = (dateTimePicker_Stop.Value.Hour * 60 + dateTimePicker_Stop.Value.Minute) * width / 1440;
            e.Graphics.Clear(Color.White);
            using (Brush bar = new SolidBrush(m_timer.BarColor))
            {
                // When start is before stop, one segment is filled. Otherwise the range wraps past
                // midnight and is drawn as two pieces, from start to the right edge and from the
                // left edge to stop; equal times such as 00:00 to 00:00 fill the whole bar.
                if (start < stop)
                {
                    e.Graphics.FillRectangle(bar, start, 0, stop - start, height);
                }
                else
                {
                    e.Graphics.FillRectangle(bar, start, 0, width - start, height);
                    e.Graphics.FillRectangle(bar, 0, 0, stop, height);
                }
            }
            using (Brush grab = new SolidBrush(m_timer.GrabColor))
            {
                // One grab begins at start and one ends at stop, and the second is clamped so it
                // never begins left of 0.
                e.Graphics.FillRectangle(grab, start, 0, m_grabWidth, height);
                e.Graphics.FillRectangle(grab, Math.Max(0, stop - m_grabWidth), 0, m_grabWidth, height);
            }
        }
    }

    /// <summary>
    /// 休日1行の設定ダイアログ（月と、日付または第n週の曜日）。
    /// </summary>
    public class HolidaySetting : Form
    {
        private HolidaySettingRow m_row = new HolidaySettingRow();

        private RadioButton radioButton_Day;
        private RadioButton radioButton_Week;
        private Label label_Month;
        private ComboBox comboBox_Month;
        private Label label_Day;
        private NumericUpDown numericUpDown_Day;
        private Label label_WeekOfMonth;
        private ComboBox comboBox_WeekOfMonth;
        private ComboBox comboBox_WeekName;
        private Button button_OK;
        private Button button_Cancel;

        public HolidaySetting()
        {
            InitializeComponent();
        }

        /// <summary>編集する休日設定</summary>
        public HolidaySettingRow HolidaySettingRow
        {
            get { return m_row; }
            set
            {
                // A null value becomes a default row; otherwise a clone is edited so the caller's
                // row stays untouched.
                m_row = (value == null) ? new HolidaySettingRow() : value.Clone();
                SetControls();
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            radioButton_Day = new RadioButton() { Text = Properties.Resources.Schedule_Date, Location = new Point(12, 12), AutoSize = true, Name = "radioButton_Day" };
            radioButton_Week = new RadioButton() { Text = Properties.Resources.Schedule_Week, Location = new Point(120, 12), AutoSize = true, Name = "radioButton_Week" };
            radioButton_Day.CheckedChanged += delegate { UpdateEnable(); };
            label_Month = new Label() { Text = Properties.Resources.Schedule_Month, Location = new Point(12, 45), AutoSize = true, Name = "label_Month" };
            comboBox_Month = new ComboBox() { Location = new Point(110, 42), Width = 60, DropDownStyle = ComboBoxStyle.DropDownList, Name = "comboBox_Month" };
            for (int m = 1; m <= 12; m++)
            {
                comboBox_Month.Items.Add(m.ToString());
            }
            label_Day = new Label() { Text = Properties.Resources.Schedule_Day, Location = new Point(12, 75), AutoSize = true, Name = "label_Day" };
            numericUpDown_Day = new NumericUpDown() { Location = new Point(110, 72), Width = 60, Minimum = 1, Maximum = 31, Value = 1, Name = "numericUpDown_Day" };
            label_WeekOfMonth = new Label() { Text = Properties.Resources.Schedule_Week, Location = new Point(12, 105), AutoSize = true, Name = "label_WeekOfMonth" };
            comboBox_WeekOfMonth = new ComboBox() { Location = new Point(110, 102), Width = 60, DropDownStyle = ComboBoxStyle.DropDownList, Name = "comboBox_WeekOfMonth" };
            comboBox_WeekOfMonth.Items.AddRange(new object[] { Properties.Resources.Schedule_WeekOfMonth1, Properties.Resources.Schedule_WeekOfMonth2, Properties.Resources.Schedule_WeekOfMonth3, Properties.Resources.Schedule_WeekOfMonth4,
                Properties.Resources.Schedule_WeekOfMonthLast });
            comboBox_WeekName = new ComboBox() { Location = new Point(176, 102), Width = 100, DropDownStyle = ComboBoxStyle.DropDownList, Name = "comboBox_WeekName" };
            for (int w = (int)WeekName.Monday; w <= (int)WeekName.Sunday; w++)
            {
                comboBox_WeekName.Items.Add(((WeekName)w).ToString());
            }
            button_OK = new Button() { Text = Properties.Resources.Str_ButtonOK, Location = new Point(120, 140), Size = new Size(75, 25), DialogResult = DialogResult.OK, Name = "button_OK" };
            button_OK.Click += new EventHandler(button_OK_Click);
            button_Cancel = new Button() { Text = Properties.Resources.Str_ButtonCancel, Location = new Point(201, 140), Size = new Size(75, 25), DialogResult = DialogResult.Cancel, Name = "button_Cancel" };

            this.Controls.AddRange(new Control[] { radioButton_Day, radioButton_Week, label_Month, comboBox_Month, label_Day, numericUpDown_Day, label_WeekOfMonth, comboBox_WeekOfMonth, comboBox_WeekName, button_OK, button_Cancel });
            this.AcceptButton = button_OK;
            this.CancelButton = button_Cancel;
            this.ClientSize = new Size(290, 176);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Properties.Resources.Schedule_CSVHoliday;
            this.Name = "HolidaySetting";
            this.ResumeLayout(false);
            this.PerformLayout();
            SetControls();
        }

        private void SetControls()
        {
            if (comboBox_Month == null)
            {
                return;
            }
            int month = (int)m_row.Month;
            // The item index is the month minus 1, and months outside 1 to 12 fall back to
            // January.
            comboBox_Month.SelectedIndex = (month >= 1 && month <= 12) ? month - 1 : 0;
            if (m_row.HolidayType == HolidayType.Day)
            {
                radioButton_Day.Checked = true;
                // DayOrWeek is clamped into the NumericUpDown's 1 to 31 range, so 0 shows as 1 and
                // 40 as 31.
                numericUpDown_Day.Value = Math.Max(1, Math.Min(31, m_row.DayOrWeek));
                // The unused week controls are reset to their first items so a valid index is read
                // if the user switches modes before OK.
                comboBox_WeekOfMonth.SelectedIndex = 0;
                comboBox_WeekName.SelectedIndex = 0;
            }
            else
            {
                radioButton_Week.Checked = true;
                numericUpDown_Day.Value = 1;
                int weekOfMonth = m_row.DayOrWeek;
                // In week mode DayOrWeek is used directly as the combo index, accepting 0 through
                // WeekOfMonth._Last; other values fall back to the first item.
                comboBox_WeekOfMonth.SelectedIndex = (weekOfMonth >= 0 && weekOfMonth <= (int)WeekOfMonth._Last) ? weekOfMonth : 0;
                int week = (int)m_row.Week;
                comboBox_WeekName.SelectedIndex = (week >= 0 && week <= (int)WeekName.Sunday) ? week : 0;
            }
            // Only the day button's CheckedChanged handler calls UpdateEnable, and checking either
            // radio button changes the day button's state, so the handler runs in both cases.
            UpdateEnable();
        }

        private void UpdateEnable()
        {
            bool day = radioButton_Day.Checked;
            numericUpDown_Day.Enabled = day;
            comboBox_WeekOfMonth.Enabled = !day;
            comboBox_WeekName.Enabled = !day;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Index plus 1 gives the month number, the reverse of the mapping in SetControls.
            m_row.Month = (MonthName)(comboBox_Month.SelectedIndex + 1);
            if (radioButton_Day.Checked)
            {
                m_row.HolidayType = HolidayType.Day;
                m_row.DayOrWeek = (int)numericUpDown_Day.Value;
            }
            else
            {
                m_row.HolidayType = HolidayType.Week;
                // In week mode DayOrWeek holds the week-of-month index; in day mode Week keeps its
                // previous value, and Valid is never touched by this dialog.
                m_row.DayOrWeek = comboBox_WeekOfMonth.SelectedIndex;
                m_row.Week = (WeekName)comboBox_WeekName.SelectedIndex;
            }
        }
    }
}
