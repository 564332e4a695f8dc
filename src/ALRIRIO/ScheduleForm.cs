using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;

using ALRIRIO.FormSource;
using ALRIRIO.FormSource.CustomizedLogic.InverterWrite;
using static ALRIRIO.Class.CINIread;
using ALRIRIO.Properties;
using Microsoft.VisualBasic.FileIO;
using System.IO;
using AlmeTo;

namespace ALRIRIO {
	/// <summary>
	/// スケジュール運転FORM
	/// </summary>
	public class ScheduleForm : System.Windows.Forms.Form {
		#region 定数
		/// <summary>
		/// INIファイルのパス
		/// </summary>
		private const string INIFILEPATH = "XLoader.ini";
		
		/// <summary>
		/// 曜日
		/// </summary>
		private const int MONDAY = 0,TUESDAY = 1,WEDNESDAY = 2,THURSDAY = 3,FRIDAY = 4,SATURDAY = 5,SUNDAY = 6;
		/// <summary>
		/// タイマー個数
		/// </summary>
		private const int TIMER_COUNT = 4;
		/// <summary>
		/// ラベルの段数
		/// </summary>
		private const int LABEL_STRIDE_COUNT = 2;
		/// <summary>
		/// 段数
		/// </summary>
		private const int LABELDATE_COUNT = 5;
		/// <summary>
		/// グリッド向き
		/// </summary>
		private const int ALONG = 0,ACROSS = 1;
		/// <summary>
		/// 休日数
		/// </summary>
		private const int HOLIDAYS = 20;

		/// <summary>
		/// Column indexes of the holiday grid: 0 row number, 1 valid check, 2 month, 3 day or
		/// week-of-month, 4 weekday, in the same order as the columns Col_No to Col_Week added in
		/// InitializeComponent.
		/// </summary>
		private const int NO  = 0;
		private const int CHK = 1;
		private const int MONTH = 2;
		private const int DAY = 3;
		private const int WEEK = 4;
		#endregion //定数

		#region Shift定数
		/// <summary>
		/// Bit offsets for packing a time into one word: the hour goes into the high byte (shift 8)
		/// and the minute into the low byte (shift 0).
		/// </summary>
		private const int SHIFT_HOUR = 8, SHIFT_MINUTE = 0;
		/// <summary>
		/// Per-day bit positions 0 to 6, matching the weights 1, 2, 4 up to 64 that
		/// scheduleSettingToUShort adds for Monday through Sunday.
		/// </summary>
		private const int SHIFT_MONDAY = 0,SHIFT_TUESDAY = 1,SHIFT_WEDNESDAY = 2,SHIFT_THURSDAY = 3,SHIFT_FRIDAY = 4,SHIFT_SATURDAY = 5,SHIFT_SUNDAY = 6;
		/// <summary>
		/// Bit positions of the holiday word fields. SHIFT_SETTING (13) is also used as the 13 px
		/// height of each bar row and date-label row.
		/// </summary>
		private const int SHIFT_VALID = 15;
		private const int SHIFT_SETTING = 13;
		private const int SHIFT_MONTH = 9;
		private const int SHIFT_DAYORWEEK = 4;
		private const int SHIFT_WEEK = 0;
		#endregion //Shift定数

		#region 運転フラグ
		/// <summary>
		/// MASK_RUNNING is the single-bit mask for BIT_RUNNING: 1 &lt;&lt; 9 = 0x0200.
		/// </summary>
		private const int BIT_RUNNING = 9;
		private const int MASK_RUNNING = 0x0200;
		#endregion //運転フラグ	


		#region 2文字コード
		private const int STR2_RUNNING = 5;
		#endregion

		#region INIファイル用定数
		/// <summary>
		/// Xloader.iniファイル名
		/// </summary>
		private const string INI_XLOADER_PATH = "XLoader.ini";
		/// <summary>
		/// 任意ファンクションコードセクション
		/// </summary>
		private const string INI_OPTIONAL_SECTION = "KISYUINF";
		/// <summary>
		/// 機種INFセクション
		/// </summary>
		private const string INI_KISYU_SECTION = "KISYUINF";
		/// <summary>
		/// 機種スケジュールキー
		/// </summary>
		private const string INI_KISYU_SCHEDULE_KEY = "KisyuInf{0}_ScheduleEnable";
		/// <summary>
		/// 機種スケジュールROM定数キー
		/// </summary>
		private const string INI_KISYU_SCHEDULE_ROM_KEY = "KisyuInf{0}_ScheduleRom";
		/// <summary>
		/// ファンクションコード定義セクション
		/// </summary>
		private const string INI_FUNC_COMMON_SECTION = "FuncCodeCommon";
		/// <summary>
		/// ファンクションコードROM定数キー
		/// </summary>
		private const string INI_ROMNUM_FUNC_KEY = "RomCode";
		#endregion
		#region メンバ

		#region 色
		/// <summary>
		/// Each timer has a bar colour and a grab colour, read from the SCHINF section of the INI
		/// file. The bar colour fills the timer's bars and its button, and the grab colour goes to
		/// ScheduleTimer.GrabColor.
		/// </summary>
		private Color m_Timer1Color;
        private Color m_Timer1Color_Bar;
        private Color m_Timer2Color;
        private Color m_Timer2Color_Bar;
        private Color m_Timer3Color;
        private Color m_Timer3Color_Bar;
        private Color m_Timer4Color;
        private Color m_Timer4Color_Bar;

        /// <summary>
        /// Background of every day's schedule panel, applied in scheduleLabelAdd.
        /// </summary>
        private Color m_BaseColor;

        /// <summary>
        /// Passed to the timer edit dialog each time it opens.
        /// </summary>
        private Color m_SettingColor;
		#endregion //色
		
		/// <summary>
		/// The four timers. The array index equals TimerNo and the timer button Tag, and this array
		/// is the single source for drawing, CSV writing and device writing.
		/// </summary>
		private ScheduleTimer[] m_ScheduleTimer = new ScheduleTimer[TIMER_COUNT];
		/// <summary>
		/// Sun-Thu Or Mon-Fri ScheduleLabel
		/// </summary>
        private ScheduleLabel[,] m_MonLabel = new ScheduleLabel[LABEL_STRIDE_COUNT, TIMER_COUNT];
        /// <summary>
        /// Each day has a label array and a ToolTip array of the same [row, timer] shape. Row 0 is
        /// the bar that starts that day and row 1 is the part carried over from the previous day;
        /// scheduleLabelAdd creates both rows.
        /// </summary>
        private ToolTip[,] m_MonToolTip = new System.Windows.Forms.ToolTip[LABEL_STRIDE_COUNT, TIMER_COUNT];
        private ScheduleLabel[,] m_TueLabel = new ScheduleLabel[LABEL_STRIDE_COUNT, TIMER_COUNT];
        private ToolTip[,] m_TueToolTip = new System.Windows.Forms.ToolTip[LABEL_STRIDE_COUNT, TIMER_COUNT];
        private ScheduleLabel[,] m_WedLabel = new ScheduleLabel[LABEL_STRIDE_COUNT , TIMER_COUNT];
        private ToolTip[,] m_WedToolTip = new System.Windows.Forms.ToolTip[LABEL_STRIDE_COUNT, TIMER_COUNT];
        private ScheduleLabel[,] m_ThuLabel = new ScheduleLabel[LABEL_STRIDE_COUNT, TIMER_COUNT];
        private ToolTip[,] m_ThuToolTip = new System.Windows.Forms.ToolTip[LABEL_STRIDE_COUNT, TIMER_COUNT];

        /// <summary>
        /// Friday to Sunday use the same two-row layout as Monday to Thursday.
        /// </summary>
        private ScheduleLabel[,] m_FriLabel = new ScheduleLabel[LABEL_STRIDE_COUNT, TIMER_COUNT];
        private ToolTip[,] m_FriToolTip = new System.Windows.Forms.ToolTip[LABEL_STRIDE_COUNT, TIMER_COUNT];
        private ScheduleLabel[,] m_SatLabel = new ScheduleLabel[LABEL_STRIDE_COUNT, TIMER_COUNT];
        private ToolTip[,] m_SatToolTip = new System.Windows.Forms.ToolTip[LABEL_STRIDE_COUNT, TIMER_COUNT];

        private ScheduleLabel[,] m_SunLabel = new ScheduleLabel[LABEL_STRIDE_COUNT, TIMER_COUNT];
        private ToolTip[,] m_SunToolTip = new System.Windows.Forms.ToolTip[LABEL_STRIDE_COUNT, TIMER_COUNT];

		/// <summary>
		/// DataLabel
		/// </summary>
        private  Label[] m_MonDateLabel = new Label[LABELDATE_COUNT];
        /// <summary>
        /// Five text labels per day. Slots 0 to 3 hold the spans that start that day, and slot 4
        /// (TOMMOROWLABEL) holds the stop time of a span that ends on the following day.
        /// </summary>
        private  Label[] m_TueDateLabel= new Label[LABELDATE_COUNT];
        private  Label[] m_WedDateLabel= new Label[LABELDATE_COUNT];
        private  Label[] m_ThuDateLabel= new Label[LABELDATE_COUNT];
        private  Label[] m_FriDateLabel= new Label[LABELDATE_COUNT];
        private  Label[] m_SatDateLabel= new Label[LABELDATE_COUNT];
        private  Label[] m_SunDateLabel= new Label[LABELDATE_COUNT];

		/// <summary>
		/// One settings row per grid row; index i is shown in grid row i and written as holiday
		/// number i + 1.
		/// </summary>
		private HolidaySettingRow[] m_HolidaySetting = new HolidaySettingRow[HOLIDAYS];

		/// <summary>
		/// Passed to the timer edit dialog. The value 2 holds until readIniFile finds a
		/// TimerGrabWidth entry.
		/// </summary>
		private int m_TimerGrabWidth = 2;

		/// <summary>
		/// Replaced by the INI DefaultFilePath entry in readIniFile.
		/// </summary>
		private string m_DefaultFilePath = "Data\\";

		/// <summary>
		/// 現在読込中のファイル名
		/// </summary>
		private string m_strNowReadFile=string.Empty;

		/// <summary>
		/// Progress forms for the device write and read. null means no form is open, and each
		/// Disposed handler sets its field back to null.
		/// </summary>
		private InverterWritingForm m_InvWritingForm = null;
		private InverterWritingForm m_InvReadingForm = null;
		/// <summary>
		/// Set by the Stop button of the progress form and polled by the worker between steps. They
		/// are reset to false only when a new progress form is created.
		/// </summary>
		private bool m_bINVWriteStopReq = false;
		private bool m_bINVReadStopReq = false;

		/// <summary>
		/// Left and right edges of the time scale for split bars. They are parsed from time-only
		/// text, so their date part is the day of parsing.
		/// </summary>
		private System.DateTime FIRSTTIME = DateTime.Parse("00:00");
		private System.DateTime LASTTIME = DateTime.Parse("23:59");
		/// <summary>
		/// Index of the fifth date label, used as the right-aligned stop-time slot.
		/// </summary>
		private int TOMMOROWLABEL = 4;

		/// <summary>
		/// Set true just before read data is converted; either converter clears it when it throws,
		/// and DoWork then reports -2.
		/// </summary>
		private bool m_bReadConvert = false;

		/// <summary>
		/// Set to -1 by the Stop handlers when the user stops a transfer.
		/// </summary>
		public int m_InvWriteResult = 0;
		public int m_InvReadResult = 0;

		/// <summary>
		/// 設定が変更されたか？
		/// </summary>
		private bool m_SettingChanged = false;
		/// <summary>
		/// フォームのタイトル用静的変数
		/// </summary>
		public static int m_StaticFileNo=0;
		/// <summary>
		/// 自フォームのタイトルナンバー
		/// </summary>
		private int m_MyFileNo = 0;
		/// <summary>
		/// RTU種別（中国、アジア向けのRTU可変キーパ）の場合はtrueになる
		/// </summary>
		private bool m_IsRtuKeypad = false;

		#endregion //メンバ

		#region 初期化
		/// <summary>
		/// The order of the setup calls matters: colours must be read before scheduleSetting and
		/// scheduleLabelAdd copy them, and sizeCorrect (inside scheduleSetting) must fix the 52 px
		/// panel height before scheduleLabelAdd divides it. For example, 52 / 4 gives each bar a
		/// MaxHeight of 13.
		/// </summary>
		public ScheduleForm() {
			InitializeComponent();

			// Must be set before CtrlEnableWithKeypadType runs at the end of construction.
			m_IsRtuKeypad = CommunicationAPI.IsRtuTp();
			
			// Index 0 is the first entry of the display combo.
			comboBox_DisplaySelect.SelectedIndex = 0;
			//ドット作成
			readIniFile();
			// Creates the timers and the panel heights that LabelSetting relies on.
			scheduleSetting();
			holidaySetting();
			LabelSetting();
			comboBoxSetting();

			CtrlEnableWithKeypadType(true);
		}

		/// <summary>
		/// スケジュール設定テーブル初期化
		/// </summary>
		private void scheduleSetting() {
			// Replaces all four timers with new default objects on every call, so the same method
			// serves as the reset for the schedule clear button and before a device read is
			// applied.
			for(int i=0;i<m_ScheduleTimer.Length;i++) {
				m_ScheduleTimer[i] = new ScheduleTimer();
				m_ScheduleTimer[i].TimerNo = i;
				
				// Timer i gets colour set i + 1. The button's back colour matches the bar colour
				// so a user can tell which button edits which bars.
				switch(i+1) {
					case 1:
						m_ScheduleTimer[i].BarColor = m_Timer1Color;
						m_ScheduleTimer[i].GrabColor = m_Timer1Color_Bar;
						button_Timer1.BackColor = m_Timer1Color;
						break;
					case 2:
						m_ScheduleTimer[i].BarColor = m_Timer2Color;
						m_ScheduleTimer[i].GrabColor = m_Timer2Color_Bar;
						button_Timer2.BackColor = m_Timer2Color;
						break;
					case 3:
						m_ScheduleTimer[i].BarColor = m_Timer3Color;
						m_ScheduleTimer[i].GrabColor = m_Timer3Color_Bar;
						button_Timer3.BackColor = m_Timer3Color;
						break;
					case 4:
						m_ScheduleTimer[i].BarColor = m_Timer4Color;
						m_ScheduleTimer[i].GrabColor = m_Timer4Color_Bar;
						button_Timer4.BackColor = m_Timer4Color;
						break;
				}
			}
			// Fixes every day panel and grid line at 52 px. setTopHeight and the 13 px bar rows
			// assume this height.
			sizeCorrect();
		}

		/// <summary>
		/// 休日設定テーブル初期化
		/// </summary>
		private void holidaySetting() {
			// Accumulates the row heights so the grid can be sized to show all twenty rows.
			int height = 0;

			//ソートさせなくする
			foreach(DataGridViewColumn column in dataGridView_Holiday.Columns) {
				column.SortMode = DataGridViewColumnSortMode.NotSortable;
			}
			// Each row shows its one-based number and the check value "0", which is Col_Chk's
			// FalseValue, so every holiday starts unchecked.
			for(int row=0;row<HOLIDAYS;row++) {
				dataGridView_Holiday.Rows.Add();
				dataGridView_Holiday[NO,row].Value = row+1;
				dataGridView_Holiday[CHK,row].Value = "0";
				height += dataGridView_Holiday.Rows[row].Height;
			}
			// Sizes the grid to exactly the header plus 20 rows, so no scroll bar appears.
			dataGridView_Holiday.Height = height+dataGridView_Holiday.ColumnHeadersHeight;

			// The grid's month and day text is filled later by dataGridViewDataInsert, first in
			// ScheduleForm_Shown.
			for(int i=0;i<m_HolidaySetting.Length;i++) {
				m_HolidaySetting[i] = new HolidaySettingRow();
			}
		}

		/// <summary>
		/// 初期スケジュール描画
		/// </summary>
		private void LabelSetting() {
			// Builds every bar label, tooltip and date label once. Later redraws only change their
			// text, position and visibility.
			Point position;

			// For each timer, one call per day adds a row-0 and a row-1 bar to that day's panel.
			for(int i=0;i<m_ScheduleTimer.Length;i++) {
				scheduleLabelAdd(m_MonLabel, m_MonToolTip, panel_Mon_Schedule, i);
                scheduleLabelAdd(m_TueLabel, m_TueToolTip, panel_Tue_Schedule, i);
                scheduleLabelAdd(m_WedLabel, m_WedToolTip, panel_Wed_Schedule, i);
                scheduleLabelAdd(m_ThuLabel, m_ThuToolTip, panel_Thu_Schedule, i);
                scheduleLabelAdd(m_FriLabel, m_FriToolTip, panel_Fri_Schedule, i);
                scheduleLabelAdd(m_SatLabel, m_SatToolTip, panel_Sat_Schedule, i);
                scheduleLabelAdd(m_SunLabel, m_SunToolTip, panel_Sun_Schedule, i);
			}

			// Date labels go on the day-name panels, not on the schedule panels.
			dateLabelSetting(panel_Mon, m_MonDateLabel);
			dateLabelSetting(panel_Tue, m_TueDateLabel);
			dateLabelSetting(panel_Wed, m_WedDateLabel);
			dateLabelSetting(panel_Thu, m_ThuDateLabel);
			dateLabelSetting(panel_Fri, m_FriDateLabel);
			dateLabelSetting(panel_Sat, m_SatDateLabel);
			dateLabelSetting(panel_Sun, m_SunDateLabel);

			// label_SunStride is right-aligned with Monday's first date label. It shows
			// Sunday-to-Monday stop times in the same place as the other days' slot 4.
			position=new Point(panel_Mon.Left + m_MonDateLabel[0].Location.X+m_MonDateLabel[0].Width-label_SunStride.Width,label_SunStride.Location.Y);
			label_SunStride.Location = position;
			label_SunStride.Visible = false;
		}

		/// <summary>
		/// スケジュール日付ラベル作成
		/// </summary>
		/// <param name="settingPanel"></param>
		/// <param name="setLabel"></param>
		private void dateLabelSetting(System.Windows.Forms.Panel settingPanel,System.Windows.Forms.Label[] setLabel) {
			// Slots are created in ascending order, which guarantees that slot 0 exists when slot
			// 4 is aligned to it.
			for(int i=0;i<setLabel.Length;i++) {
				Label lbl = new Label();

				// The label is added to the panel before it is sized and placed.
				settingPanel.Controls.Add(lbl);

				lbl.AutoSize = true;
				lbl.Size = new Size(75,SHIFT_SETTING);
				//i == 4 は日曜日のため、行先ラベルとして使用
				if(i == TOMMOROWLABEL) {
					lbl.Text = "00:00";
					// Right-aligns slot 4 with slot 0's right edge. Rows are stacked at i * 13 px,
					// so the five slots sit at Y 0, 13, 26, 39 and 52.
					lbl.Location = new Point(setLabel[0].Location.X + setLabel[0].Width - lbl.Width, i*SHIFT_SETTING);
				}
				else {
					lbl.Text = "00:00 to 00:00";
					lbl.Location = new Point(0,i*SHIFT_SETTING);
				}
				lbl.Visible = false;

				setLabel[i] = lbl;
			}
		}

		/// <summary>
		/// コンボボックス設定
		/// </summary>
		private void comboBoxSetting() {
			// Any exception while filling the inverter list is ignored, and the combo keeps
			// whatever items it has.
			try {
				comboBox_Inverter.setInverterItems();
			} catch {
			}
			// Attached only after setup, so the SelectedIndex = 0 assignment in the constructor
			// does not redraw before the labels exist.
			comboBox_DisplaySelect.SelectedIndexChanged += new EventHandler(comboBox_DisplaySelect_SelectedIndexChanged);
		}

		/// <summary>
		/// 横軸１６パネルの関係でドットの
		/// </summary>
		private void sizeCorrect() {
            panel_Mon_Schedule.Height = 52;
            panel_Tue_Schedule.Height = 52;
            panel_Wed_Schedule.Height = 52;
            panel_Thu_Schedule.Height = 52;
            panel_Fri_Schedule.Height = 52;
            panel_Sat_Schedule.Height = 52;
            panel_Sun_Schedule.Height = 52;
            // The 49 dotted grid lines are stretched to the same 52 px so they span a full day
            // row.
            dotLine1.Height = 52;
            dotLine2.Height = 52;
            dotLine3.Height = 52;
            dotLine4.Height = 52;
            dotLine5.Height = 52;
            dotLine6.Height = 52;
            dotLine7.Height = 52;
            dotLine8.Height = 52;
            dotLine9.Height = 52;
            dotLine10.Height = 52;
            dotLine11.Height = 52;
            dotLine12.Height = 52;
            dotLine13.Height = 52;
            dotLine14.Height = 52;
            dotLine15.Height = 52;
            dotLine16.Height = 52;
            dotLine17.Height = 52;
            dotLine18.Height = 52;
            dotLine19.Height = 52;
            dotLine20.Height = 52;
            dotLine21.Height = 52;
            dotLine22.Height = 52;
            dotLine23.Height = 52;
            dotLine24.Height = 52;
            dotLine25.Height = 52;
            dotLine26.Height = 52;
            dotLine27.Height = 52;
            dotLine28.Height = 52;
            dotLine29.Height = 52;
            dotLine30.Height = 52;
            dotLine31.Height = 52;
            dotLine32.Height = 52;
            dotLine33.Height = 52;
            dotLine34.Height = 52;
            dotLine35.Height = 52;
            dotLine36.Height = 52;
            dotLine37.Height = 52;
            dotLine38.Height = 52;
            dotLine39.Height = 52;
            dotLine40.Height = 52;
            dotLine41.Height = 52;
            dotLine42.Height = 52;
            dotLine43.Height = 52;
            dotLine44.Height = 52;
            dotLine45.Height = 52;
            dotLine46.Height = 52;
            dotLine47.Height = 52;
            dotLine48.Height = 52;
            dotLine49.Height = 52;

		}

