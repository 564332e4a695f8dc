/*
 * Progress dialog for an inverter write or read. While the work runs, the caller sets Minimum,
 * Maximum, Value and Message, and the Stop button raises StopButtonClicked. When the caller sets
 * EnableOK to true, the active button switches from Stop to OK. The form has no title-bar close
 * box, so the user closes it with OK once EnableOK has enabled that button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO.FormSource.CustomizedLogic.InverterWrite
{
    /// <summary>
    /// インバータへの書込・読込の進捗表示。停止ボタンで StopButtonClicked を通知し、
    /// 終了後は EnableOK で OK ボタンを押せるようにして閉じてもらう。
    /// </summary>
    public class InverterWritingForm : Form
    {
        private Label label_Message;
        private ProgressBar progressBar;
        private Button button_Stop;
        private Button button_OK;

        /// <summary>停止ボタン押下通知</summary>
        public event INVWriteStpButtonClickedHandler StopButtonClicked;

        public InverterWritingForm()
        {
            this.label_Message = new Label();
            this.progressBar = new ProgressBar();
            this.button_Stop = new Button();
            this.button_OK = new Button();
            this.SuspendLayout();

            this.label_Message.AutoSize = false;
            this.label_Message.Location = new Point(12, 12);
            this.label_Message.Size = new Size(336, 36);
            this.label_Message.Name = "label_Message";
            this.label_Message.Text = ALRIRIO.Properties.Resources.Schedule_WriteDlgText;

            this.progressBar.Location = new Point(12, 54);
            this.progressBar.Size = new Size(336, 20);
            this.progressBar.Name = "progressBar";

            this.button_Stop.Location = new Point(192, 84);
            this.button_Stop.Size = new Size(75, 25);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Text = ALRIRIO.Properties.Resources.Str_ButtonStop;
            this.button_Stop.Click += new EventHandler(this.button_Stop_Click);

            this.button_OK.Location = new Point(273, 84);
            this.button_OK.Size = new Size(75, 25);
            this.button_OK.Name = "button_OK";
            this.button_OK.Text = ALRIRIO.Properties.Resources.Str_ButtonOK;
            // OK starts disabled, so the button cannot dismiss the dialog until EnableOK is set.
            this.button_OK.Enabled = false;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);

            this.ClientSize = new Size(360, 120);
            this.Controls.Add(this.label_Message);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.button_Stop);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            // TopMost together with CenterScreen keeps the progress visible above other windows
            // while the work runs.
            this.TopMost = true;
            this.Name = "InverterWritingForm";
            this.ResumeLayout(false);
        }

        public int Maximum
        {
            get { return progressBar.Maximum; }
            set { progressBar.Maximum = value; }
        }

        public int Minimum
        {
            get { return progressBar.Minimum; }
            set { progressBar.Minimum = value; }
        }

        public int Value
        {
            get { return progressBar.Value; }
            // Values outside the range are clamped before they reach the ProgressBar, which would
            // reject them. Example: with a range of 0 to 100, setting 150 shows 100 and setting -5
            // shows 0.
            set { progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, value)); }
        }

        public string Message
        {
            get { return label_Message.Text; }
            set { label_Message.Text = value; }
        }

        /// <summary>処理終了：OKボタンを有効にし、停止ボタンを無効にする</summary>
        public bool EnableOK
        {
            get { return button_OK.Enabled; }
            set
            {
                // The two buttons are always in opposite states. Setting true also makes OK the
                // accept button and focuses it, so Enter closes the dialog. Setting false
                // re-enables Stop but leaves AcceptButton as it was.
                button_OK.Enabled = value;
                button_Stop.Enabled = !value;
                if (value)
                {
                    this.AcceptButton = button_OK;
                    button_OK.Focus();
                }
            }
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            // Stop disables itself before notifying, so extra clicks do not raise the event again.
            // It stays disabled until EnableOK is set back to false.
            button_Stop.Enabled = false;
            if (StopButtonClicked != null)
            {
                StopButtonClicked(this, e);
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Only closes the form; no DialogResult is set here.
            this.Close();
        }
    }
}
