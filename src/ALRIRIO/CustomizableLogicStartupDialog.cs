/*
 * Asks at start whether to create a new project or open an existing project file, and reports the
 * choice through SelectedMode and SelectedFilePath. Create New closes with OK and mode CreateNew.
 * Read File shows an open-file dialog set up by CustomizableLogicFunc.OpenProjectFileDialog, and
 * only if that returns OK does it store the path, switch the mode to ReadFile and close with OK.
 * Cancel closes with DialogResult.Cancel and leaves the defaults, CreateNew and an empty path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace ALRIRIO
{
    /// <summary>
    /// スタート時メッセージダイアログ
    /// </summary>
    public partial class CustomizableLogicStartupDialog : Form
    {

        #region local data

        /// <summary>モード</summary>
        private Modes m_eSelectedMode = Modes.CreateNew;
        /// <summary>選択したファイルパス</summary>
        private string m_strSelectedFilePath = string.Empty;


        #endregion


        #region public 関数

        /// <summary>
        /// 構築
        /// </summary>
        public CustomizableLogicStartupDialog()
        {
            // The customizable logic ini settings are made ready before any control of this first
            // dialog is built.
            CustomizableLogicIni.EnsureRead();
            InitializeComponent();

            pictureBox_Icon.Image = SystemIcons.Question.ToBitmap();
        }

        #region プロパティー

        /// <summary>
        /// モード
        /// </summary>
        public Modes SelectedMode
        {
            get { return this.m_eSelectedMode; }
        }


        /// <summary>
        /// 選択したファイルパス
        /// </summary>
        public string SelectedFilePath
        {
            get { return this.m_strSelectedFilePath; }
        }


        #endregion

        #endregion


        #region private 関数
        #region control event handler

        /// <summary>
        /// 「新規作成」ボタンクリック
        /// </summary>
        private void button_CreateNew_Click(object sender, EventArgs e)
        {
            this.m_eSelectedMode = Modes.CreateNew;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        /// <summary>
        /// 「ファイル参照」ボタンクリック
        /// </summary>
        private void button_ReadFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                if (CustomizableLogicFunc.OpenProjectFileDialog(ofd) == DialogResult.OK)
                {
                    // If the file dialog is not confirmed, nothing is stored and this dialog stays
                    // open for another choice.
                    this.m_strSelectedFilePath = ofd.FileName;
                    this.m_eSelectedMode = Modes.ReadFile;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        #endregion
        #endregion


        #region enum

        /// <summary>
        /// 動作モード
        /// </summary>
        public enum Modes : sbyte
        {
            /// <summary>
            /// CreateNew is also the field's initial value, so it is what SelectedMode returns when
            /// no button set a mode.
            /// </summary>
            CreateNew = 0,  // 新規作成
            ReadFile,       // ファイル読み込み
        }
        #endregion
    }
}
