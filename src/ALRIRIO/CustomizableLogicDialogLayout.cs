/*
 * Lays out controls top to bottom on a given form using fixed pixel sizes. The constructor
 * suspends layout and gives the form a fixed dialog style. Each AddRow places one row and moves
 * the running top position down. Finish must come after all rows: it places the buttons, sizes the
 * client area from the final top position and resumes layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Lays out the small dialogs of the customizable logic editor in code: labelled rows and an
    /// OK/Cancel pair.
    /// </summary>
    internal class CustomizableLogicDialogLayout
    {
        private const int MARGIN = 12;
        private const int LABEL_WIDTH = 140;
        private const int ROW_HEIGHT = 28;

        private readonly Form m_form;
        private readonly int m_nFieldWidth;
        private int m_nTop = MARGIN;

        public CustomizableLogicDialogLayout(Form form, string strTitle, int nFieldWidth)
        {
            m_form = form;
            m_nFieldWidth = nFieldWidth;
            form.SuspendLayout();
            form.Text = strTitle;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.ShowIcon = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// The default control height is ROW_HEIGHT - 6, which is 22.
        /// </summary>
        public T AddRow<T>(string strLabel, T control) where T : Control
        {
            return AddRow(strLabel, control, ROW_HEIGHT - 6);
        }

        public T AddRow<T>(string strLabel, T control, int nHeight) where T : Control
        {
            if (strLabel != null) {
                Label label = new Label();
                label.Text = strLabel;
                label.AutoSize = false;
                label.TextAlign = ContentAlignment.MiddleLeft;
                label.SetBounds(MARGIN, m_nTop, LABEL_WIDTH, ROW_HEIGHT - 6);
                m_form.Controls.Add(label);
                control.SetBounds(MARGIN + LABEL_WIDTH, m_nTop, m_nFieldWidth, nHeight);
            } else {
                // An unlabelled control spans both the label and field columns.
                control.SetBounds(MARGIN, m_nTop, LABEL_WIDTH + m_nFieldWidth, nHeight);
            }
            m_form.Controls.Add(control);
            // Each row advances by at least ROW_HEIGHT. For example, a height of 22 advances by 28
            // and a height of 60 advances by 66.
            m_nTop += Math.Max(nHeight + 6, ROW_HEIGHT);
            return control;
        }

        public void AddSpace(int nHeight)
        {
            m_nTop += nHeight;
        }

        public int Width
        {
            // With a field width of 300 this is 12*2+140+300 = 464.
            get { return MARGIN * 2 + LABEL_WIDTH + m_nFieldWidth; }
        }

        /// <summary>
        /// Adds the buttons (right aligned, the first is the accept button, a button with
        /// DialogResult.Cancel is the cancel button) and ends the layout.
        /// </summary>
        public void Finish(params Button[] buttons)
        {
            m_nTop += 6;
            int nX = this.Width - MARGIN;
            // Buttons are placed right to left, starting from the last one, so their order in the
            // arguments is their left-to-right order on screen. At a width of 464, Cancel is
            // placed at x=364 and OK at x=268.
            for (int i = buttons.Length - 1; i >= 0; i--) {
                Button button = buttons[i];
                button.Size = new Size(88, 26);
                nX -= button.Width;
                button.Location = new Point(nX, m_nTop);
                nX -= 8;
                m_form.Controls.Add(button);
                if (button.DialogResult == DialogResult.Cancel) {
                    m_form.CancelButton = button;
                }
            }
            if (buttons.Length > 0)
            {
                m_form.AcceptButton = buttons[0];
            }
            m_nTop += 26 + MARGIN;
            // The client height is the final top position: the rows, the 6-pixel gap, the 26-pixel
            // buttons and the bottom margin.
            m_form.ClientSize = new Size(this.Width, m_nTop);
            m_form.ResumeLayout(false);
            m_form.PerformLayout();
        }

        public static Button CreateButton(string strText, DialogResult eResult)
        {
            Button button = new Button();
            button.Text = strText;
            button.DialogResult = eResult;
            button.UseVisualStyleBackColor = true;
            return button;
        }
    }
}
