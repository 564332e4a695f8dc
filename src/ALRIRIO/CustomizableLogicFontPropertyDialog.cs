/*
 * A dialog, built entirely in code, for choosing the comment font size. It starts from the current
 * comment font setting in the layout INI. OK writes the new size into that setting, tries to save
 * it, and reapplies it to every comment on every tab page before closing with OK. Cancel closes
 * without changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Size of the comment font (of the current language); saved to the INI and applied to the
    /// comments of every page.
    /// </summary>
    public class CustomizableLogicFontPropertyDialog : CustomizableLogicPropertyDialog
    {
        private readonly CustomizableLogicTabControl m_tabControl;
        private readonly NumericUpDown numericUpDown_Size;

        public CustomizableLogicFontPropertyDialog(CustomizableLogicTabControl tabControl)
        {
            m_tabControl = tabControl;
            this.Text = CustomizableLogicResources.FontDialog_Title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ClientSize = new Size(260, 90);
            CustomizableLogicFontManager font = CustomizableLogicIni.LAYOUT.GetCommentFont();
            Label label = new Label { Text = CustomizableLogicResources.ToolBox_Comment, Location = new Point(12, 15), AutoSize = true };
            numericUpDown_Size = new NumericUpDown { Location = new Point(120, 12), Width = 80, Minimum = 6, Maximum = 72, DecimalPlaces = 1, Increment = 0.5m };
            // NumericUpDown.Value throws outside Minimum and Maximum, so the effective size is
            // clamped to 6–72. Example: an unset size gives the default 9, and a stored 100
            // becomes 72.
            numericUpDown_Size.Value = Math.Max(numericUpDown_Size.Minimum, Math.Min(numericUpDown_Size.Maximum, (decimal)font.EffectiveSize));
            Button button_OK = new Button { Text = Properties.Resources.Str_ButtonOK, Location = new Point(80, 54), Size = new Size(80, 26) };
            Button button_Cancel = new Button { Text = Properties.Resources.Str_ButtonCancel, Location = new Point(168, 54), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            button_OK.Click += delegate
            {
                // The size is written through GetCommentFont before SaveFontSize runs, so the save
                // sees the new value.
                CustomizableLogicIni.LAYOUT.GetCommentFont().FontSize = (float)numericUpDown_Size.Value;
                // A failed save is ignored, so the new size still applies to the open pages for
                // this session.
                try
                {
                    CustomizableLogicIni.LAYOUT.SaveFontSize();
                }
                catch (Exception)
                {
                }
                ApplyToComments();
                // The OK button has no DialogResult of its own, so the result is set here before
                // closing.
                this.DialogResult = DialogResult.OK;
                Close();
            };
            this.Controls.AddRange(new Control[] { label, numericUpDown_Size, button_OK, button_Cancel });
            this.AcceptButton = button_OK;
            this.CancelButton = button_Cancel;
        }

        private void ApplyToComments()
        {
            if (m_tabControl == null)
            {
                return;
            }
            foreach (CustomizableLogicTabPage page in m_tabControl.GetAllTabPages())
            {
                foreach (CustomizableLogicCommentControl comment in page.CanvasControl.GetControlList<CustomizableLogicCommentControl>())
                {
                    // Assigning each comment its own text runs the Comment setter again after the
                    // size changed. Removing the line as a no-op would skip that pass.
                    comment.Comment = comment.Comment;
                }
            }
        }
    }
}