		/// <summary>
		/// iniファイル読込
		/// </summary>
		private void readIniFile() {
			// The INI path is resolved against the application folder, not the working directory.
			cIni ini = new cIni(System.IO.Path.Combine(Application.StartupPath,INIFILEPATH));
            // An exception anywhere in the block ends the reading; fields not yet assigned keep
            // their earlier values, which for the colours is Color.Empty.
            try {
				byte[] rgbData;
				
				// Each colour is read as "r,g,b" text. The default text is used only when
				// GetIniString throws, and getRGBSetting then turns the text into three bytes with
				// alpha fixed at 255.
				rgbData = getRGBSetting(readEntry(ini,"255,255,0","SCHINF","Timer1Color"));
				m_Timer1Color = Color.FromArgb(255,rgbData[0],rgbData[1],rgbData[2]);
				rgbData = getRGBSetting(readEntry(ini,"0,0,0","SCHINF","Timer1GrabColor"));
				m_Timer1Color_Bar = Color.FromArgb(255,rgbData[0],rgbData[1],rgbData[2]);
				rgbData = getRGBSetting(readEntry(ini,"0,255,0","SCHINF","Timer2Color"));
				m_Timer2Color = Color.FromArgb(255,rgbData[0],rgbData[1],rgbData[2]);
				rgbData = getRGBSetting(readEntry(ini,"0,0,0","SCHINF","Timer2GrabColor"));
                m_Timer2Color_Bar = Color.FromArgb(255, rgbData[0], rgbData[1], rgbData[2]);
				rgbData = getRGBSetting(readEntry(ini,"0,0,255","SCHINF","Timer3Color"));
                m_Timer3Color = Color.FromArgb(255, rgbData[0], rgbData[1], rgbData[2]);
				rgbData = getRGBSetting(readEntry(ini,"0,0,0","SCHINF","Timer3GrabColor"));
                m_Timer3Color_Bar = Color.FromArgb(255, rgbData[0], rgbData[1], rgbData[2]);
				rgbData = getRGBSetting(readEntry(ini,"255,0,255","SCHINF","Timer4Color"));
                m_Timer4Color = Color.FromArgb(255, rgbData[0], rgbData[1], rgbData[2]);
				rgbData = getRGBSetting(readEntry(ini,"0,0,0","SCHINF","Timer4GrabColor"));
                m_Timer4Color_Bar = Color.FromArgb(255, rgbData[0], rgbData[1], rgbData[2]);

				// BaseColor is read here but only applied after TimerGrabWidth has been read.
				rgbData = getRGBSetting(readEntry(ini,"255,255,255","SCHINF","BaseColor"));
				// Read as an integer. A missing or non-numeric entry keeps the default of 2.
				m_TimerGrabWidth = readEntry(ini,m_TimerGrabWidth,"SCHINF","TimerGrabWidth");
				m_BaseColor = Color.FromArgb(255,rgbData[0],rgbData[1],rgbData[2]);

				rgbData = getRGBSetting(readEntry(ini,"255,255,255","SCHINF","SettingColor"));
				m_SettingColor = Color.FromArgb(255,rgbData[0],rgbData[1],rgbData[2]);

				m_DefaultFilePath = readEntry(ini,m_DefaultFilePath,"SCHINF","DefaultFilePath");

			} catch {
			}
		}

		/// <summary>
		/// Any exception from reading or converting returns defaultValue. For example, "3" gives 3
		/// and "abc" gives the default.
		/// </summary>
		private int readEntry(cIni iniReader,int defaultValue,string section,string entry) {
			int value;
			try {
				value = Convert.ToInt32(iniReader.GetIniString(section,entry));
			} catch {
				value = defaultValue;
			}
			return value;
		}

		/// <summary>
		/// Returns the INI text unchanged, or defaultValue when GetIniString throws.
		/// </summary>
		private string readEntry(cIni iniReader,string defaultValue,string section,string entry) {
			string value;
			try {
				value = iniReader.GetIniString(section,entry);
			} catch {
				value = defaultValue;
			}
			return value;
		}

		/// <summary>
		/// INIファイルからRGB値を取得
		/// </summary>
		/// <param name="iniText">INIファイル</param>
		/// <returns>RGB</returns>
		private byte[] getRGBSetting(string iniText) {
			// Any unparsable entry, or one with fewer than three parts, gives black (0,0,0).
			byte[] rgbData = new byte[3];
			// Only the first three parts are used, so "255,128,0,9" gives {255,128,0}. A part
			// above 255, such as "300,0,0", makes byte.Parse throw, and all three bytes are then
			// set to 0.
			try {
				string[] strData = iniText.Split(',');
				for(int i=0;i<rgbData.Length;i++) {
					rgbData[i] = byte.Parse(strData[i]);
				}
			} catch {
				for(int i=0;i<rgbData.Length;i++) {
					rgbData[i] = 0x00;
				}
			}
			return rgbData;
		}

		/// <summary>
		/// ラベル描画
		/// </summary>
		/// <param name="schLabel">設定ラベル</param>
		/// <param name="addPanel">表示パネル</param>
		/// <param name="timerNo">Timer番号</param>
		private void scheduleLabelAdd(ScheduleLabel[,] schLabel,ToolTip[,] schToolTip, System.Windows.Forms.Panel addPanel, int timerNo) {
			//Mon~Thu,Fri~Sun＆行先ラベル

			#region スケジュールラベル
			schLabel[0, timerNo] = new ScheduleLabel();//スケジュールラベル
			schLabel[0, timerNo].TimerNo = timerNo;
			// With the 52 px panel height that sizeCorrect sets, MaxHeight is 52 / 4 = 13, the
			// same as the fixed row height.
			schLabel[0, timerNo].MaxWidth = addPanel.Width;
			schLabel[0, timerNo].MaxHeight = addPanel.Height / TIMER_COUNT;//パネルの高さをタイマー個数で割る
			// Each timer gets a fixed 13 px row (SHIFT_SETTING). Four timers fill 52 px.
			schLabel[0, timerNo].Top = SHIFT_SETTING * timerNo;
			schLabel[0, timerNo].Height = SHIFT_SETTING;
			schLabel[0, timerNo].Visible = false;
			addPanel.Controls.Add(schLabel[0, timerNo]);

			// Row 1 is the next-day carry-over bar. It shares the timer's row position with the
			// row-0 bar.
			schLabel[1, timerNo] = new ScheduleLabel();//行先ラベル
			schLabel[1, timerNo].TimerNo = timerNo;
			schLabel[1, timerNo].MaxWidth = addPanel.Width;
			schLabel[1, timerNo].MaxHeight = addPanel.Height / TIMER_COUNT;//パネルの高さをタイマー個数で割る
			schLabel[1, timerNo].Top = SHIFT_SETTING * timerNo;
			schLabel[1, timerNo].Height = SHIFT_SETTING;
			schLabel[1, timerNo].Visible = false;
			addPanel.Controls.Add(schLabel[1, timerNo]);
			#endregion

			#region ツールチップ
			// Zero delays show the tip at once, and ShowAlways keeps it showing even when the form
			// is not active.
			schToolTip[0, timerNo] = new ToolTip();
            schToolTip[0, timerNo].AutoPopDelay = 0;
            schToolTip[0, timerNo].AutomaticDelay = 0;
            schToolTip[0, timerNo].InitialDelay = 0;
            schToolTip[0, timerNo].Active = true;
            schToolTip[0, timerNo].ShowAlways = true;
			
			schToolTip[1, timerNo] = new ToolTip();
            schToolTip[1, timerNo].AutoPopDelay = 0;
            schToolTip[1, timerNo].AutomaticDelay = 0;
            schToolTip[1, timerNo].InitialDelay = 0;
            schToolTip[1, timerNo].Active = true;
            schToolTip[1, timerNo].ShowAlways = true;
			#endregion

			#region ベースカラー設定
			// Runs once per timer, so the same colour is set four times on each panel.
			addPanel.BackColor = m_BaseColor;
			#endregion
		}

		/// <summary>
		/// スケジュール書き込み
		/// </summary>
		private void scheduleWeekWrite() {
            // Each day's call hides and redraws that day's row-0 bars and the next day's row-1
            // bars, so all seven calls must finish before spans are built. The final Monday call,
            // with no next day, redraws Monday's own bars after Sunday has placed its carry-over
            // bars on Monday, so BringToFront leaves Monday's own bars on top, and Tuesday is left
            // untouched.
            scheduleBarWrite(MONDAY, m_MonLabel,m_TueLabel,m_MonToolTip,m_TueToolTip);
            scheduleBarWrite(TUESDAY, m_TueLabel,m_WedLabel,m_TueToolTip, m_WedToolTip);
            scheduleBarWrite(WEDNESDAY, m_WedLabel,m_ThuLabel,m_WedToolTip, m_ThuToolTip);
            scheduleBarWrite(THURSDAY, m_ThuLabel,m_FriLabel,m_ThuToolTip, m_FriToolTip);
            scheduleBarWrite(FRIDAY, m_FriLabel,m_SatLabel,m_FriToolTip, m_SatToolTip);
            scheduleBarWrite(SATURDAY, m_SatLabel,m_SunLabel,m_SatToolTip, m_SunToolTip);
            // Sunday overflows into Monday, closing the week.
            scheduleBarWrite(SUNDAY, m_SunLabel, m_MonLabel, m_SunToolTip,m_MonToolTip);
			//日曜日最後の行先ラベルの書き込み
            scheduleBarWrite(MONDAY,m_MonLabel,null,m_MonToolTip,m_TueToolTip);

			// Collects the spans of all days in Monday-to-Sunday order. dateLabelSet depends on
			// this order and empties the list.
			List<ScheduleStartStop> listStartStop = new List<ScheduleStartStop>();

			// scheduleRepetation reads the Visible state of the bars, so it has to run after every
			// scheduleBarWrite call.
			scheduleRepetation(MONDAY, m_MonLabel, m_MonDateLabel, listStartStop);
			scheduleRepetation(TUESDAY, m_TueLabel, m_TueDateLabel, listStartStop);
			scheduleRepetation(WEDNESDAY, m_WedLabel, m_WedDateLabel, listStartStop);
			scheduleRepetation(THURSDAY, m_ThuLabel, m_ThuDateLabel, listStartStop);
			scheduleRepetation(FRIDAY, m_FriLabel, m_FriDateLabel, listStartStop);
			scheduleRepetation(SATURDAY, m_SatLabel, m_SatDateLabel, listStartStop);
			scheduleRepetation(SUNDAY, m_SunLabel, m_SunDateLabel, listStartStop);
			dateLabelSet(listStartStop);

		}

		/// <summary>
		/// スケジュール書き込み
		/// </summary>
		/// <param name="week">曜日</param>
		/// <param name="weekLabel">ラベルチェック用</param>
		/// <param name="nextLabel">次ラベルチェック用</param>
        private void scheduleBarWrite(int week, ScheduleLabel[,] weekLabel, ScheduleLabel[,] nextLabel, ToolTip[,] weekTooltip, ToolTip[,] nextToolTip) {
			// Only timers enabled for this weekday are drawn. The bar is taken from the timer's
			// start and stop times.
			List<ScheduleTimer> scheduleSetting = new List<ScheduleTimer>();

			#region 有効なタイマーを抽出
			// The hide step runs for every timer, including those disabled for this day, so bars
			// from an earlier setting disappear before redrawing.
			for(int i=0;i<m_ScheduleTimer.Length;i++) {
				switch(week) {
					case 0:
						if(m_ScheduleTimer[i].TimerScheduleWeek.Monday) {
							scheduleSetting.Add(m_ScheduleTimer[i]);
						}
						break;
					case 1:
						if(m_ScheduleTimer[i].TimerScheduleWeek.Tuesday) {
							scheduleSetting.Add(m_ScheduleTimer[i]);
						}
						break;
					case 2:
						if(m_ScheduleTimer[i].TimerScheduleWeek.Wednesday) {
							scheduleSetting.Add(m_ScheduleTimer[i]);
						}
						break;
					case 3:
						if(m_ScheduleTimer[i].TimerScheduleWeek.Thursday) {
							scheduleSetting.Add(m_ScheduleTimer[i]);
						}
						break;
					case 4:
						if(m_ScheduleTimer[i].TimerScheduleWeek.Friday) {
							scheduleSetting.Add(m_ScheduleTimer[i]);
						}
						break;
					case 5:
						if(m_ScheduleTimer[i].TimerScheduleWeek.Saturday) {
							scheduleSetting.Add(m_ScheduleTimer[i]);
						}
						break;
					case 6:
						if(m_ScheduleTimer[i].TimerScheduleWeek.Sunday) {
							scheduleSetting.Add(m_ScheduleTimer[i]);
						}
						break;
				}
				//一旦表示を消す
				weekLabel[0, m_ScheduleTimer[i].TimerNo].Visible = false;
				if(nextLabel != null)
					nextLabel[1, m_ScheduleTimer[i].TimerNo].Visible = false;
			}
			#endregion

			#region スケジュールラベル作成
			for(int i=0;i<scheduleSetting.Count;i++) {
				int timerNo = scheduleSetting[i].TimerNo;
				
				// A start at or after the stop means the run crosses midnight. The bar is split
				// into a row-0 bar from the start to the right edge of this day and a row-1 bar
				// from 00:00 to the stop on the next day.
				if(scheduleSetting[i].StartTime >= scheduleSetting[i].StopTime) {
					//スタートからタイムスケールの右まで
					weekLabel[0, timerNo].StartTime = scheduleSetting[i].StartTime;
					weekLabel[0, timerNo].SetStartPosition = scheduleSetting[i].StartTime;
					weekLabel[0, timerNo].StopTime = scheduleSetting[i].StopTime;
					// Example: 22:00 to 06:00 gives a row-0 bar from 22:00 to 23:59 on this day
					// and a row-1 bar from 00:00 to 06:00 on the next day. Equal times, such as
					// 08:00 to 08:00, also take this branch and split into 08:00 to 23:59 plus
					// 00:00 to 08:00.
					weekLabel[0, timerNo].SetStopPosition = LASTTIME;
					weekLabel[0, timerNo].BackColor = scheduleSetting[i].BarColor;
					// A bar hidden by the display filter also drops out of the span merge, because
					// scheduleRepetation collects only visible bars.
					weekLabel[0, timerNo].Visible = checkDisplaySelection(scheduleSetting[i].DisplayType);
                    // The tooltip shows the full run in "hh:mm - hh:mm" form, for example "22:00 -
                    // 06:00", on both halves of a split bar.
                    weekLabel[0, timerNo].SetToolTip = scheduleSetting[i].StartTime.Hour.ToString("D2") + ":" + scheduleSetting[i].StartTime.Minute.ToString("D2") + " - " +
                        scheduleSetting[i].StopTime.Hour.ToString("D2") + ":" + scheduleSetting[i].StopTime.Minute.ToString("D2");
					weekLabel[0, timerNo].BringToFront();
					// Beyond marks the bar as overflowing into the next day. scheduleRepetation
					// and rightLabelCheck rely on this to chain spans across days.
					weekLabel[0, timerNo].Beyond = true;

					//タイムスケールの左からスタートまで
					if(nextLabel != null) {
						nextLabel[1, timerNo].SetStartPosition = FIRSTTIME;
						nextLabel[1, timerNo].SetStopPosition = scheduleSetting[i].StopTime;
						nextLabel[1, timerNo].StopTime = scheduleSetting[i].StopTime;
						nextLabel[1, timerNo].BackColor = scheduleSetting[i].BarColor;
						nextLabel[1, timerNo].Visible = checkDisplaySelection(scheduleSetting[i].DisplayType);
                        nextLabel[1, timerNo].SetToolTip = scheduleSetting[i].StartTime.Hour.ToString("D2") + ":" + scheduleSetting[i].StartTime.Minute.ToString("D2") + " - " + 
                            scheduleSetting[i].StopTime.Hour.ToString("D2") + ":" + scheduleSetting[i].StopTime.Minute.ToString("D2");
						nextLabel[1, timerNo].BringToFront();
					}
				}
				else {
					//通常スケジュールラベル
					weekLabel[0, timerNo].StartTime = scheduleSetting[i].StartTime;
					weekLabel[0, timerNo].SetStartPosition = scheduleSetting[i].StartTime;
					weekLabel[0, timerNo].StopTime = scheduleSetting[i].StopTime;
					weekLabel[0, timerNo].SetStopPosition = scheduleSetting[i].StopTime;
					weekLabel[0, timerNo].BackColor = scheduleSetting[i].BarColor;
					weekLabel[0, timerNo].Visible = checkDisplaySelection(scheduleSetting[i].DisplayType);
                    weekLabel[0, timerNo].SetToolTip = scheduleSetting[i].StartTime.Hour.ToString("D2") + ":" + scheduleSetting[i].StartTime.Minute.ToString("D2") + " - " +
                        scheduleSetting[i].StopTime.Hour.ToString("D2") + ":" + scheduleSetting[i].StopTime.Minute.ToString("D2");
					weekLabel[0, timerNo].BringToFront();
					// Clears a Beyond flag left over from an earlier overnight setting of the same
					// timer.
					weekLabel[0, timerNo].Beyond = false;
				}
			}
			#endregion
		}

		/// <summary>
		/// スケジュール重複検索
		/// </summary>
		/// <param name="week">曜日</param>
		/// <param name="weekLabel">ラベルチェック用</param>
		/// <param name="dateLabel">日付ラベル</param>
		/// <param name="listStartStop">スタート/ストップリスト</param>
		private void scheduleRepetation(int week,ScheduleLabel[,] weekLabel,System.Windows.Forms.Label[] dateLabel,List<ScheduleStartStop> listStartStop) {
			#region ソートリスト作成
			// Works on copies of the references; the panel controls are not reordered.
			List<ScheduleLabel> listLabel = new List<ScheduleLabel>();//検索用ラベルリストスタート
			List<ScheduleLabel> sortLabelList = new List<ScheduleLabel>();//検索用ラベルリストストップ

			// Length/2 equals TIMER_COUNT because the array has two rows per timer.
			for(int i=0;i<weekLabel.Length/2;i++) {
				if(weekLabel[0, i].Visible) {
					listLabel.Add(weekLabel[0, i]);
				}
			}
			//ソート作業
			while(listLabel.Count > 0) {
				DateTime sortStartTime = DateTime.MaxValue;
				ScheduleLabel sortLabel = null;
				for(int i=0;i<listLabel.Count;i++) {
					if(sortStartTime > listLabel[i].StartTime) {
						sortStartTime = listLabel[i].StartTime;
						sortLabel = listLabel[i];
					}
				}
				sortLabelList.Add(sortLabel);
				listLabel.Remove(sortLabel);
			}
			#endregion

			#region 時間範囲作成
			// One span per group of overlapping bars, in start order.
			List<ScheduleStartStop> timeSpan = new List<ScheduleStartStop>();

			while(sortLabelList.Count > 0) {
				ScheduleStartStop startStop = new ScheduleStartStop();

				// A single remaining bar forms its own span. Start at or after stop marks it as
				// crossing midnight.
				if(sortLabelList.Count == 1) {
					startStop.StartTime = sortLabelList[0].StartTime;
					startStop.StopTime = sortLabelList[0].StopTime;
					startStop.ContainLabelAdd = sortLabelList[0];
					sortLabelList.Remove(sortLabelList[0]);
					if(startStop.StartTime >= startStop.StopTime)
						startStop.Beyond = true;
				}
				else {
					// The merged span starts out flagged as crossing midnight when its earliest
					// bar does; rightLabelCheck can change the flag through the ref argument.
					bool isBeyond = sortLabelList[0].Beyond;
					startStop.StartTime = sortLabelList[0].StartTime;
					// Merges overlapping bars that start from the earliest one into a single span.
					// rightLabelCheck removes the bars it absorbs from sortLabelList, and that is
					// what ends this loop.
					startStop.StopTime = rightLabelCheck(startStop, sortLabelList, sortLabelList[0],ref isBeyond);
					startStop.Beyond = isBeyond;
				}
				timeSpan.Add(startStop);
			}
			#endregion

			ScheduleStartStop tomorrowLabelStartStop = new ScheduleStartStop();//翌日ラベル

			#region 翌日ラベル時間
			for(int i=0;i<weekLabel.Length/2;i++) {
				if(weekLabel[1, i].Visible) {
					// Row-1 bars always start at 00:00. The latest stop among them becomes the end
					// of the carried-over span.
					tomorrowLabelStartStop.StartTime = DateTime.Parse("00:00");
					// With "<=", a later timer with the same stop time still replaces the stored
					// value. Every visible row-1 bar is added to the span's label list.
					if(tomorrowLabelStartStop.StopTime <= weekLabel[1, i].StopTime)
						tomorrowLabelStartStop.StopTime = weekLabel[1, i].StopTime;
					tomorrowLabelStartStop.ContainLabelAdd = weekLabel[1, i];
				}
			}
			#endregion
			#region 重複リストに追加
			for(int i=0;i<timeSpan.Count;i++) {
				// Tags each span with its day. The Sunday-to-Monday wrap below depends on this
				// value.
				timeSpan[i].Week = (WeekName)week;
				listStartStop.Add(timeSpan[i]);
			}
			#endregion

			// The Sunday pass hides the Monday stop label; dateLabelSet shows it again if a span
			// still ends on Monday.
			if(week == SUNDAY) {
				label_SunStride.Visible = false;
			}

			#region 重複ラベル作成
			// All five date labels of this day are hidden here, and dateLabelSet then shows only
			// the slots it fills, so stale texts cannot remain.
			for(int i=0;i<dateLabel.Length;i++) {
				dateLabel[i].Visible = false;
			}
			#endregion
		}

