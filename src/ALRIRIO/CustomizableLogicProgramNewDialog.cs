/*
 * Collects a name and an explanation for a new program under a given program main node, and hands
 * them back through read-only properties once OK passes validation. The constructor caps both text
 * boxes at configured maximum lengths and seeds the name with the node's default child name. Every
 * edit of the name reruns UpdateUIMask, which keeps OK disabled while the dialog is read-only or
 * the name is empty. Clicking OK runs CheckInputData, which checks the name and then the
 * explanation, and finally rejects a name the main node already holds as a child. Only when all
 * checks pass is the dialog closed with OK, after which the caller reads ProgramName and
 * Explanation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// 汎用ロジック プログラム 新規 ダイアログ
    /// </summary>
    public partial class CustomizableLogicProgramNewDialog : CustomizableLogicPropertyDialog
    {
        #region local data

        /// <summary>プログラムメインノード</summary>
        private CustomizableLogicProgramMainNode m_tvnProgramMain;

        #endregion


        #region public 関数

        /// <summary>
        /// 構築
        /// </summary>
        public CustomizableLogicProgramNewDialog(CustomizableLogicProgramMainNode tvnProgramMain)
        {
            // InitializeComponent must run first, because the lines below set properties on the
            // text boxes it creates.
            InitializeComponent();

            this.m_tvnProgramMain = tvnProgramMain;

            this.textBox_Name.MaxLength = CustomizableLogicIni.CSTMINF.MaxPGName;
            this.textBox_Explanation.MaxLength = CustomizableLogicIni.CSTMINF.MaxExplanation;

            // Setting Text raises TextChanged when the value differs from the current text, and
            // that runs UpdateUIMask with the default name already in place.
            this.textBox_Name.Text = this.m_tvnProgramMain.DefaultChildName;
        }


        /// <summary>
        /// プログラム名
        /// </summary>
        public string ProgramName
        {
            get { return this.textBox_Name.Text; }
        }


        /// <summary>
        /// 説明
        /// </summary>
        public string Explanation
        {
            get { return this.textBox_Explanation.Text; }
        }

        #endregion


        #region protected 関数

        /// <summary>
        /// UIマスク更新
        /// </summary>
        protected override void UpdateUIMask()
        {
            base.UpdateUIMask();

            this.textBox_Name.ReadOnly = this.ReadOnly;
            this.textBox_Explanation.ReadOnly = this.ReadOnly;
            // OK is enabled only when editing is allowed and the name is non-empty, so deleting
            // the whole default name disables the button at once.
            this.button_OK.Enabled = !this.ReadOnly && !string.IsNullOrEmpty(this.textBox_Name.Text);
        }

        #endregion


        #region private 関数

        /// <summary>
        /// 入力チェック
        /// </summary>
        private bool CheckInputData()
        {
            if (!CheckTextBoxInnerLength(this.textBox_Name))
            {
                return false;
            }

            if (!Common.IsAllowMultiByteText(this.textBox_Name.Text, true))
            {
                Common.dispWarning(Properties.Resources.WarnMsg_EncodingMiss);
                ControlFunc.SetFocus(this.textBox_Name);
                return false;
            }

            if (!CheckTextBoxInnerLength(this.textBox_Explanation))
            {
                return false;
            }

            if (!Common.IsAllowMultiByteText(this.textBox_Explanation.Text, true))
            {
                Common.dispWarning(Properties.Resources.WarnMsg_EncodingMiss);
                ControlFunc.SetFocus(this.textBox_Explanation);
                return false;
            }

            // The duplicate-name check runs last, so an over-long or badly encoded name is
            // reported before any lookup among the existing children.
            if (this.m_tvnProgramMain.FindChildNode(this.textBox_Name.Text, null) != null)    // プログラム名重複チェック
            {
                Common.dispWarning(CustomizableLogicResources.Program_Name_Exists);
                ControlFunc.SetFocus(this.textBox_Name);
                return false;
            }

            return true;
        }

        #endregion


        #region 各種イベントハンドラ

        /// <summary>
        /// 「OK」ボタンクリック
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            if (!this.CheckInputData())
            {
                return;
            }

            // DialogResult is set only after every check passes; on failure the dialog stays open,
            // with focus on the box that failed.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        /// <summary>
        /// プログラム名テキスト変更時
        /// </summary>
        private void textBox_Name_TextChanged(object sender, EventArgs e)
        {
            this.UpdateUIMask();
        }
        #endregion
    }
}
