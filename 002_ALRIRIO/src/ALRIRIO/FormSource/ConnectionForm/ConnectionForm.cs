using System;
using System.Windows.Forms;

namespace ALRIRIO.FormSource.ConnectionForm
{
    /// <summary>
    /// 接続設定画面 (connection table dialog).
    /// </summary>
    public partial class ConnectionForm : Form
    {
        /// <summary>Station text of the simulator link.</summary>
        public const string KYOKU_SIM = "SIM";
        public const string KYOKU_SIM_NO = "256";

        /// <summary>
        /// 局番表記の変換: "SIM" (the simulator station) becomes "256", right-aligned in three
        /// characters like the other station numbers; other text is left as it is.
        /// </summary>
        public static void ConvertKyoku_SimTo256(ref string kyoku)
        {
            if (kyoku != null && kyoku.Trim() == KYOKU_SIM)
            {
                kyoku = KYOKU_SIM_NO;
            }
        }
    }
}