		/// <summary>
		/// スケジュール重複検索
		/// </summary>
		/// <param name="listStartStop">スタート/ストップリスト</param>
		private void dateLabelSet(List<ScheduleStartStop> listStartStop) {
			// First pass: chains spans that continue across midnight into one DateLabelTime each.
			// Second pass: writes the text for each chain into the date labels of its start day
			// and, for multi-day chains, the stop time into the stop day's slot.
			List<DateLabelTime> listDate = new List<DateLabelTime>();
			// Next free slot index for each start day.
			int cntMon=0,cntTue=0,cntWed=0,cntThu=0,cntFri=0,cntSat=0,cntSun=0;

			ScheduleStartStop beforeSchedule=null;
			// Each pass removes one span, or moves one to the end of the list, until the list is
			// empty.
			while(listStartStop.Count>0) {
				DateLabelTime labelTime = new DateLabelTime();
				bool checkAgain=false;
				ScheduleStartStop startStop = listStartStop[0];

				// A span whose start is covered by the previous day's overflowing span is moved to
				// the end of the list. Chains then begin at the day they really start.
				// beforeSchedule records the first span deferred; when it comes round again it is
				// processed anyway, which stops endless rotation.
				if(beforeSchedule!=listStartStop[0]) {
					if(beforeSchedule==null) {
						beforeSchedule=listStartStop[0];
					}
					for(int i=0;i<listStartStop.Count;i++) {
						if(startStop!=listStartStop[i]) {
							// Next day after this span's day: Sunday wraps to 0 (Monday), matching
							// MONDAY = 0.
							WeekName checkWeek = (WeekName)(listStartStop[i].Week==WeekName.Sunday?0:(int)listStartStop[i].Week+1);
							// Example: Monday 22:00 to 06:00 (crossing midnight) and Tuesday 05:00
							// to 08:00. Tuesday's start 05:00 is not later than 06:00, so the
							// Tuesday span is deferred and is later picked up as the continuation
							// of the Monday chain.
							if(startStop.Week==checkWeek && startStop.StartTime <= listStartStop[i].StopTime && listStartStop[i].Beyond)
								checkAgain=true;
						}
					}
					if(checkAgain) {
						listStartStop.Remove(startStop);
						listStartStop.Add(startStop);
						continue;
					}
				}
				// Clearing the marker lets the next deferral start a new rotation check.
				beforeSchedule = null;
				listStartStop.Remove(startStop);
				labelTime.StartWeek = startStop.Week;
				labelTime.StartTime = startStop.StartTime;
				// Follows the chain of overnight spans so one date label covers the whole run.
				// labelTime gets the final stop day and time.
				checkNextSchedule(listStartStop, startStop, labelTime);

				listDate.Add(labelTime);
			}
			// Example: a chain from Monday 22:00 to Tuesday 08:00 writes "22:00 to " in the next
			// Monday slot and "08:00" in Monday's slot 4.
			for(int i=0;i<listDate.Count;i++) {
				DateLabelTime date = listDate[i];
				// A span that starts and ends on the same day is shown as a full "hh:mm to hh:mm"
				// label on that day.
				if(date.StartWeek == date.StopWeek && date.StartTime <= date.StopTime) {
					switch(date.StartWeek) {
						case WeekName.Monday:
							// The counter is per start day. Each day has only LABELDATE_COUNT
							// slots, so a count past 4 would index outside the array.
							insertDateLabel(date.StopWeek,cntMon,date.StartTime.Hour.ToString("D2")+":"+date.StartTime.Minute.ToString("D2") + " to " +
								date.StopTime.Hour.ToString("D2") +":"+date.StopTime.Minute.ToString("D2"));
							cntMon++;
							break;
						case WeekName.Tuesday:
							insertDateLabel(date.StopWeek, cntTue, date.StartTime.Hour.ToString("D2") + ":" + date.StartTime.Minute.ToString("D2") + " to " +
								date.StopTime.Hour.ToString("D2") + ":" + date.StopTime.Minute.ToString("D2"));
							cntTue++;
							break;
						case WeekName.Wednesday:
							insertDateLabel(date.StopWeek, cntWed, date.StartTime.Hour.ToString("D2") + ":" + date.StartTime.Minute.ToString("D2") + " to " +
								date.StopTime.Hour.ToString("D2") + ":" + date.StopTime.Minute.ToString("D2"));
							cntWed++;
							break;
						case WeekName.Thursday:
							insertDateLabel(date.StopWeek, cntThu, date.StartTime.Hour.ToString("D2") + ":" + date.StartTime.Minute.ToString("D2") +" to "+
								date.StopTime.Hour.ToString("D2")+":"+ date.StopTime.Minute.ToString("D2"));
							cntThu++;
							break;
						case WeekName.Friday:
							insertDateLabel(date.StopWeek, cntFri, date.StartTime.Hour.ToString("D2") + ":" + date.StartTime.Minute.ToString("D2") + " to " +
								date.StopTime.Hour.ToString("D2") + ":" + date.StopTime.Minute.ToString("D2"));
							cntFri++;
							break;
						case WeekName.Saturday:
							insertDateLabel(date.StopWeek,cntSat, date.StartTime.Hour.ToString("D2")+":"+date.StartTime.Minute.ToString("D2")+" to "+
								date.StopTime.Hour.ToString("D2") +":"+ date.StopTime.Minute.ToString("D2"));
							cntSat++;
							break;
						case WeekName.Sunday:
							insertDateLabel(date.StopWeek,cntSun, date.StartTime.Hour.ToString("D2")+":"+date.StartTime.Minute.ToString("D2")+" to "+
								date.StopTime.Hour.ToString("D2")+":"+date.StopTime.Minute.ToString("D2"));
							cntSun++;
							break;
					}
				}
				else {
					// A span ending on a later day shows "hh:mm to " on its start day. The stop
					// time goes into the previous day's right-aligned slot 4, or into
					// label_SunStride when it ends on Monday.
					switch(date.StartWeek) {
						// The start day's counter advances here too, so a multi-day chain uses one
						// of the four start slots.
						case WeekName.Monday:
							insertDateLabel(date.StartWeek, cntMon,date.StartTime.Hour.ToString("D2")+":"+date.StartTime.Minute.ToString("D2") + " to ");
							cntMon++;
							break;
						case WeekName.Tuesday:
							insertDateLabel(date.StartWeek, cntTue,date.StartTime.Hour.ToString("D2") + ":" + date.StartTime.Minute.ToString("D2") + " to ");
							cntTue++;
							break;
						case WeekName.Wednesday:
							insertDateLabel(date.StartWeek, cntWed,date.StartTime.Hour.ToString("D2") + ":" + date.StartTime.Minute.ToString("D2") + " to ");
							cntWed++;
							break;
						case WeekName.Thursday:
							insertDateLabel(date.StartWeek, cntThu, date.StartTime.Hour.ToString("D2") + ":" + date.StartTime.Minute.ToString("D2")+" to ");
							cntThu++;
							break;
						case WeekName.Friday:
							insertDateLabel(date.StartWeek, cntFri, date.StartTime.Hour.ToString("D2") + ":" + date.StartTime.Minute.ToString("D2") +" to ");
							cntFri++;
							break;
						case WeekName.Saturday:
							insertDateLabel(date.StartWeek, cntSat, date.StartTime.Hour.ToString("D2") + ":" + date.StartTime.Minute.ToString("D2") + " to ");
							cntSat++;
							break;
						case WeekName.Sunday:
							insertDateLabel(date.StartWeek, cntSun, date.StartTime.Hour.ToString("D2") + ":" + date.StartTime.Minute.ToString("D2") + " to ");
							cntSun++;
							break;
					}
					switch(date.StopWeek) {
						case WeekName.Monday:
							// Each day has a single stop slot, so when several chains end on the
							// same day, only the text written last remains.
							label_SunStride.Text = date.StopTime.Hour.ToString("D2")+":"+date.StopTime.Minute.ToString("D2");
							label_SunStride.Visible = true;
							break;
						case WeekName.Tuesday:
							m_MonDateLabel[TOMMOROWLABEL].Text = date.StopTime.Hour.ToString("D2") + ":" + date.StopTime.Minute.ToString("D2");
							m_MonDateLabel[TOMMOROWLABEL].Visible = true;
							break;
						case WeekName.Wednesday:
							m_TueDateLabel[TOMMOROWLABEL].Text = date.StopTime.Hour.ToString("D2") + ":" + date.StopTime.Minute.ToString("D2");
							m_TueDateLabel[TOMMOROWLABEL].Visible = true;
							break;
						case WeekName.Thursday:
							m_WedDateLabel[TOMMOROWLABEL].Text = date.StopTime.Hour.ToString("D2") + ":" + date.StopTime.Minute.ToString("D2");
							m_WedDateLabel[TOMMOROWLABEL].Visible = true;
							break;
						case WeekName.Friday:
							m_ThuDateLabel[TOMMOROWLABEL].Text = date.StopTime.Hour.ToString("D2") + ":" + date.StopTime.Minute.ToString("D2");
							m_ThuDateLabel[TOMMOROWLABEL].Visible = true;
							break;
						case WeekName.Saturday:
							m_FriDateLabel[TOMMOROWLABEL].Text = date.StopTime.Hour.ToString("D2") + ":" + date.StopTime.Minute.ToString("D2");
							m_FriDateLabel[TOMMOROWLABEL].Visible = true;
							break;
						case WeekName.Sunday:
							m_SatDateLabel[TOMMOROWLABEL].Text = date.StopTime.Hour.ToString("D2") + ":" + date.StopTime.Minute.ToString("D2");
							m_SatDateLabel[TOMMOROWLABEL].Visible = true;
							break;
					}
				}
			}
		}

		/// <summary>
		/// 重複ラベル作成処理
		/// </summary>
		/// <param name="weekName">曜日</param>
		/// <param name="count">ラベル数</param>
		/// <param name="text">日付</param>
		private void insertDateLabel(WeekName weekName,int count,string text) {
			// Sets the text and shows the label in the given slot of the chosen day. A weekName
			// outside Monday to Sunday changes nothing.
			switch(weekName){
				case WeekName.Monday:
					m_MonDateLabel[count].Text = text;
					m_MonDateLabel[count].Visible = true;
					break;
				case WeekName.Tuesday:
					m_TueDateLabel[count].Text = text;
					m_TueDateLabel[count].Visible = true;
					break;
				case WeekName.Wednesday:
					m_WedDateLabel[count].Text = text;
					m_WedDateLabel[count].Visible = true;
					break;
				case WeekName.Thursday:
					m_ThuDateLabel[count].Text = text;
					m_ThuDateLabel[count].Visible = true;
					break;
				case WeekName.Friday:
					m_FriDateLabel[count].Text = text;
					m_FriDateLabel[count].Visible = true;
					break;
				case WeekName.Saturday:
					m_SatDateLabel[count].Text = text;
					m_SatDateLabel[count].Visible = true;
					break;
				case WeekName.Sunday:
					m_SunDateLabel[count].Text = text;
					m_SunDateLabel[count].Visible = true;
					break;
			}
		}

		/// <summary>
		///	次の予定を検索
		/// </summary>
		/// <param name="listStartStop">検索リスト</param>
		/// <param name="beforeSchedule">選択した予定</param>
		/// <param name="labelTime">ラベル</param>
		private void checkNextSchedule(List<ScheduleStartStop> listStartStop, ScheduleStartStop beforeSchedule,DateLabelTime labelTime) {
			// Looks only at listStartStop[0], so it depends on dateLabelSet having moved
			// continuation spans behind their predecessors. Example: Monday 22:00 to 06:00 and
			// Tuesday 05:00 to 23:00 are joined, giving a stop of Tuesday 23:00.
			if(listStartStop.Count > 0) {
				ScheduleStartStop checkCompare = listStartStop[0];
				WeekName checkWeek = (WeekName)(beforeSchedule.Week == WeekName.Sunday ? 0 : (int)beforeSchedule.Week + 1);
				// The next span continues this one only if it is on the following day, starts no
				// later than this span's stop, and this span crosses midnight.
				if(checkCompare.Week == checkWeek && checkCompare.StartTime <= beforeSchedule.StopTime && beforeSchedule.Beyond) {
					listStartStop.Remove(checkCompare);
					checkNextSchedule(listStartStop, checkCompare, labelTime);
				}else {
					// When the last span of the chain crosses midnight, the stop day is the day
					// after it, wrapping Sunday to Monday.
					labelTime.StopTime = beforeSchedule.StopTime;
					if(beforeSchedule.Beyond)
						labelTime.StopWeek = (WeekName)(beforeSchedule.Week == WeekName.Sunday ? 0 : (int)beforeSchedule.Week + 1);
					else
						labelTime.StopWeek = beforeSchedule.Week;
				}
			}else {
				labelTime.StopTime = beforeSchedule.StopTime;
				if(beforeSchedule.Beyond)
					labelTime.StopWeek = (WeekName)(beforeSchedule.Week == WeekName.Sunday ? 0 : (int)beforeSchedule.Week + 1);
				else
					labelTime.StopWeek = beforeSchedule.Week;
			}	
		}

		/// <summary>
		/// サーチ処理
		/// </summary>
		/// <param name="sss">スタート/ストップ時間</param>
		/// <param name="sortList">検索リスト</param>
		/// <param name="label">選択中ラベル</param>
		/// <param name="isBeyond">越えラベルであるか</param>
		/// <returns></returns>
		private DateTime rightLabelCheck(ScheduleStartStop sss,List<ScheduleLabel> sortList, ScheduleLabel label,ref bool isBeyond) {
			// The current label is removed before comparing, so sortList[0] is always the next bar
			// by start time. Each recursion consumes at least one bar, so the recursion ends.
			sortList.Remove(label);
			// The span keeps a list of the bars it contains; the check prevents adding a bar twice
			// when the same label is checked again.
			if(!sss.ContainLabelList.Contains(label))
				sss.ContainLabelAdd = label;
			if(sortList.Count > 0) {
				// Starts from this bar's own stop time. Each branch below may replace it with the
				// stop time returned for the following bars.
				DateTime longer = label.StopTime;
				//スタート 小|大
				//終わり   小|大
				if(label.GetStopPosition >= sortList[0].GetStartPosition
					&& (label.GetStopPosition < sortList[0].GetStopPosition || sortList[0].Beyond)) {
					//□______■
					//　　　　　　　→
					//　□　□　□

					//□______■
					//　□　□　□
					//　　　　　　　→
					//□______■

					//□　□　□
					//　□______■
					//　　　　　　　→
					//　□　□　□
					//□______□

					//　□　□　□
					//□______■
					//　　　　　　　→
					//□　□　□
					//□______□

					//因数変更
					bool newIsBeyond = sortList[0].Beyond;
					//再帰
					DateTime newCheck = rightLabelCheck(sss, sortList, sortList[0], ref newIsBeyond);

					// Neither bar crosses midnight, so the later stop time wins.
					if(!isBeyond && !newIsBeyond) {//　□　□　□　□
											       //□______■
						if(newCheck > longer) {
							// Neither crosses midnight: for example, 08:00 to 12:00 followed by a
							// result of 15:00 gives a stop of 15:00, and a result of 11:00 keeps
							// 12:00.
							isBeyond = newIsBeyond;
							longer = newCheck;
						}
					}
					else if(!isBeyond && newIsBeyond == true) {//□______■
															   //　□　□　□
						isBeyond = newIsBeyond;
						// A result that crosses midnight wins over a same-day stop, whatever the
						// times. For example, a stop of 12:00 and a result of 06:00 crossing
						// midnight give 06:00 on the next day.
						longer = newCheck;
					}
					else if(isBeyond) {//□______■
									   //　□　□　□
						if(newCheck > longer) {
							// When this bar crosses midnight, the later of the two stop times is
							// kept, together with the flag of the result that supplied it.
							isBeyond = newIsBeyond;
							longer = newCheck;
						}
					}
				}else if(label.GetStartPosition <= sortList[0].GetStartPosition && label.GetStopPosition >= sortList[0].GetStopPosition) {
					//□____□
					//　☆☆　
					DateTime newCheck = sortList[0].StopTime;
					// If no further bar qualifies, the absorbed bar's own stop and flag are used
					// in the comparison below.
					bool newIsBeyond = sortList[0].Beyond;

					// The absorbed bar is recorded and removed here because the recursion below
					// runs on this bar, not on the absorbed one.
					sss.ContainLabelAdd = sortList[0];
					sortList.Remove(sortList[0]);
					if(sortList.Count > 0) {
						// The following bar is considered when it starts no later than this bar's
						// stop, or when this bar crosses midnight.
						if(sortList[0].StartTime <= label.StopTime || label.Beyond) {
							//□□
							newIsBeyond = label.Beyond;
							// This label was already removed from the list, so the recursive call
							// only removes nothing and compares it with the new list head.
							newCheck = rightLabelCheck(sss, sortList, label,ref newIsBeyond);
						}
					}

					if(!isBeyond && !newIsBeyond) {
						if(newCheck > longer) {
							isBeyond = newIsBeyond;
							longer = newCheck;
						}
					}else if(!isBeyond && newIsBeyond == true) {
						isBeyond = newIsBeyond;
						longer = newCheck;
					}else if(isBeyond) {
						// When this bar crosses midnight, only a result that also crosses midnight
						// and stops later can replace the stop.
						if(newIsBeyond) {
							if(newCheck > longer) {
								isBeyond = newIsBeyond;
								longer = newCheck;
							}
						}
					}
				}else if(label.Beyond && sortList[0].Beyond) {
					//□_|□
					//´□|□
					DateTime newCheck = sortList[0].StopTime;
					// Two bars that both cross midnight are merged even when their positions do
					// not overlap, because both run into the next day.
					bool newIsBeyond = sortList[0].Beyond;
					newCheck = rightLabelCheck(sss, sortList, sortList[0],ref newIsBeyond);

					if(!isBeyond && !newIsBeyond) {
						if(newCheck > longer) {
							isBeyond = newIsBeyond;
							longer = newCheck;
						}
					}
					else if(!isBeyond && newIsBeyond == true) {
						isBeyond = newIsBeyond;
						longer = newCheck;
					}else {
						if(newCheck > longer) {
							isBeyond = newIsBeyond;
							longer = newCheck;
						}
					}
				}
				// When none of the three cases matched, the next bar stays in the list, and
				// scheduleRepetation starts a new span with it.
				return longer;
			}
			else {
				// This is the last bar, so the span ends at its own stop time.
				return label.StopTime;
			}
		}

		/// <summary>
		/// ラベルの高さをスケジュールの個数から算出
		/// </summary>
		/// <param name="lblSchedule">ラベル</param>
		private void setTopHeight(List<ScheduleLabel> lblSchedule) {
			for(int i=0;i<lblSchedule.Count;i++) {
				// Splits the 52-pixel panel height evenly between the bars. For example, 3 bars
				// give 52 / 3 = 17 px each, at Top 0, 17 and 34.
				lblSchedule[i].Top = (52 / lblSchedule.Count) * i;
				lblSchedule[i].Height = 52 / lblSchedule.Count;
			}
		}

		/// <summary>
		/// ラベルソート
		/// </summary>
		/// <param name="lblList">ラベルリスト</param>
		/// <returns>ソート済みラベル</returns>
		private List<ScheduleLabel> sortLabelList(List<ScheduleLabel> lblList) {
			// Selection sort by timer number. The input list is emptied, and the returned list
			// holds the same labels in ascending TimerNo order.
			List<ScheduleLabel> lbl;

			lbl = new List<ScheduleLabel>();
			while(lblList.Count > 0) {
				int minID = System.Int32.MaxValue; 
				ScheduleLabel sortLabel=null;
				for(int i=0;i<lblList.Count;i++) {
					// The strict comparison keeps the first of two labels with the same timer
					// number.
					if(minID > lblList[i].TimerNo) {
						minID = lblList[i].TimerNo;
						sortLabel = lblList[i];
					}
				}
				lbl.Add(sortLabel);
				lblList.Remove(sortLabel);
			}
			return lbl;
		}

		/// <summary>
		/// 番号判定
		/// </summary>
		/// <param name="lblSchedule">ラベルリスト</param>
		/// <param name="timerNo">比較番号</param>
		/// <returns>存在の真偽値</returns>
		private bool hasTimerNo(List<ScheduleLabel> lblSchedule,int timerNo) {
			// Linear scan; returns true if any label has the number, and false for an empty list.
			bool isHas = false;
			for(int i=0;i<lblSchedule.Count;i++) {
				if(lblSchedule[i].TimerNo == timerNo)
					isHas = true;
			}
			return isHas;
		}

