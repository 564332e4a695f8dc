using System;
using System.Windows.Forms;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// Base of the editor's property dialogs: a read-only mode (locked or monitored symbols) and
    /// the UpdateUIMask hook that enables the controls.
    /// </summary>
    public class CustomizableLogicPropertyDialog : Form
    {
        private bool m_bReadOnly = false;

        public CustomizableLogicPropertyDialog()
        {
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        /// <summary>True when the dialog only shows the values.</summary>
        public bool ReadOnly
        {
            get { return m_bReadOnly; }
            set
            {
                m_bReadOnly = value;
                if (this.IsHandleCreated)
                {
                    UpdateUIMask();
                }
            }
        }

        /// <summary>Enables and disables the controls for the current state.</summary>
        protected virtual void UpdateUIMask()
        {
        }

        /// <summary>True when the text fits the box; otherwise tells the user and focuses the box.</summary>
        protected bool CheckTextBoxInnerLength(TextBoxBase textBox)
        {
            if (ControlFunc.IsInnerLength(textBox))
            {
                return true;
            }
            CustomizableLogicMsgBox.ShowStringLengthOver(textBox.MaxLength);
            ControlFunc.SetFocus(textBox);
            return false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateUIMask();
        }
    }
}
