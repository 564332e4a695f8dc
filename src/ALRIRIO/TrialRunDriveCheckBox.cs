/*
 * A push-button check box tied by its InstructionName to one drive item from the trial-run INI. It
 * shows that item's state, taken from the monitor value, and edits that item's bit in a 16-bit
 * drive command word. updateChecked copies a monitor result into Checked. maskInstructionValue
 * uses the item's mask pattern to set or clear the item's own bit in a caller's value, and may
 * also clear the bits of the paired buttons. Each change of Checked or Enabled repaints the button
 * from the colour properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// 運転指令ボタン（FWD/REV/STOP/RESET/端子）。押しボタン表示のチェックボックス。
    /// 指令名で試運転INIの運転指令項目と結びつき、運転指令値の自分のビットを操作する。
    /// </summary>
    public class TrialRunDriveCheckBox : CheckBox
    {
        /// <summary>
        /// Starts as an empty array, and setPairControl turns null into an empty array, so
        /// clearPairBits can always loop without a null check.
        /// </summary>
        private TrialRunDriveCheckBox[] m_oPairControls = new TrialRunDriveCheckBox[0];
        private TrialRunDriveItems m_oDriveItems;

        /// <summary>指令名（FWD, REV, STOP, RESET, X1 など）</summary>
        public string InstructionName { get; set; }

        /// <summary>
        /// Color.Empty in any of these colours means "leave the current colour as it is":
        /// updateControlStyle skips an empty colour instead of assigning it.
        /// </summary>
        public Color NormalBackColor { get; set; }
        public Color NormalForeColor { get; set; }
        public Color CheckedBackColor { get; set; }
        public Color CheckedForeColor { get; set; }
        public bool CheckedBoldFont { get; set; }
        public Color DisabledBackColor { get; set; }
        public Color DisabledCheckedBackColor { get; set; }

        public TrialRunDriveCheckBox()
            : base()
        {
            // Button appearance makes the check box look like a toggle push button, pressed while
            // Checked.
            this.Appearance = Appearance.Button;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.InstructionName = string.Empty;
            NormalBackColor = Color.Empty;
            NormalForeColor = Color.Empty;
            CheckedBackColor = Color.Empty;
            CheckedForeColor = Color.Empty;
            DisabledBackColor = Color.Empty;
            DisabledCheckedBackColor = Color.Empty;
        }

        /// <summary>排他関係にあるボタン（自分がONになるときOFFにする指令）</summary>
        public void setPairControl(TrialRunDriveCheckBox[] oPairControls)
        {
            m_oPairControls = oPairControls ?? new TrialRunDriveCheckBox[0];
        }

        /// <summary>運転指令項目の一覧を受け取る</summary>
        public void setInstructionMaskInfo(TrialRunDriveItems oDriveItems)
        {
            m_oDriveItems = oDriveItems;
        }

        /// <summary>
        /// Looked up by name on every read, so it follows whatever the item list currently holds;
        /// it is null when no list has been set or when no item has this name.
        /// </summary>
        private TrialRunDriveItem MyItem
        {
            get { return m_oDriveItems == null ? null : m_oDriveItems.find(InstructionName); }
        }

        /// <summary>モニタ結果からチェック状態を更新する</summary>
        public void updateChecked(TrialRunDriveState oDrive)
        {
            // A null state leaves the button unchanged rather than clearing it.
            if (oDrive == null)
            {
                return;
            }
            bool bOn = oDrive.IsOn(InstructionName);
            // Assigning only on a real change avoids an extra CheckedChanged and the repaint that
            // goes with it.
            if (this.Checked != bOn)
            {
                this.Checked = bOn;
            }
        }

        /// <summary>
        /// 運転指令値に自分の指令を反映する。ON/OFF型は現在のチェック状態でビットを立て・落とし、
        /// ONにしたときは排他のボタンのビットを落とす。強制OFF型は排他のボタンのビットを落とす。
        /// </summary>
        public void maskInstructionValue(ref ushort usValue)
        {
            TrialRunDriveItem oItem = MyItem;
            // With no matching item the pattern falls back to NotUse, and the default branch
            // leaves usValue untouched.
            TrialRunDef.MaskPattern eMask = (oItem == null) ? TrialRunDef.MaskPattern.NotUse : oItem.Mask;

            switch (eMask)
            {
                case TrialRunDef.MaskPattern.OnOrOff:
                    // An OperationBit of -1 means the item has no command bit, so its own bit is
                    // left alone.
                    if (oItem.OperationBit >= 0)
                    {
                        if (this.Checked)
                        {
                            // For example, with OperationBit 3 and usValue 0x0001 the value
                            // becomes 0x0009; if a paired button's bit is 0, clearPairBits then
                            // makes it 0x0008.
                            usValue |= (ushort)(1 << oItem.OperationBit);
                            clearPairBits(ref usValue);
                        }
                        else
                        {
                            // Unchecked clears only this bit; the pair bits are cleared only when
                            // this button turns on.
                            usValue &= (ushort)~(1 << oItem.OperationBit);
                        }
                    }
                    break;
                case TrialRunDef.MaskPattern.ForceOff:
                    // ForceOff ignores Checked: the item's own bit is always cleared, and the pair
                    // bits are cleared as well.
                    if (oItem.OperationBit >= 0)
                    {
                        usValue &= (ushort)~(1 << oItem.OperationBit);
                    }
                    clearPairBits(ref usValue);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Needs the item list to turn each pair's name into a bit; pairs with no item or with bit
        /// -1 are skipped.
        /// </summary>
        private void clearPairBits(ref ushort usValue)
        {
            if (m_oDriveItems == null)
            {
                return;
            }
            foreach (TrialRunDriveCheckBox oPair in m_oPairControls)
            {
                TrialRunDriveItem oPairItem = m_oDriveItems.find(oPair.InstructionName);
                if (oPairItem != null && oPairItem.OperationBit >= 0)
                {
                    usValue &= (ushort)~(1 << oPairItem.OperationBit);
                }
            }
        }

        private void updateControlStyle()
        {
            // The foreground starts at NormalForeColor and changes only when the button is
            // enabled, checked and CheckedForeColor is set.
            Color clrBack;
            Color clrFore = NormalForeColor;
            if (!this.Enabled)
            {
                // While disabled, the checked state still shows through the choice between the two
                // disabled backgrounds.
                clrBack = this.Checked ? DisabledCheckedBackColor : DisabledBackColor;
            }
            else if (this.Checked)
            {
                clrBack = CheckedBackColor;
                if (CheckedForeColor != Color.Empty)
                {
                    clrFore = CheckedForeColor;
                }
            }
            else
            {
                clrBack = NormalBackColor;
            }
            if (clrBack != Color.Empty)
            {
                this.BackColor = clrBack;
            }
            if (clrFore != Color.Empty)
            {
                this.ForeColor = clrFore;
            }
            // The bold face is used only when CheckedBoldFont is on. A new Font is built only when
            // the style really changes, so repaints do not keep making new Font objects.
            if (CheckedBoldFont)
            {
                FontStyle eStyle = this.Checked ? FontStyle.Bold : FontStyle.Regular;
                if (this.Font.Style != eStyle)
                {
                    this.Font = new Font(this.Font, eStyle);
                }
            }
        }

        /// <summary>
        /// The style is refreshed before the base raises CheckedChanged, so the handlers see the
        /// button already recoloured.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            updateControlStyle();
            base.OnCheckedChanged(e);
        }

        /// <summary>
        /// A change in Enabled also changes which background applies, so the button is restyled
        /// here as well.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            updateControlStyle();
            base.OnEnabledChanged(e);
        }
    }
}
