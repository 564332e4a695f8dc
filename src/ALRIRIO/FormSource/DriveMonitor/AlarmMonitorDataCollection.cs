/*
 * Loads alarm-monitor settings from an INI file and exposes them by alarm number and display row.
 * The constructor parses everything in one pass: reset and initialise settings, the display rows,
 * the history entries, one table of function/type entries per alarm, and the format codes. Each
 * display row number is mapped through dispList to a position. That position keys the name, unit
 * and bit-pattern dictionaries and indexes the columns of each alarm's row. Dispose empties the
 * collections and sets them to null, so no lookup can be used afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using static ALRIRIO.Class.CINIread;

namespace ALRIRIO.FormSource.DriveMonitor {
    /// <summary>
    /// アラーム監視のデータです。
    /// </summary>
    public class AlarmMonitorData
    {
        /// <summary>
        /// 表示項目のファンクションコードを取得します。
        /// </summary>
        public string FunctionCode { get; set; }

        /// <summary>
        /// 表示項目のフォーマットタイプを取得します。
        /// </summary>
        public string FormatType { get; set; }

        /// <summary>
        /// 表示項目のビットパターンを取得します。
        /// </summary>
        public string BitPattern { get; set; }

        /// <summary>
        /// このインスタンスを初期化します。
        /// </summary>
        public AlarmMonitorData()
        {
            // Every field starts as an empty string, so entries built from the INI never hold
            // null. BitPattern is not assigned for history or alarm entries, so it stays empty on
            // them.
            this.FunctionCode = string.Empty;
            this.FormatType = string.Empty;
            this.BitPattern = string.Empty;
        }
    }
    
    /// <summary>
    /// Holds the parsed configuration. The constructor is its only writer; the properties, indexer
    /// and getters read the state it built.
    /// </summary>
    public class AlarmMonitorDataCollection
    {
        private const string SECTION_NAME = "AlarmMonitor"; public string ResetFunctionCode { get; private set; }
        private const string KEY_RESET = "AlarmReset"; public int ResetBitPosition { get; private set; }
        private const string KEY_RESET_BITPOS = "AlarmReset_BitPos"; public string InitializeFunctionCode { get; private set; }
        private const string KEY_INIT = "AlarmInit"; public ushort InitializeValue { get; private set; }
        /// <summary>
        /// Count is the number of Alarm{i} sections, and DataCount is the number of Func/Type pairs
        /// read from each of them.
        /// </summary>
        private const string KEY_INIT_VAL = "AlarmInit_Val"; public int Count { get; private set; }
        private const string KEY_COUNT = "AlarmCount"; public int DataCount { get; private set; }
        /// <summary>
        /// Outer index is the alarm number, inner index is the data position. Rows line up with
        /// StatusCode by alarm number.
        /// </summary>
        private const string KEY_DATA_COUNT = "AlarmDataCnt"; private List<List<AlarmMonitorData>> dataList; public List<string> StatusCode { get; private set; }
        private const string SECTION_DISP = "AlarmDisp"; public int DisplayCount { get; private set; }
        private const string KEY_ROW_NUM = "RowNumber";
        private const string KEY_DISP_POS = "Code{0}"; private Dictionary<int, string> itemList;
        private const string KEY_ITEM = "Item{0}"; private Dictionary<int, string> unitList;
        private const string KEY_BITPATTERN = "BitPattern{0}"; private Dictionary<int, string> bitpatternList;
        /// <summary>
        /// Maps a display row index to the Code position read for that row. The dictionaries on the
        /// lines above are keyed by that position.
        /// </summary>
        private const string KEY_UNIT = "Unit{0}"; private List<int> dispList;
        private const string SECTION_HISTORY = "AlarmHistory"; public int HistoryCount { get; private set; }
        private const string KEY_HISTORYCNT = "HistoryCount"; public List<AlarmMonitorData> HistoryCode { get; private set; }
        private const string SECTION_ALARM = "Alarm{0}";
        private const string KEY_STATUSFUNC = "StatusFunc";
        private const string KEY_FUNC = "Func{0}";
        private const string KEY_TYPE = "Type{0}";
        private const string SECTION_FORMAT = "AlarmFormat"; public int FormatCount { get; private set; }
        private const string KEY_FORMAT_CNT = "ItemCount"; private List<string> formatList;
        private const string KEY_FORMAT_CODE = "Code{0}"; public List<string> Format
        {
            get { return formatList; }
        }

        /// <summary>
        /// Resolves a display row to its column in an alarm's row. For example, with dispList = [3,
        /// 0], this[1, 0] returns dataList[1][3]. The Code value must be below DataCount, or the
        /// list lookup throws ArgumentOutOfRangeException.
        /// </summary>
        public AlarmMonitorData this[int alarmNo, int dispNo]
        {
            get
            {
                int pos = this.dispList[dispNo];
                return dataList[alarmNo][pos];
            }
        }

        public List<List<AlarmMonitorData>> DataList
        {
            get { return this.dataList; }
        }

        /// <summary>
        /// Wraps a zero handle with ownsHandle set to true. It is released in Dispose(bool).
        /// </summary>
        private SafeHandle gHandle = new SafeFileHandle(IntPtr.Zero, true);

        public AlarmMonitorDataCollection(string path)
        {
            dispList = new List<int>();

            dataList = new List<List<AlarmMonitorData>>();
            formatList = new List<string>();

            // When the file is missing, the lists are empty and all counts stay zero. HistoryCode,
            // StatusCode and the three dictionaries are never created and remain null.
            if (File.Exists(path) == false)
            {
                this.ResetFunctionCode = string.Empty;
                this.ResetBitPosition = 0;
                this.InitializeFunctionCode = string.Empty;
                this.InitializeValue = 0;
                this.Count = 0;
                this.DataCount = 0;
                this.DisplayCount = 0;
                return;
            }

            // INIファイル読込
            cIni ini = new cIni(path);

            // アラーム監視を解析
            this.ResetFunctionCode = ini.GetIniString(SECTION_NAME, KEY_RESET);
            // Convert.ToInt32 throws FormatException on non-numeric text, so each numeric key must
            // hold an integer.
            this.ResetBitPosition = Convert.ToInt32(ini.GetIniString(SECTION_NAME, KEY_RESET_BITPOS));
            this.InitializeFunctionCode = ini.GetIniString(SECTION_NAME, KEY_INIT);
            // Convert.ToUInt16 accepts only 0 to 65535 and throws OverflowException outside that
            // range.
            this.InitializeValue = Convert.ToUInt16(ini.GetIniString(SECTION_NAME, KEY_INIT_VAL));
            this.Count = Convert.ToInt32(ini.GetIniString(SECTION_NAME, KEY_COUNT));
            this.DataCount = Convert.ToInt32(ini.GetIniString(SECTION_NAME, KEY_DATA_COUNT));

            // 表示条件を解析
            this.DisplayCount = Convert.ToInt32(ini.GetIniString(SECTION_DISP, KEY_ROW_NUM));
            this.itemList = new Dictionary<int, string>();
            this.unitList = new Dictionary<int, string>();
            this.bitpatternList = new Dictionary<int, string>();
            // RowNumber gives how many Item{i}/Code{i} slots to scan, not how many rows are kept.
            for (int i = 0; i < this.DisplayCount; i++)
            {
                string key = string.Format(KEY_DISP_POS, i);
                string itemName = ini.GetIniString(SECTION_DISP, string.Format(KEY_ITEM, i));
                string unit = ini.GetIniString(SECTION_DISP, string.Format(KEY_UNIT, i));
                string bitpattern = ini.GetIniString(SECTION_DISP, string.Format(KEY_BITPATTERN, i));

                // A row with an empty Item name is dropped before its Code is read, so later
                // display indexes shift down and no longer match the Code{i}/Item{i} key numbers.
                if (itemName == string.Empty) { continue; }
                int pos = Convert.ToInt32(ini.GetIniString(SECTION_DISP, key));
                this.dispList.Add(pos);
                // Dictionary.Add throws ArgumentException if two kept rows share the same Code
                // value, so positions must be distinct.
                this.itemList.Add(pos, itemName);
                this.unitList.Add(pos, unit);
                this.bitpatternList.Add(pos, bitpattern);
            }
            // Replaces the scanned slot count with the number of rows actually kept. For example,
            // RowNumber 4 with Item2 empty leaves DisplayCount at 3.
            this.DisplayCount = dispList.Count;

            // アラーム履歴の入力データを解析
            this.HistoryCount = Convert.ToInt32(ini.GetIniString(SECTION_HISTORY, KEY_HISTORYCNT));
            this.HistoryCode = new List<AlarmMonitorData>();
            // History entries come from Func{i}/Type{i} in the AlarmHistory section, read up to
            // HistoryCount.
            for (int i = 0; i < this.HistoryCount; i++)
            {
                AlarmMonitorData data = new AlarmMonitorData();
                data.FunctionCode = ini.GetIniString(SECTION_HISTORY, string.Format(KEY_FUNC, i));
                data.FormatType = ini.GetIniString(SECTION_HISTORY, string.Format(KEY_TYPE, i));
                this.HistoryCode.Add(data);
            }

            // アラームデータを解析
            this.StatusCode = new List<string>();
            // Reads sections Alarm0 to Alarm{Count-1}. From each it takes the StatusFunc value and
            // DataCount Func/Type pairs.
            for (int i = 0; i < this.Count; i++)
            {
                string sectionName = string.Format(SECTION_ALARM, i);
                this.StatusCode.Add(ini.GetIniString(sectionName, KEY_STATUSFUNC));

                this.dataList.Add(new List<AlarmMonitorData>());
                for (int j = 0; j < this.DataCount; j++)
                {
                    AlarmMonitorData data = new AlarmMonitorData();
                    data.FunctionCode = ini.GetIniString(sectionName, string.Format(KEY_FUNC, j));
                    data.FormatType = ini.GetIniString(sectionName, string.Format(KEY_TYPE, j));
                    // dataList[i] is the list added just above, because exactly one list is
                    // appended per alarm.
                    this.dataList[i].Add(data);
                }
            }

            // FORMAT情報
            this.FormatCount = Convert.ToInt32(ini.GetIniString(SECTION_FORMAT, KEY_FORMAT_CNT));
            // formatList keeps the Code{i} values in key order, so Format[i] corresponds to
            // Code{i} of AlarmFormat.
            for (int i = 0; i < this.FormatCount; i++)
            {
                string key = string.Format(KEY_FORMAT_CODE, i);
                string name = ini.GetIniString(SECTION_FORMAT, key);
                this.formatList.Add(name);
            }

        }

        /// <summary>
        /// 表示項目の名称を取得します。
        /// </summary>
        /// <param name="dispNo"></param>
        /// <returns></returns>
        public string GetItemName(int dispNo)
        {
            // No KeyNotFoundException can arise here, because every dispList entry was added
            // together with its dictionary entries. Only an out-of-range dispNo throws.
            int pos = this.dispList[dispNo];
            return this.itemList[pos];
        }

        public string GetBitPattern(int dispNo)
        {
            int pos = this.dispList[dispNo];
            return this.bitpatternList[pos];
        }

        /// <summary>
        /// 表示項目の単位を取得します。
        /// </summary>
        /// <param name="dispNo"></param>
        /// <returns></returns>
        public string GetUnit(int dispNo)
        {
            int pos = this.dispList[dispNo];
            return this.unitList[pos];
        }

        #region IDisposable

        /// <summary>
        /// Set once disposal has run, so later Dispose calls return without touching the
        /// already-nulled fields.
        /// </summary>
        private bool gDisposed;
        /// <summary>
        /// オブジェクトをガベージコレクションによってクリーンアップする前にオブジェクトが解放リソースを解放するためのメソッドです。
        /// </summary>
        /// <filterpriority>2</filterpriority>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing set to false, only the flag is set. With true, the handle is released and
        /// the collections are emptied and nulled.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.gDisposed)
                return;

            if (disposing)
            {
                this.gHandle.Dispose();
                // After this, the indexer, DataList, Format and the Get methods return null or
                // throw NullReferenceException.
                dataList.Clear();
                dataList = null;
                // itemList and bitpatternList are null when the file was missing, so they use the
                // null-conditional call. The lists created at the top of the constructor always
                // exist.
                itemList?.Clear();
                itemList = null;
                bitpatternList?.Clear();
                bitpatternList = null;
                dispList.Clear();
                dispList = null;
                formatList.Clear();
                formatList = null;
            }
            this.gDisposed = true;
        }

        #endregion
    }
}
