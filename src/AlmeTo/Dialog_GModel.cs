using System;
using System.Windows.Forms;

namespace AlmeTo
{
    /// <summary>
    /// Manufacturer model check before an operation on a drive: CheckH101 tells whether the
    /// drive in the given connection slot is a manufacturer-specific model (function code H101
    /// not 0) while the check is on (Common.GetH101CheckFlag); the caller then shows this dialog
    /// and goes on only on OK.
    /// </summary>
    public class Dialog_GModel : Form
    {
        public const string CODE_H101 = "H101";

        private readonly int m_nConnectNo;
        private readonly Label label_Message;
        private ushort m_usH101;

        public Dialog_GModel(int connectNo, Form parent)
        {
            m_nConnectNo = connectNo;
            DialogLayout.InitDialog(this, ALRIRIO.Properties.Resources.Str_GModel_Title, 400, 120);
            label_Message = DialogLayout.AddLabel(this, "", DialogLayout.Margin, 50);
            Button[] b = DialogLayout.AddButtons(this, ALRIRIO.Properties.Resources.Str_ButtonOK, DialogResult.OK, ALRIRIO.Properties.Resources.Str_ButtonCancel, DialogResult.Cancel);
            AcceptButton = b[1];
            CancelButton = b[1];
            if (parent != null && !parent.IsDisposed)
            {
                Owner = parent.IsMdiChild ? parent.MdiParent : parent;
            }
        }

        /// <summary>
        /// True when the confirmation is needed: the check is on and the drive reports a
        /// manufacturer-specific model in H101. A drive that cannot be asked needs it as well.
        /// </summary>
        public bool CheckH101()
        {
            if (!ALRIRIO.Common.GetH101CheckFlag())
            {
                return false;
            }
            bool answered;
            try
            {
                // The connection number is the slot in the connection list; the drive is asked
                // at its station number. A read that does not throw is an answer.
                ushort status = 0;
                m_usH101 = PrdAdaptor.ReadFuncCode(DriveLink.Station(m_nConnectNo), CODE_H101, ref status);
                answered = true;
            }
            catch (Exception)
            {
                answered = false;
            }
            if (!answered)
            {
                label_Message.Text = ALRIRIO.Properties.Resources.WarnMsg_GModel_NotChecked;
                return true;
            }
            if (m_usH101 == 0)
            {
                return false;
            }
            label_Message.Text = string.Format(ALRIRIO.Properties.Resources.WarnMsg_GModel_SpecificModel, m_usH101);
            return true;
        }
    }
}
