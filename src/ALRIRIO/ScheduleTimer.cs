/*
 * Plain data classes for the schedule feature: a timer's active weekdays, a timer's settings,
 * merged time ranges per weekday, a label's start and stop across days, a holiday row and a target
 * inverter. ScheduleTimer and HolidaySettingRow provide Clone so the edit dialogs work on copies.
 * ScheduleTimer's clone also copies its ScheduleWeek, so changing days on a copy does not alter
 * the original timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ALRIRIO
{
    /// <summary>
    /// タイマーが有効な曜日
    /// </summary>
    public class ScheduleWeek
    {
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }
        public bool Sunday { get; set; }

        public ScheduleWeek Clone()
        {
            // Every member is a bool, so the memberwise copy shares nothing with the original.
            return (ScheduleWeek)MemberwiseClone();
        }
    }

    /// <summary>
    /// スケジュール運転のタイマー1本分の設定（表示種別・開始/停止時刻・曜日・色）
    /// </summary>
    public class ScheduleTimer
    {
        /// <summary>タイマー番号（0始まり）</summary>
        public int TimerNo { get; set; }
        /// <summary>バーの色</summary>
        public Color BarColor { get; set; }
        /// <summary>つまみ（開始・停止位置）の色</summary>
        public Color GrabColor { get; set; }
        /// <summary>開始時刻（時・分のみ有効）</summary>
        public DateTime StartTime { get; set; }
        /// <summary>停止時刻（時・分のみ有効）。開始時刻以下なら翌日にまたがる。</summary>
        public DateTime StopTime { get; set; }
        /// <summary>運転・出力端子の種別</summary>
        public ScheduleDisplayType DisplayType { get; set; }
        /// <summary>有効な曜日</summary>
        public ScheduleWeek TimerScheduleWeek { get; set; }

        public ScheduleTimer()
        {
            TimerNo = 0;
            BarColor = Color.Yellow;
            GrabColor = Color.Black;
            // Parsing a bare time gives today's date at 00:00, so start and stop default equal,
            // which the timer dialog's preview draws as a full-day bar.
            StartTime = DateTime.Parse("00:00");
            StopTime = DateTime.Parse("00:00");
            DisplayType = ScheduleDisplayType.Invalid;
            TimerScheduleWeek = new ScheduleWeek();
        }

        /// <summary>複製（ダイアログで編集するため）</summary>
        public ScheduleTimer Clone()
        {
            // MemberwiseClone copies the value fields but shares the TimerScheduleWeek reference;
            // replacing it with its own clone keeps the two timers' days separate.
            ScheduleTimer copy = (ScheduleTimer)MemberwiseClone();
            copy.TimerScheduleWeek = TimerScheduleWeek.Clone();
            return copy;
        }
    }

    /// <summary>
    /// 重なったスケジュールバーをまとめた時間範囲（曜日ごと）
    /// </summary>
    public class ScheduleStartStop
    {
        /// <summary>
        /// Holds the labels merged into this range; additions go through ContainLabelAdd.
        /// </summary>
        private List<ScheduleLabel> m_containLabels = new List<ScheduleLabel>();

        public DateTime StartTime { get; set; }
        public DateTime StopTime { get; set; }
        /// <summary>翌日にまたがるか</summary>
        public bool Beyond { get; set; }
        /// <summary>曜日</summary>
        public WeekName Week { get; set; }

        /// <summary>この範囲に含めたラベルを追加する</summary>
        public ScheduleLabel ContainLabelAdd
        {
            set
            {
                // Null and already-present labels are ignored, so adding the same label twice
                // keeps one entry.
                if (value != null && !m_containLabels.Contains(value))
                {
                    m_containLabels.Add(value);
                }
            }
        }

        /// <summary>この範囲に含めたラベル</summary>
        public List<ScheduleLabel> ContainLabelList
        {
            // Returns the live list rather than a copy, so a caller's changes affect this range.
            get { return m_containLabels; }
        }

        public ScheduleStartStop()
        {
            // MinValue times and an Invalid week mark a range that has not been filled in yet.
            StartTime = DateTime.MinValue;
            StopTime = DateTime.MinValue;
            Beyond = false;
            Week = WeekName.Invalid;
        }
    }

    /// <summary>
    /// 時刻ラベル1つ分の開始・停止（曜日をまたぐこともある）
    /// </summary>
    public class DateLabelTime
    {
        public WeekName StartWeek { get; set; }
        public WeekName StopWeek { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime StopTime { get; set; }

        public DateLabelTime()
        {
            // Invalid marks weekdays not yet assigned; the times stay at their default.
            StartWeek = WeekName.Invalid;
            StopWeek = WeekName.Invalid;
        }
    }

    /// <summary>
    /// 休日設定1行分
    /// </summary>
    public class HolidaySettingRow
    {
        /// <summary>有効</summary>
        public bool Valid { get; set; }
        /// <summary>日付指定か、第n週の曜日指定か</summary>
        public HolidayType HolidayType { get; set; }
        /// <summary>月</summary>
        public MonthName Month { get; set; }
        /// <summary>日（1～31）または第n週（WeekOfMonth の値）</summary>
        public int DayOrWeek { get; set; }
        /// <summary>曜日（週指定の時のみ）</summary>
        public WeekName Week { get; set; }

        public HolidaySettingRow()
        {
            Valid = false;
            HolidayType = HolidayType.Day;
            Month = MonthName.January;
            DayOrWeek = 1;
            Week = WeekName.Monday;
        }

        public HolidaySettingRow Clone()
        {
            // Every field is a bool, an int or an enum, so the memberwise copy is fully
            // independent.
            return (HolidaySettingRow)MemberwiseClone();
        }
    }

    /// <summary>
    /// スケジュールの書込・読込対象インバータ
    /// </summary>
    public class ScheduleInverterInfo
    {
        /// <summary>局番</summary>
        public short Kyoku { get; set; }
        /// <summary>接続テーブル上の位置（0始まり）</summary>
        public int InverterNo { get; set; }

        public ScheduleInverterInfo()
        {
            Kyoku = 0;
            InverterNo = 0;
        }
    }
}
