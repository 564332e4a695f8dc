/*
 * Managed mirror of the native connection table. ConnectViewDataTable holds a count and a fixed
 * 32-slot array of ConnectViewDataLine. Each line holds a number, a check flag, a state code, a
 * name and an ID. Lines are built from the native view struct and convert the state and check flag
 * to and from display strings. States use the Resources texts and the check flag uses
 * "True"/"False".
 */
using System;
using ALRIRIO.Properties;

namespace ALRIRIO.FormSource.ConnectionForm
{
    /// <summary>
    /// データテーブル
    /// </summary>
    public class ConnectViewDataTable
    {
        public int nConnectionNum;
        public ConnectViewDataLine[] dataLines;

        //コンストラクタ
        private ConnectViewDataTable()
        {
            nConnectionNum = 0;
            // The array is always SETTING_NUM long, whatever the connection count, and its slots
            // stay null until filled.
            dataLines = new ConnectViewDataLine[ConnectViewDataTable.SETTING_NUM];
        }

        public ConnectViewDataTable(stConnectedSetData_View stView)
        {
            nConnectionNum = stView.nConnectionNum;
            dataLines = new ConnectViewDataLine[ConnectViewDataTable.SETTING_NUM];

            // Only the first nConnectionNum slots receive line objects, and the slots after them
            // remain null.
            for (int i = 0; i < stView.nConnectionNum; i++)
            {
                dataLines[i] = new ConnectViewDataLine(stView.stData[i]);
            }
        }

        /// ------------------------------------------
        /// 設定数
        /// ------------------------------------------
        public const int SETTING_NUM = 32;

    }


    /// <summary>
    /// データ行
    /// </summary>
    public class ConnectViewDataLine
    {
        public const int KEY_STATUS_UNKNOWN = 0;
        public const int KEY_NOT_CONNECT = 1;
        public const int KEY_CONNECTED   = 2;

        public int nNo;

        public bool bCheck;

        public int nState;

        public String szName;
        public int nID;

        public ConnectViewDataLine()
        {
            nNo = 0;
            bCheck = false;
            nState = 0;
            szName = "";
            nID = 0;

        }

        public ConnectViewDataLine(stConnectedSet_View stView)
        {
            nNo = stView.nNo;
            // Any nonzero native value counts as checked, not only 1.
            bCheck = ((stView.bCheck == 0) ? (false) : (true));
            nState = stView.nState;
            szName = stView.szName;
            nID = stView.nID;
        }

        /// ------------------------------------------
        /// 変換処理
        /// ------------------------------------------
        public static String convertStateKeyToStr(int key)
        {
            // Maps a state code to its localised text, and any code other than 0, 1 or 2 gives an
            // empty string.
            if (key == KEY_STATUS_UNKNOWN)
            {
                return Resources.Str_StatusUnknown;
            }
            else if (key == KEY_NOT_CONNECT)
            {
                return Resources.Str_StatusNotConnect;
            }
            else if (key == KEY_CONNECTED)
            {
                return Resources.Str_StatusConnected;
            }
            else
            {
                return "";
            }
        }

        /// ------------------------------------------
        /// 表示文字列取得
        /// ------------------------------------------
        public string getDispState()
        {
            return convertStateKeyToStr(nState);
        }

        public string getDispCheck()
        {
            // bool.ToString yields "True" or "False", the exact strings setDispCheck accepts.
            return bCheck.ToString();
        }

        /// ------------------------------------------
        /// 表示文字列設定
        /// ------------------------------------------
        public void setState(string str)
        {
            // Only the resource texts from convertStateKeyToStr round-trip, and any other string
            // leaves nState unchanged.
            if (str == Resources.Str_StatusUnknown)
            {
                nState = KEY_STATUS_UNKNOWN;
            }
            else if (str == Resources.Str_StatusConnected)
            {
                nState = KEY_CONNECTED;
            }
            else if (str == Resources.Str_StatusNotConnect)
            {
                nState = KEY_NOT_CONNECT;
            }
        }

        public void setDispCheck(string str)
        {
            // Matching is exact and case-sensitive, so any string other than "True" or "False"
            // leaves bCheck as it was.
            if (str == "False")
                bCheck = false;
            else if(str == "True")
                bCheck = true;
        }
    }
}