		/// <summary>
		/// スケジュールラベル描画判定
		/// </summary>
		private bool checkDisplaySelection(ScheduleDisplayType displayType) {
			bool isOK = false;

			// Compares the visible combo text with the literals "Both", "Run" and "Output". Any
			// other text shows nothing.
			if(comboBox_DisplaySelect.Text == "Both") {
				// "Both" shows timers of type Run, Output and Both; Invalid timers are never
				// shown.
				if(displayType != ScheduleDisplayType.Invalid)
					isOK = true;
			}
			else {
				if(comboBox_DisplaySelect.Text == "Run") {
					if(displayType == ScheduleDisplayType.Run || displayType == ScheduleDisplayType.Both)
						isOK = true;
				}
				else if(comboBox_DisplaySelect.Text == "Output") {
					if(displayType == ScheduleDisplayType.Output || displayType == ScheduleDisplayType.Both)
						isOK = true;
				}
			}
			return isOK;
		}

		/// <summary>
		/// データグリットインサート
		/// </summary>
		/// <param name="dgRow"></param>
		/// <param name="settingRow"></param>
		private void dataGridViewDataInsert(DataGridViewRow dgRow,HolidaySettingRow settingRow) {
			// "1"/"0" matches Col_Chk's TrueValue/FalseValue. The CellClick toggle compares
			// against the same strings.
			dgRow.Cells[1].Value = settingRow.Valid ? "1" : "0";
			// The cells are addressed by index 1 to 4, the same positions as CHK, MONTH, DAY and
			// WEEK.
			dgRow.Cells[2].Value = settingRow.Month;
			if(settingRow.HolidayType == HolidayType.Day) {
				// Day-type rows show the day with two digits, for example 5 as "05".
				dgRow.Cells[3].Value = settingRow.DayOrWeek.ToString("D2");
				// The weekday cell is emptied for day-type rows so an earlier week-type entry does
				// not remain.
				dgRow.Cells[4].Value = "";
			}
			else if(settingRow.HolidayType == HolidayType.Week) {
				// Drops the first character of the WeekOfMonth member name for display.
				dgRow.Cells[3].Value = ((WeekOfMonth)settingRow.DayOrWeek).ToString().Substring(1);
				// For any other HolidayType value, cells 3 and 4 keep their previous contents.
				dgRow.Cells[4].Value = settingRow.Week;
			}
		}

		/// <summary>
		/// スケジュールインバータ書込（スケジュール）
		/// </summary>
		/// <param name="schTimer">スケジュール</param>
		/// <returns>書込データ</returns>
		private ushort[] scheduleSettingToUShort(ScheduleTimer schTimer) {
			// Twelve words are allocated and zeroed, but only words 0-3 are filled and only four
			// are sent.
			ushort[] param = new ushort[12];
			for(int i=0;i<param.Length;i++) {
				param[i] = 0x00;
			}
			
			#region 表示有効判定
			// Display type to device code: Invalid 0, Run 1, Output 2, Both 3. Any other value is
			// sent as 0.
			if(schTimer.DisplayType == ScheduleDisplayType.Invalid)
				param[0] = 0x00;
			else if(schTimer.DisplayType == ScheduleDisplayType.Run)
				param[0] = 0x01;
			else if(schTimer.DisplayType == ScheduleDisplayType.Output)
				param[0] = 0x02;
			else if(schTimer.DisplayType == ScheduleDisplayType.Both)
				param[0] = 0x03;
			else
				param[0] = 0x00;
			#endregion
			#region 時間データ
			// Packs the start time as hour in the high byte and minute in the low byte. For
			// example, 13:45 becomes (13 << 8) | 45 = 0x0D2D = 3373.
			param[1] = (ushort)(((ushort)schTimer.StartTime.Hour << SHIFT_HOUR) | ((ushort)schTimer.StartTime.Minute << SHIFT_MINUTE));
			// The stop time uses the same hour-high, minute-low layout as the start time. For
			// example, 06:30 becomes 0x061E.
			param[2] = (ushort)(((ushort)schTimer.StopTime.Hour << SHIFT_HOUR) | ((ushort)schTimer.StopTime.Minute << SHIFT_MINUTE));
			#endregion
			#region 曜日判定
			// Weekday bit mask: Monday is bit 0 (1) through Sunday bit 6 (64). For example,
			// Monday, Wednesday and Sunday give 1 + 4 + 64 = 69.
			if(schTimer.TimerScheduleWeek.Monday) param[3] += 0x01;
			if(schTimer.TimerScheduleWeek.Tuesday) param[3] += 2;
			if(schTimer.TimerScheduleWeek.Wednesday) param[3] += 4;
			if(schTimer.TimerScheduleWeek.Thursday) param[3] += 8;
			if(schTimer.TimerScheduleWeek.Friday) param[3] += 16;
			if(schTimer.TimerScheduleWeek.Saturday) param[3] += 32;
			if(schTimer.TimerScheduleWeek.Sunday) param[3] += 64;
			#endregion //曜日判定
			return param;
		}

		/// <summary>
		/// スケジュールインバータ書込（休日）
		/// </summary>
		/// <param name="holidaySetRow">休日設定</param>
		/// <returns>書込データ</returns>
		private ushort holidaySettingToUShort(HolidaySettingRow holidaySetRow,int valid) {
			ushort param =0;
			// Holiday word layout: bit 15 is valid, bit 13 is type, bits 9-12 are month, bits 4-8
			// are day-or-week, and bits 0-3 are weekday (added only when the type is not Day). For
			// example, valid=1, type 0, month 3, day 21 gives 0x8000 + 0x0600 + 0x0150 = 0x8750.
			param += (ushort)(valid<<SHIFT_VALID);
			param += (ushort)((int)holidaySetRow.HolidayType<<SHIFT_SETTING);
			param += (ushort)((int)holidaySetRow.Month << SHIFT_MONTH);
			param += (ushort)(holidaySetRow.DayOrWeek << SHIFT_DAYORWEEK);
			// For day-type rows the weekday bits stay 0, and they are read back as 0.
			if(holidaySetRow.HolidayType != HolidayType.Day) {
				param += (ushort)holidaySetRow.Week;
			}
			return param;
		}

		/// <summary>
		/// インバータ読込データ変換（スケジュール）
		/// </summary>
		/// <param name="readSetting">読込データ</param>
		/// <param name="schTimer">スケジュール</param>
		/// <returns>スケジュール</returns>
		private ScheduleTimer uShortToScheduleSetting(ushort[] readSetting,ScheduleTimer schTimer) {
			try {
				#region 表示有効判定(Run/Output/Both)
				// Codes 0 and anything above 3 become Invalid, mirroring the write mapping.
				if(readSetting[0] == 0x01)
					schTimer.DisplayType = ScheduleDisplayType.Run;
				else if(readSetting[0] == 0x02)
					schTimer.DisplayType = ScheduleDisplayType.Output;
				else if(readSetting[0] == 0x03)
					schTimer.DisplayType = ScheduleDisplayType.Both;
				else 
					schTimer.DisplayType = ScheduleDisplayType.Invalid;
				#endregion
				// Unpacks the hour-high, minute-low word written by scheduleSettingToUShort. For
				// example, 0x0D2D becomes "13:45". DateTime.Parse throws if the hour exceeds 23 or
				// the minute exceeds 59, and the catch then clears m_bReadConvert.
				schTimer.StartTime = DateTime.Parse(((readSetting[1] & 0xff00) >> SHIFT_HOUR).ToString("D2") + ":" + (readSetting[1] & 0x00ff).ToString("D2"));
				schTimer.StopTime = DateTime.Parse(((readSetting[2] & 0xff00) >> SHIFT_HOUR).ToString("D2") + ":" + (readSetting[2] & 0x00ff).ToString("D2"));
				#region 曜日判定
				// Decodes the same weekday mask. This only sets flags to true, so the caller must
				// start from a cleared timer, or days left over from earlier stay set.
				if((readSetting[3] & 0x01) == 0x01)
					schTimer.TimerScheduleWeek.Monday = true;
				if((readSetting[3] & 0x02)>>1 == 0x01)
					schTimer.TimerScheduleWeek.Tuesday = true;
				if((readSetting[3] & 0x04)>>2 == 0x01)
					schTimer.TimerScheduleWeek.Wednesday = true;
				if((readSetting[3] & 0x08)>>3 == 0x01)
					schTimer.TimerScheduleWeek.Thursday = true;
				if((readSetting[3] & 0x10)>>4 == 0x01)
					schTimer.TimerScheduleWeek.Friday = true;
				if((readSetting[3] & 0x20)>>5 == 0x01)
					schTimer.TimerScheduleWeek.Saturday = true;
				if((readSetting[3] & 0x40)>>6 == 0x01)
					schTimer.TimerScheduleWeek.Sunday = true;
				#endregion //曜日判定
			} catch {
				m_bReadConvert = false;
			}
			return schTimer;
		}

		/// <summary>
		/// インバータ読込データ変換（休日）
		/// </summary>
		/// <param name="readSetting">読込データ</param>
		/// <returns>スケジュール</returns>
		private HolidaySettingRow uShortToHolidaySettingRow(ushort readSetting) {
			HolidaySettingRow holidaySetRow = new HolidaySettingRow();
			try {
				// Reverses the holiday word layout with the same masks. 0x8750 gives valid, type
				// 0, month 3, day 21, weekday 0.
				holidaySetRow.Valid = (((readSetting & 0x8000)>>SHIFT_VALID)==1?true:false);
				// Any set type bit gives 1; only the single bit 13 is examined.
				holidaySetRow.HolidayType = (HolidayType)(((readSetting & 0x2000)>>SHIFT_SETTING)==0?0:1);
				holidaySetRow.Month = (MonthName)((readSetting & 0x1e00) >> SHIFT_MONTH);
				// Five bits give a value from 0 to 31.
				holidaySetRow.DayOrWeek = ((readSetting & 0x01f0) >> SHIFT_DAYORWEEK);
				// The low four bits, 0 to 15, are cast directly to WeekName.
				holidaySetRow.Week = (WeekName)(readSetting & 0x000f);
			} catch {
				m_bReadConvert = false;
			}
			return holidaySetRow;
		}

		/// <summary>
		/// インバータ書込（DLL実行）
		/// </summary>
		/// <param name="kyoku">局番号</param>
		/// <param name="functionCode">FC</param>
		/// <param name="length">FC個数</param>
		/// <param name="pvalue">書込値</param>
		/// <returns></returns>
        private static bool WriteInverterDatas(short kyoku, string functionCode, int length, ushort[] pvalue, ushort[] pSts) {
			// The arrays are pinned for the duration of the native call so their addresses stay
			// valid; pSts[0] receives the status word that ResultCheck maps.
			try {
				bool ret = false;

				unsafe{
					// pvalue must hold at least length words, since length is passed alongside the
					// pointer.
					fixed(ushort* pv = pvalue){
						fixed(ushort* ps = pSts){
							ret = PrdAdaptor.WriteFuncCodes(kyoku, functionCode, (short)length, pv, ps);
						}
					}
				}

				return ret;
			} catch {
				// An exception counts as a failed write, which ResultCheck maps to -3.
				return false;
			}
		}

		/// <summary>
		/// インバータ読込（DLL実行）
		/// </summary>
		/// <param name="kyoku">局番号</param>
		/// <param name="startFunctionNo">ファンクションコード頭</param>
		/// <param name="pvalue">読込データ</param>
		/// <returns></returns>
        private static bool ReadInverterSchedules(short kyoku, int startFunctionNo, ref ushort[] pvalue) {
			// Declared outside the try so the catch block knows which slot failed.
			int i = 0;
			try {
				// Reads TIMER_COUNT consecutive codes from the start number. For example, start 6
				// reads T06, T07, T08 and T09 into words 0 to 3.
				for(i=0;i<TIMER_COUNT;i++) {
					// Each slot is cleared before its read, so a slot that fails without being
					// written holds 0.
					pvalue[i] = 0x0000;
					string formatFC = "T" + (startFunctionNo + i).ToString("D2");
					// The read value is stored back into the same slot it was passed by ref in.
					pvalue[i] = PrdAdaptor.ReadFuncCode(kyoku, formatFC, ref pvalue[i]);
				}
				return true;
			} catch {
				// On failure, slot 0 is overwritten with the value from the slot that failed. The
				// caller inspects pvalue[0] with GetCommResult to tell a password error from other
				// errors.
				if(pvalue[i]==0)
					pvalue[0]=(ushort)0x0000;
				else
					pvalue[0]=pvalue[i];
				return false;
			}
		}

		/// <summary>
		/// インバータ読込（DLL実行）
		/// </summary>
		/// <param name="kyoku">局番号</param>
		/// <param name="functionCode">ファンクションコード</param>
		/// <param name="pvalue">読込データ</param>
		/// <returns></returns>
        private static bool ReadInverterHolidays(short kyoku, string functionCode, ref ushort[] pvalue) {
			// A single code is read into word 0; any exception returns false, and the caller
			// checks word 0 for a password status.
			try {
				pvalue[0] = 0x0000;
                pvalue[0] = PrdAdaptor.ReadFuncCode(kyoku, functionCode ,ref pvalue[0]);
				return true;
			} catch {
				return false;
			}
		}

		/// <summary>
		/// 接続確認
		/// </summary>
		/// <param name="no">番号</param>
		/// <returns>接続状態</returns>
		private bool TryConnect(int no) {
			return IsConnect(no);
		}
		private bool IsConnect(int no) {
			// The ready call is made before the state query on every check.
			API.Loader_Com_StateReady();

			// Starts at -1, so a query that leaves it unchanged counts as not connected.
			int stt = -1;
			byte[] dummy = new byte[32];

			unsafe {
				fixed(byte* pDummy = dummy) {
					API.Loader_Com_StateGet(no, &stt, (char*)pDummy);
				}
			}

			// The state text is decoded as code page 932 (Shift-JIS).
			Encoding sjisEnc = Encoding.GetEncoding(932);
			// The decoded text is not used in the decision; only the numeric state is.
			string dummyText = sjisEnc.GetString(dummy);

			// Only state 2 counts as connected.
			if(stt == 2)
				return true;
			else
				return false;
		}

		/// <summary>
		/// 機種スケジュール対応チェック
		/// </summary>
		/// <param name="kyoku">局番号</param>
		/// <param name="inverterNo">インバータ番号</param>
		/// <returns>対応有無</returns>
		private bool CheckEnableInveter(short kyoku,int inverterNo) {
			// Any exception, including the one thrown when the connection query returns nonzero,
			// results in false.
			bool ret;
			FormSource.ConnectionForm.stConnectedSetData_View tCon=new FormSource.ConnectionForm.stConnectedSetData_View();
				

			// A nonzero return from the connection query is turned into an exception so it reaches
			// the catch block.
			try {
				//機種取得
				if(API.Loader_Com_ConectSetGet(ref tCon)!=0)
					throw new FileNotFoundException();

				// An inverter index beyond the connected list counts as not supported.
				if(tCon.stData.Length>inverterNo) {
					// The model code picks the INI keys. For example, code 12 gives
					// "KisyuInf12_ScheduleEnable" and "KisyuInf12_ScheduleRom".
					ushort kisyuCode=tCon.stData[inverterNo].byKisyuCode;

					//iniファイルから機種ROMバージョンを取得
					CIniReadCustom ini = new CIniReadCustom(System.IO.Path.Combine(Application.StartupPath,INI_XLOADER_PATH));
					// The INI supplies the name of the function code that holds the drive's ROM
					// version.
					string strRomCode = ini.GetIniString(INI_FUNC_COMMON_SECTION, INI_ROMNUM_FUNC_KEY);
					ushort romCode = 0;
					try {
						romCode = PrdAdaptor.ReadFuncCode(kyoku, strRomCode);
					} catch {
						romCode = 0;
					}
					string keySch = string.Format(INI_KISYU_SCHEDULE_ROM_KEY, kisyuCode);
					// A missing ScheduleRom key gives 0, so any ROM code passes the version check
					// for that model.
					int romCodeSchedule = ini.GetIniInt(INI_KISYU_SECTION, keySch, 0x00);

					string keyName = string.Format(INI_KISYU_SCHEDULE_KEY, kisyuCode);
					// Schedules are allowed only when the model's ScheduleEnable key is 1 and the
					// ROM code read from the drive is at least the model's ScheduleRom value. A
					// failed ROM read gives 0.
					if(ini.GetIniInt(INI_KISYU_SECTION, keyName, 0x00) == 1) {
						if(romCode >= romCodeSchedule)
							ret = true;
						else
							ret = false;
					}
					else
						ret = false;
				}
				else
					ret = false;
			} catch {
				ret = false;
			}
			return ret;
		}

        /// <summary>
        /// The read and write buttons are always set through this method, so the keypad-type
        /// restriction is applied on every enable and disable.
        /// </summary>
        private void CtrlEnableWithKeypadType(bool inBaseEnable)
        {
            // On an RTU keypad, device read and write stay disabled whatever inBaseEnable says.
            if(m_IsRtuKeypad) {
                button_Write.Enabled = false;
                button_ReadInverter.Enabled = false;
            } else {
                button_Write.Enabled = inBaseEnable;
                button_ReadInverter.Enabled = inBaseEnable;
            }
        }
		/// <summary>
		/// フォームコントロール使用不可
		/// </summary>
		private void formAllDisable() {
			// Disables every control that could change settings or start another transfer while a
			// worker is running.
			tabControl.Enabled = false;
			button_Load.Enabled = false;
			button_Save.Enabled = false;
			comboBox_Inverter.Enabled = false;
			label_Inverter.Enabled = false;
			CtrlEnableWithKeypadType(false);
		}
		/// <summary>
		/// フォームコントロール使用可
		/// </summary>
		private void formAllEnable() {
			// Called from both completion handlers after every outcome, so the form is usable
			// again even after an error.
			tabControl.Enabled = true;
			button_Load.Enabled = true;
			button_Save.Enabled = true;
			comboBox_Inverter.Enabled = true;
			label_Inverter.Enabled = true;
			CtrlEnableWithKeypadType(true);
		}
		#endregion //初期化

		#region GUI操作
		/// <summary>
		/// スケジュール設定
		/// </summary>
		/// <param name="sender">Timerボタン</param>
		/// <param name="e"></param>
		private void button_Timer_Click(object sender, EventArgs e) {
			// The dialog receives the current timer object, the setting colour and the grab width.
			ScheduleSetting scheduleDialog = new ScheduleSetting();
			// The button Tag holds the zero-based timer index ("0"-"3").
			int tag = int.Parse((sender as Button).Tag.ToString());
			// The tag picks the timer, for example Tag "2" selects the third timer.
			scheduleDialog.TimerSetting = this.m_ScheduleTimer[tag];
            scheduleDialog.SettingColor = this.m_SettingColor;
			scheduleDialog.GrabWidth = m_TimerGrabWidth;
			// Cancel leaves the timer and the chart unchanged.
			if(scheduleDialog.ShowDialog() == DialogResult.OK) {
				// On OK the dialog's timer replaces the array entry and the whole chart is
				// redrawn.
				m_ScheduleTimer[tag] = scheduleDialog.TimerSetting;
				scheduleWeekWrite();
				m_SettingChanged = true;
			}
		}

		/// <summary>
		/// 表示動作設定コンボボックス
		/// </summary>
		/// <param name="sender">表示動作設定コンボボックス</param>
		/// <param name="e"></param>
		private void comboBox_DisplaySelect_SelectedIndexChanged(object sender, EventArgs e) {
			// Guards against a call before the timer table is built.
			if(m_ScheduleTimer != null)
				scheduleWeekWrite();
		}

