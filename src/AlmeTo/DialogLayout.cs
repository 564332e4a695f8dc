/*
 * Builds small fixed dialogs in code, placing controls by absolute coordinates on the form's
 * client area. InitDialog has to run first, because the other helpers size and place their
 * controls from form.ClientSize. The rows are placed top-down at y values the caller supplies, and
 * AddButtons puts a right-aligned row along the bottom edge.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AlmeTo
{
    /// <summary>
    /// Plain code layout shared by the small sheet dialogs (they have no designer file): a fixed
    /// dialog with a message line, input rows and a button row.
    /// </summary>
    internal static class DialogLayout
    {
        /// <summary>
        /// Gap kept between the controls and each client edge; RowHeight is the step between
        /// stacked input rows.
        /// </summary>
        public const int Margin = 12;
        public const int RowHeight = 28;

        public static void InitDialog(Form form, string title, int width, int height)
        {
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = new Size(width, height);
        }

        public static Label AddLabel(Form form, string text, int y, int height = 20)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = false;
            label.Location = new Point(Margin, y);
            // The label spans the full client width less a margin on each side.
            label.Size = new Size(form.ClientSize.Width - Margin * 2, height);
            form.Controls.Add(label);
            return label;
        }

        public static TextBox AddTextBox(Form form, string caption, int y, bool password)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = false;
            label.Location = new Point(Margin, y + 3);
            label.Size = new Size(140, 20);
            form.Controls.Add(label);
            TextBox box = new TextBox();
            box.Location = new Point(Margin + 145, y);
            // The box starts 145 pixels in, after the 140-pixel caption, and reaches to the right
            // margin. Every box made here takes at most 4 characters.
            box.Size = new Size(form.ClientSize.Width - Margin * 2 - 145, 22);
            box.MaxLength = 4;
            if (password)
            {
                box.UseSystemPasswordChar = true;
            }
            form.Controls.Add(box);
            return box;
        }

        public static CheckBox AddCheckBox(Form form, string text, int y)
        {
            CheckBox box = new CheckBox();
            box.Text = text;
            box.Location = new Point(Margin, y);
            box.Size = new Size(form.ClientSize.Width - Margin * 2, 22);
            form.Controls.Add(box);
            return box;
        }

        /// <summary>Adds buttons right-aligned at the bottom, in the given order.</summary>
        public static Button[] AddButtons(Form form, params object[] textAndResult)
        {
            // The arguments alternate text and DialogResult; with an odd count the last, unpaired
            // item is ignored.
            int count = textAndResult.Length / 2;
            Button[] buttons = new Button[count];
            // Each button takes 88 pixels: 80 wide plus an 8 gap. With 2 buttons on a 360-wide
            // form, x = 360 - 12 - 176 + 8 = 180, so the buttons sit at 180 and 268 and the second
            // ends at 348, the right margin.
            int x = form.ClientSize.Width - Margin - count * 88 + 8;
            for (int i = 0; i < count; i++)
            {
                Button b = new Button();
                b.Text = (string)textAndResult[i * 2];
                b.DialogResult = (DialogResult)textAndResult[i * 2 + 1];
                b.Size = new Size(80, 26);
                // The buttons are bottom-aligned, with their lower edge Margin above the bottom of
                // the client area.
                b.Location = new Point(x + i * 88, form.ClientSize.Height - Margin - 26);
                form.Controls.Add(b);
                buttons[i] = b;
            }
            return buttons;
        }
    }
}
