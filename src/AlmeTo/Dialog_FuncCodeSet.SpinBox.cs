using System;

namespace AlmeTo
{
    public partial class Dialog_FuncCodeSet
    {
        /// <summary>
        /// Arrow step of the value box: a step that would leave the range stops at the limit
        /// (the box keeps its normal step inside the range).
        /// </summary>
        private void FuncCodeSet_SpinBox_UpDown(object sender, ExtendedNumericUpDown.UpDownEventArgs e)
        {
            ExtendedNumericUpDown box = sender as ExtendedNumericUpDown;
            if (box == null)
            {
                return;
            }
            decimal next = e.Up ? box.Value + box.Increment : box.Value - box.Increment;
            if (next > box.Maximum)
            {
                box.Value = box.Maximum;
                e.Handled = true;
            }
            else if (next < box.Minimum)
            {
                box.Value = box.Minimum;
                e.Handled = true;
            }
        }
    }
}