		/// <summary>
		/// スケジュールクリアボタン
		/// </summary>
		/// <param name="sender">スケジュールクリアボタン</param>
		/// <param name="e"></param>
		private void button_ScheduleClear_Click(object sender, EventArgs e) {
			// Yes replaces all four timers with default ones and redraws the empty chart.
			if(MessageBox.Show(Resources.Schedule_ScheduleClear,Resources.Schedule_ScheduleClearCaption,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes) {
				scheduleSetting();
				scheduleWeekWrite();
				m_SettingChanged = true;
			}
		}

		/// <summary>
		/// 休日設定変更
		/// </summary>
		/// <param name="sender">休日設定グリット</param>
		/// <param name="e"></param>
		private void dataGridView_Holiday_CellClick(object sender, DataGridViewCellEventArgs e) {
			// Clicks on the column header arrive with a RowIndex of -1 and are ignored.
			if(e.RowIndex >= 0) {
				if(e.ColumnIndex == CHK) {
					// Toggles the valid flag in both the grid cell and m_HolidaySetting, keeping
					// the two in step.
					if((string)dataGridView_Holiday[e.ColumnIndex,e.RowIndex].Value == "0") {
						dataGridView_Holiday[e.ColumnIndex,e.RowIndex].Value = "1";
						m_HolidaySetting[e.RowIndex].Valid = true;
					}
					else {
						dataGridView_Holiday[e.ColumnIndex,e.RowIndex].Value = "0";
						m_HolidaySetting[e.RowIndex].Valid = false;
					}
					m_SettingChanged = true;
				}
				else if(e.ColumnIndex != NO) {
					// A click on the month, day or weekday column opens the holiday dialog for
					// that row; the number column does nothing.
					HolidaySetting setting = new HolidaySetting();
					setting.HolidaySettingRow = m_HolidaySetting[e.RowIndex];
					if(setting.ShowDialog() == DialogResult.OK) {
						m_HolidaySetting[e.RowIndex] = setting.HolidaySettingRow;
						dataGridViewDataInsert(dataGridView_Holiday.Rows[e.RowIndex], m_HolidaySetting[e.RowIndex]);
						m_SettingChanged = true;
					}
				}
			}
		}

		/// <summary>
		/// 休日クリアボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_HolidayClear_Click(object sender, EventArgs e) {
			if(MessageBox.Show(Resources.Schedule_HolidayClear,Resources.Schedule_HolidayClearCaption,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes) {
				// Every row is replaced by a default HolidaySettingRow, and the grid row is
				// rewritten to match.
				for(int i=0;i<m_HolidaySetting.Length;i++) {
					m_HolidaySetting[i] = new HolidaySettingRow();
					DataGridViewRow dgRow = dataGridView_Holiday.Rows[i];
					dataGridViewDataInsert(dgRow, m_HolidaySetting[i]);
				}
				m_SettingChanged = true;
			}
		}

		/// <summary>
		/// インバータ書込ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_Write_Click(object sender, EventArgs e) {
			// Returns without doing anything when the shared access check fails.
			if(!CustomizableLogicFunc.IsAnyFormsInverterAccessOK()) return;
			
			if(MessageBox.Show(Resources.Schedule_InverterWrite,Resources.Schedule_InverterWriteCaption,MessageBoxButtons.OKCancel,MessageBoxIcon.Question) == DialogResult.OK) {
				ScheduleInverterInfo invInfo = new ScheduleInverterInfo();
				// If CheckH101 returns true, the dialog is shown, and Cancel ends the write before
				// anything is disabled.
				Dialog_GModel checkH101=new Dialog_GModel(comboBox_Inverter.SelectedIndex,MdiParent);
                if(checkH101.CheckH101()) {
                    checkH101.StartPosition = FormStartPosition.CenterParent;
                    if(checkH101.ShowDialog() == DialogResult.Cancel) {
                        return;
                    }
                }

				try {
					// If the selection cannot be read, the exception is ignored and invInfo keeps
					// its default values.
					invInfo.Kyoku = comboBox_Inverter.getSelectedKyoku();
					invInfo.InverterNo = this.comboBox_Inverter.getSelectedConnectInf().index - 1;
				} catch {
				}

				//表示
				formAllDisable();
				// The progress form is reused while open. Its Disposed handler clears the field,
				// so closing it makes the next run build a new one and reset the stop flag.
				if(m_InvWritingForm == null) {
					// The stop flag is reset only together with creating a new progress form.
					m_bINVWriteStopReq = false;
					m_InvWritingForm = new InverterWritingForm();
					m_InvWritingForm.StopButtonClicked += new INVWriteStpButtonClickedHandler(m_InvWritingForm_StopButtonClicked);
				}

				m_InvWritingForm.Text = Resources.Schedule_WriteDlgText;
				m_InvWritingForm.Maximum = 100;
				m_InvWritingForm.Minimum = 0;
				m_InvWritingForm.Value = 0;
				m_InvWritingForm.Disposed += new EventHandler(m_InvWritingForm_Disposed);
				// Communication is handed over before the worker starts, and EndCommunication in
				// the completion handler's finally block ends it. The form is disabled before the
				// worker starts because RunWorkerAsync throws if the worker is already busy.
				m_InvWritingForm.Show();

				//通信委譲
				PrdAdaptor.StartCommunicationWithoutPortLock(this);
				//書込開始
				WriteInverterWorker.RunWorkerAsync(invInfo);
			}
		}

		/// <summary>
		/// インバータ読込ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_ReadInverter_Click(object sender, EventArgs e) {
			if(!CustomizableLogicFunc.IsAnyFormsInverterAccessOK()) return;
			
			// Offers to save unsaved edits because a successful read replaces all settings.
			if(m_SettingChanged) {
				// Yes saves first, No reads without saving, and Cancel ends the read.
				DialogResult dr = MessageBox.Show(Resources.Schedule_SettingChanged,Resources.Schedule_SettingChangedCaption,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Asterisk);
				if(dr == DialogResult.Yes) {
					// A cancelled or failed save aborts the read.
					if(!saveCSV())
						return;
				}else if(dr == DialogResult.Cancel)
					return;
			}
			if(MessageBox.Show(Resources.Schedule_InverterRead,Resources.Schedule_InverterReadCaption,MessageBoxButtons.OKCancel,MessageBoxIcon.Question) == DialogResult.OK) {
				ScheduleInverterInfo invInfo = new ScheduleInverterInfo();
				// Same CheckH101 prompt as the write; Cancel ends the read.
				Dialog_GModel checkH101=new Dialog_GModel(comboBox_Inverter.SelectedIndex,MdiParent);
                if(checkH101.CheckH101()) {
                    checkH101.StartPosition = FormStartPosition.CenterParent;
                    if(checkH101.ShowDialog() == DialogResult.Cancel) {
                        return;
                    }
                }

				try {
					invInfo.Kyoku = comboBox_Inverter.getSelectedKyoku();
					invInfo.InverterNo = this.comboBox_Inverter.getSelectedConnectInf().index-1;
				} catch {
				}

				//表示
				formAllDisable();
				// Reuses an open reading form, exactly like the write path.
				if(m_InvReadingForm == null) {
					m_bINVReadStopReq = false;
					m_InvReadingForm = new InverterWritingForm();
					m_InvReadingForm.StopButtonClicked += new INVWriteStpButtonClickedHandler(m_InvReadingForm_StopButtonClicked);
				}


				// The read form gets its own title and message before the progress is reset to 0.
				m_InvReadingForm.Text = Resources.Schedule_ReadDlgText;
				m_InvReadingForm.Message = Resources.Schedule_ReadFormText;
				m_InvReadingForm.Maximum = 100;
				m_InvReadingForm.Minimum = 0;
				m_InvReadingForm.Value = 0;
				m_InvReadingForm.Disposed += new EventHandler(m_InvReadingForm_Disposed);
				// As with the write, communication is handed over after the form is shown, and the
				// completion handler ends it.
				m_InvReadingForm.Show();

				//通信委譲
				PrdAdaptor.StartCommunicationWithoutPortLock(this);
				//読込開始
				ReadInverterWorker.RunWorkerAsync(invInfo);
			}
		}


