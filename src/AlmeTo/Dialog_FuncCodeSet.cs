/*
 * Edits one function code value in a modal dialog. The constructor reads the lower and upper
 * limits from columns 8 and 9 of the grid row under the current cell. SetVal then loads the
 * present value into the spin box, the OK button validates it and stores the result, and the
 * caller reads GetValue and GetFuncCodeSetData afterwards. The byte cancel_flg lets the sentinels
 * 32767 and 0 stand for names such as OFF or Auto, both when a value is loaded and when it is
 * confirmed, and ExtendedNumericUpDown shows those names in place of the number. The static
 * getHaba methods work out a step width and a decimal place count from a data format code, using a
 * VG7 or a MEGA table, with the Fmt11_25 helpers converting between a stored word and a double.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.Properties;

namespace AlmeTo
{
    public partial class Dialog_FuncCodeSet : Form
    {
        /// <summary>
        /// Pairs a display string with the number it stands for. The dialog holds at most one, set
        /// by SetCheckStyle through SetSpecialValue. While checkSpValue is ticked, GetValue returns
        /// the string and GetFuncCodeSetData returns the number instead of the spin box result. The
        /// second constructor copies both fields from another instance.
        /// </summary>
        public class SpecialValue
        {
            protected double m_SpecialValue;

            protected string m_SpecialString = "";

            public string SpecialString
            {
                get
                {
                    return m_SpecialString;
                }
                set
                {
                    m_SpecialString = value;
                }
            }

            public double InnerValue
            {
                get
                {
                    return m_SpecialValue;
                }
                set
                {
                    m_SpecialValue = value;
                }
            }

            public SpecialValue(string inStrVal, double inInVal)
            {
                m_SpecialString = inStrVal;
                m_SpecialValue = inInVal;
            }

            public SpecialValue(SpecialValue aRefClass)
            {
                m_SpecialString = aRefClass.m_SpecialString;
                m_SpecialValue = aRefClass.m_SpecialValue;
            }
        }

        /// <summary>
        /// Cell that opened the dialog. CheckDecimal reaches the grid through it, and only the
        /// constructor that takes a cell sets it.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxCell tc;

        /// <summary>
        /// Upper limit from column 9 of the current row, or 32767 when that column holds a special
        /// name matching cancel_flg. The spin box itself allows almost the whole 32-bit range, so
        /// this limit is enforced only in button_OK_Click.
        /// </summary>
        private decimal maxVal;

        /// <summary>
        /// Lower limit from column 8 of the current row, or 0 when that column holds a lower
        /// special name matching cancel_flg.
        /// </summary>
        private decimal minVal;

        /// <summary>
        /// Text result set by button_OK_Click: the number as typed, or a name such as OFF when a
        /// sentinel was confirmed. GetValue reformats it and writes it back on every read.
        /// </summary>
        private string retVal;

        /// <summary>
        /// When true, the constructor reads the limits as hex strings and skips the special-name
        /// tests, and SetVal parses the value as hex.
        /// </summary>
        private bool hex_flg;

        /// <summary>
        /// Selects which special names apply and how the sentinels 32767 and 0 are read, with 0
        /// meaning none. The same code numbers are matched separately in the constructor, SetVal
        /// and button_OK_Click, so a new code has to be added in all three to behave consistently.
        /// </summary>
        private byte cancel_flg;

        /// <summary>
        /// Numeric result, 0.0 until OK succeeds. A sentinel confirmed as a name is stored here as
        /// 32767 or 0.
        /// </summary>
        private double nowValue;

        /// <summary>
        /// Attribute code of the value. It picks signed or unsigned hex parsing through
        /// Common.IsSignedType, is copied to the spin box for its hex text, and the value 73 turns
        /// on the special value check box.
        /// </summary>
        private ushort wInvZokusei;

        private double dblMaxFrequency;

        private int nInitSetVal;

        private double dblCapacity;

        /// <summary>
        /// Chooses the VG7 table over the MEGA one in Get_Haba. getHaba sets it on the instance it
        /// builds.
        /// </summary>
        private bool isVG7;

        /// <summary>
        /// The one special value offered through checkSpValue, or null when none applies.
        /// </summary>
        private SpecialValue nowSpecialValue;

        private IContainer components;

        private Button button_OK;

        private Button button_Cancel;

        private Label label1;

        private ExtendedNumericUpDown FuncCodeSet_SpinBox;

        private Label label_Code;

        private CheckBox checkSpValue;

        /// <summary>
        /// Returns the special value's number when the box is ticked and one is set. Otherwise it
        /// returns nowValue, which stays 0.0 unless button_OK_Click stored a result.
        /// </summary>
        public double GetFuncCodeSetData
        {
            get
            {
                if (checkSpValue.Checked && nowSpecialValue != null)
                {
                    return nowSpecialValue.InnerValue;
                }
                return nowValue;
            }
        }

        /// <summary>
        /// Reads or writes the spin box directly, bypassing both the name handling in SetVal and
        /// the range checks in button_OK_Click.
        /// </summary>
        public decimal ValueSpinBox
        {
            get
            {
                return FuncCodeSet_SpinBox.Value;
            }
            set
            {
                FuncCodeSet_SpinBox.Value = value;
            }
        }

        /// <summary>
        /// A ticked special value wins. Otherwise retVal is passed through CheckDecimal with the
        /// spin box's current decimal places and stored back, and names such as OFF come through
        /// unchanged because they do not parse as numbers. CheckDecimal reads tc, so this needs a
        /// dialog built with a cell.
        /// </summary>
        public string GetValue
        {
            get
            {
                if (checkSpValue.Checked && nowSpecialValue != null)
                {
                    return nowSpecialValue.SpecialString;
                }
                retVal = CheckDecimal(retVal);
                return retVal;
            }
        }

        /// <summary>
        /// Setting it also refreshes the check box caption through UpdateSpecialText. A null value
        /// leaves the caption as it was.
        /// </summary>
        public SpecialValue SetSpecialValue
        {
            get
            {
                return nowSpecialValue;
            }
            set
            {
                nowSpecialValue = value;
                UpdateSpecialText();
            }
        }

        /// <summary>
        /// Builds the form without a cell, so no limits, flag or caption are set and tc stays null.
        /// getHaba builds its instance through this constructor to reach the instance table
        /// methods.
        /// </summary>
        public Dialog_FuncCodeSet()
        {
            InitializeComponent();
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            hex_flg = false;
        }

        /// <summary>
        /// h_flg sets hex mode, ma_flg becomes cancel_flg, tmpKeta gives the decimal places and
        /// tmpwInvZokusei the attribute. With a null cell, only the fields and the acceleration are
        /// set.
        /// </summary>
        public Dialog_FuncCodeSet(DataGridViewTextBoxCell cell, bool h_flg, byte ma_flg, int tmpKeta, ushort tmpwInvZokusei, double tmpdblMaxFrequency, int tmpnInitSetVal, double tmpdblCapacity, bool isVG7)
        {
            InitializeComponent();
            hex_flg = h_flg;
            cancel_flg = ma_flg;
            nowValue = 0.0;
            wInvZokusei = tmpwInvZokusei;
            dblMaxFrequency = tmpdblMaxFrequency;
            nInitSetVal = tmpnInitSetVal;
            dblCapacity = tmpdblCapacity;
            this.isVG7 = isVG7;
            // After an arrow is held for 5 seconds, each step becomes twice the Increment in
            // effect at this point.
            FuncCodeSet_SpinBox.Accelerations.Add(new NumericUpDownAcceleration(5, FuncCodeSet_SpinBox.Increment * 2m));

            if (cell != null)
            {
                this.FuncCodeSet_SpinBox.DecimalPlaces = tmpKeta;
                this.FuncCodeSet_SpinBox.wInvCommFormat = wInvZokusei;
                // The row comes from the grid's current cell rather than from cell itself, so the
                // limits and caption are those of the selected row.
                int rowIndex = cell.DataGridView.CurrentCell.RowIndex;
                // In hex mode both limit columns are parsed as hex, with the signedness from the
                // attribute, and no special names are looked for.
                if (hex_flg)
                {
                    FuncCodeSet_SpinBox.Hexadecimal = true;
                    if (Common.IsSignedType(wInvZokusei))
                    {
                        this.minVal = (decimal)Common.HexToIntValue(cell.DataGridView.Rows[rowIndex].Cells[8].Value.ToString(), true);
                        this.maxVal = (decimal)Common.HexToIntValue(cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString(), true);
                    }
                    else
                    {
                        this.minVal = (decimal)Common.HexToIntValue(cell.DataGridView.Rows[rowIndex].Cells[8].Value.ToString(), false);
                        this.maxVal = (decimal)Common.HexToIntValue(cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString(), false);
                    }
                    // The spin box accepts -4294967295 to uint.MaxValue in both modes. The real
                    // limits minVal and maxVal are applied only when OK is pressed.
                    FuncCodeSet_SpinBox.Maximum = uint.MaxValue;
                    FuncCodeSet_SpinBox.Minimum = -4294967295L;
                }
                else
                {
                    // If the maximum column shows a special name that belongs to cancel_flg,
                    // maxVal becomes 32767. This lets the sentinel pass the range check, and the
                    // minimum column is parsed as a number, or taken as 0 when it holds a name. These tests use bitwise AND, so
                    // any flag value sharing a bit with the mask matches.
                    if ((cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString() == "OFF" && (cancel_flg & 4) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString() == "OFF" && (cancel_flg & 5) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString() == "Infinit" && (cancel_flg & 7) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString() == "Test" && (cancel_flg & 8) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString() == "Auto" && (cancel_flg & 0x10) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString() == "OFF" && (cancel_flg & 0x11) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString() == "OFF" && (cancel_flg & 0x12) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString() == "OFF" && (cancel_flg & 0x13) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString() == "Inherit" && (cancel_flg & 0x15) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString() == "Auto" && (cancel_flg & 0x16) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString() == "Cont." && (cancel_flg & 0x17) != 0) || cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString() == "On/Off" && (cancel_flg & 0x18) != 0)
                    {
                        this.minVal = decimal.TryParse(cell.DataGridView.Rows[rowIndex].Cells[8].Value.ToString(), out decimal parsedMin) ? parsedMin : 0m;
                        this.maxVal = decimal.Parse("32767");
                    }
                    else if ((cell.DataGridView.Rows[rowIndex].Cells[8].Value.ToString() == "OFF" && (cancel_flg & 6) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[8].Value.ToString() == "OFF" && (cancel_flg & 7) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[8].Value.ToString() == "OFF" && (cancel_flg & 8) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[8].Value.ToString() == "Inherit" && (cancel_flg & 9) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[8].Value.ToString() == "Inherit" && (cancel_flg & 0x10) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[8].Value.ToString() == "Inherit" && (cancel_flg & 0x11) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[8].Value.ToString() == "IntDBR" && (cancel_flg & 0x12) != 0) || (cell.DataGridView.Rows[rowIndex].Cells[8].Value.ToString() == "Decel" && (cancel_flg & 0x13) != 0) || cell.DataGridView.Rows[rowIndex].Cells[8].Value.ToString() == "Meas" && (cancel_flg & 0x14) != 0)
                    {
                        // Column 8 holds a lower special name for this flag, so 0 becomes the
                        // minimum and the sentinel 0 passes. Column 9 must still parse as a
                        // decimal, or decimal.Parse throws.
                        this.minVal = decimal.Parse("0");
                        this.maxVal = decimal.Parse(cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString());
                    }
                    else
                    {
                        // Plain numeric limits. decimal.Parse uses the current culture and throws
                        // on any other text, for example column 9 holding OFF while cancel_flg is
                        // 0.
                        this.minVal = decimal.Parse(cell.DataGridView.Rows[rowIndex].Cells[8].Value.ToString());
                        this.maxVal = decimal.Parse(cell.DataGridView.Rows[rowIndex].Cells[9].Value.ToString());
                    }
                    FuncCodeSet_SpinBox.Maximum = uint.MaxValue;
                    FuncCodeSet_SpinBox.Minimum = -4294967295L;
                }
                // Column 1 of the row is shown as the code caption.
                label_Code.Text = cell.DataGridView.Rows[rowIndex].Cells[1].Value.ToString();
                tc = cell;
                base.FormBorderStyle = FormBorderStyle.FixedSingle;
                // Sends every arrow step through FuncCodeSet_SpinBox_UpDown, which can set Handled
                // to stop the base step.
                this.FuncCodeSet_SpinBox.UpDown += this.FuncCodeSet_SpinBox_UpDown;
                // Runs after wInvZokusei and hex_flg are set, because it tests both.
                SetCheckStyle();
            }
        }

        /// <summary>
        /// Offers the fixed special value "-0", stored as -0.1, only for attribute 73 in decimal
        /// mode, and hides the check box in every other case. Whether the box is ticked is decided
        /// later by SetVal.
        /// </summary>
        private void SetCheckStyle()
        {
            bool flag = false;
            if (wInvZokusei == 73 && !hex_flg)
            {
                flag = true;
                SpecialValue spVal = new SpecialValue("-0", -0.1);
                SetSpecialValue = spVal;
            }
            checkSpValue.Visible = flag;
        }

        /// <summary>
        /// Fills the caption resource format with the special string, so the check box names the
        /// value it stands for.
        /// </summary>
        private void UpdateSpecialText()
        {
            if (nowSpecialValue != null)
            {
                string fmt = ALRIRIO.Properties.Resources.Str_Comm73Format;
                checkSpValue.Text = string.Format(fmt, nowSpecialValue.SpecialString);
            }
        }

        /// <summary>
        /// Ticks the check box only when the incoming text equals the special string, ignoring case
        /// in the invariant culture; for example "-0" ticks it and "0" clears it. SetVal calls this
        /// first, so the tick reflects the raw text before names are mapped to sentinels.
        /// </summary>
        private void UpdateSpecialValue(string aValue)
        {
            bool flag = false;
            if (nowSpecialValue != null && aValue.Equals(nowSpecialValue.SpecialString, StringComparison.InvariantCultureIgnoreCase))
            {
                flag = true;
            }
            checkSpValue.Checked = flag;
        }

        /// <summary>
        /// Validates the spin box value and either closes with OK or shows a warning and keeps the
        /// dialog open. The order matters. First, sentinel values that match cancel_flg become
        /// names and return at once, skipping the range checks. Next, flag2 records an upper
        /// failure and flag a lower one. Only then are nowValue and retVal stored.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            bool flag = false;
            bool flag2 = false;
            // text is the value in current-culture form and is parsed back several times below, so
            // formatting and parsing share one culture.
            decimal value = FuncCodeSet_SpinBox.Value;
            string text = value.ToString();
            // 32767 is the upper sentinel. For flags not listed in this switch, such as 2, the
            // value falls through to the ordinary range checks instead.
            if (value == 32767m && cancel_flg != 0)
            {
                switch (cancel_flg)
                {
                    // Codes 1 and 3 report the sentinel as the text "999", while nowValue still
                    // gets 32767.
                    case 1:
                    case 3:
                        retVal = "999";
                        nowValue = 32767;
                        base.DialogResult = DialogResult.OK;
                        Close();
                        return;
                    case 4:
                    case 5:
                    case 11:
                    case 12:
                    case 13:
                        retVal = "OFF";
                        nowValue = 32767;
                        base.DialogResult = DialogResult.OK;
                        Close();
                        return;
                    case 7:
                        retVal = "Infinit";
                        nowValue = 32767;
                        base.DialogResult = DialogResult.OK;
                        Close();
                        return;
                    case 8:
                        retVal = "Test";
                        nowValue = 32767;
                        base.DialogResult = DialogResult.OK;
                        Close();
                        return;
                    case 10:
                    case 16:
                        retVal = "Auto";
                        nowValue = 32767;
                        base.DialogResult = DialogResult.OK;
                        Close();
                        return;
                    case 15:
                        retVal = "Inherit";
                        nowValue = 32767;
                        base.DialogResult = DialogResult.OK;
                        Close();
                        return;
                    case 17:
                        retVal = "Cont.";
                        nowValue = 32767;
                        base.DialogResult = DialogResult.OK;
                        Close();
                        return;
                    case 18:
                        retVal = "On/Off";
                        nowValue = 32767;
                        base.DialogResult = DialogResult.OK;
                        Close();
                        return;
                }
            }
            else if (value == 0m && cancel_flg != 0)
            {
                // 0 is the lower sentinel. Codes 2, 3 and 5 keep the text "0" but still skip the
                // range checks.
                switch (cancel_flg)
                {
                    case 2:
                    case 3:
                    case 5:
                        retVal = "0";
                        nowValue = 0.0;
                        base.DialogResult = DialogResult.OK;
                        Close();
                        return;
                    case 6:
                    case 7:
                    case 8:
                        retVal = "OFF";
                        nowValue = 0.0;
                        base.DialogResult = DialogResult.OK;
                        Close();
                        return;
                    case 9:
                    case 10:
                    case 11:
                        retVal = "Inherit";
                        nowValue = 0.0;
                        base.DialogResult = DialogResult.OK;
                        Close();
                        return;
                    case 12:
                        retVal = "IntDBR";
                        nowValue = 0.0;
                        base.DialogResult = DialogResult.OK;
                        Close();
                        return;
                    case 13:
                        retVal = "Decel";
                        nowValue = 0.0;
                        base.DialogResult = DialogResult.OK;
                        Close();
                        return;
                    case 14:
                        retVal = "Meas";
                        nowValue = 0.0;
                        base.DialogResult = DialogResult.OK;
                        Close();
                        return;
                }
            }
            // Upper check. For codes 1 and 3, a value above maxVal fails unless it is exactly 999,
            // their typed form of the sentinel, and anything above 999 fails even when maxVal is
            // larger. For example, with maxVal 100, both 150 and 1000 fail while 999 passes.
            if (cancel_flg != 0)
            {
                if (cancel_flg == 1 || cancel_flg == 3)
                {

                    if (maxVal < decimal.Parse(text) && decimal.Parse(text) < 999m)
                    {
                        flag2 = true;
                    }
                    if (999m < decimal.Parse(text))
                    {
                        flag2 = true;
                    }
                    if (maxVal < decimal.Parse(text) && decimal.Parse(text) != 999m)
                    {
                        flag2 = true;
                    }
                }
                else if (maxVal < decimal.Parse(text))
                {
                    flag2 = true;
                }
            }
            else if (maxVal < decimal.Parse(text))
            {
                flag2 = true;
            }
            // Lower check. For these codes 0 may lie below minVal as the lower sentinel; for
            // example, with minVal 5, both 3 and -1 fail while 0 passes. Codes 0, 1, 4, 15, 16, 17
            // and 18 use a plain comparison with minVal.
            if (cancel_flg != 0 && cancel_flg != 1 && cancel_flg != 4 && 
                cancel_flg != 15 && cancel_flg != 16 && 
                cancel_flg != 17 && cancel_flg != 18)
            {
                if (0m < decimal.Parse(text) && decimal.Parse(text) < minVal)
                {
                    flag = true;
                }
                if (decimal.Parse(text) < minVal && decimal.Parse(text) != 0m)
                {
                    flag = true;
                }
            }
            else if (decimal.Parse(text) < minVal)
            {
                flag = true;
            }
            // On any failure the dialog stays open, with retVal and nowValue unchanged.
            if (flag || flag2)
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue);
                return;
            }
            // For the codes that have an upper sentinel, a typed 999 goes into nowValue as 32767,
            // while retVal keeps "999".
            if (cancel_flg != 0)
            {
                if (cancel_flg == 1 || cancel_flg == 3 || cancel_flg == 4 || cancel_flg == 5 || cancel_flg == 7 || cancel_flg == 8 || cancel_flg == 10 || cancel_flg == 11 || cancel_flg == 12 || cancel_flg == 13 || cancel_flg == 15 || cancel_flg == 16 || cancel_flg == 17 || cancel_flg == 18)
                {
                    // Parses the same current-culture text as the checks above; for example "999"
                    // becomes 32767 and "12.5" stays 12.5.
                    if (double.Parse(text) == 999.0)
                    {
                        nowValue = 32767.0;
                    }
                    else
                    {
                        nowValue = double.Parse(text);
                    }
                }
                else if (cancel_flg == 2 || cancel_flg == 6 || cancel_flg == 9 || cancel_flg == 14)
                {
                    nowValue = double.Parse(text);
                }
            }
            else
            {
                // Without special names, the value is rounded to the spin box's decimal places
                // before conversion, for 0 to 3 places; for example 1.237 at two places gives
                // 1.24.
                switch (FuncCodeSet_SpinBox.DecimalPlaces)
                {
                    case 0:
                        nowValue = double.Parse(value.ToString("0"));
                        break;
                    case 1:
                        nowValue = double.Parse(value.ToString("0.0"));
                        break;
                    case 2:
                        nowValue = double.Parse(value.ToString("0.00"));
                        break;
                    case 3:
                        nowValue = double.Parse(value.ToString("0.000"));
                        break;
                }
            }
            // retVal keeps the text as typed, and GetValue reformats it later.
            retVal = text;
            base.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes without touching retVal or nowValue, so the getters return what they held before.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Loads a value text into the spin box and must run after the constructor, which sets
        /// cancel_flg and hex_flg. The decimal places count the characters after the first '.', so
        /// "12.50" gives 2 and "Cont." gives 0. A name that matches cancel_flg is then mapped to
        /// its sentinel, 32767 or 0, and also written to Text, so ExtendedNumericUpDown shows the
        /// name instead of the number.
        /// </summary>
        public void SetVal(string val)
        {
            UpdateSpecialValue(val);
            int num = val.IndexOf('.');
            if (num >= 0)
            {
                int length = val.Length;
                FuncCodeSet_SpinBox.DecimalPlaces = length - num - 1;
            }
            else
            {
                FuncCodeSet_SpinBox.DecimalPlaces = 0;
            }
            // Upper names. The Text assignment only arms the spin box's one-shot flag for the
            // name, and the number itself is set further down.
            if (val == "OFF" && (cancel_flg == 4 || cancel_flg == 5 || cancel_flg == 11 || cancel_flg == 12 || cancel_flg == 13))
            {
                val = "32767";
                FuncCodeSet_SpinBox.Text = "OFF";
            }
            else if (val == "Infinit" && cancel_flg == 7)
            {
                val = "32767";
                FuncCodeSet_SpinBox.Text = "Infinit";
            }
            else if (val == "Test" && cancel_flg == 8)
            {
                val = "32767";
                FuncCodeSet_SpinBox.Text = "Test";
            }
            else if (val == "Auto" && (cancel_flg == 10 || cancel_flg == 16))
            {
                val = "32767";
                FuncCodeSet_SpinBox.Text = "Auto";
            }
            else if (val == "Inherit" && cancel_flg == 15)
            {
                val = "32767";
                FuncCodeSet_SpinBox.Text = "Inherit";
            }
            else if (val == "Cont." && cancel_flg == 17)
            {
                val = "32767";
                FuncCodeSet_SpinBox.Text = "Cont.";
            }
            else if (val == "On/Off" && cancel_flg == 18)
            {
                val = "32767";
                FuncCodeSet_SpinBox.Text = "On/Off";
            }
            // Lower names map to 0. A name matched above has already become "32767" here and
            // cannot match again.
            if (val == "OFF" && (cancel_flg == 6 || cancel_flg == 7 || cancel_flg == 8))
            {
                val = "0";
                FuncCodeSet_SpinBox.Text = "OFF";
            }
            else if (val == "Inherit" && (cancel_flg == 9 || cancel_flg == 10 || cancel_flg == 11))
            {
                val = "0";
                FuncCodeSet_SpinBox.Text = "Inherit";
            }
            else if (val == "IntDBR" && cancel_flg == 12)
            {
                val = "0";
                FuncCodeSet_SpinBox.Text = "IntDBR";
            }
            else if (val == "Decel" && cancel_flg == 13)
            {
                val = "0";
                FuncCodeSet_SpinBox.Text = "Decel";
            }
            else if (val == "Meas" && cancel_flg == 14)
            {
                val = "0";
                FuncCodeSet_SpinBox.Text = "Meas";
            }
            // In hex mode the text goes to the spin box first, whose setter parses and reformats
            // it. Value is then set from the same hex string with the attribute's signedness.
            if (hex_flg)
            {
                FuncCodeSet_SpinBox.Text = val;
                FuncCodeSet_SpinBox.Value = (decimal)Common.HexToIntValue(val, Common.IsSignedType(wInvZokusei));
            }
            else
            {
                // decimal.Parse throws for a name that was not matched above, for example OFF when
                // cancel_flg is 0.
                FuncCodeSet_SpinBox.Value = decimal.Parse(val);
            }
            // A value of "0", whether typed as 0 or mapped from a name, is shown as the flag's
            // lower name. The Text assignment arms the one-shot flag again after Value was set, so
            // the next text update shows the name.
            if (val == "0" && (cancel_flg == 6 || cancel_flg == 7 || cancel_flg == 8))
            {
                FuncCodeSet_SpinBox.Text = "OFF";
                return;
            }

            if (val == "0" && (cancel_flg == 9 || cancel_flg == 10 || cancel_flg == 11))
            {
                val = "0";
                FuncCodeSet_SpinBox.Text = "Inherit";
                return;
            }

            if (val == "0" && cancel_flg == 12)
            {
                val = "0";
                FuncCodeSet_SpinBox.Text = "IntDBR";
            }
            else
            {
                if (val == "0" && cancel_flg == 13)
                {
                    val = "0";
                    FuncCodeSet_SpinBox.Text = "Decel";
                    return;
                }

                if (val == "0" && cancel_flg == 14)
                {
                    val = "0";
                    FuncCodeSet_SpinBox.Text = "Meas";
                }
            }
        }

        /// <summary>
        /// Formats numeric text with exactly the spin box's decimal places, using the culture-aware
        /// parse with NumberStyles.Any as the test. For example "3.5" at 2 places gives "3.50", and
        /// "2" at 0 places stays "2". Text that does not parse, such as OFF, is returned unchanged.
        /// It reads tc first, so it needs a dialog built with a cell.
        /// </summary>
        public string CheckDecimal(string value)
        {
            DataGridViewTextBoxCell dataGridViewTextBoxCell = tc;
            int rowIndex = dataGridViewTextBoxCell.DataGridView.CurrentCell.RowIndex;
            string result;
            if (double.TryParse(value, NumberStyles.Any, null, out var result2))
            {
                // Builds a custom pattern with one zero per decimal place, such as "0.000" for 3.
                string text = "0";
                byte b = byte.Parse(FuncCodeSet_SpinBox.DecimalPlaces.ToString());
                if (b != 0)
                {
                    text += ".";
                    for (int i = 0; i < b; i++)
                    {
                        text += "0";
                    }
                }
                double num = double.Parse(value);
                result = num.ToString(text);
            }
            else
            {
                result = value;
            }
            return result;
        }

        /// <summary>
        /// Returns the step width and writes only the decimal place count back to pnSyousu. The
        /// other outputs go to locals, and nMoto_Data1 is passed as 0.
        /// </summary>
        public static double getHaba(ushort nData_Syu, double drMoto_Data2, bool bHaba, double dblMaxFrequency, int nFactorySValue, double dblCapacity, ref int pnSyousu, bool bVg7)
        {
            double pdrSaki_Data2 = 0.0;
            ushort pnMoto_Data2 = 0;
            ushort pnSaki_Data = 0;
            char pszOutVal = ' ';
            return getHaba(nData_Syu, 0, ref pdrSaki_Data2, drMoto_Data2, ref pnMoto_Data2, ref pnSaki_Data, bHaba, ref pszOutVal, dblMaxFrequency, nFactorySValue, dblCapacity, ref pnSyousu, bVg7);
        }

        /// <summary>
        /// Bridges the ref parameters to the pointers that Get_Haba takes. Each ref value is copied
        /// into a local, that local's address is passed, and the result is copied back. Because
        /// these pointers always point at locals, every null test in the table methods is true on
        /// this path, so the later block in each case decides the result.
        /// </summary>
        public unsafe static double getHaba(ushort nData_Syu, ushort nMoto_Data1, ref double pdrSaki_Data1, double drMoto_Data2, ref ushort pnSaki_Data2, ref ushort pwZokusei, bool bHaba, ref char pszOutVal, double dblMaxFrequency, int nFactorySValue, double dblCapacity, ref int pnSyousu, bool bVg7)
        {
            double pdrSaki_Data2 = pdrSaki_Data1;
            ushort pnMoto_Data = pnSaki_Data2;
            ushort pnSaki_Data3 = pwZokusei;
            char pszOutVal2 = pszOutVal;
            int pnSyousu2 = pnSyousu;
            // The instance is a full form made by the parameterless constructor. Of its state, the
            // table methods read only isVG7.
            double result = new Dialog_FuncCodeSet { isVG7 = bVg7 }.Get_Haba(nData_Syu, nMoto_Data1, &pdrSaki_Data2, drMoto_Data2, &pnMoto_Data, &pnSaki_Data3, bHaba, &pszOutVal2, dblMaxFrequency, nFactorySValue, dblCapacity, &pnSyousu2);
            pdrSaki_Data1 = pdrSaki_Data2;
            pnSaki_Data2 = pnMoto_Data;
            pwZokusei = pnSaki_Data3;
            pszOutVal = pszOutVal2;
            pnSyousu = pnSyousu2;
            return result;
        }

        /// <summary>
        /// Picks the table by isVG7. Both tables return the step width and write the decimal place
        /// count to *nSyousu.
        /// </summary>
        private unsafe double Get_Haba(ushort nData_Syu, ushort nMoto_Data1, double* pdrSaki_Data1, double drMoto_Data2, ushort* pnSaki_Data2, ushort* pwZokusei, bool bHaba, char* pszOutVal, double dblMaxFrequency, int nFactorySValue, double dblCapacity, int* nSyousu)
        {
            if (isVG7)
            {
                return Get_Haba_VG7(nData_Syu, nMoto_Data1, pdrSaki_Data1, drMoto_Data2, pnSaki_Data2, pwZokusei, bHaba, pszOutVal, dblMaxFrequency, nFactorySValue, dblCapacity, nSyousu);
            }
            return Get_Haba_MEGA(nData_Syu, nMoto_Data1, pdrSaki_Data1, drMoto_Data2, pnSaki_Data2, pwZokusei, bHaba, pszOutVal, dblMaxFrequency, nFactorySValue, dblCapacity, nSyousu);
        }

        /// <summary>
        /// VG7 table keyed by the low byte of nData_Syu, with the high byte ignored. Every case
        /// overwrites the place count, so the value read from *nSyousu at entry is never returned.
        /// In the range-based cases, drMoto_Data2 picks a band, and at an exact band limit bHaba
        /// decides which band applies: for a positive 10, true gives step 0.1 with 1 place and
        /// false keeps 0.01 with 2.
        /// </summary>
        private unsafe double Get_Haba_VG7(ushort nData_Syu, ushort nMoto_Data1, double* pdrSaki_Data1, double drMoto_Data2, ushort* pnSaki_Data2, ushort* pwZokusei, bool bHaba, char* pszOutVal, double dblMaxFrequency, int nFactorySValue, double dblCapacity, int* nSyousu)
        {
            double num = 0.0;
            int num2 = *nSyousu;
            // Only the low byte selects the case; for example 0x0203 selects case 3, step 0.01
            // with 2 places.
            int num3 = nData_Syu & 0xFF;
            switch (num3)
            {
                case 2:
                case 6:
                case 25:
                    num = 0.1;
                    num2 = 1;
                    break;
                case 3:
                case 7:
                case 85:
                    num = 0.01;
                    num2 = 2;
                    break;
                case 4:
                case 8:
                    num = 0.001;
                    num2 = 3;
                    break;
                // Format 1 steps by 2 with no decimals.
                case 1:
                    num = 2.0;
                    num2 = 0;
                    break;
                case 12:
                    // Negative values use the magnitude with the limit rule reversed. At -10, a
                    // true bHaba keeps step 0.01, while false moves to 0.1.
                    if (drMoto_Data2 < 0.0)
                    {
                        num = 0.01;
                        num2 = 0;
                        if (System.Math.Abs(drMoto_Data2) < 10.0 || (System.Math.Abs(drMoto_Data2) == 10.0 && bHaba))
                        {
                            num = 0.01;
                            num2 = 2;
                        }
                        else if (System.Math.Abs(drMoto_Data2) < 100.0 || (System.Math.Abs(drMoto_Data2) == 100.0 && bHaba))
                        {
                            num = 0.1;
                            num2 = 1;
                        }
                        else if (System.Math.Abs(drMoto_Data2) < 1000.0 || (System.Math.Abs(drMoto_Data2) == 1000.0 && bHaba))
                        {
                            num = 1.0;
                            num2 = 0;
                        }
                        else
                        {
                            num = 10.0;
                            num2 = 0;
                        }
                    }
                    else
                    {
                        // The 0.01 and 0 set here are always replaced, since one of the four bands
                        // below always matches.
                        num = 0.01;
                        num2 = 0;
                        if (drMoto_Data2 < 10.0 || (drMoto_Data2 == 10.0 && !bHaba))
                        {
                            num = 0.01;
                            num2 = 2;
                        }
                        else if (drMoto_Data2 < 100.0 || (drMoto_Data2 == 100.0 && !bHaba))
                        {
                            num = 0.1;
                            num2 = 1;
                        }
                        else if (drMoto_Data2 < 1000.0 || (drMoto_Data2 == 1000.0 && !bHaba))
                        {
                            num = 1.0;
                            num2 = 0;
                        }
                        else
                        {
                            num = 10.0;
                            num2 = 0;
                        }
                    }
                    break;
                // Uses bands at 100, 1000 and 10000, one decade above format 12.
                case 13:
                    num = 0.01;
                    num2 = 0;
                    if (pnSaki_Data2 != null)
                    {
                        if (drMoto_Data2 < 100.0 || (drMoto_Data2 == 100.0 && !bHaba))
                        {
                            num = 0.01;
                            num2 = 2;
                        }
                        else if (drMoto_Data2 < 1000.0 || (drMoto_Data2 == 1000.0 && !bHaba))
                        {
                            num = 0.1;
                            num2 = 1;
                        }
                        else if (drMoto_Data2 < 10000.0 || (drMoto_Data2 == 10000.0 && !bHaba))
                        {
                            num = 1.0;
                            num2 = 0;
                        }
                        else
                        {
                            num = 10.0;
                            num2 = 0;
                        }
                    }
                    break;
                case 31:
                    num = 0.1;
                    num2 = 1;
                    break;
                // Bits 14 and 15 of nMoto_Data1 pick a scale for the low 14 bits. For example,
                // 0x44D2 has scale bits 1 and mantissa 1234, which gives 12.34 with step 0.01 and
                // 2 places.
                case 101:
                    num = 0.001;
                    num2 = 0;
                    if (pdrSaki_Data1 != null)
                    {
                        *pdrSaki_Data1 = nMoto_Data1 & 0x3FFF;
                        switch ((nMoto_Data1 & 0xC000) >> 14)
                        {
                            case 0:
                                *pdrSaki_Data1 *= 0.001;
                                num2 = 3;
                                num = 0.001;
                                break;
                            case 1:
                                *pdrSaki_Data1 *= 0.01;
                                num2 = 2;
                                num = 0.01;
                                break;
                            case 2:
                                *pdrSaki_Data1 *= 0.1;
                                num2 = 1;
                                num = 0.1;
                                break;
                            case 3:
                                *pdrSaki_Data1 *= 1.0;
                                num2 = 0;
                                num = 1.0;
                                break;
                        }
                    }
                    // Runs after the scale block and replaces its step and places with a band
                    // taken from drMoto_Data2; for example 50 gives 0.01 with 2 places, whatever
                    // the scale bits were.
                    if (pnSaki_Data2 != null)
                    {
                        if (drMoto_Data2 < 10.0 || (drMoto_Data2 == 10.0 && !bHaba))
                        {
                            num = 0.001;
                            num2 = 3;
                        }
                        else if (drMoto_Data2 < 100.0 || (drMoto_Data2 == 100.0 && !bHaba))
                        {
                            num = 0.01;
                            num2 = 2;
                        }
                        else if (drMoto_Data2 < 1000.0 || (drMoto_Data2 == 1000.0 && !bHaba))
                        {
                            num = 0.1;
                            num2 = 1;
                        }
                        else
                        {
                            num = 1.0;
                            num2 = 0;
                        }
                    }
                    break;
                // Unknown formats step by 1 with no decimals.
                default:
                    num = 1.0;
                    num2 = 0;
                    break;
            }
            *nSyousu = num2;
            return num;
        }

        /// <summary>
        /// MEGA table, keyed the same way as Get_Haba_VG7 but with its own format numbers, so one
        /// code can give different steps in the two tables; for example format 3 is 0.1 here and
        /// 0.01 in VG7.
        /// </summary>
        private unsafe double Get_Haba_MEGA(ushort nData_Syu, ushort nMoto_Data1, double* pdrSaki_Data1, double drMoto_Data2, ushort* pnSaki_Data2, ushort* pwZokusei, bool bHaba, char* pszOutVal, double dblMaxFrequency, int nFactorySValue, double dblCapacity, int* nSyousu)
        {
            double num = 0.0;
            int num2 = *nSyousu;
            int num3 = nData_Syu & 0xFF;
            switch (num3)
            {
                case 1:
                case 20:
                case 28:
                case 33:
                case 35:
                    num = 1.0;
                    num2 = 0;
                    break;
                case 3:
                    num = 0.1;
                    num2 = 1;
                    break;
                case 5:
                    num = 0.01;
                    num2 = 2;
                    break;
                case 7:
                    num = 0.001;
                    num2 = 3;
                    break;
                case 9:
                    num = 2.0;
                    num2 = 0;
                    break;
                case 22:
                    // Format 22 depends on the maximum frequency. Up to 600 it steps by 0.01 with
                    // 2 places, and above that by 0.1 with 1 place.
                    if (dblMaxFrequency <= 600.0)
                    {
                        num = 0.01;
                        num2 = 2;
                    }
                    else
                    {
                        num = 0.1;
                        num2 = 1;
                    }
                    break;
                case 2:
                case 29:
                    num = 1.0;
                    num2 = 0;
                    break;
                case 4:
                    num = 0.1;
                    num2 = 1;
                    break;
                case 6:
                    num = 0.01;
                    num2 = 2;
                    break;
                case 8:
                    num = 0.001;
                    num2 = 3;
                    break;
                case 10:
                    num = 1.0;
                    num2 = 0;
                    break;
                // Formats 11 and 25 use the word encoding. The first block writes the decoded
                // nMoto_Data1 to *pdrSaki_Data1, and the second runs last, so drMoto_Data2 decides
                // the places. For example, 650.7 becomes word 60650 and steps by 1 with 0 places,
                // while 5.5 becomes 550 and steps by 0.01 with 2 places.
                case 11:
                case 25:
                    if (pdrSaki_Data1 != null)
                    {
                        *pdrSaki_Data1 = Fmt11_25Exchange_Dbl(nMoto_Data1);
                        num2 = Fmt11_25Exchange_Keta(nMoto_Data1, bHaba);
                    }
                    if (pnSaki_Data2 != null)
                    {
                        *pnSaki_Data2 = Fmt11_25Exchange_Word(drMoto_Data2);
                        num2 = Fmt11_25Exchange_Keta(*pnSaki_Data2, bHaba);
                    }
                    if (num2 == 0)
                    {
                        num = 1.0;
                    }
                    else
                    {
                        num = 0.01;
                    }
                    break;
                // Format 12 bands by magnitude for both signs. The sign test in each positive band
                // keeps negative values out of it, so -50 falls to the negative bands and gets 0.1
                // with 1 place, while 5000 and -5000 both end at step 10.
                case 12:
                    num = 0.01;
                    num2 = 0;
                    if ((drMoto_Data2 >= 0.0 && drMoto_Data2 < 10.0) || (drMoto_Data2 == 10.0 && !bHaba))
                    {
                        num = 0.01;
                        num2 = 2;
                    }
                    else if ((drMoto_Data2 >= 0.0 && drMoto_Data2 < 100.0) || (drMoto_Data2 == 100.0 && !bHaba))
                    {
                        num = 0.1;
                        num2 = 1;
                    }
                    else if ((drMoto_Data2 >= 0.0 && drMoto_Data2 < 1000.0) || (drMoto_Data2 == 1000.0 && !bHaba))
                    {
                        num = 1.0;
                        num2 = 0;
                    }
                    else if ((drMoto_Data2 < 0.0 && drMoto_Data2 > -10.0) || (drMoto_Data2 == -10.0 && bHaba))
                    {
                        num = 0.01;
                        num2 = 2;
                    }
                    else if ((drMoto_Data2 < 0.0 && drMoto_Data2 > -100.0) || (drMoto_Data2 == -100.0 && bHaba))
                    {
                        num = 0.1;
                        num2 = 1;
                    }
                    else if ((drMoto_Data2 < 0.0 && drMoto_Data2 > -1000.0) || (drMoto_Data2 == -1000.0 && bHaba))
                    {
                        num = 1.0;
                        num2 = 0;
                    }
                    else
                    {
                        num = 10.0;
                        num2 = 0;
                    }
                    break;
                case 13:
                    num = 1.0;
                    num2 = 0;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                    num = 1.0;
                    num2 = 0;
                    break;
                case 19:
                    num = 0.01;
                    num2 = 0;
                    break;
                case 21:
                    num = 1.0;
                    num2 = 0;
                    break;
                case 23:
                    num = 0.01;
                    num2 = 2;
                    break;
                // Same bands as VG7 format 13, and likewise applied only when pnSaki_Data2 is
                // given.
                case 24:
                    num = 0.01;
                    num2 = 0;
                    if (pnSaki_Data2 != null)
                    {
                        if (drMoto_Data2 < 100.0 || (drMoto_Data2 == 100.0 && !bHaba))
                        {
                            num = 0.01;
                            num2 = 2;
                        }
                        else if (drMoto_Data2 < 1000.0 || (drMoto_Data2 == 1000.0 && !bHaba))
                        {
                            num = 0.1;
                            num2 = 1;
                        }
                        else if (drMoto_Data2 < 10000.0 || (drMoto_Data2 == 10000.0 && !bHaba))
                        {
                            num = 1.0;
                            num2 = 0;
                        }
                        else
                        {
                            num = 10.0;
                            num2 = 0;
                        }
                    }
                    break;
                case 26:
                case 27:
                    num = 1.0;
                    num2 = 0;
                    break;
                // Format 37 scales the low 14 bits of nMoto_Data1 by 0.01, 0.1, 1 or 10, chosen by
                // bits 14 and 15. The scales 1 and 10 leave the place count at the 0 set above.
                // The band block then overrides the result, and its breaks leave the switch
                // directly.
                case 37:
                    num = 0.01;
                    num2 = 0;
                    if (pdrSaki_Data1 != null)
                    {
                        *pdrSaki_Data1 = nMoto_Data1 & 0x3FFF;
                        switch ((nMoto_Data1 & 0xC000) >> 14)
                        {
                            case 0:
                                *pdrSaki_Data1 *= 0.01;
                                num2 = 2;
                                num = 0.01;
                                break;
                            case 1:
                                *pdrSaki_Data1 *= 0.1;
                                num2 = 1;
                                num = 0.1;
                                break;
                            case 2:
                                *pdrSaki_Data1 *= 1.0;
                                num = 1.0;
                                break;
                            case 3:
                                *pdrSaki_Data1 *= 10.0;
                                num = 10.0;
                                break;
                        }
                    }
                    if (pnSaki_Data2 != null)
                    {
                        if (drMoto_Data2 < 100.0 || (drMoto_Data2 == 100.0 && !bHaba))
                        {
                            num = 0.01;
                            num2 = 2;
                            break;
                        }

                        if (drMoto_Data2 < 1000.0 || (drMoto_Data2 == 1000.0 && !bHaba))
                        {
                            num = 0.1;
                            num2 = 1;
                            break;
                        }

                        if (drMoto_Data2 < 10000.0 || (drMoto_Data2 == 10000.0 && !bHaba))
                        {
                            num = 1.0;
                            num2 = 0;
                            break;
                        }

                        num = 10.0;
                        num2 = 0;
                    }
                    break;
                case 40:
                case 41:
                case 42:
                case 43:
                case 44:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                case 95:
                    num = 1.0;
                    num2 = 0;
                    break;
                // Format 45 uses the same scale bits and bands as VG7 format 101.
                case 45:
                    num = 0.001;
                    num2 = 0;
                    if (pdrSaki_Data1 != null)
                    {
                        *pdrSaki_Data1 = nMoto_Data1 & 0x3FFF;
                        switch ((nMoto_Data1 & 0xC000) >> 14)
                        {
                            case 0:
                                *pdrSaki_Data1 *= 0.001;
                                num2 = 3;
                                num = 0.001;
                                break;
                            case 1:
                                *pdrSaki_Data1 *= 0.01;
                                num2 = 2;
                                num = 0.01;
                                break;
                            case 2:
                                *pdrSaki_Data1 *= 0.1;
                                num2 = 1;
                                num = 0.1;
                                break;
                            case 3:
                                *pdrSaki_Data1 *= 1.0;
                                num2 = 0;
                                num = 1.0;
                                break;
                        }
                    }
                    if (pnSaki_Data2 != null)
                    {
                        if (drMoto_Data2 < 10.0 || (drMoto_Data2 == 10.0 && !bHaba))
                        {
                            num = 0.001;
                            num2 = 3;
                        }
                        else if (drMoto_Data2 < 100.0 || (drMoto_Data2 == 100.0 && !bHaba))
                        {
                            num = 0.01;
                            num2 = 2;
                        }
                        else if (drMoto_Data2 < 1000.0 || (drMoto_Data2 == 1000.0 && !bHaba))
                        {
                            num = 0.1;
                            num2 = 1;
                        }
                        else
                        {
                            num = 1.0;
                            num2 = 0;
                        }
                    }
                    break;
                // Format 93 works a decade higher, with scales from 0.1 to 100 and bands at 1000,
                // 10000 and 100000; for example drMoto_Data2 5000 gives step 1 with 0 places.
                case 93:
                    num = 0.1;
                    num2 = 0;
                    if (pdrSaki_Data1 != null)
                    {
                        *pdrSaki_Data1 = nMoto_Data1 & 0x3FFF;
                        switch ((nMoto_Data1 & 0xC000) >> 14)
                        {
                            case 0:
                                *pdrSaki_Data1 *= 0.1;
                                num2 = 1;
                                num = 0.1;
                                break;
                            case 1:
                                *pdrSaki_Data1 *= 1.0;
                                num2 = 0;
                                num = 1.0;
                                break;
                            case 2:
                                *pdrSaki_Data1 *= 10.0;
                                num2 = 0;
                                num = 10.0;
                                break;
                            case 3:
                                *pdrSaki_Data1 *= 100.0;
                                num2 = 0;
                                num = 100.0;
                                break;
                        }
                    }
                    if (pnSaki_Data2 != null)
                    {
                        if (drMoto_Data2 < 1000.0 || (drMoto_Data2 == 1000.0 && !bHaba))
                        {
                            num = 0.1;
                            num2 = 1;
                        }
                        else if (drMoto_Data2 < 10000.0 || (drMoto_Data2 == 10000.0 && !bHaba))
                        {
                            num = 1.0;
                            num2 = 0;
                        }
                        else if (drMoto_Data2 < 100000.0 || (drMoto_Data2 == 100000.0 && !bHaba))
                        {
                            num = 10.0;
                            num2 = 0;
                        }
                        else
                        {
                            num = 100.0;
                            num2 = 0;
                        }
                    }
                    break;
                case 125:
                case 126:
                case 127:
                    num = 1.0;
                    num2 = 0;
                    break;
                default:
                    num = 1.0;
                    num2 = 0;
                    break;
            }
            *nSyousu = num2;
            return num;
        }

        /// <summary>
        /// Enter runs the same validation as the OK button, so a value out of range shows the
        /// warning and the dialog stays open.
        /// </summary>
        private void FuncCodeSet_SpinBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                button_OK_Click(sender, e);
            }
        }

        private void FuncCodeSet_SpinBox_Leave(object sender, EventArgs e)
        {
            _ = (NumericUpDown)sender;
        }

        /// <summary>
        /// Decodes the word used by formats 11 and 25. Above 60000 it is a whole number offset by
        /// 60000, so 60650 gives 650. Up to 60000 it is hundredths, so 550 gives 5.5 and 60000
        /// gives 600.
        /// </summary>
        internal static double Fmt11_25Exchange_Dbl(ushort inWord)
        {
            double result;
            if (inWord > 60000)
            {
                result = inWord - 60000.0;
            }
            else
            {
                result = inWord / 100.0;
            }
            return result;
        }

        /// <summary>
        /// Inverse of Fmt11_25Exchange_Dbl. From 600.005 up, the whole part is offset by 60000, so
        /// 650.7 gives 60650 and drops the fraction. Below that the value is stored in hundredths,
        /// so 5.5 gives 550. The whole-unit cast truncates toward zero, and hundredths are rounded to the nearest.
        /// </summary>
        internal static ushort Fmt11_25Exchange_Word(double inDouble)
        {
            ushort result;
            if (inDouble >= 600.005)
            {
                result = (ushort)(60000u + (uint)inDouble);
            }
            else
            {
                result = (ushort)Math.Round(inDouble * 100.0, MidpointRounding.AwayFromZero);
            }
            return result;
        }

        /// <summary>
        /// Decimal places for a word of formats 11 and 25: 2 in the hundredths range and 0 above
        /// it. The word 60000, which is 600 in hundredths, is the boundary, and getHaba passes
        /// bHaba here so that a true value gives 0 places there.
        /// </summary>
        internal static int Fmt11_25Exchange_Keta(ushort inWord, bool inUpAction)
        {
            int result;
            if (inWord == 60000)
            {
                if (inUpAction)
                {
                    result = 0;
                }
                else
                {
                    result = 2;
                }
            }
            else if (inWord > 60000)
            {
                result = 0;
            }
            else
            {
                result = 2;
            }
            return result;
        }


        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. Sizes, positions and captions come from the form's resources through
        /// ApplyResources, the button and spin box events are wired here, and the spin box is
        /// created as ExtendedNumericUpDown so its Text and step overrides apply.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_FuncCodeSet));
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.FuncCodeSet_SpinBox = new AlmeTo.Dialog_FuncCodeSet.ExtendedNumericUpDown();
            this.label_Code = new System.Windows.Forms.Label();
            this.checkSpValue = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)this.FuncCodeSet_SpinBox).BeginInit();
            this.SuspendLayout();
            //
            // button_OK
            //
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            //
            // button_Cancel
            //
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // FuncCodeSet_SpinBox
            //
            resources.ApplyResources(this.FuncCodeSet_SpinBox, "FuncCodeSet_SpinBox");
            this.FuncCodeSet_SpinBox.Name = "FuncCodeSet_SpinBox";
            this.FuncCodeSet_SpinBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FuncCodeSet_SpinBox_KeyDown);
            this.FuncCodeSet_SpinBox.Leave += new System.EventHandler(this.FuncCodeSet_SpinBox_Leave);
            //
            // label_Code
            //
            resources.ApplyResources(this.label_Code, "label_Code");
            this.label_Code.Name = "label_Code";
            //
            // checkSpValue
            //
            resources.ApplyResources(this.checkSpValue, "checkSpValue");
            this.checkSpValue.Name = "checkSpValue";
            this.checkSpValue.UseVisualStyleBackColor = true;
            //
            // Dialog_FuncCodeSet
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkSpValue);
            this.Controls.Add(this.label_Code);
            this.Controls.Add(this.FuncCodeSet_SpinBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_FuncCodeSet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)this.FuncCodeSet_SpinBox).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// NumericUpDown that lets handlers veto arrow steps and can show a name in place of its
        /// number. Its Text setter works in two phases. Assigning a known name only arms a flag,
        /// and the next assignment, such as the one the base control makes when it refreshes its
        /// text, writes that name instead and clears the flag. In hex mode the text is parsed and
        /// rebuilt with signedness from wInvCommFormat.
        /// </summary>
        public class ExtendedNumericUpDown : NumericUpDown
        {
            /// <summary>
            /// Carries the step direction to UpDown handlers; setting Handled to true stops the
            /// base step.
            /// </summary>
            public class UpDownEventArgs : EventArgs
            {
                private bool handled;

                private readonly bool up;

                public bool Handled
                {
                    get
                    {
                        return handled;
                    }
                    set
                    {
                        handled = value;
                    }
                }

                public bool Up
                {
                    get
                    {
                        return up;
                    }
                }

                internal UpDownEventArgs(bool up)
                {
                    this.up = up;
                }
            }

            public delegate void UpDownEventHandler(object sender, UpDownEventArgs e);

            /// <summary>
            /// Attribute code that picks signed or unsigned hex. The dialog copies wInvZokusei into
            /// it, and 1 is used until then.
            /// </summary>
            public ushort wInvCommFormat = 1;

            /// <summary>
            /// One-shot name flags. They are set only in the branch that runs when none is set, so
            /// at most one is set at a time, and the next assignment shows that name and clears it.
            /// </summary>
            private bool off;

            private bool infinit;

            private bool test;

            private bool auto;

            private bool intdbr;

            private bool decel;

            private bool meas;

            private bool inherit;

            private bool cont;

            private bool onoff;

            /// <summary>
            /// Raised before each arrow step; the base step runs only if no handler set Handled.
            /// </summary>
            public event UpDownEventHandler UpDown;

            public override void DownButton()
            {
                UpDownEventArgs upDownEventArgs = new UpDownEventArgs(up: false);
                if (this.UpDown != null)
                {
                    this.UpDown(this, upDownEventArgs);
                }
                if (!upDownEventArgs.Handled)
                {
                    base.DownButton();
                }
            }

            public override void UpButton()
            {
                UpDownEventArgs upDownEventArgs = new UpDownEventArgs(up: true);
                if (this.UpDown != null)
                {
                    this.UpDown(this, upDownEventArgs);
                }
                if (!upDownEventArgs.Handled)
                {
                    base.UpButton();
                }
            }

            public override string Text
            {
                get
                {
                    return base.Text;
                }
                set
                {
                    // Text starting with "0x" is not parsed; in that case the text is rebuilt from
                    // the current Value. Any exception, from the hex parse or from casting a Value
                    // beyond int range, shows the warning and leaves the text as given.
                    if (base.Hexadecimal)
                    {
                        string text = value;
                        try
                        {
                            if (!text.StartsWith("0x"))
                            {
                                base.Value = (decimal)Common.HexToIntValue(text, Common.IsSignedType(wInvCommFormat));
                            }
                            text = ((!Common.IsSignedType(wInvCommFormat)) ? Common.GetHexString((int)base.Value) : Common.GetHexStringSign((int)base.Value));
                        }
                        catch
                        {
                            Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue);
                        }
                        base.Text = text;
                    }
                    else if (off)
                    {
                        // An armed flag wins over the incoming value, so the number the base
                        // control just wrote is replaced by the name.
                        base.Text = "OFF";
                        off = false;
                    }
                    else if (infinit)
                    {
                        base.Text = "Infinit";
                        infinit = false;
                    }
                    else if (test)
                    {
                        base.Text = "Test";
                        test = false;
                    }
                    else if (auto)
                    {
                        base.Text = "Auto";
                        auto = false;
                    }
                    else if (intdbr)
                    {
                        base.Text = "IntDBR";
                        intdbr = false;
                    }
                    else if (decel)
                    {
                        base.Text = "Decel";
                        decel = false;
                    }
                    else if (meas)
                    {
                        base.Text = "Meas";
                        meas = false;
                    }
                    else if (inherit)
                    {
                        base.Text = "Inherit";
                        inherit = false;
                    }
                    else if (cont)
                    {
                        base.Text = "Cont.";
                        cont = false;
                    }
                    else if (onoff)
                    {
                        base.Text = "On/Off";
                        onoff = false;
                    }
                    else
                    {
                        // With no flag armed, a name arms its flag and returns without changing
                        // the displayed text.
                        if (value == "OFF")
                        {
                            off = true;
                            return;
                        }

                        if (value == "Infinit")
                        {
                            infinit = true;
                            return;
                        }

                        if (value == "Test")
                        {
                            test = true;
                            return;
                        }

                        if (value == "Auto")
                        {
                            auto = true;
                            return;
                        }

                        if (value == "IntDBR")
                        {
                            intdbr = true;
                            return;
                        }

                        if (value == "Decel")
                        {
                            decel = true;
                            return;
                        }

                        if (value == "Meas")
                        {
                            meas = true;
                            return;
                        }

                        if (value == "Inherit")
                        {
                            inherit = true;
                            return;
                        }

                        if (value == "Cont.")
                        {
                            cont = true;
                            return;
                        }

                        if (value == "On/Off")
                        {
                            onoff = true;
                            return;
                        }

                        // Any other text is shown as given.
                        base.Text = value;
                        off = false;
                        infinit = false;
                        test = false;
                        auto = false;
                        decel = false;
                        meas = false;
                        inherit = false;
                        cont = false;
                        onoff = false;
                    }
                }
            }
        }
    }
}
