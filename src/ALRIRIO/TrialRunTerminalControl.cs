/*
 * The terminal row of the trial-run screen: a fixed label on the left and a wrapping panel of push
 * buttons, one for each drive item marked as a terminal. setInstructionMask rebuilds the buttons
 * from a TrialRunInfo and shares its drive-item list with each button. showMonitorData sets each
 * button's Checked from the monitor scan. The row has no write path of its own: a click hands the
 * button to MainControl.requestWriteDriveData, and updateUIMask enables the buttons only while
 * MainControl reports IsOperationInstructions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// 試運転の端子パネル。試運転INIの運転指令項目のうち端子項目（Terminal=1）を押しボタンで並べ、
    /// 押すと運転操作部（MainControl）を通して運転指令値の該当ビットを書き込む。
    /// 表示は運転操作部のモニタ結果に従う。
    /// </summary>
    public class TrialRunTerminalControl : TrialRunControlBase
    {
        /// <summary>
        /// Set from outside through MainControl. While it is null, clicks are ignored and
        /// updateUIMask keeps every button disabled.
        /// </summary>
        private TrialRunMainControl m_oMainControlRef;
        private FlowLayoutPanel m_oPanel;
        private Label m_oLabel;

        public TrialRunTerminalControl()
        {
            this.SuspendLayout();
            m_oLabel = new Label();
            m_oLabel.Name = "label_Terminal";
            m_oLabel.Text = "X";
            m_oLabel.AutoSize = true;
            m_oLabel.Dock = DockStyle.Left;
            m_oLabel.TextAlign = ContentAlignment.MiddleLeft;
            m_oLabel.Padding = new Padding(4, 0, 4, 0);

            m_oPanel = new FlowLayoutPanel();
            m_oPanel.Name = "flowLayoutPanel_Terminal";
            m_oPanel.Dock = DockStyle.Fill;
            m_oPanel.WrapContents = true;
            m_oPanel.AutoScroll = true;

            // The fill panel is added before the label; WinForms docks the later-added control
            // first, so the label claims the left edge and the panel takes the rest.
            this.Controls.Add(m_oPanel);
            this.Controls.Add(m_oLabel);
            this.Name = "TrialRunTerminalControl";
            this.Size = new Size(480, 40);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>運転操作部</summary>
        public TrialRunMainControl MainControl
        {
            get { return m_oMainControlRef; }
            set { m_oMainControlRef = value; }
        }

        /// <summary>試運転情報から端子ボタンを作り直す</summary>
        public void setInstructionMask(TrialRunInfo oInfo)
        {
            m_oPanel.SuspendLayout();
            // The click handlers are removed before the controls are cleared, so the old buttons
            // stay tied to this control no longer.
            foreach (Control oControl in m_oPanel.Controls)
            {
                oControl.Click -= new EventHandler(checkBox_Terminal_Click);
            }
            m_oPanel.Controls.Clear();
            if (oInfo != null)
            {
                foreach (TrialRunDriveItem oItem in oInfo.DriveItems.Items)
                {
                    // Only items read with Terminal=1 get a button; the rest belong to the main
                    // control's buttons.
                    if (!oItem.IsTerminal)
                    {
                        continue;
                    }
                    TrialRunDriveCheckBox oCheck = new TrialRunDriveCheckBox();
                    oCheck.Name = "checkBox_" + oItem.Name;
                    oCheck.InstructionName = oItem.Name;
                    oCheck.Text = oItem.Name;
                    oCheck.Size = new Size(56, 28);
                    oCheck.NormalBackColor = Color.FromArgb(0, 90, 160);
                    oCheck.NormalForeColor = Color.White;
                    oCheck.CheckedBackColor = Color.FromArgb(0, 170, 255);
                    oCheck.CheckedForeColor = Color.White;
                    oCheck.CheckedBoldFont = true;
                    oCheck.DisabledBackColor = Color.FromArgb(0, 50, 90);
                    oCheck.DisabledCheckedBackColor = Color.FromArgb(0, 120, 180);
                    // The starting colours are set by hand because updateControlStyle runs only
                    // when Checked or Enabled changes. Turning off visual styles is what lets
                    // BackColor show on the button.
                    oCheck.BackColor = oCheck.NormalBackColor;
                    oCheck.ForeColor = oCheck.NormalForeColor;
                    oCheck.UseVisualStyleBackColor = false;
                    // Each button gets the same item list, so it can find its own operation bit by
                    // name. No pair controls are set, so these buttons clear no other bits.
                    oCheck.setInstructionMaskInfo(oInfo.DriveItems);
                    oCheck.Click += new EventHandler(checkBox_Terminal_Click);
                    m_oPanel.Controls.Add(oCheck);
                }
            }
            m_oPanel.ResumeLayout();
            // New buttons start enabled, so the mask is applied again here to match the main
            // control's current state.
            updateUIMask();
        }

        /// <summary>モニタ結果を端子ボタンに反映する</summary>
        public void showMonitorData(TrialRunMonitorData oMonitorData)
        {
            if (oMonitorData == null)
            {
                return;
            }
            // Only TrialRunDriveCheckBox children are updated, and each looks up its own name in
            // the scanned drive state.
            foreach (Control oControl in m_oPanel.Controls)
            {
                TrialRunDriveCheckBox oCheck = oControl as TrialRunDriveCheckBox;
                if (oCheck != null)
                {
                    oCheck.updateChecked(oMonitorData.Drive);
                }
            }
        }

        public override void updateUIMask()
        {
            base.updateUIMask();
            // All buttons share a single flag: enabled only when a main control is set and it
            // reports IsOperationInstructions.
            bool bEnable = (m_oMainControlRef != null) && m_oMainControlRef.IsOperationInstructions;
            foreach (Control oControl in m_oPanel.Controls)
            {
                oControl.Enabled = bEnable;
            }
        }

        private void checkBox_Terminal_Click(object sender, EventArgs e)
        {
            if (m_oMainControlRef != null)
            {
                // The clicked button is passed on as sender; writing the command value is left to
                // the main control.
                m_oMainControlRef.requestWriteDriveData(sender);
            }
        }
    }
}
