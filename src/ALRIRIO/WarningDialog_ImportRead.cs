/*
 * Shows a warning text and lets the user choose import options with three check boxes, carried in
 * and out as a bit mask. The constructor turns incoming flag bits into check box states. Setting
 * builds a mask back from those boxes and is read after the dialog closes. The static helpers each
 * test one bit of such a mask.
 */
using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    public partial class WarningDialog_ImportRead : Form
    {
        /// <summary>
        /// Flag bits combined with OR. IMPORT_HIDE_OPEN only controls the hide box's visibility and
        /// is never returned by Setting.
        /// </summary>
        public const uint IMPORT_VOLT_ON = 0x000001;        //Voltageインポート
        public const uint IMPORT_CAPA_ON = 0x000002;        //Capacityインポート
        public const uint IMPORT_VOLT_CAPA_ON = (IMPORT_VOLT_ON | IMPORT_CAPA_ON);
        public const uint IMPORT_RONLY_ON = 0x000004;       //読み取り専用
        public const uint IMPORT_HIDE_ON = 0x000008;        //ヒドゥン
        public const uint IMPORT_HIDE_OPEN = 0x000100;      //ヒドゥンチェックボックス可能

        public WarningDialog_ImportRead()
        {
            InitializeComponent();
        }

        //コンストラクタ
        public WarningDialog_ImportRead(string sWarning, uint inDefaultStteing)
        {
            InitializeComponent();
            //警告メッセージ
            label_Warning.Text = sWarning;
            // A blank or whitespace-only warning sets the dialog height to 160.
            if (string.IsNullOrWhiteSpace(sWarning))
            {
                Height = 160;
            }
            // Both bits must be set, so a mask of 0x1 alone leaves the box unchecked.
            if ((inDefaultStteing & IMPORT_VOLT_CAPA_ON) == IMPORT_VOLT_CAPA_ON)
            {
                checkVoltCapa.Checked = true;
            }
            if ((inDefaultStteing & IMPORT_RONLY_ON) == IMPORT_RONLY_ON)
            {
                checkReadonly.Checked = true;
            }
            // This only makes the box visible. Its checked state comes separately from
            // IMPORT_HIDE_ON, so that bit can check the box even when this branch does not run.
            if ((inDefaultStteing & IMPORT_HIDE_OPEN) == IMPORT_HIDE_OPEN)
            {
                checkHide.Visible = true;
            }
            if ((inDefaultStteing & IMPORT_HIDE_ON) == IMPORT_HIDE_ON)
            {
                checkHide.Checked = true;
            }
        }

        private void WarningDialog_ImportRead_OK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void WarningDialog_ImportRead_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Example: with the volt/capa and hide boxes checked, the result is 0x3 | 0x8 = 0xB.
        /// </summary>
        public uint Setting
        {
            get
            {
                uint result = 0;
                if (checkVoltCapa.Checked)
                    result |= IMPORT_VOLT_CAPA_ON;
                if (checkReadonly.Checked)
                    result |= IMPORT_RONLY_ON;
                if (checkHide.Checked)
                    result |= IMPORT_HIDE_ON;
                return result;
            }
        }

        /// <summary>
        /// Tests bit 0x1 alone, so a mask of 0x2 returns false here while IsCapaImport returns
        /// true.
        /// </summary>
        public static bool IsVoltImport(uint inState)
        {
            if ((inState & IMPORT_VOLT_ON) != IMPORT_VOLT_ON)
                return false;
            else
                return true;
        }

        public static bool IsCapaImport(uint inState)
        {
            if ((inState & IMPORT_CAPA_ON) != IMPORT_CAPA_ON)
                return false;
            else
                return true;
        }

        public static bool IsReadOnlyImport(uint inState)
        {
            if ((inState & IMPORT_RONLY_ON) != IMPORT_RONLY_ON)
                return false;
            else
                return true;
        }

        public static bool IsHideCodeImport(uint inState)
        {
            if ((inState & IMPORT_HIDE_ON) != IMPORT_HIDE_ON)
                return false;
            else
                return true;
        }
    }
}
