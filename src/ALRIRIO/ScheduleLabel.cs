/*
 * Provides two week-chart controls: a bar label that maps a start and a stop time of day onto
 * horizontal pixels, and a dotted vertical line. A caller sets MaxWidth first, then assigns times
 * through SetStartPosition and SetStopPosition. Each setter converts its time with TimeToPosition,
 * stores the pixel position and recomputes Width from both stored positions, so the bar comes out
 * right whichever of the two is set last. Only the start setter moves the label, so the stop
 * position takes effect through the width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// 週間チャートのスケジュールバー。時刻を 0:00～24:00 としてパネル幅（MaxWidth）に割り付ける。
    /// </summary>
    public class ScheduleLabel : Label
    {
        private const int MINUTES_OF_DAY = 24 * 60;
        /// <summary>
        /// The label owns this tooltip; it is not a child control, so Dispose releases it
        /// explicitly.
        /// </summary>
        private ToolTip m_toolTip = new ToolTip();
        private int m_startPosition = 0;
        private int m_stopPosition = 0;

        /// <summary>タイマー番号（0始まり）</summary>
        public int TimerNo { get; set; }
        /// <summary>24時間分の幅</summary>
        public int MaxWidth { get; set; }
        /// <summary>最大の高さ</summary>
        public int MaxHeight { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime StopTime { get; set; }
        /// <summary>翌日にまたがるバーか</summary>
        public bool Beyond { get; set; }

        public ScheduleLabel()
        {
            AutoSize = false;
            Text = string.Empty;
            BorderStyle = BorderStyle.None;
            StartTime = DateTime.Parse("00:00");
            StopTime = DateTime.Parse("00:00");
        }

        /// <summary>時刻をx座標に変換する。23:59 は右端とする。</summary>
        private int TimeToPosition(DateTime time)
        {
            // Only hour and minute count; the date and the seconds are ignored.
            int minutes = time.Hour * 60 + time.Minute;
            // Minute 1439 (23:59) snaps to the full width so a bar ending then reaches the right
            // edge; otherwise, with MaxWidth 700, 12:00 gives 700*720/1440 = 350.
            if (minutes >= MINUTES_OF_DAY - 1)
            {
                return MaxWidth;
            }
            // Widening to long keeps the product from overflowing before the truncating division.
            return (int)((long)MaxWidth * minutes / MINUTES_OF_DAY);
        }

        /// <summary>開始位置（左端）を時刻で設定する</summary>
        public DateTime SetStartPosition
        {
            set
            {
                m_startPosition = TimeToPosition(value);
                // The label's Left is the start pixel, so the bar's right edge is Left plus Width.
                Left = m_startPosition;
                UpdateWidth();
            }
        }

        /// <summary>停止位置（右端）を時刻で設定する</summary>
        public DateTime SetStopPosition
        {
            set
            {
                m_stopPosition = TimeToPosition(value);
                UpdateWidth();
            }
        }

        public int GetStartPosition
        {
            get { return m_startPosition; }
        }

        public int GetStopPosition
        {
            get { return m_stopPosition; }
        }

        private void UpdateWidth()
        {
            // 幅0のバーも見えるよう最低1ピクセル
            Width = Math.Max(1, m_stopPosition - m_startPosition);
        }

        /// <summary>マウスを乗せたときの表示</summary>
        public string SetToolTip
        {
            set { m_toolTip.SetToolTip(this, value); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The tooltip is released before the base class disposes the label itself.
                m_toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// 週間チャートの時刻目盛りの点線（縦線）
    /// </summary>
    public class DotLine : Control
    {
        public DotLine()
        {
            // With user painting and double buffering enabled, OnPaint draws the whole surface
            // itself.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Width = 1;
            TabStop = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // An empty or transparent BackColor falls back to black dots, while the background is
            // cleared to the parent's color so the control blends into it.
            Color lineColor = (BackColor == Color.Empty || BackColor == Color.Transparent) ? Color.Black : BackColor;
            Color back = Parent != null ? Parent.BackColor : SystemColors.Control;
            e.Graphics.Clear(back);
            using (Pen pen = new Pen(lineColor))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                // The line is drawn at the horizontal centre; with the default width of 1 that is
                // x = 0.
                int x = Width / 2;
                e.Graphics.DrawLine(pen, x, 0, x, Height);
            }
        }
    }
}
