using System;

namespace ALRIRIO.FormSource.ConnectionForm
{
    /// <summary>
    /// 接続設定（1行分）: the view of one connection-table slot (the native layout is
    /// STRUCT/stConnectedSet).
    /// </summary>
    public struct stConnectedSet_View
    {
        public int nNo;                 // 行番号
        public int bCheck;              // 接続対象とするか（1:対象）
        public int nID;                 // 局番
        public int nState;              // 接続状態（0:不明 1:未接続 2:接続）
        public String szName;           // 名称
        public byte byKisyuCode;        // 機種コード（XLoader.ini の機種インデックス）
        public byte byGenerationCode;   // 世代コード
    }

    /// <summary>
    /// 接続設定テーブル: the whole connection table (SETTING_NUM slots).
    /// </summary>
    public struct stConnectedSetData_View
    {
        public int nConnectionNum;
        public stConnectedSet_View[] stData;

        /// <summary>
        /// 初期化: allocates the 32 slots and empties them.
        /// </summary>
        public void init()
        {
            nConnectionNum = 0;
            stData = new stConnectedSet_View[ConnectViewDataTable.SETTING_NUM];
            for (int i = 0; i < stData.Length; i++)
            {
                stData[i].nNo = i + 1;
                stData[i].szName = "";
            }
        }
    }
}
