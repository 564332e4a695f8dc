using System;
using System.Globalization;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// A numeric box for symbol parameters: Maximum/Minimum stay wide so any value can be typed
    /// (the dialog checks the range on OK), while the up/down buttons stay within
    /// UpDownMaximum/UpDownMinimum.
    /// </summary>
    public class CustomizableLogicParameterNumericUpDown : NumericUpDown
    {
        private decimal m_dUpDownMaximum = 100m;
        private decimal m_dUpDownMinimum = 0m;

        /// <summary>Data format of the parameter.</summary>
        public ushort DataFormat { get; set; }

        /// <summary>Upper bound of the up button.</summary>
        public decimal UpDownMaximum
        {
            get { return m_dUpDownMaximum; }
            set { m_dUpDownMaximum = value; }
        }

        /// <summary>Lower bound of the down button.</summary>
        public decimal UpDownMinimum
        {
            get { return m_dUpDownMinimum; }
            set { m_dUpDownMinimum = value; }
        }

        public override void UpButton()
        {
            decimal next = this.Value + this.Increment;
            if (next > m_dUpDownMaximum)
            {
                next = m_dUpDownMaximum;
            }
            if (next < this.Minimum)
            {
                next = this.Minimum;
            }
            if (next > this.Maximum)
            {
                next = this.Maximum;
            }
            if (next >= this.Value)
            {
                this.Value = next;
            }
        }

        public override void DownButton()
        {
            decimal next = this.Value - this.Increment;
            if (next < m_dUpDownMinimum)
            {
                next = m_dUpDownMinimum;
            }
            if (next < this.Minimum)
            {
                next = this.Minimum;
            }
            if (next > this.Maximum)
            {
                next = this.Maximum;
            }
            if (next <= this.Value)
            {
                this.Value = next;
            }
        }

        /// <summary>True when the typed value has no more decimals than DecimalPlaces.</summary>
        public bool IsEnableDecimalPlaces()
        {
            string strText = (this.Text ?? string.Empty).Trim();
            decimal value;
            if (!decimal.TryParse(strText, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
            {
                value = this.Value;
            }
            decimal scaled = value * (decimal)Math.Pow(10, this.DecimalPlaces);
            return scaled == decimal.Truncate(scaled);
        }
    }
}