		/// <summary>
		/// インバータ書込フォーム破棄イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_InvWritingForm_Disposed(object sender, EventArgs e) {
			// Clearing the field makes the next write create a new progress form.
			m_InvWritingForm = null;
		}

		/// <summary>
		/// インバータ読込フォーム破棄イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_InvReadingForm_Disposed(object sender, EventArgs e) {
			m_InvReadingForm = null;
		}

		/// <summary>
		/// The worker sees the flag at its next check and returns without an error code.
		/// </summary>
		private void m_InvWritingForm_StopButtonClicked(object sender, EventArgs e) {
			//処理停止リクエスト
			m_bINVWriteStopReq = true;
			// The same -1 value is set when the read is stopped.
			m_InvWriteResult = -1;
		}

		private void m_InvReadingForm_StopButtonClicked(object sender, EventArgs e) {
			//処理停止リクエスト
			m_bINVReadStopReq = true;
			m_InvReadResult = -1;
		}

		/// <summary>
		/// スケジュールインバータ書込（非同期インバータ通信）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WriteInverterWorker_DoWork(object sender, DoWorkEventArgs e) {
			ScheduleInverterInfo invInfo = (ScheduleInverterInfo)e.Argument;

			// Every stop check below returns with e.Result still 0, so the completion handler
			// shows the stop message instead of an error.
			List<ushort[]> schDatasList = new List<ushort[]>();
			ushort[] holidayDatas = new ushort[HOLIDAYS];
			
			// Result codes: 0 ok, -1 not connected, -2 conversion failed, -3 communication error,
			// -4 drive busy, -5 model or ROM not supported, -6 password error. The
			// RunWorkerCompleted handlers switch on these values.
			e.Result = 0x00;

			//処理停止リクエスト
			if(m_bINVWriteStopReq)
				return;

			//接続確認
			if(!TryConnect(invInfo.InverterNo)) {
				// -1: the selected inverter's connection state is not 2.
				e.Result = -1;
				return;
			}
			//処理停止リクエスト
			if(m_bINVWriteStopReq)
				return;

			//対応判定
			if(!CheckEnableInveter(invInfo.Kyoku, invInfo.InverterNo)) {
				// -5: the model is not enabled for schedules, or its ROM code is too low.
				e.Result = -5;
				return;
			}

			#region データ変換
			try {
				// Runs on the worker thread and reads the timer array and the grid cells directly.
				for(int i=0;i<m_ScheduleTimer.Length;i++) {
					ushort[] param = scheduleSettingToUShort(m_ScheduleTimer[i]);
					schDatasList.Add(param);
				}
				// One 16-bit word per holiday, 20 words in all.
				for(int i=0;i<m_HolidaySetting.Length;i++) {
					// The valid bit is taken from the grid's check cell ("0" or "1"), not from
					// m_HolidaySetting[i].Valid.
					holidayDatas[i] = holidaySettingToUShort(m_HolidaySetting[i],int.Parse((dataGridView_Holiday[(int)CHK, i].Value.ToString())));
				}
			} catch {
				e.Result = -2;
				return;
			}
			#endregion

			//処理停止リクエスト
			if(m_bINVWriteStopReq)
				return;

			#region スケジュール設定書込
			for(int i=0;i<schDatasList.Count;i++) {
				ushort[] param = schDatasList[i];
				// Receives the device status word for this write.
				ushort[] pSts = new ushort[1];
				// Each timer occupies its own block of five function codes, so the four timers
				// start at T01, T06, T11 and T16. Four words of the 12-word array are sent.
				string formatFC = "T" + ((i * 5) + 1).ToString("D2");
				bool ret = WriteInverterDatas(invInfo.Kyoku, formatFC, 4, param,pSts);
				// The mapped code is stored in e.Result, and any nonzero code leaves the timer
				// loop.
				if((int)(e.Result = ResultCheck(ret, pSts)) != 0)
					break;

				// Progress uses integer division: 100 / (4 + 20) = 4, so the four timer writes
				// report 4, 8, 12 and 16. A final 100 is reported once everything is written.
				WriteInverterWorker.ReportProgress((this.m_InvWritingForm.Maximum / (schDatasList.Count + holidayDatas.Length)) * (i + 1));
				//処理停止リクエスト
				if(m_bINVWriteStopReq)
					return;
			}
			#endregion //スケジュール設定書込

			#region 休日設定書込
			// With 20 holidays this makes 20 / 5 = 4 block writes. A HOLIDAYS value not divisible
			// by 5 would leave the remainder unwritten.
			for(int i=0;i<holidayDatas.Length/5;i++) {
				// Block i takes holidays 5i to 5i + 4; for example, i = 2 sends holidays 10 to 14.
				ushort[] param = new ushort[5];
				ushort[] pSts = new ushort[1];
				string formatFC;
				for(int ii=0;ii<param.Length;ii++) {
					param[ii] = holidayDatas[ii+(i*5)];
				}
				// Holidays are written five per call from T51, so the 20 holidays go to T51, T56,
				// T61 and T66.
				formatFC = "T" + ((i*5)+51).ToString("D2");
	            // Here a failure keeps -4 (drive busy) and -6 (password) and maps every other code
	            // to -3.
	            if((int)(e.Result = ResultCheck(WriteInverterDatas(invInfo.Kyoku, formatFC,param.Length,param,pSts), pSts)) != 0) {
					if((int)e.Result == -4) {
					//インバータ運転中
						e.Result = -4;
						break;
					}
					else {
						//その他のエラー
						e.Result = ((int)e.Result == -6) ? -6 : -3;
						break;
					}
				}

				// After holiday block i, progress is 4 * (i*5 + 5), giving 20, 40, 60 and 80.
				WriteInverterWorker.ReportProgress((this.m_InvWritingForm.Maximum / (schDatasList.Count + holidayDatas.Length)) * ((i*5)+schDatasList.Count+1));
				//処理停止リクエスト
				if(m_bINVWriteStopReq)
					return;
			}
			#endregion //休日設定書込
			//処理停止リクエスト
			if(m_bINVWriteStopReq)
				return;

			// Reaches 100 only when no stop was requested.
			WriteInverterWorker.ReportProgress(100);
		}

		/// <summary>
		/// 書込結果設定
		/// </summary>
		/// <param name="inRet"></param>
		/// <param name="usSts"></param>
		/// <returns></returns>
		private object ResultCheck(bool inRet, ushort[] usSts) {
			// Returns a boxed int, so callers can store it directly in e.Result.
			object result;
			// A failed call gives -3 regardless of the status word.
			if(!inRet){
				result = -3;
			}else {
				// Maps the device status word to the result codes above: 5 becomes -4, 8 or 9
				// become -6, and any other nonzero status becomes -3.
				switch(CommStatus.GetCommResult(usSts[0])) {
					case 0://正常終了
						result = 0;
					break;
					case 5://操作盤通信動作中
						result = -4;
						break;
					case 8:
					case 9://パスワードエラー
						result = -6;
						break;
					default:
						result = -3;
						break;
				}
			}
			return result;
		}
		/// <summary>
		/// スケジュールインバータ書込チェンジ（非同期インバータ通信）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WriteInverterWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			// Runs on the UI thread; the null check covers a progress form that has already been
			// closed.
			if(m_InvWritingForm != null)
				m_InvWritingForm.Value = e.ProgressPercentage;
		}
		/// <summary>
		/// スケジュールインバータ書込完了（非同期インバータ通信）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WriteInverterWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// For an error code, the message box is owned by the progress form, which is then
			// closed. For a success or a stop, the form stays open with OK enabled.
			try {
				if((int)e.Result == -1) {
					MessageBox.Show(m_InvWritingForm,Resources.Schedule_InvErrorConnect,Resources.Schedule_InvErrorConnectCaption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					m_InvWritingForm.Close();
				}
				else if((int)e.Result == -2) {
					MessageBox.Show(m_InvWritingForm,Resources.Schedule_InvErrorConvert,Resources.Schedule_InvErrorConvertCaption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					m_InvWritingForm.Close();
				}
				else if((int)e.Result == -3) {
					MessageBox.Show(m_InvWritingForm,Resources.Schedule_InvErrorWrite,Resources.Schedule_InvErrorWriteCaption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					m_InvWritingForm.Close();
				}
				else if((int)e.Result == -4) {
					MessageBox.Show(m_InvWritingForm,Resources.Schedule_InvErrorRunning,Resources.Schedule_InvErrorWriteCaption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					m_InvWritingForm.Close();
				}
				else if((int)e.Result == -5) {
					MessageBox.Show(m_InvWritingForm,Resources.Schedule_InvNotEnable,Resources.Schedule_InvNotEnableCaption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					m_InvWritingForm.Close();
				} else if((int)e.Result == -6) {
					MessageBox.Show(m_InvWritingForm, Resources.InfoMsg_PassProtectCancel, Resources.Schedule_InvNotEnableCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					m_InvWritingForm.Close();
				} else {
					// A stopped write has e.Result 0, so it reaches this branch and only the
					// message differs.
					if(m_bINVWriteStopReq) {
                        m_InvWritingForm.Message = Resources.Custom_InvWriteStop_Message;
					} else {
                        m_InvWritingForm.Message = Resources.Custom_InvWriteEnd_Message;
					}
					m_InvWritingForm.EnableOK = true;
				}
			} catch {
				// If showing the result throws, the progress form is closed so it does not stay
				// open.
				if(m_InvWritingForm != null)
					m_InvWritingForm.Close();
			} finally{
				//通信終了
				PrdAdaptor.EndCommunication(this);
			}
			// Runs after the finally block, so communication has ended before the controls are
			// enabled again.
			formAllEnable();
		}
		/// <summary>
		/// スケジュールインバータ読込実行（非同期インバータ通信）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReadInverterWorker_DoWork(object sender, DoWorkEventArgs e) {
			// Same result codes as the write worker; the read never produces -4.
			ScheduleInverterInfo invInfo = (ScheduleInverterInfo)e.Argument;

			List<ushort[]> schDatasList = new List<ushort[]>();
			ushort[] holidayDatas = new ushort[HOLIDAYS];

			// Set before the buffers are allocated, so an early stop returns 0.
			e.Result = 0x00;
			//スケジュール読込データ領域
			for(int i=0;i<m_ScheduleTimer.Length;i++) {
				// Twelve words per timer are allocated; ReadInverterSchedules fills words 0 to 3.
				ushort[] param = new ushort[12];
				schDatasList.Add(param);
			}
			//処理停止リクエスト
			if(m_bINVReadStopReq)
				return;
			//接続確認
			if(!TryConnect(invInfo.InverterNo)) {
				e.Result = -1;
				return;
			}
			//処理停止リクエスト
			if(m_bINVReadStopReq)
				return;
			//対応判定
			if(!CheckEnableInveter(invInfo.Kyoku, invInfo.InverterNo)) {
				e.Result = -5;
				return;
			}
			//処理停止リクエスト
			if(m_bINVReadStopReq)
				return;

			#region スケジュール読込
			// Timer i is read from code T(5i + 1) onward.
			for(int i=0;i<schDatasList.Count;i++) {
				ushort[] param = schDatasList[i];
				// Reads start at T01, T06, T11 and T16. ReadInverterSchedules then reads four
				// consecutive codes from each start into words 0-3.
				if(!ReadInverterSchedules(invInfo.Kyoku, i * 5 + 1, ref param)) {
					// On a failure, ReadInverterSchedules has copied the failed slot's value into
					// word 0, which is checked here for the password codes 8 and 9.
					if(CommStatus.GetCommResult(param[0]) == 8
						|| CommStatus.GetCommResult(param[0]) == 9) {
						e.Result = -6;
					}else {
						e.Result = -3;
					}
					break;
				}
				// Stores the array that was passed by ref back into the list.
				schDatasList[i] = param;
				ReadInverterWorker.ReportProgress((m_InvReadingForm.Maximum / (schDatasList.Count + holidayDatas.Length)) * (i + 1));

				//処理停止リクエスト
				if(m_bINVReadStopReq)
					return;
			}
			#endregion //スケジュール読込

			#region 休日読込
			for(int i=0;i<holidayDatas.Length;i++) {
				// A fresh one-word buffer is used for each holiday.
				ushort[] param = new ushort[1];
				param[0] = 0x0000;
				// Holidays are read one code at a time, T51 through T70, unlike the write, which
				// sends blocks of five.
				string formatFC = "T" + (51+i).ToString("D2");
				if(!ReadInverterHolidays(invInfo.Kyoku, formatFC, ref param)) {
					if(CommStatus.GetCommResult(param[0]) == 8
						|| CommStatus.GetCommResult(param[0]) == 9) {
						e.Result = -6;
					}else {
						e.Result = -3;
					}
					break;
				}
				// The raw word is kept and converted only after every read has succeeded.
				holidayDatas[i] = param[0];
				// Read progress uses the same 4-per-step scale as the write: the 20 holiday steps
				// report 20 through 96.
				ReadInverterWorker.ReportProgress((m_InvReadingForm.Maximum / (schDatasList.Count + holidayDatas.Length)) * (i + schDatasList.Count + 1));

				//処理停止リクエスト
				if(m_bINVReadStopReq)
					return;
			}
			#endregion

			#region データ変換
			// Conversion runs only when every read succeeded. Any failure leaves the current
			// settings untouched.
			if((int)e.Result == 0) {
				// The timers are reset first because uShortToScheduleSetting only sets weekday
				// flags to true and never clears them.
				this.Invoke(new MethodInvoker(delegate { scheduleSetting(); scheduleWeekWrite(); }));
				// This is set before conversion. Either converter clears it if it throws, and the
				// result then becomes -2.
				m_bReadConvert = true;
				// Conversion runs on the worker thread and writes into the new timer objects that
				// the invoked scheduleSetting created on the UI thread.
				for(int i=0;i<m_ScheduleTimer.Length;i++) {
					m_ScheduleTimer[i] = uShortToScheduleSetting(schDatasList[i], m_ScheduleTimer[i]);
				}
				for(int i=0;i<m_HolidaySetting.Length;i++) {
					// Each holiday row is replaced by a newly decoded object.
					m_HolidaySetting[i] = uShortToHolidaySettingRow(holidayDatas[i]);
				}

				// Returns without reporting 100, so the completion handler shows the conversion
				// error.
				if(!m_bReadConvert) {
					e.Result = -2;
					return;
				}
			}
			#endregion //データ変換

			// The chart and the grid are refreshed in the completion handler, not here.
			ReadInverterWorker.ReportProgress(100);
		}
		/// <summary>
		/// スケジュールインバータ読込チェンジ（非同期インバータ通信）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReadInverterWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			// Runs on the UI thread; the null check covers a reading form that has already been
			// closed.
			if(m_InvReadingForm != null)
				m_InvReadingForm.Value = e.ProgressPercentage;
		}
		/// <summary>
		/// スケジュールインバータ読込完了（非同期インバータ通信）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReadInverterWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// Codes -1, -2, -3, -5 and -6 show a message and close the form; 0, whether stopped or
			// successful, leaves it open with OK enabled.
			try {
				if((int)e.Result == -1) {
					MessageBox.Show(m_InvReadingForm,Resources.Schedule_InvErrorConnect,Resources.Schedule_InvErrorConnectCaption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					m_InvReadingForm.Close();
				}
				else if((int)e.Result == -2) {
					MessageBox.Show(m_InvReadingForm,Resources.Schedule_InvErrorConvert,Resources.Schedule_InvErrorConvertCaption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					m_InvReadingForm.Close();
				}
				else if((int)e.Result == -3) {
					MessageBox.Show(m_InvReadingForm,Resources.Schedule_InvErrorRead,Resources.Schedule_InvErrorReadCaption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					m_InvReadingForm.Close();
				}
				else if((int)e.Result == -5) {
					MessageBox.Show(m_InvReadingForm,Resources.Schedule_InvNotEnable,Resources.Schedule_InvNotEnableCaption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					m_InvReadingForm.Close();
				}
				else if((int)e.Result == -6) {
					MessageBox.Show(m_InvReadingForm,Resources.InfoMsg_PassProtectCancel,Resources.Schedule_InvNotEnableCaption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					m_InvReadingForm.Close();
				}
				else {
					// A stopped read keeps the form open with OK enabled and does not redraw.
					if(m_bINVReadStopReq) {
                        m_InvReadingForm.Message = Resources.Custom_InvWriteStop_Message;
						m_InvReadingForm.EnableOK = true;
					}
					else {
						//処理成功
						m_InvReadingForm.Message = Resources.Schedule_InvReadSucceed;
						// The chart and grid are refreshed here on the UI thread after a
						// successful read.
						scheduleWeekWrite();
						for(int i=0;i<m_HolidaySetting.Length;i++) {
							DataGridViewRow dgRow = dataGridView_Holiday.Rows[i];
							dataGridViewDataInsert(dgRow, m_HolidaySetting[i]);
						}
						// Settings read from the device count as unsaved.
						m_SettingChanged = true;
						m_InvReadingForm.EnableOK = true;
					}
				}
			} catch {
				// If showing the result throws, the reading form is closed.
				if(m_InvReadingForm != null)
					m_InvReadingForm.Close();
			} finally {
				//通信終了
				PrdAdaptor.EndCommunication(this);
			}
			// Controls are enabled again after communication has ended in the finally block.
			formAllEnable();

		}
		#endregion //GUI操作

		#region CSVファイル関連
		/// <summary>
		/// CSV保存
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_Save_Click(object sender, EventArgs e) {
			// The changed flag is cleared only when the file was written.
			if(saveCSV())
				m_SettingChanged = false;
		}

		/// <summary>
		/// CSV保存（本体）
		/// </summary>
		private bool saveCSV() {
			// Returns false for a cancelled dialog or a write error, and the callers use that to
			// abort loading, reading or closing.
			bool saving=false;
			try {
				SaveFileDialog saveDialog = new SaveFileDialog();
				saveDialog.Title = Resources.Schedule_CSVSaveTitle;
				saveDialog.Filter = Resources.Schedule_CSVFileter;
				saveDialog.InitialDirectory = Common.GetUserDefaultDocument("");
				// With no file loaded, the name is built from the default resource name, this
				// form's number and the extension; otherwise the loaded file's name is offered.
				// Path.GetFileName keeps only the name part.
				if(string.IsNullOrEmpty(m_strNowReadFile))
					saveDialog.FileName = Path.GetFileName(saveDialog.InitialDirectory + Resources.Schedule_DefaultFileName + m_MyFileNo.ToString()+Resources.Schedule_CSVDefaultExtention);
				else
					saveDialog.FileName = Path.GetFileName(saveDialog.InitialDirectory + m_strNowReadFile);
				// The shared FileOk handler checks the chosen path and can keep the dialog open.
				saveDialog.FileOk+=new CancelEventHandler(Common.IsSaveFilePathFileOkHandler);
				if(saveDialog.ShowDialog() == DialogResult.OK) {
					// The name returned by the dialog includes the folder.
					string path = saveDialog.FileName;
					// A ".csv" extension is appended when missing, so "plan" is saved as
					// "plan.csv".
					if(Path.GetExtension(path) != ".csv")
						path += ".csv";
					writeCSV(path);
					// The form title follows the saved file name.
					this.Text = Resources.Schedule_DefaultTitle + Path.GetFileName(path);
					saving = true;

				} else {
					saving = false;
				}
			} catch {
				// Any exception while writing shows the error message, and false is returned.
				MessageBox.Show(Resources.Schedule_CSVSaveError,Resources.Schedule_CSVSaveErrorCaption,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			return saving;
		}
		/// <summary>
		/// CSV書込
		/// </summary>
		/// <param name="strFileName">ファイルパス</param>
		private void writeCSV(string strFileName) {
			// The file is written as UTF-8 text with "\r\n" line ends.
			Encoding enc = Encoding.GetEncoding("UTF-8");

			// false overwrites an existing file.
			StreamWriter sw = new StreamWriter(strFileName, false, enc);

            #region スケジュールデータ
			sw.Write(Resources.Schedule_CSVSchedule);
			sw.Write("\r\n");
			// The configured delimiter separates every field, and readCSV detects it again when
			// loading.
			string deli = Common.getDelimiter();
			// The header's commas are replaced with the configured delimiter to match the data
			// rows.
			sw.Write(Resources.Schedule_CSVScheduleHeader.Replace(",",deli));
			sw.Write("\r\n");
			
			for(int i=0;i<m_ScheduleTimer.Length;i++) {//行
				ScheduleTimer timer = m_ScheduleTimer[i];
				// Timer numbers are written one-based; readCSV subtracts 1 when loading.
				sw.Write((timer.TimerNo+1).ToString()+deli);
				// The display type is written as its integer value, and readCSV casts it back.
				sw.Write(((int)timer.DisplayType).ToString()+deli);
				// Times are written as "hh:mm", for example 07:05 as "07:05", which DateTime.Parse
				// reads back.
				sw.Write(timer.StartTime.Hour.ToString("D2") + ":" + timer.StartTime.Minute.ToString("D2")+deli);
				sw.Write(timer.StopTime.Hour.ToString("D2") + ":" + timer.StopTime.Minute.ToString("D2")+deli);

				// bool.ToString writes "True" or "False", which bool.Parse reads back.
				sw.Write(timer.TimerScheduleWeek.Monday.ToString()+deli);
				sw.Write(timer.TimerScheduleWeek.Tuesday.ToString()+deli);
				sw.Write(timer.TimerScheduleWeek.Wednesday.ToString()+deli);
				sw.Write(timer.TimerScheduleWeek.Thursday.ToString()+deli);
				sw.Write(timer.TimerScheduleWeek.Friday.ToString()+deli);
				sw.Write(timer.TimerScheduleWeek.Saturday.ToString()+deli);
				sw.Write(timer.TimerScheduleWeek.Sunday.ToString());
				sw.Write("\r\n");
			}
            #endregion //スケジュールデータ

            #region 休日設定
			sw.Write(Resources.Schedule_CSVHoliday);
			sw.Write("\r\n");

			sw.Write(Resources.Schedule_CSVHolidayHeader.Replace(",",deli));
			sw.Write("\r\n");
			for(int i=0;i<m_HolidaySetting.Length;i++) {
				HolidaySettingRow holiday = m_HolidaySetting[i];
				// Holiday numbers are one-based, 1 to 20.
				sw.Write((i+1).ToString()+deli);
				sw.Write(holiday.Valid.ToString()+deli);
				// Type, month and weekday are written as integer values of their enums.
				sw.Write(((int)holiday.HolidayType).ToString()+deli);
				sw.Write(((int)holiday.Month).ToString()+deli);
				sw.Write(holiday.DayOrWeek.ToString()+deli);
				sw.Write(((int)holiday.Week).ToString());
				sw.Write("\r\n");
			}
            #endregion //休日設定

			// The file is closed after both sections are written.
			sw.Close();
		}
		/// <summary>
		/// CSV読込ボタン
		/// </summary>
		/// <param name="sender">CSV読込ボタン</param>
		/// <param name="e"></param>
		private void button_Load_Click(object sender, EventArgs e) {
			// Yes saves first and ends the load if the save fails, No loads without saving, and
			// Cancel ends the load.
			if(m_SettingChanged) {
				DialogResult dr = MessageBox.Show(Resources.Schedule_SettingChanged,Resources.Schedule_SettingChangedCaption,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Asterisk);
				if(dr == DialogResult.Yes) {
					if(!saveCSV())
						return;
				}
				else if(dr == DialogResult.Cancel)
					return;
			}
			// The changed flag is cleared only after a complete, successful load.
			if(openCSV()) {
				m_SettingChanged = false;
			}
		}
		/// <summary>
		/// CSV読込（本体）
		/// </summary>
		private bool openCSV() {
			// Returns true only when a file was chosen and fully parsed.
			bool loading=false;
			try {
				OpenFileDialog openDialog = new OpenFileDialog();
				openDialog.Title = Resources.Schedule_CSVOpenTitle;
				openDialog.Filter = Resources.Schedule_CSVFileter;
				openDialog.InitialDirectory = Common.GetUserDefaultDocument("");
				// The file name box starts with the "*.csv" pattern.
				openDialog.FileName = "*.csv";
				openDialog.FileOk+=new CancelEventHandler(Common.IsSaveFilePathFileOkHandler);
				if(openDialog.ShowDialog() == DialogResult.OK) {
					string path = openDialog.FileName;

					// The chart and grid are redrawn only when the whole file parsed.
					if(readCSV(path)) {
						scheduleWeekWrite();
						for(int i=0;i<m_HolidaySetting.Length;i++) {
							DataGridViewRow dgRow = dataGridView_Holiday.Rows[i];
							dataGridViewDataInsert(dgRow, m_HolidaySetting[i]);
						}
						this.Text = Resources.Schedule_DefaultTitle + Path.GetFileName(path);
						loading = true;
					}
					else {
						// A failed parse shows the error message; rows already applied before the
						// failure stay in memory.
						MessageBox.Show(Resources.Schedule_CSVOpenError,Resources.Schedule_CSVOpenErrorCaption,MessageBoxButtons.OK,MessageBoxIcon.Error);
						loading = false;
					}
				} else {
					loading = false;
				}
			} catch {
			}
			// An exception anywhere in the dialog or the refresh is ignored and gives false.
			return loading;
		}

		/// <summary>
		/// CSVファイルの読込
		/// </summary>
		/// <param name="strFileName">CSVファイルパス</param>
		/// <returns>読込の成功可否</returns>
		public bool readCSV(string strFileName) {
			// Starts true and is set false by the first problem found, which ends parsing.
			bool ret = true;
			Encoding enc = Encoding.GetEncoding("UTF-8");
			TextFieldParser parser = null;

			try {
				// Opens the file for reading as UTF-8.
				parser = new TextFieldParser(strFileName,enc);

				// The delimiter is detected from the file's content, so files written with another
				// configured delimiter can still be read.
				parser.SetDelimiters(Common.ReadCsvDelimiter(strFileName, enc));

				string[] readRow;

				// Expected layout: a "Schedule" line, a "TimerNo" header, timer rows, a "Holiday"
				// line, a "HolidayNo" header, then holiday rows. Any other first field fails the
				// whole load.
				readRow = parser.ReadFields();//readRow = "Schedule"
				// The first field of the first line must be "Schedule" after trimming.
				if(readRow[0].Trim() == "Schedule") {
					#region スケジュール読込
					while(!parser.EndOfData) {
						readRow = parser.ReadFields();
						// A "Holiday" line ends the timer section, and the holiday loop continues
						// from the next line.
						if(readRow[0].Trim()=="Holiday")
							break;
						// Header lines are skipped while no error has occurred.
						if(readRow[0].Trim() =="TimerNo") {
							if(!ret)
								break;
							else
								continue;
						}

						// A timer row needs 11 fields: number, display type, start, stop and seven
						// weekday flags.
						if(readRow.Length<11) {
							ret = false;
							break;
						}
						try {
							int nTimerNo = int.Parse(readRow[0]);
							// A number outside 1-4 throws and fails the load. Rows already read
							// stay applied.
							m_ScheduleTimer[nTimerNo - 1] = readSchedule(readRow, nTimerNo);
						} catch {
							ret = false;
						}
						if(!ret)
							break;
					}
					#endregion
					#region 休日読込
					// The holiday section is parsed only when the timer section had no error.
					while(!parser.EndOfData && ret) {
						readRow = parser.ReadFields();
						// Holiday header lines are skipped.
						if(readRow[0].Trim() == "HolidayNo")
							continue;
						// A holiday row needs 6 fields. Numbers outside 1-20 throw and fail the
						// load.
						if(readRow.Length<6) {
							ret = false;
							break;
						}
						try {
							// A non-numeric number makes int.Parse throw, which fails the load.
							int nHolidayNo = int.Parse(readRow[0]);
							m_HolidaySetting[nHolidayNo - 1] = readHoliday(readRow, nHolidayNo);
						} catch {
							ret = false;
						}
						if(!ret)
							break;
					}
					#endregion
				} else {
					ret = false;
				}
			} catch {
				ret = false;
			} finally {
				// The parser is closed on every path, including after exceptions.
				if(parser != null)
					parser.Close();
			}
			return ret;
		}

		/// <summary>
		/// スケジュールCSV読込（本体）
		/// </summary>
		/// <param name="strRow">CSVfield</param>
		/// <param name="nTimerNo">Timer番号</param>
		/// <returns></returns>
		private ScheduleTimer readSchedule(string[] strRow,int nTimerNo) {
			// Builds a new weekday set, which replaces the timer's set only when all seven flags
			// parse.
			ScheduleWeek scheduleWeek = new ScheduleWeek();
			// The existing timer object is updated in place. A parse error part way through leaves
			// the fields up to that point changed.
			ScheduleTimer schTimer = m_ScheduleTimer[nTimerNo - 1];

			try {
				// The timer number is taken from the file row, stored zero-based.
				schTimer.TimerNo = nTimerNo-1;
				// The display type integer is cast without a range check.
				schTimer.DisplayType = (ScheduleDisplayType)int.Parse(strRow[1]);
				// Time-only text such as "07:05" is parsed with the current date as the date part.
				schTimer.StartTime = DateTime.Parse(strRow[2]);
				schTimer.StopTime = DateTime.Parse(strRow[3]);
				scheduleWeek.Monday = bool.Parse(strRow[4]);
				scheduleWeek.Tuesday = bool.Parse(strRow[5]);
				scheduleWeek.Wednesday = bool.Parse(strRow[6]);
				scheduleWeek.Thursday = bool.Parse(strRow[7]);
				scheduleWeek.Friday = bool.Parse(strRow[8]);
				scheduleWeek.Saturday = bool.Parse(strRow[9]);
				scheduleWeek.Sunday = bool.Parse(strRow[10]);
				// Reached only when every field parsed, so a bad weekday flag leaves the old
				// weekday set in place.
				schTimer.TimerScheduleWeek = scheduleWeek;
			} catch {
			}
			return schTimer;
		}

		/// <summary>
		/// 休日CSV読込（本体）
		/// </summary>
		/// <param name="strRow">CSVfield</param>
		/// <param name="nHolidayNo">休日番号</param>
		/// <returns></returns>
		private HolidaySettingRow readHoliday(string[] strRow,int nHolidayNo) {
			// A fresh row is used, so fields that fail to parse keep HolidaySettingRow defaults.
			HolidaySettingRow holiday = new HolidaySettingRow();
			// Parse errors are swallowed, so readCSV still reports success for this row.
			try {
				holiday.Valid = bool.Parse(strRow[1]);
				holiday.HolidayType = (HolidayType)int.Parse(strRow[2]);
				holiday.Month = (MonthName)int.Parse(strRow[3]);
				holiday.DayOrWeek = int.Parse(strRow[4]);
				holiday.Week = (WeekName)int.Parse(strRow[5]);
			} catch {
			}
			return holiday;
		}
		#endregion

		#region フォーム表示
		/// <summary>
		/// FORMオープン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ScheduleForm_Shown(object sender, EventArgs e) {
			// The first drawing happens here, after the constructor has created all labels.
			scheduleWeekWrite();

			// Fills each grid row from the holiday settings.
			for(int i=0;i<m_HolidaySetting.Length;i++) {
				DataGridViewRow dgRow = dataGridView_Holiday.Rows[i];
				dataGridViewDataInsert(dgRow, m_HolidaySetting[i]);
			}
		}

		/// <summary>
		/// TAB移動
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e) {
			// Switching tabs redraws the chart and rewrites the holiday grid from the stored
			// settings.
			scheduleWeekWrite();
			for(int i = 0;i < m_HolidaySetting.Length;i++) {
				DataGridViewRow dgRow = dataGridView_Holiday.Rows[i];
				dataGridViewDataInsert(dgRow,m_HolidaySetting[i]);
			}
		}

		/// <summary>
		/// FORM閉じる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ScheduleForm_FormClosing(object sender, FormClosingEventArgs e) {
			// Yes saves before closing, No closes without saving, and Cancel keeps the form open.
			if(m_SettingChanged) {
				DialogResult dr = MessageBox.Show(Resources.Schedule_SettingChanged,Resources.Schedule_SettingChangedCaption,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Asterisk);
				if (dr == DialogResult.Yes) {
					// A cancelled or failed save keeps the form open.
					if (!saveCSV()) {
						e.Cancel=true;
						return;
					}
				}
				else if (dr == DialogResult.Cancel) {
					e.Cancel=true;
					return;
				}
			}
		}

		/// <summary>
		/// フォームロード完了チェック用
		/// </summary>
		/// <param name="sender">ツールバー</param>
		/// <param name="e"></param>
		private void ScheduleForm_Load(object sender, EventArgs e) {
			//フォーム名割当
			m_StaticFileNo++;
			// The shared counter gives each opened form its own number for its title and default
			// file name.
			m_MyFileNo=m_StaticFileNo;
			this.Text= Resources.Schedule_DefaultTitle+Resources.Schedule_DefaultFileTitle+m_StaticFileNo.ToString();
		}

		/// <summary>
		/// フォームリサイズ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ScheduleForm_Resize(object sender, EventArgs e) {
			// The icon is set again on each resize.
			Icon = Resources.idr_Schedule;
		}
		#endregion //フォーム表示

		#region コントロール
		/// <summary>
		/// Container for designer components, disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.Label label_Inverter;
		private System.Windows.Forms.Button button_Write;
		/// <summary>
		/// Inverter selector; its selection supplies the station number and connection index for
		/// transfers.
		/// </summary>
		private INVTargetComboBox comboBox_Inverter;
		private System.Windows.Forms.TabPage tabPage_Schdule;
		private System.Windows.Forms.TabPage tabPage_Holiday;
		private System.Windows.Forms.Panel panel_Schedule;
		private System.Windows.Forms.Panel panel_Holiday;
		private System.Windows.Forms.Button button_Save;
		private System.Windows.Forms.Button button_Load;
		private System.Windows.Forms.Button button_Timer4;
		private System.Windows.Forms.Button button_Timer3;
		private System.Windows.Forms.Button button_Timer2;
		private System.Windows.Forms.Button button_Timer1;
		private System.Windows.Forms.Label label_DisplaySelect;
		private System.Windows.Forms.ComboBox comboBox_DisplaySelect;
		private System.Windows.Forms.Panel panel_Mon_Schedule;
		private System.Windows.Forms.Label label_Mon;
		private System.Windows.Forms.Panel panel_Mon;
		private System.Windows.Forms.Panel panel_Wed;
		private System.Windows.Forms.Label label_Wed;
		private System.Windows.Forms.Panel panel_Tue;
		private System.Windows.Forms.Label label_Tue;
		private System.Windows.Forms.Panel panel_Thu;
		private System.Windows.Forms.Label label_Thu;
		private System.Windows.Forms.Panel panel_Fri;
		private System.Windows.Forms.Label label_Fri;
		private System.Windows.Forms.Panel panel_Sun;
		private System.Windows.Forms.Label label_Sun;
		private System.Windows.Forms.Panel panel_Sat;
		private System.Windows.Forms.Label label_Sat;
		private System.Windows.Forms.Label label_21;
		private System.Windows.Forms.Label label_18;
		private System.Windows.Forms.Label label_15;
		private System.Windows.Forms.Label label_12;
		private System.Windows.Forms.Label label_09;
		private System.Windows.Forms.Label label_06;
		private System.Windows.Forms.Label label_03;
		private System.Windows.Forms.Label label_00;
		private System.Windows.Forms.Panel panel_Sun_Schedule;
		private System.Windows.Forms.Panel panel_Sat_Schedule;
		private System.Windows.Forms.Panel panel_Fri_Schedule;
		private System.Windows.Forms.Panel panel_Thu_Schedule;
		private System.Windows.Forms.Panel panel_Wed_Schedule;
		private System.Windows.Forms.Panel panel_Tue_Schedule;
		private System.Windows.Forms.Label label_24;
		private System.Windows.Forms.Button button_ReadInverter;
		private System.Windows.Forms.DataGridView dataGridView_Holiday;
		/// <summary>
		/// Background workers for the device write and read; both report progress to their progress
		/// forms.
		/// </summary>
		private System.ComponentModel.BackgroundWorker WriteInverterWorker;
		private System.ComponentModel.BackgroundWorker ReadInverterWorker;
		private DotLine dotLine7;
		private DotLine dotLine6;
		private DotLine dotLine5;
		private DotLine dotLine4;
		private DotLine dotLine3;
		private DotLine dotLine2;
		private DotLine dotLine1;
		private DotLine dotLine8;
		private DotLine dotLine11;
		private DotLine dotLine9;
		private DotLine dotLine14;
		private DotLine dotLine10;
		private DotLine dotLine13;
		private DotLine dotLine12;
		private DotLine dotLine15;
		private DotLine dotLine16;
		private DotLine dotLine17;
		private DotLine dotLine18;
		private DotLine dotLine19;
		private DotLine dotLine20;
		private DotLine dotLine21;
		private DotLine dotLine22;
		private DotLine dotLine23;
		private DotLine dotLine24;
		private DotLine dotLine25;
		private DotLine dotLine26;
		private DotLine dotLine27;
		private DotLine dotLine28;
		private DotLine dotLine29;
		private DotLine dotLine30;
		private DotLine dotLine31;
		private DotLine dotLine32;
		private DotLine dotLine33;
		private DotLine dotLine34;
		private DotLine dotLine35;
		private DotLine dotLine36;
		private DotLine dotLine37;
		private DotLine dotLine38;
		private DotLine dotLine39;
		private DotLine dotLine40;
		private DotLine dotLine41;
		private DotLine dotLine42;
		private DotLine dotLine43;
		private DotLine dotLine44;
		private DotLine dotLine45;
		private DotLine dotLine46;
		private DotLine dotLine47;
		private DotLine dotLine48;
		private DotLine dotLine49;
		private System.Windows.Forms.Button button_ScheduleClear;
		private System.Windows.Forms.Button button_HolidayClear;
		private System.Windows.Forms.Label label_SunStride;
		private System.Windows.Forms.Label label_Stop;
		private System.Windows.Forms.Label label_Start;
		private System.Windows.Forms.DataGridViewTextBoxColumn Col_No;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Col_Chk;
		private System.Windows.Forms.DataGridViewTextBoxColumn Col_Month;
		private System.Windows.Forms.DataGridViewTextBoxColumn Col_Day;
		private System.Windows.Forms.DataGridViewTextBoxColumn Col_Week;
		#endregion //コントロール

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// Disposes the designer component container when disposing, then the form itself.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The timer buttons carry Tags "0" to "3" that index m_ScheduleTimer, the
		/// check column uses "1" and "0" as its true and false values, the grid columns are added
		/// in the order the NO to WEEK constants expect, and both workers are wired to their
		/// DoWork, ProgressChanged and RunWorkerCompleted handlers.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_Schdule = new System.Windows.Forms.TabPage();
			this.panel_Schedule = new System.Windows.Forms.Panel();
			this.button_ScheduleClear = new System.Windows.Forms.Button();
			this.label_Stop = new System.Windows.Forms.Label();
			this.label_SunStride = new System.Windows.Forms.Label();
			this.label_Start = new System.Windows.Forms.Label();
			this.dotLine43 = new DotLine();
			this.dotLine44 = new DotLine();
			this.dotLine45 = new DotLine();
			this.dotLine46 = new DotLine();
			this.dotLine47 = new DotLine();
			this.dotLine48 = new DotLine();
			this.dotLine49 = new DotLine();
			this.dotLine36 = new DotLine();
			this.dotLine37 = new DotLine();
			this.dotLine38 = new DotLine();
			this.dotLine39 = new DotLine();
			this.dotLine40 = new DotLine();
			this.dotLine41 = new DotLine();
			this.dotLine42 = new DotLine();
			this.dotLine29 = new DotLine();
			this.dotLine22 = new DotLine();
			this.dotLine32 = new DotLine();
			this.dotLine30 = new DotLine();
			this.dotLine23 = new DotLine();
			this.dotLine35 = new DotLine();
			this.dotLine24 = new DotLine();
			this.dotLine31 = new DotLine();
			this.dotLine25 = new DotLine();
			this.dotLine34 = new DotLine();
			this.dotLine26 = new DotLine();
			this.dotLine33 = new DotLine();
			this.dotLine27 = new DotLine();
			this.dotLine28 = new DotLine();
			this.dotLine15 = new DotLine();
			this.dotLine16 = new DotLine();
			this.dotLine17 = new DotLine();
			this.dotLine18 = new DotLine();
			this.dotLine19 = new DotLine();
			this.dotLine20 = new DotLine();
			this.dotLine21 = new DotLine();
			this.dotLine8 = new DotLine();
			this.dotLine7 = new DotLine();
			this.dotLine11 = new DotLine();
			this.dotLine6 = new DotLine();
			this.dotLine9 = new DotLine();
			this.dotLine5 = new DotLine();
			this.dotLine14 = new DotLine();
			this.dotLine4 = new DotLine();
			this.dotLine10 = new DotLine();
			this.dotLine13 = new DotLine();
			this.dotLine3 = new DotLine();
			this.dotLine12 = new DotLine();
			this.dotLine2 = new DotLine();
			this.dotLine1 = new DotLine();
			this.label_24 = new System.Windows.Forms.Label();
			this.label_21 = new System.Windows.Forms.Label();
			this.label_18 = new System.Windows.Forms.Label();
			this.label_15 = new System.Windows.Forms.Label();
			this.label_12 = new System.Windows.Forms.Label();
			this.label_09 = new System.Windows.Forms.Label();
			this.label_06 = new System.Windows.Forms.Label();
			this.label_03 = new System.Windows.Forms.Label();
			this.label_00 = new System.Windows.Forms.Label();
			this.panel_Sun_Schedule = new System.Windows.Forms.Panel();
			this.panel_Sat_Schedule = new System.Windows.Forms.Panel();
			this.panel_Fri_Schedule = new System.Windows.Forms.Panel();
			this.panel_Thu_Schedule = new System.Windows.Forms.Panel();
			this.panel_Wed_Schedule = new System.Windows.Forms.Panel();
			this.panel_Tue_Schedule = new System.Windows.Forms.Panel();
			this.panel_Sun = new System.Windows.Forms.Panel();
			this.label_Sun = new System.Windows.Forms.Label();
			this.panel_Sat = new System.Windows.Forms.Panel();
			this.label_Sat = new System.Windows.Forms.Label();
			this.panel_Fri = new System.Windows.Forms.Panel();
			this.label_Fri = new System.Windows.Forms.Label();
			this.panel_Thu = new System.Windows.Forms.Panel();
			this.label_Thu = new System.Windows.Forms.Label();
			this.panel_Wed = new System.Windows.Forms.Panel();
			this.label_Wed = new System.Windows.Forms.Label();
			this.panel_Tue = new System.Windows.Forms.Panel();
			this.label_Tue = new System.Windows.Forms.Label();
			this.panel_Mon = new System.Windows.Forms.Panel();
			this.label_Mon = new System.Windows.Forms.Label();
			this.panel_Mon_Schedule = new System.Windows.Forms.Panel();
			this.button_Timer4 = new System.Windows.Forms.Button();
			this.button_Timer3 = new System.Windows.Forms.Button();
			this.button_Timer2 = new System.Windows.Forms.Button();
			this.button_Timer1 = new System.Windows.Forms.Button();
			this.label_DisplaySelect = new System.Windows.Forms.Label();
			this.comboBox_DisplaySelect = new System.Windows.Forms.ComboBox();
			this.tabPage_Holiday = new System.Windows.Forms.TabPage();
			this.panel_Holiday = new System.Windows.Forms.Panel();
			this.button_HolidayClear = new System.Windows.Forms.Button();
			this.dataGridView_Holiday = new System.Windows.Forms.DataGridView();
			this.Col_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Col_Chk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Col_Month = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Col_Day = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Col_Week = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.label_Inverter = new System.Windows.Forms.Label();
			this.button_Write = new System.Windows.Forms.Button();
			this.button_Save = new System.Windows.Forms.Button();
			this.button_Load = new System.Windows.Forms.Button();
			this.button_ReadInverter = new System.Windows.Forms.Button();
			this.WriteInverterWorker = new System.ComponentModel.BackgroundWorker();
			this.ReadInverterWorker = new System.ComponentModel.BackgroundWorker();
			this.comboBox_Inverter = new INVTargetComboBox();
			this.tabControl.SuspendLayout();
			this.tabPage_Schdule.SuspendLayout();
			this.panel_Schedule.SuspendLayout();
			this.panel_Sun.SuspendLayout();
			this.panel_Sat.SuspendLayout();
			this.panel_Fri.SuspendLayout();
			this.panel_Thu.SuspendLayout();
			this.panel_Wed.SuspendLayout();
			this.panel_Tue.SuspendLayout();
			this.panel_Mon.SuspendLayout();
			this.tabPage_Holiday.SuspendLayout();
			this.panel_Holiday.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Holiday)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Controls.Add(this.tabPage_Schdule);
			this.tabControl.Controls.Add(this.tabPage_Holiday);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPage_Schdule
			// 
			resources.ApplyResources(this.tabPage_Schdule, "tabPage_Schdule");
			this.tabPage_Schdule.Controls.Add(this.panel_Schedule);
			this.tabPage_Schdule.Name = "tabPage_Schdule";
			this.tabPage_Schdule.UseVisualStyleBackColor = true;
			// 
			// panel_Schedule
			// 
			resources.ApplyResources(this.panel_Schedule, "panel_Schedule");
			this.panel_Schedule.Controls.Add(this.button_ScheduleClear);
			this.panel_Schedule.Controls.Add(this.label_Stop);
			this.panel_Schedule.Controls.Add(this.label_SunStride);
			this.panel_Schedule.Controls.Add(this.label_Start);
			this.panel_Schedule.Controls.Add(this.dotLine43);
			this.panel_Schedule.Controls.Add(this.dotLine44);
			this.panel_Schedule.Controls.Add(this.dotLine45);
			this.panel_Schedule.Controls.Add(this.dotLine46);
			this.panel_Schedule.Controls.Add(this.dotLine47);
			this.panel_Schedule.Controls.Add(this.dotLine48);
			this.panel_Schedule.Controls.Add(this.dotLine49);
			this.panel_Schedule.Controls.Add(this.dotLine36);
			this.panel_Schedule.Controls.Add(this.dotLine37);
			this.panel_Schedule.Controls.Add(this.dotLine38);
			this.panel_Schedule.Controls.Add(this.dotLine39);
			this.panel_Schedule.Controls.Add(this.dotLine40);
			this.panel_Schedule.Controls.Add(this.dotLine41);
			this.panel_Schedule.Controls.Add(this.dotLine42);
			this.panel_Schedule.Controls.Add(this.dotLine29);
			this.panel_Schedule.Controls.Add(this.dotLine22);
			this.panel_Schedule.Controls.Add(this.dotLine32);
			this.panel_Schedule.Controls.Add(this.dotLine30);
			this.panel_Schedule.Controls.Add(this.dotLine23);
			this.panel_Schedule.Controls.Add(this.dotLine35);
			this.panel_Schedule.Controls.Add(this.dotLine24);
			this.panel_Schedule.Controls.Add(this.dotLine31);
			this.panel_Schedule.Controls.Add(this.dotLine25);
			this.panel_Schedule.Controls.Add(this.dotLine34);
			this.panel_Schedule.Controls.Add(this.dotLine26);
			this.panel_Schedule.Controls.Add(this.dotLine33);
			this.panel_Schedule.Controls.Add(this.dotLine27);
			this.panel_Schedule.Controls.Add(this.dotLine28);
			this.panel_Schedule.Controls.Add(this.dotLine15);
			this.panel_Schedule.Controls.Add(this.dotLine16);
			this.panel_Schedule.Controls.Add(this.dotLine17);
			this.panel_Schedule.Controls.Add(this.dotLine18);
			this.panel_Schedule.Controls.Add(this.dotLine19);
			this.panel_Schedule.Controls.Add(this.dotLine20);
			this.panel_Schedule.Controls.Add(this.dotLine21);
			this.panel_Schedule.Controls.Add(this.dotLine8);
			this.panel_Schedule.Controls.Add(this.dotLine7);
			this.panel_Schedule.Controls.Add(this.dotLine11);
			this.panel_Schedule.Controls.Add(this.dotLine6);
			this.panel_Schedule.Controls.Add(this.dotLine9);
			this.panel_Schedule.Controls.Add(this.dotLine5);
			this.panel_Schedule.Controls.Add(this.dotLine14);
			this.panel_Schedule.Controls.Add(this.dotLine4);
			this.panel_Schedule.Controls.Add(this.dotLine10);
			this.panel_Schedule.Controls.Add(this.dotLine13);
			this.panel_Schedule.Controls.Add(this.dotLine3);
			this.panel_Schedule.Controls.Add(this.dotLine12);
			this.panel_Schedule.Controls.Add(this.dotLine2);
			this.panel_Schedule.Controls.Add(this.dotLine1);
			this.panel_Schedule.Controls.Add(this.label_24);
			this.panel_Schedule.Controls.Add(this.label_21);
			this.panel_Schedule.Controls.Add(this.label_18);
			this.panel_Schedule.Controls.Add(this.label_15);
			this.panel_Schedule.Controls.Add(this.label_12);
			this.panel_Schedule.Controls.Add(this.label_09);
			this.panel_Schedule.Controls.Add(this.label_06);
			this.panel_Schedule.Controls.Add(this.label_03);
			this.panel_Schedule.Controls.Add(this.label_00);
			this.panel_Schedule.Controls.Add(this.panel_Sun_Schedule);
			this.panel_Schedule.Controls.Add(this.panel_Sat_Schedule);
			this.panel_Schedule.Controls.Add(this.panel_Fri_Schedule);
			this.panel_Schedule.Controls.Add(this.panel_Thu_Schedule);
			this.panel_Schedule.Controls.Add(this.panel_Wed_Schedule);
			this.panel_Schedule.Controls.Add(this.panel_Tue_Schedule);
			this.panel_Schedule.Controls.Add(this.panel_Sun);
			this.panel_Schedule.Controls.Add(this.panel_Sat);
			this.panel_Schedule.Controls.Add(this.panel_Fri);
			this.panel_Schedule.Controls.Add(this.panel_Thu);
			this.panel_Schedule.Controls.Add(this.panel_Wed);
			this.panel_Schedule.Controls.Add(this.panel_Tue);
			this.panel_Schedule.Controls.Add(this.panel_Mon);
			this.panel_Schedule.Controls.Add(this.panel_Mon_Schedule);
			this.panel_Schedule.Controls.Add(this.button_Timer4);
			this.panel_Schedule.Controls.Add(this.button_Timer3);
			this.panel_Schedule.Controls.Add(this.button_Timer2);
			this.panel_Schedule.Controls.Add(this.button_Timer1);
			this.panel_Schedule.Controls.Add(this.label_DisplaySelect);
			this.panel_Schedule.Controls.Add(this.comboBox_DisplaySelect);
			this.panel_Schedule.Name = "panel_Schedule";
			// 
			// button_ScheduleClear
			// 
			resources.ApplyResources(this.button_ScheduleClear, "button_ScheduleClear");
			this.button_ScheduleClear.Name = "button_ScheduleClear";
			this.button_ScheduleClear.UseVisualStyleBackColor = true;
			this.button_ScheduleClear.Click += new System.EventHandler(this.button_ScheduleClear_Click);
			// 
			// label_Stop
			// 
			resources.ApplyResources(this.label_Stop, "label_Stop");
			this.label_Stop.Name = "label_Stop";
			// 
			// label_SunStride
			// 
			resources.ApplyResources(this.label_SunStride, "label_SunStride");
			this.label_SunStride.Name = "label_SunStride";
			// 
			// label_Start
			// 
			resources.ApplyResources(this.label_Start, "label_Start");
			this.label_Start.Name = "label_Start";
			// 
			// dotLine43
			// 
			resources.ApplyResources(this.dotLine43, "dotLine43");
			this.dotLine43.BackColor = System.Drawing.Color.Black;
			this.dotLine43.Name = "dotLine43";
			this.dotLine43.TabStop = false;
			// 
			// dotLine44
			// 
			resources.ApplyResources(this.dotLine44, "dotLine44");
			this.dotLine44.BackColor = System.Drawing.Color.Black;
			this.dotLine44.Name = "dotLine44";
			this.dotLine44.TabStop = false;
			// 
			// dotLine45
			// 
			resources.ApplyResources(this.dotLine45, "dotLine45");
			this.dotLine45.BackColor = System.Drawing.Color.Black;
			this.dotLine45.Name = "dotLine45";
			this.dotLine45.TabStop = false;
			// 
			// dotLine46
			// 
			resources.ApplyResources(this.dotLine46, "dotLine46");
			this.dotLine46.BackColor = System.Drawing.Color.Black;
			this.dotLine46.Name = "dotLine46";
			this.dotLine46.TabStop = false;
			// 
			// dotLine47
			// 
			resources.ApplyResources(this.dotLine47, "dotLine47");
			this.dotLine47.BackColor = System.Drawing.Color.Black;
			this.dotLine47.Name = "dotLine47";
			this.dotLine47.TabStop = false;
			// 
			// dotLine48
			// 
			resources.ApplyResources(this.dotLine48, "dotLine48");
			this.dotLine48.BackColor = System.Drawing.Color.Black;
			this.dotLine48.Name = "dotLine48";
			this.dotLine48.TabStop = false;
			// 
			// dotLine49
			// 
			resources.ApplyResources(this.dotLine49, "dotLine49");
			this.dotLine49.BackColor = System.Drawing.Color.Black;
			this.dotLine49.Name = "dotLine49";
			this.dotLine49.TabStop = false;
			// 
			// dotLine36
			// 
			resources.ApplyResources(this.dotLine36, "dotLine36");
			this.dotLine36.BackColor = System.Drawing.Color.Black;
			this.dotLine36.Name = "dotLine36";
			this.dotLine36.TabStop = false;
			// 
			// dotLine37
			// 
			resources.ApplyResources(this.dotLine37, "dotLine37");
			this.dotLine37.BackColor = System.Drawing.Color.Black;
			this.dotLine37.Name = "dotLine37";
			this.dotLine37.TabStop = false;
			// 
			// dotLine38
			// 
			resources.ApplyResources(this.dotLine38, "dotLine38");
			this.dotLine38.BackColor = System.Drawing.Color.Black;
			this.dotLine38.Name = "dotLine38";
			this.dotLine38.TabStop = false;
			// 
			// dotLine39
			// 
			resources.ApplyResources(this.dotLine39, "dotLine39");
			this.dotLine39.BackColor = System.Drawing.Color.Black;
			this.dotLine39.Name = "dotLine39";
			this.dotLine39.TabStop = false;
			// 
			// dotLine40
			// 
			resources.ApplyResources(this.dotLine40, "dotLine40");
			this.dotLine40.BackColor = System.Drawing.Color.Black;
			this.dotLine40.Name = "dotLine40";
			this.dotLine40.TabStop = false;
			// 
			// dotLine41
			// 
			resources.ApplyResources(this.dotLine41, "dotLine41");
			this.dotLine41.BackColor = System.Drawing.Color.Black;
			this.dotLine41.Name = "dotLine41";
			this.dotLine41.TabStop = false;
			// 
			// dotLine42
			// 
			resources.ApplyResources(this.dotLine42, "dotLine42");
			this.dotLine42.BackColor = System.Drawing.Color.Black;
			this.dotLine42.Name = "dotLine42";
			this.dotLine42.TabStop = false;
			// 
			// dotLine29
			// 
			resources.ApplyResources(this.dotLine29, "dotLine29");
			this.dotLine29.BackColor = System.Drawing.Color.Black;
			this.dotLine29.Name = "dotLine29";
			this.dotLine29.TabStop = false;
			// 
			// dotLine22
			// 
			resources.ApplyResources(this.dotLine22, "dotLine22");
			this.dotLine22.BackColor = System.Drawing.Color.Black;
			this.dotLine22.Name = "dotLine22";
			this.dotLine22.TabStop = false;
			// 
			// dotLine32
			// 
			resources.ApplyResources(this.dotLine32, "dotLine32");
			this.dotLine32.BackColor = System.Drawing.Color.Black;
			this.dotLine32.Name = "dotLine32";
			this.dotLine32.TabStop = false;
			// 
			// dotLine30
			// 
			resources.ApplyResources(this.dotLine30, "dotLine30");
			this.dotLine30.BackColor = System.Drawing.Color.Black;
			this.dotLine30.Name = "dotLine30";
			this.dotLine30.TabStop = false;
			// 
			// dotLine23
			// 
			resources.ApplyResources(this.dotLine23, "dotLine23");
			this.dotLine23.BackColor = System.Drawing.Color.Black;
			this.dotLine23.Name = "dotLine23";
			this.dotLine23.TabStop = false;
			// 
			// dotLine35
			// 
			resources.ApplyResources(this.dotLine35, "dotLine35");
			this.dotLine35.BackColor = System.Drawing.Color.Black;
			this.dotLine35.Name = "dotLine35";
			this.dotLine35.TabStop = false;
			// 
			// dotLine24
			// 
			resources.ApplyResources(this.dotLine24, "dotLine24");
			this.dotLine24.BackColor = System.Drawing.Color.Black;
			this.dotLine24.Name = "dotLine24";
			this.dotLine24.TabStop = false;
			// 
			// dotLine31
			// 
			resources.ApplyResources(this.dotLine31, "dotLine31");
			this.dotLine31.BackColor = System.Drawing.Color.Black;
			this.dotLine31.Name = "dotLine31";
			this.dotLine31.TabStop = false;
			// 
			// dotLine25
			// 
			resources.ApplyResources(this.dotLine25, "dotLine25");
			this.dotLine25.BackColor = System.Drawing.Color.Black;
			this.dotLine25.Name = "dotLine25";
			this.dotLine25.TabStop = false;
			// 
			// dotLine34
			// 
			resources.ApplyResources(this.dotLine34, "dotLine34");
			this.dotLine34.BackColor = System.Drawing.Color.Black;
			this.dotLine34.Name = "dotLine34";
			this.dotLine34.TabStop = false;
			// 
			// dotLine26
			// 
			resources.ApplyResources(this.dotLine26, "dotLine26");
			this.dotLine26.BackColor = System.Drawing.Color.Black;
			this.dotLine26.Name = "dotLine26";
			this.dotLine26.TabStop = false;
			// 
			// dotLine33
			// 
			resources.ApplyResources(this.dotLine33, "dotLine33");
			this.dotLine33.BackColor = System.Drawing.Color.Black;
			this.dotLine33.Name = "dotLine33";
			this.dotLine33.TabStop = false;
			// 
			// dotLine27
			// 
			resources.ApplyResources(this.dotLine27, "dotLine27");
			this.dotLine27.BackColor = System.Drawing.Color.Black;
			this.dotLine27.Name = "dotLine27";
			this.dotLine27.TabStop = false;
			// 
			// dotLine28
			// 
			resources.ApplyResources(this.dotLine28, "dotLine28");
			this.dotLine28.BackColor = System.Drawing.Color.Black;
			this.dotLine28.Name = "dotLine28";
			this.dotLine28.TabStop = false;
			// 
			// dotLine15
			// 
			resources.ApplyResources(this.dotLine15, "dotLine15");
			this.dotLine15.BackColor = System.Drawing.Color.Black;
			this.dotLine15.Name = "dotLine15";
			this.dotLine15.TabStop = false;
			// 
			// dotLine16
			// 
			resources.ApplyResources(this.dotLine16, "dotLine16");
			this.dotLine16.BackColor = System.Drawing.Color.Black;
			this.dotLine16.Name = "dotLine16";
			this.dotLine16.TabStop = false;
			// 
			// dotLine17
			// 
			resources.ApplyResources(this.dotLine17, "dotLine17");
			this.dotLine17.BackColor = System.Drawing.Color.Black;
			this.dotLine17.Name = "dotLine17";
			this.dotLine17.TabStop = false;
			// 
			// dotLine18
			// 
			resources.ApplyResources(this.dotLine18, "dotLine18");
			this.dotLine18.BackColor = System.Drawing.Color.Black;
			this.dotLine18.Name = "dotLine18";
			this.dotLine18.TabStop = false;
			// 
			// dotLine19
			// 
			resources.ApplyResources(this.dotLine19, "dotLine19");
			this.dotLine19.BackColor = System.Drawing.Color.Black;
			this.dotLine19.Name = "dotLine19";
			this.dotLine19.TabStop = false;
			// 
			// dotLine20
			// 
			resources.ApplyResources(this.dotLine20, "dotLine20");
			this.dotLine20.BackColor = System.Drawing.Color.Black;
			this.dotLine20.Name = "dotLine20";
			this.dotLine20.TabStop = false;
			// 
			// dotLine21
			// 
			resources.ApplyResources(this.dotLine21, "dotLine21");
			this.dotLine21.BackColor = System.Drawing.Color.Black;
			this.dotLine21.Name = "dotLine21";
			this.dotLine21.TabStop = false;
			// 
			// dotLine8
			// 
			resources.ApplyResources(this.dotLine8, "dotLine8");
			this.dotLine8.BackColor = System.Drawing.Color.Black;
			this.dotLine8.Name = "dotLine8";
			this.dotLine8.TabStop = false;
			// 
			// dotLine7
			// 
			resources.ApplyResources(this.dotLine7, "dotLine7");
			this.dotLine7.BackColor = System.Drawing.Color.Black;
			this.dotLine7.Name = "dotLine7";
			this.dotLine7.TabStop = false;
			// 
			// dotLine11
			// 
			resources.ApplyResources(this.dotLine11, "dotLine11");
			this.dotLine11.BackColor = System.Drawing.Color.Black;
			this.dotLine11.Name = "dotLine11";
			this.dotLine11.TabStop = false;
			// 
			// dotLine6
			// 
			resources.ApplyResources(this.dotLine6, "dotLine6");
			this.dotLine6.BackColor = System.Drawing.Color.Black;
			this.dotLine6.Name = "dotLine6";
			this.dotLine6.TabStop = false;
			// 
			// dotLine9
			// 
			resources.ApplyResources(this.dotLine9, "dotLine9");
			this.dotLine9.BackColor = System.Drawing.Color.Black;
			this.dotLine9.Name = "dotLine9";
			this.dotLine9.TabStop = false;
			// 
			// dotLine5
			// 
			resources.ApplyResources(this.dotLine5, "dotLine5");
			this.dotLine5.BackColor = System.Drawing.Color.Black;
			this.dotLine5.Name = "dotLine5";
			this.dotLine5.TabStop = false;
			// 
			// dotLine14
			// 
			resources.ApplyResources(this.dotLine14, "dotLine14");
			this.dotLine14.BackColor = System.Drawing.Color.Black;
			this.dotLine14.Name = "dotLine14";
			this.dotLine14.TabStop = false;
			// 
			// dotLine4
			// 
			resources.ApplyResources(this.dotLine4, "dotLine4");
			this.dotLine4.BackColor = System.Drawing.Color.Black;
			this.dotLine4.Name = "dotLine4";
			this.dotLine4.TabStop = false;
			// 
			// dotLine10
			// 
			resources.ApplyResources(this.dotLine10, "dotLine10");
			this.dotLine10.BackColor = System.Drawing.Color.Black;
			this.dotLine10.Name = "dotLine10";
			this.dotLine10.TabStop = false;
			// 
			// dotLine13
			// 
			resources.ApplyResources(this.dotLine13, "dotLine13");
			this.dotLine13.BackColor = System.Drawing.Color.Black;
			this.dotLine13.Name = "dotLine13";
			this.dotLine13.TabStop = false;
			// 
			// dotLine3
			// 
			resources.ApplyResources(this.dotLine3, "dotLine3");
			this.dotLine3.BackColor = System.Drawing.Color.Black;
			this.dotLine3.Name = "dotLine3";
			this.dotLine3.TabStop = false;
			// 
			// dotLine12
			// 
			resources.ApplyResources(this.dotLine12, "dotLine12");
			this.dotLine12.BackColor = System.Drawing.Color.Black;
			this.dotLine12.Name = "dotLine12";
			this.dotLine12.TabStop = false;
			// 
			// dotLine2
			// 
			resources.ApplyResources(this.dotLine2, "dotLine2");
			this.dotLine2.BackColor = System.Drawing.Color.Black;
			this.dotLine2.Name = "dotLine2";
			this.dotLine2.TabStop = false;
			// 
			// dotLine1
			// 
			resources.ApplyResources(this.dotLine1, "dotLine1");
			this.dotLine1.BackColor = System.Drawing.Color.Black;
			this.dotLine1.Name = "dotLine1";
			this.dotLine1.TabStop = false;
			// 
			// label_24
			// 
			resources.ApplyResources(this.label_24, "label_24");
			this.label_24.Name = "label_24";
			// 
			// label_21
			// 
			resources.ApplyResources(this.label_21, "label_21");
			this.label_21.Name = "label_21";
			// 
			// label_18
			// 
			resources.ApplyResources(this.label_18, "label_18");
			this.label_18.Name = "label_18";
			// 
			// label_15
			// 
			resources.ApplyResources(this.label_15, "label_15");
			this.label_15.Name = "label_15";
			// 
			// label_12
			// 
			resources.ApplyResources(this.label_12, "label_12");
			this.label_12.Name = "label_12";
			// 
			// label_09
			// 
			resources.ApplyResources(this.label_09, "label_09");
			this.label_09.Name = "label_09";
			// 
			// label_06
			// 
			resources.ApplyResources(this.label_06, "label_06");
			this.label_06.Name = "label_06";
			// 
			// label_03
			// 
			resources.ApplyResources(this.label_03, "label_03");
			this.label_03.Name = "label_03";
			// 
			// label_00
			// 
			resources.ApplyResources(this.label_00, "label_00");
			this.label_00.Name = "label_00";
			// 
			// panel_Sun_Schedule
			// 
			resources.ApplyResources(this.panel_Sun_Schedule, "panel_Sun_Schedule");
			this.panel_Sun_Schedule.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
			this.panel_Sun_Schedule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_Sun_Schedule.Name = "panel_Sun_Schedule";
			// 
			// panel_Sat_Schedule
			// 
			resources.ApplyResources(this.panel_Sat_Schedule, "panel_Sat_Schedule");
			this.panel_Sat_Schedule.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
			this.panel_Sat_Schedule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_Sat_Schedule.Name = "panel_Sat_Schedule";
			// 
			// panel_Fri_Schedule
			// 
			resources.ApplyResources(this.panel_Fri_Schedule, "panel_Fri_Schedule");
			this.panel_Fri_Schedule.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
			this.panel_Fri_Schedule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_Fri_Schedule.Name = "panel_Fri_Schedule";
			// 
			// panel_Thu_Schedule
			// 
			resources.ApplyResources(this.panel_Thu_Schedule, "panel_Thu_Schedule");
			this.panel_Thu_Schedule.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
			this.panel_Thu_Schedule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_Thu_Schedule.Name = "panel_Thu_Schedule";
			// 
			// panel_Wed_Schedule
			// 
			resources.ApplyResources(this.panel_Wed_Schedule, "panel_Wed_Schedule");
			this.panel_Wed_Schedule.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
			this.panel_Wed_Schedule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_Wed_Schedule.Name = "panel_Wed_Schedule";
			// 
			// panel_Tue_Schedule
			// 
			resources.ApplyResources(this.panel_Tue_Schedule, "panel_Tue_Schedule");
			this.panel_Tue_Schedule.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
			this.panel_Tue_Schedule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_Tue_Schedule.Name = "panel_Tue_Schedule";
			// 
			// panel_Sun
			// 
			resources.ApplyResources(this.panel_Sun, "panel_Sun");
			this.panel_Sun.BackColor = System.Drawing.Color.Transparent;
			this.panel_Sun.Controls.Add(this.label_Sun);
			this.panel_Sun.Name = "panel_Sun";
			// 
			// label_Sun
			// 
			resources.ApplyResources(this.label_Sun, "label_Sun");
			this.label_Sun.Name = "label_Sun";
			// 
			// panel_Sat
			// 
			resources.ApplyResources(this.panel_Sat, "panel_Sat");
			this.panel_Sat.BackColor = System.Drawing.Color.Transparent;
			this.panel_Sat.Controls.Add(this.label_Sat);
			this.panel_Sat.Name = "panel_Sat";
			// 
			// label_Sat
			// 
			resources.ApplyResources(this.label_Sat, "label_Sat");
			this.label_Sat.Name = "label_Sat";
			// 
			// panel_Fri
			// 
			resources.ApplyResources(this.panel_Fri, "panel_Fri");
			this.panel_Fri.BackColor = System.Drawing.Color.Transparent;
			this.panel_Fri.Controls.Add(this.label_Fri);
			this.panel_Fri.Name = "panel_Fri";
			// 
			// label_Fri
			// 
			resources.ApplyResources(this.label_Fri, "label_Fri");
			this.label_Fri.Name = "label_Fri";
			// 
			// panel_Thu
			// 
			resources.ApplyResources(this.panel_Thu, "panel_Thu");
			this.panel_Thu.BackColor = System.Drawing.Color.Transparent;
			this.panel_Thu.Controls.Add(this.label_Thu);
			this.panel_Thu.Name = "panel_Thu";
			// 
			// label_Thu
			// 
			resources.ApplyResources(this.label_Thu, "label_Thu");
			this.label_Thu.Name = "label_Thu";
			// 
			// panel_Wed
			// 
			resources.ApplyResources(this.panel_Wed, "panel_Wed");
			this.panel_Wed.BackColor = System.Drawing.Color.Transparent;
			this.panel_Wed.Controls.Add(this.label_Wed);
			this.panel_Wed.Name = "panel_Wed";
			// 
			// label_Wed
			// 
			resources.ApplyResources(this.label_Wed, "label_Wed");
			this.label_Wed.Name = "label_Wed";
			// 
			// panel_Tue
			// 
			resources.ApplyResources(this.panel_Tue, "panel_Tue");
			this.panel_Tue.BackColor = System.Drawing.Color.Transparent;
			this.panel_Tue.Controls.Add(this.label_Tue);
			this.panel_Tue.Name = "panel_Tue";
			// 
			// label_Tue
			// 
			resources.ApplyResources(this.label_Tue, "label_Tue");
			this.label_Tue.Name = "label_Tue";
			// 
			// panel_Mon
			// 
			resources.ApplyResources(this.panel_Mon, "panel_Mon");
			this.panel_Mon.BackColor = System.Drawing.Color.Transparent;
			this.panel_Mon.Controls.Add(this.label_Mon);
			this.panel_Mon.Name = "panel_Mon";
			// 
			// label_Mon
			// 
			resources.ApplyResources(this.label_Mon, "label_Mon");
			this.label_Mon.Name = "label_Mon";
			// 
			// panel_Mon_Schedule
			// 
			resources.ApplyResources(this.panel_Mon_Schedule, "panel_Mon_Schedule");
			this.panel_Mon_Schedule.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
			this.panel_Mon_Schedule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_Mon_Schedule.Name = "panel_Mon_Schedule";
			// 
			// button_Timer4
			// 
			resources.ApplyResources(this.button_Timer4, "button_Timer4");
			this.button_Timer4.Name = "button_Timer4";
			this.button_Timer4.Tag = "3";
			this.button_Timer4.UseVisualStyleBackColor = true;
			this.button_Timer4.Click += new System.EventHandler(this.button_Timer_Click);
			// 
			// button_Timer3
			// 
			resources.ApplyResources(this.button_Timer3, "button_Timer3");
			this.button_Timer3.Name = "button_Timer3";
			this.button_Timer3.Tag = "2";
			this.button_Timer3.UseVisualStyleBackColor = true;
			this.button_Timer3.Click += new System.EventHandler(this.button_Timer_Click);
			// 
			// button_Timer2
			// 
			resources.ApplyResources(this.button_Timer2, "button_Timer2");
			this.button_Timer2.Name = "button_Timer2";
			this.button_Timer2.Tag = "1";
			this.button_Timer2.UseVisualStyleBackColor = true;
			this.button_Timer2.Click += new System.EventHandler(this.button_Timer_Click);
			// 
			// button_Timer1
			// 
			resources.ApplyResources(this.button_Timer1, "button_Timer1");
			this.button_Timer1.Name = "button_Timer1";
			this.button_Timer1.Tag = "0";
			this.button_Timer1.UseVisualStyleBackColor = true;
			this.button_Timer1.Click += new System.EventHandler(this.button_Timer_Click);
			// 
			// label_DisplaySelect
			// 
			resources.ApplyResources(this.label_DisplaySelect, "label_DisplaySelect");
			this.label_DisplaySelect.Name = "label_DisplaySelect";
			// 
			// comboBox_DisplaySelect
			// 
			resources.ApplyResources(this.comboBox_DisplaySelect, "comboBox_DisplaySelect");
			this.comboBox_DisplaySelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_DisplaySelect.FormattingEnabled = true;
			this.comboBox_DisplaySelect.Items.AddRange(new object[] {
				resources.GetString("comboBox_DisplaySelect.Items"),
				resources.GetString("comboBox_DisplaySelect.Items1"),
				resources.GetString("comboBox_DisplaySelect.Items2")});
			this.comboBox_DisplaySelect.Name = "comboBox_DisplaySelect";
			// 
			// tabPage_Holiday
			// 
			resources.ApplyResources(this.tabPage_Holiday, "tabPage_Holiday");
			this.tabPage_Holiday.Controls.Add(this.panel_Holiday);
			this.tabPage_Holiday.Name = "tabPage_Holiday";
			this.tabPage_Holiday.UseVisualStyleBackColor = true;
			// 
			// panel_Holiday
			// 
			resources.ApplyResources(this.panel_Holiday, "panel_Holiday");
			this.panel_Holiday.Controls.Add(this.button_HolidayClear);
			this.panel_Holiday.Controls.Add(this.dataGridView_Holiday);
			this.panel_Holiday.Name = "panel_Holiday";
			// 
			// button_HolidayClear
			// 
			resources.ApplyResources(this.button_HolidayClear, "button_HolidayClear");
			this.button_HolidayClear.Name = "button_HolidayClear";
			this.button_HolidayClear.UseVisualStyleBackColor = true;
			this.button_HolidayClear.Click += new System.EventHandler(this.button_HolidayClear_Click);
			// 
			// dataGridView_Holiday
			// 
			resources.ApplyResources(this.dataGridView_Holiday, "dataGridView_Holiday");
			this.dataGridView_Holiday.AllowUserToAddRows = false;
			this.dataGridView_Holiday.AllowUserToDeleteRows = false;
			this.dataGridView_Holiday.AllowUserToResizeColumns = false;
			this.dataGridView_Holiday.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView_Holiday.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView_Holiday.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_Holiday.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.Col_No,
				this.Col_Chk,
				this.Col_Month,
				this.Col_Day,
				this.Col_Week});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView_Holiday.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView_Holiday.Name = "dataGridView_Holiday";
			this.dataGridView_Holiday.RowHeadersVisible = false;
			this.dataGridView_Holiday.RowTemplate.Height = 21;
			this.dataGridView_Holiday.StandardTab = true;
			this.dataGridView_Holiday.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Holiday_CellClick);
			// 
			// Col_No
			// 
			resources.ApplyResources(this.Col_No, "Col_No");
			this.Col_No.Name = "Col_No";
			this.Col_No.ReadOnly = true;
			// 
			// Col_Chk
			// 
			this.Col_Chk.FalseValue = "0";
			resources.ApplyResources(this.Col_Chk, "Col_Chk");
			this.Col_Chk.Name = "Col_Chk";
			this.Col_Chk.ReadOnly = true;
			this.Col_Chk.TrueValue = "1";
			// 
			// Col_Month
			// 
			resources.ApplyResources(this.Col_Month, "Col_Month");
			this.Col_Month.Name = "Col_Month";
			this.Col_Month.ReadOnly = true;
			// 
			// Col_Day
			// 
			resources.ApplyResources(this.Col_Day, "Col_Day");
			this.Col_Day.Name = "Col_Day";
			this.Col_Day.ReadOnly = true;
			// 
			// Col_Week
			// 
			resources.ApplyResources(this.Col_Week, "Col_Week");
			this.Col_Week.Name = "Col_Week";
			this.Col_Week.ReadOnly = true;
			// 
			// label_Inverter
			// 
			resources.ApplyResources(this.label_Inverter, "label_Inverter");
			this.label_Inverter.Name = "label_Inverter";
			// 
			// button_Write
			// 
			resources.ApplyResources(this.button_Write, "button_Write");
			this.button_Write.Name = "button_Write";
			this.button_Write.UseVisualStyleBackColor = true;
			this.button_Write.Click += new System.EventHandler(this.button_Write_Click);
			// 
			// button_Save
			// 
			resources.ApplyResources(this.button_Save, "button_Save");
			this.button_Save.Name = "button_Save";
			this.button_Save.UseVisualStyleBackColor = true;
			this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
			// 
			// button_Load
			// 
			resources.ApplyResources(this.button_Load, "button_Load");
			this.button_Load.Name = "button_Load";
			this.button_Load.UseVisualStyleBackColor = true;
			this.button_Load.Click += new System.EventHandler(this.button_Load_Click);
			// 
			// button_ReadInverter
			// 
			resources.ApplyResources(this.button_ReadInverter, "button_ReadInverter");
			this.button_ReadInverter.Name = "button_ReadInverter";
			this.button_ReadInverter.UseVisualStyleBackColor = true;
			this.button_ReadInverter.Click += new System.EventHandler(this.button_ReadInverter_Click);
			// 
			// WriteInverterWorker
			// 
			this.WriteInverterWorker.WorkerReportsProgress = true;
			this.WriteInverterWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.WriteInverterWorker_DoWork);
			this.WriteInverterWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.WriteInverterWorker_ProgressChanged);
			this.WriteInverterWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.WriteInverterWorker_RunWorkerCompleted);
			// 
			// ReadInverterWorker
			// 
			this.ReadInverterWorker.WorkerReportsProgress = true;
			this.ReadInverterWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ReadInverterWorker_DoWork);
			this.ReadInverterWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ReadInverterWorker_ProgressChanged);
			this.ReadInverterWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ReadInverterWorker_RunWorkerCompleted);
			// 
			// comboBox_Inverter
			// 
			resources.ApplyResources(this.comboBox_Inverter, "comboBox_Inverter");
			this.comboBox_Inverter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Inverter.FormattingEnabled = true;
			this.comboBox_Inverter.Name = "comboBox_Inverter";
			// 
			// ScheduleForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.button_ReadInverter);
			this.Controls.Add(this.button_Load);
			this.Controls.Add(this.button_Save);
			this.Controls.Add(this.comboBox_Inverter);
			this.Controls.Add(this.button_Write);
			this.Controls.Add(this.label_Inverter);
			this.Controls.Add(this.tabControl);
			this.Name = "ScheduleForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScheduleForm_FormClosing);
			this.Load += new System.EventHandler(this.ScheduleForm_Load);
			this.Shown += new System.EventHandler(this.ScheduleForm_Shown);
			this.Resize += new System.EventHandler(this.ScheduleForm_Resize);
			this.tabControl.ResumeLayout(false);
			this.tabPage_Schdule.ResumeLayout(false);
			this.panel_Schedule.ResumeLayout(false);
			this.panel_Schedule.PerformLayout();
			this.panel_Sun.ResumeLayout(false);
			this.panel_Sun.PerformLayout();
			this.panel_Sat.ResumeLayout(false);
			this.panel_Sat.PerformLayout();
			this.panel_Fri.ResumeLayout(false);
			this.panel_Fri.PerformLayout();
			this.panel_Thu.ResumeLayout(false);
			this.panel_Thu.PerformLayout();
			this.panel_Wed.ResumeLayout(false);
			this.panel_Wed.PerformLayout();
			this.panel_Tue.ResumeLayout(false);
			this.panel_Tue.PerformLayout();
			this.panel_Mon.ResumeLayout(false);
			this.panel_Mon.PerformLayout();
			this.tabPage_Holiday.ResumeLayout(false);
			this.panel_Holiday.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Holiday)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
