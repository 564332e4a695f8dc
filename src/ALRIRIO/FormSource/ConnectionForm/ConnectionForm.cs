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

        private ConnectionApi m_api = new ConnectionApi();
        private ConnectViewDataTable m_table;

        /// <summary>
        /// 接続設定画面: one row per slot of the connection table; bSearch asks every line's state
        /// and model at once (接続機器の検索).
        /// </summary>
        public ConnectionForm(bool bSearch)
        {
            InitializeComponent();
            m_table = m_api.getData();
            for (int i = 0; i < ConnectViewDataTable.SETTING_NUM; i++)
            {
                if (m_table.dataLines[i] == null)
                {
                    m_table.dataLines[i] = new ConnectViewDataLine();
                    m_table.dataLines[i].nNo = i + 1;
                }
                ConnectViewDataLine line = m_table.dataLines[i];
                Connect_dataGridView.Rows.Add(line.nNo, line.bCheck, line.nID, line.szName, line.getDispState(), "");
            }
            if (bSearch)
            {
                SearchState();
            }
        }

        /// <summary>
        /// 接続状況の取得: each line of the table is asked for its state and model.
        /// </summary>
        private void SearchState()
        {
            using (new CommonParts.WaitCursor())
            {
                m_api.ReadyState();
                for (int i = 0; i < m_table.nConnectionNum; i++)
                {
                    string kisyu = "";
                    m_table.dataLines[i].nState = m_api.getState(i, ref kisyu);
                    Connect_dataGridView.Rows[i].Cells[Col_State.Index].Value = m_table.dataLines[i].getDispState();
                    Connect_dataGridView.Rows[i].Cells[Col_Model.Index].Value = kisyu;
                }
            }
        }

        /// <summary>
        /// OK: the rows up to the last one with a station number are stored as the table.
        /// </summary>
        private void OK_button_Click(object sender, EventArgs e)
        {
            Connect_dataGridView.EndEdit();
            m_table.nConnectionNum = 0;
            for (int i = 0; i < ConnectViewDataTable.SETTING_NUM; i++)
            {
                DataGridViewCellCollection cells = Connect_dataGridView.Rows[i].Cells;
                ConnectViewDataLine line = m_table.dataLines[i];
                line.setDispCheck(Convert.ToString(cells[Col_Check.Index].Value));
                line.nID = Convert.ToInt32(cells[Col_ID.Index].Value);
                line.szName = Convert.ToString(cells[Col_Name.Index].Value);
                line.setState(Convert.ToString(cells[Col_State.Index].Value));
                if (line.nID > 0)
                {
                    m_table.nConnectionNum = i + 1;
                }
            }
            m_api.setData(m_table);
            this.DialogResult = DialogResult.OK;
        }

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
