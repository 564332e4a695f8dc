using System.Windows.Forms;
using ALRIRIO.FormSource;

namespace ALRIRIO
{
    /// <summary>
    /// Holds one row of the error dialog grid. Each field is a display string.
    /// </summary>
    public class ErrDialog_GridData
    {
        /// <summary>
        /// 機能No.
        /// </summary>
        public string FuncNo;
        /// <summary>
        /// 項目名
        /// </summary>
        public string Komoku_Name;
        /// <summary>
        /// エラー情報
        /// </summary>
        public string ErrorInfo;
    }
}
