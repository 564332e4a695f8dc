/*
 * Wraps the native API.Loader_Com_* calls that read and write the connection-settings table and
 * query connection state. One shared struct, stTable, is the buffer passed by reference to the
 * native side. setData copies a ConnectViewDataTable into stTable before sending it, and getData
 * fills stTable and wraps the result in a new ConnectViewDataTable. A single static lock shared by
 * every instance serialises most of these calls, but the constructor's call and
 * GetConectCheckInterval run outside it.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ALRIRIO.Properties;

namespace ALRIRIO.FormSource.ConnectionForm
{
    public class ConnectionApi
    {
        public const int CONNAPI_STATE_OK = 2;
        public const int CONNAPI_STATE_ERR = 1;

        //--------------------------------------------
        // constructor
        //--------------------------------------------
        public unsafe ConnectionApi()
        {
            // stTable is initialised before any native call receives it by reference.
            stTable.init();

            int huGetType = 0;

            API.Loader_Com_TypeGet(&huGetType);
        }

        //--------------------------------------------
        // テーブル型変換（コントロール→VIEW）
        //--------------------------------------------
        public void convertTableControlToView(ConnectViewDataTable control)
        {
            stTable.nConnectionNum = control.nConnectionNum;

            // Only the first nConnectionNum lines are written, so later stData slots keep whatever
            // they already held.
            for(int i = 0; i < control.nConnectionNum; i++)
            {
                convertLineControlToView(i, control.dataLines[i]);
            }
        }

        private void convertLineControlToView(int no,ConnectViewDataLine control)
        {
            stTable.stData[no].nNo = control.nNo;
            // The native struct stores the check flag as an int, with 1 meaning checked and 0
            // meaning unchecked.
            stTable.stData[no].bCheck  = control.bCheck ? 1 : 0;
            stTable.stData[no].nState  = control.nState;
            stTable.stData[no].nID     = control.nID;
            stTable.stData[no].szName  = control.szName;
        }

        //--------------------------------------------
        // データ取得
        //--------------------------------------------
        public ConnectViewDataTable getData()
        {
            int ret = 0;

            lock (Lock)
            {
                ret = API.Loader_Com_ConectSetGet(ref stTable);
            }

            // Any nonzero native result is reported as FileNotFoundException instead of returning
            // a table.
            if (ret != 0) throw new FileNotFoundException();

            // The constructor copies stTable's fields into new line objects, so the caller gets
            // its own table.
            return new ConnectViewDataTable(stTable);
        }

        //--------------------------------------------
        // データ設定
        //--------------------------------------------
        public void setData(ConnectViewDataTable data)
        {
            convertTableControlToView(data);

            lock (Lock)
            {
                API.Loader_Com_ConectSetSet(ref stTable);
            }
        }

        //--------------------------------------------
        // 接続状況取得
        //--------------------------------------------
        public unsafe int getState(int nNo, ref string kisyu)
        {
            int data = -1;

            // The native call writes the model name into this 32-byte buffer, which stays pinned
            // by fixed while the call runs.
            var utf8 = new byte[32];

            fixed (byte* pByte = utf8)
            {
                lock (Lock)
                {
                    API.Loader_Com_StateGet(nNo, &data, (char*)pByte);
                }
            }

            // The bytes are decoded as code page 932 and then cut at the first NUL. If a name
            // fills all 32 bytes without a terminator, it is kept whole.
            kisyu = System.Text.Encoding.GetEncoding(932).GetString(utf8);
            string[] split_kisyu = kisyu.Split('\0');
            kisyu = split_kisyu[0];

            // Stays -1 if the native call does not write a state.
            return data;
        }

        //--------------------------------------------
        // 格納状況取得(接続状況取得準備状態)
        //--------------------------------------------
        public int ReadyState()
        {
            lock (Lock)
            {
                var ret = API.Loader_Com_StateReady();
                return ret;
            }
        }

        //--------------------------------------------
        // 接続状況チェック状態取得
        //--------------------------------------------
        public unsafe bool getCheck()
        {
            bool data = false;

            lock (Lock)
            {
                API.Loader_Com_ConectCheckGet(&data);
            }

            return data;
        }
        //--------------------------------------------
        // 接続状況チェック間隔取得
        //--------------------------------------------
        public unsafe int GetConectCheckInterval()
        {
            int nInterval = 0;
            API.Loader_Com_ConectCheckIntervalGet(&nInterval);
            return nInterval;
        }

        /// <summary>
        /// Because it is static, all instances share this lock even though each has its own
        /// stTable.
        /// </summary>
        private static object Lock = new object();

        public stConnectedSetData_View stTable;
    }
}
