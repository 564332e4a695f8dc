/*
 * A NumericUpDown with two ranges: Minimum/Maximum bound what can be entered, while
 * UpDownMinimum/UpDownMaximum only set IsRangeover and where the arrow buttons stop.
 */
using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// 周波数指令の入力欄。入力できる範囲（Minimum/Maximum）とは別に、ドライブが受け付ける範囲
    /// （UpDownMinimum/UpDownMaximum）を持ち、範囲外の入力を IsRangeover で知らせる。
    /// </summary>
    public class FrequencyInstructionUpDown : NumericUpDown
    {
        /// <summary>
        /// These default to the whole decimal range, so IsRangeover stays false until a caller
        /// narrows them.
        /// </summary>
        private decimal m_dmUpDownMinimum = decimal.MinValue;
        private decimal m_dmUpDownMaximum = decimal.MaxValue;

        public decimal UpDownMinimum
        {
            get { return m_dmUpDownMinimum; }
            set { m_dmUpDownMinimum = value; }
        }

        public decimal UpDownMaximum
        {
            get { return m_dmUpDownMaximum; }
            set { m_dmUpDownMaximum = value; }
        }

        /// <summary>入力値がドライブの受け付ける範囲を外れているか</summary>
        public bool IsRangeover
        {
            get { return (this.Value < m_dmUpDownMinimum) || (this.Value > m_dmUpDownMaximum); }
        }

        public FrequencyInstructionUpDown()
            : base()
        {
        }

        /// <summary>入力欄の範囲に収めてから値を設定する</summary>
        public void setValueSafety(double dValue)
        {
            decimal dmValue;
            try
            {
                // Rounds to the shown decimal places, with the count kept within 0 to 28 as
                // Math.Round requires. Ties go to even, so 0.125 with two places becomes 0.12.
                dmValue = Math.Round((decimal)dValue, Math.Max(0, Math.Min(28, this.DecimalPlaces)));
            }
            catch (OverflowException)
            {
                // The decimal cast throws for NaN, infinity or values beyond decimal's range.
                // Negative values take Minimum; anything else takes Maximum.
                dmValue = dValue < 0 ? this.Minimum : this.Maximum;
            }
            if (dmValue < this.Minimum)
            {
                dmValue = this.Minimum;
            }
            if (dmValue > this.Maximum)
            {
                dmValue = this.Maximum;
            }
            this.Value = dmValue;
        }

        /// <summary>
        /// 上下ボタンはドライブの受け付ける範囲内で動かす
        /// </summary>
        public override void UpButton()
        {
            base.UpButton();
            // Example: Value 59.5, Increment 1, UpDownMaximum 60, Maximum 120. The base step gives
            // 60.5, which is pulled back to 60. The Minimum test keeps Value from being set below
            // Minimum, which Value rejects.
            if (this.Value > m_dmUpDownMaximum && m_dmUpDownMaximum >= this.Minimum)
            {
                this.Value = m_dmUpDownMaximum;
            }
        }

        public override void DownButton()
        {
            base.DownButton();
            // This mirrors UpButton. A step below UpDownMinimum is lifted back to it, unless that
            // limit lies above Maximum.
            if (this.Value < m_dmUpDownMinimum && m_dmUpDownMinimum <= this.Maximum)
            {
                this.Value = m_dmUpDownMinimum;
            }
        }
    }
}
