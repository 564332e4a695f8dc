/*
 * A dialog that lists error rows, each made of a function code, a function name and an error text,
 * in a three-column read-only grid, and can export them as CSV. Callers fill it through the four
 * row-adding methods and use IsErrorExist or WriteReadErr_count to decide whether to show it.
 * GetErrorData copies the rows out as a list, and SetErrorData loads such a list into another
 * instance. The OK button both closes and disposes the form. SaveErrorListCsv carries out the
 * export for both the Output button and the public CommErrInfoToCSV.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using ALRIRIO.Properties;
using static ALRIRIO.FuncCodeForm;


namespace ALRIRIO
{
    /// <summary>
    /// IT-4417 伝送資料ファイル無し対応
    /// Class：ErrorDialog_WriteReadErr
    /// 機　能：ファイル読込みエラーがあったときにエラー情報を表示するダイアログクラス
    /// </summary>
    public partial class ErrorDialog_WriteReadErr : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ErrorDialog_WriteReadErr() { InitializeComponent(); }
        /// <summary>
        /// コンストラクタ
        ///  ダイアログのタイトルを指定する
        /// </summary>
        /// <param name="title">タイトル文字列</param>
        public ErrorDialog_WriteReadErr(string title)
        {
            InitializeComponent();
            // ダイアログのタイトル
            this.Text = title;
            // ヘッダの行の選択色を無効にします
            LET_dataGridView1.EnableHeadersVisualStyles = false;
            // Making the selection colors equal to the normal header colors means a selected
            // header cell looks unchanged; this only takes effect because header visual styles
            // were turned off on the line above.
            LET_dataGridView1.ColumnHeadersDefaultCellStyle.SelectionBackColor = LET_dataGridView1.ColumnHeadersDefaultCellStyle.BackColor;
            LET_dataGridView1.ColumnHeadersDefaultCellStyle.SelectionForeColor = LET_dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor;
        }
        /// <summary>
        /// OKボタン押下イベント
        ///   フォームを閉じます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // This closes the form (under Mono only closing gives the windows that the modal
            // dialog disabled back their input) and disposes it directly, so the grid and its rows
            // are gone once OK is pressed. Read any error data before this point.
            Close();
            base.Dispose();
        }

        #region dataGridView操作

        #region 書込み読出し
        /// <summary>
        /// ファンクションコードの登録　（ファイル無し時の ファンクション書込み読出し不具合対応）
	    ///   登録するデータは機能コード、機能名、エラー情報の三つ
        /// </summary>
        /// <param name="aszFunc_No"></param>
        /// <param name="aszKomoku_Nam"></param>
        /// <param name="aszErrMsg"></param>
        public void WriteReadErr_setgrid(string aszFunc_No, string aszKomoku_Nam, string aszErrMsg)
        {
            int rIndex = 0;
            // Rows.Add() returns the index of the new empty row, which is then filled cell by cell
            // in column order: code, name, error.
            rIndex = this.LET_dataGridView1.Rows.Add();
            LET_dataGridView1.Rows[rIndex].Cells[0].Value = aszFunc_No;
            LET_dataGridView1.Rows[rIndex].Cells[1].Value = aszKomoku_Nam;
            LET_dataGridView1.Rows[rIndex].Cells[2].Value = aszErrMsg;
        }
        /// <summary>
        /// ファンクションコードの登録
	    ///    登録するデータは機能コード、機能名、エラー情報の三つ
        ///  Delegate化対応
        /// </summary>
        /// <param name="aszFunc_No"></param>機能コード
        /// <param name="aszKomoku_Nam"></param>機能名
        /// <param name="nAmpVerfy_Flg"></param>エラー情報
        public void setFileReadErr(String aszFunc_No, String aszKomoku_Nam, int nAmpVerfy_Flg)
        {

            int rIndex = LET_dataGridView1.Rows.Add();

            LET_dataGridView1[0, rIndex].Value = aszFunc_No;
            LET_dataGridView1[1, rIndex].Value = aszKomoku_Nam;
            // Any value other than 29 is written into a message built from two resource strings
            // around the number; 29 gets the fixed Str_DifferenceFuncAddress text instead.
            if (nAmpVerfy_Flg != 29)
            {
                LET_dataGridView1[2, rIndex].Value = Properties.Resources.Str_SettingNumIs + nAmpVerfy_Flg.ToString() + Properties.Resources.Str_IsAbnormal;
            }
            else
            {
                LET_dataGridView1[2, rIndex].Value = Properties.Resources.Str_DifferenceFuncAddress;
            }
        }
        /// <summary>
        /// IT-4417 伝送資料ファイル無し対応(Ver1.20.1)
        /// ファンクションコードの登録　（伝文ファイルにないファンクションコードを登録した場合のエラー表示対応）
	    ///   登録するデータは機能コード、機能名、エラー情報の三つ
        /// </summary>
        /// <param name="sNotFoundFuncNo">機能コード</param>
        /// <param name="sNotFoundFuncName">機能名</param>
        public void setNotFoundFuncCode(String sNotFoundFuncNo, String sNotFoundFuncName)
        {
            int rIndex = LET_dataGridView1.Rows.Add();

            LET_dataGridView1[0, rIndex].Value = sNotFoundFuncNo;
            LET_dataGridView1[1, rIndex].Value = sNotFoundFuncName;
            // The error column always gets the same resource message here, so callers pass only
            // the code and the name.
            LET_dataGridView1[2, rIndex].Value = Properties.Resources.WarnMsg_NotExistFuncCode;
        }
        /// <summary>
        /// 存在しないFC読み込み時のエラー表示
        /// </summary>
        /// <param name="code">機能コード</param>
        /// <param name="name">機能名</param>
        /// <param name="error">エラー情報</param>
        public void PushReadDefineFileError(string code, string name, string error)
        {
            int rIndex = LET_dataGridView1.Rows.Add();
            LET_dataGridView1[0, rIndex].Value = code;
            LET_dataGridView1[1, rIndex].Value = name;
            LET_dataGridView1[2, rIndex].Value = error;
        }
        #endregion

        /// <summary>
        /// エラー件数を返す 
        /// </summary>
        /// <returns></returns>
        public int WriteReadErr_count()
        {
            // The designer sets AllowUserToAddRows to false, so there is no blank new-row
            // placeholder and this count equals the number of rows added.
            return this.LET_dataGridView1.Rows.Count;
        }
        /// <summary>
        /// エラーが登録されているかを確認する
        /// </summary>
        /// <returns></returns>
        public bool IsErrorExist()
        {
            if (LET_dataGridView1.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// CSVをダウンロードするを実行する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Output_Click(object sender, EventArgs e)
        {
            // A warning is shown only for ERRDLG_CSV_ERROR; a cancelled save dialog ends the
            // handler silently.
            if (this.SaveErrorListCsv() == ERRDLG_CSV_RESULT.ERRDLG_CSV_ERROR)
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FailureExport);
            }
            return;
        }
        /// <summary>
        /// showCSV
        /// </summary>
        /// <returns></returns>
        private FuncCodeForm.ERRDLG_CSV_RESULT SaveErrorListCsv()
        {
            FuncCodeForm.ERRDLG_CSV_RESULT result;
            SaveFileDialog oSaveDialog = new SaveFileDialog();
            string strBuff;
            string strSelectPath;

            // The suggested file name is the fixed prefix followed by the current local time as 14
            // digits in the yyyyMMddHHmmss format.
            oSaveDialog.FileName = "LoaderErrorList_" + DateTime.Now.ToString("yyyyMMddHHmmss");
            oSaveDialog.Title = ALRIRIO.Properties.Resources.ErrorDlg_Title;
            oSaveDialog.RestoreDirectory = true;
            oSaveDialog.Filter = Properties.Resources.ErrorDlg_CSV_Files + "|" + Properties.Resources.ErrorDlg_CSV_Files_Filter;
            oSaveDialog.InitialDirectory = Common.GetUserDefaultDocument("");
            // Common.IsSaveFilePathFileOkHandler is attached as the FileOk handler; because it is
            // a CancelEventHandler, it can keep the dialog open before a path is accepted.
            oSaveDialog.FileOk += new System.ComponentModel.CancelEventHandler(Common.IsSaveFilePathFileOkHandler);

            if (oSaveDialog.ShowDialog() == DialogResult.OK)
            {
                strSelectPath = oSaveDialog.FileName;
            }
            else
            {
                strSelectPath = "";
            }
            // The chosen path is copied out before the dialog is disposed, and an empty string
            // then stands for cancel.
            oSaveDialog.Dispose();

            if (strSelectPath == "")
            {
                return FuncCodeForm.ERRDLG_CSV_RESULT.ERRDLG_CSV_CANCEL;
            }

            strBuff = "";

            //GridView1行分を1行で出力
            foreach (DataGridViewRow dgvrow in this.LET_dataGridView1.Rows)
            {
                // Each cell value is wrapped in double quotes and the cells are joined with
                // commas. For example, a row holding F01, Name and Err becomes "F01","Name","Err"
                // followed by a newline.
                StringCollection aryData = new System.Collections.Specialized.StringCollection();
                foreach (DataGridViewCell dgvcell in dgvrow.Cells)
                {
                    aryData.Add("\"" + dgvcell.Value.ToString() + "\"");
                }
                string[] a = new string[aryData.Count];
                aryData.CopyTo(a, 0);
                strBuff += string.Join(",", a);
                // Lines end with a single "\n", and the whole file is built in memory before
                // anything is written.
                strBuff += "\n";
            }

            try
            {
                // FileMode.Create overwrites an existing file, and the text is encoded with code
                // page 932.
                StreamWriter oWriter = new StreamWriter(File.Open(strSelectPath, FileMode.Create, FileAccess.Write), Encoding.GetEncoding(932));
                oWriter.Write(strBuff);
                oWriter.Close();

                result = FuncCodeForm.ERRDLG_CSV_RESULT.ERRDLG_CSV_SUCCESS;
            }
            catch
            {
                // Any exception while opening or writing the file becomes ERRDLG_CSV_ERROR; no
                // message is shown here, so the caller decides how to report it.
                result = FuncCodeForm.ERRDLG_CSV_RESULT.ERRDLG_CSV_ERROR;
            }

            return result;
        }
        /// <summary> 
        /// エラー情報CSV出力前のエラー情報出力　チェック対応
        /// </summary>
        /// <returns></returns>
        public FuncCodeForm.ERRDLG_CSV_RESULT CommErrInfoToCSV()
        {
            // The public wrapper returns the same three-way result, so the caller must handle
            // cancel, success and error itself.
            return SaveErrorListCsv();
        }
        #endregion

        private void ErrorDialog_WriteReadErr_Resize(object sender, EventArgs e)
        {

        }
        #region エラー情報一時記憶用

        /// <summary>
        /// エラー情報を一時記憶用で保存する
        /// </summary>
        /// <returns>ErrDialog_GridDataのリスト</returns>
        public List<ErrDialog_GridData> GetErrorData()
        {
            // Each row is copied into a new ErrDialog_GridData using the cell text of columns 0 to
            // 2, in grid order.
            List<ErrDialog_GridData> oErrDgList = new List<ErrDialog_GridData>();
            //エラー情報をリストに保存
            for (int zCnt = 0; zCnt < this.LET_dataGridView1.Rows.Count; zCnt++)
            {
                ErrDialog_GridData oErrDgData = new ErrDialog_GridData();
                oErrDgData.FuncNo = this.LET_dataGridView1[0, zCnt].Value.ToString();
                oErrDgData.Komoku_Name = this.LET_dataGridView1[1, zCnt].Value.ToString();
                oErrDgData.ErrorInfo = this.LET_dataGridView1[2, zCnt].Value.ToString();

                oErrDgList.Add(oErrDgData);
            }

            return oErrDgList;
        }
        /// <summary>
        /// 一時記憶したエラー情報を設定する。
        /// </summary>
        /// <param name="inList">ErrDialog_GridDataのリスト</param>
        public void SetErrorData(List<ErrDialog_GridData> inList)
        {
            int nIndex = 0;

            // Existing rows are cleared first, so the list replaces the grid's contents rather
            // than being appended to them; an empty list leaves the grid empty.
            this.LET_dataGridView1.Rows.Clear();
            foreach (ErrDialog_GridData errData in inList)
            {
                nIndex = this.LET_dataGridView1.Rows.Add();
                LET_dataGridView1[0, nIndex].Value = errData.FuncNo;
                LET_dataGridView1[1, nIndex].Value = errData.Komoku_Name;
                LET_dataGridView1[2, nIndex].Value = errData.ErrorInfo;
            }
        }
        #endregion
    }
}
