/*
 * Loads operation monitor rows from the OperationMonitor section of an INI file into a full list,
 * then copies that list into the display list. Rows with an empty Item name are skipped, so the
 * full list can be shorter than OperationRowCount. GetData searches only the full list by string
 * ID. RefreshDataList empties the display list for rebuilding through the indexer setter, and
 * Dispose empties both lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using static ALRIRIO.Class.CINIread;

namespace ALRIRIO.FormSource.DriveMonitor
{
    /// <summary>
    /// 運転モニタの項目を MONITOR_*.ini の [OperationMonitor] から読み込んで保持するクラス。
    /// 全項目リストと、表示割付ファイルで選ばれた表示中リストを持つ。
    /// </summary>
    public class OperationMonitorDataCollection : IDisposable
    {
        private const string SECTION_NAME = "OperationMonitor";
        private const string KEY_COUNT = "OperationRowCount";
        private const string KEY_ID = "ID{0}";
        private const string KEY_FUNC = "Func{0}";
        private const string KEY_ITEM = "Item{0}";
        private const string KEY_MODE = "Mode{0}";
        private const string KEY_TYPE = "DataType{0}";
        private const string KEY_BITPATTERN = "BitPattern{0}";

        private List<OperationMonitorData> allDataList = new List<OperationMonitorData>();
        private List<OperationMonitorData> dataList = new List<OperationMonitorData>();
        private bool gDisposed = false;

        /// <summary>表示する項目数</summary>
        public int OperationItemCount { get; set; }
        /// <summary>iniに定義された全項目数</summary>
        public int OperationItemAllCount { get; private set; }

        /// <summary>表示中の項目。setは位置に関係なく末尾に追加する。</summary>
        public OperationMonitorData this[int idx]
        {
            get { return dataList[idx]; }
            set { dataList.Add(value); }
        }

        public OperationMonitorDataCollection(string path)
        {
            if (File.Exists(path))
            {
                cIni ini = new cIni(path);
                int count = ini.GetIniInt(SECTION_NAME, KEY_COUNT, 0);
                for (int i = 0; i < count; i++)
                {
                    OperationMonitorData data = new OperationMonitorData();
                    data.DisplayName = ini.GetIniString(SECTION_NAME, string.Format(KEY_ITEM, i));
                    // The skip happens before the ID is read, so later rows still fall back to
                    // their own index; with a count of 3 and Item1 empty, the rows get IDs "0" and
                    // "2".
                    if (data.DisplayName == string.Empty)
                    {
                        continue;
                    }
                    data.ID = ini.GetIniString(SECTION_NAME, string.Format(KEY_ID, i));
                    if (data.ID == string.Empty)
                    {
                        data.ID = i.ToString();
                    }
                    data.Function = ini.GetIniString(SECTION_NAME, string.Format(KEY_FUNC, i));
                    string mode = ini.GetIniString(SECTION_NAME, string.Format(KEY_MODE, i));
                    byte b;
                    // Mode is assigned only when the text parses as a byte (0 to 255); otherwise
                    // the object's initial Mode is kept.
                    if (byte.TryParse(mode, out b))
                    {
                        data.Mode = b;
                    }
                    data.FormatType = ini.GetIniString(SECTION_NAME, string.Format(KEY_TYPE, i));
                    data.BitPattern = ini.GetIniString(SECTION_NAME, string.Format(KEY_BITPATTERN, i));
                    allDataList.Add(data);
                }
            }
            // Both counts start equal to the number of loaded rows; OperationItemCount can be set
            // from outside, while OperationItemAllCount cannot.
            OperationItemAllCount = allDataList.Count;
            OperationItemCount = allDataList.Count;
            dataList.AddRange(allDataList);
        }

        /// <summary>表示中リストを空にする（件数は変えない）</summary>
        public void RefreshDataList()
        {
            // The display list becomes empty, while OperationItemCount and OperationItemAllCount
            // keep their values.
            dataList = new List<OperationMonitorData>();
        }

        /// <summary>IDから項目を探す。無ければnull。</summary>
        public OperationMonitorData GetData(int id)
        {
            // IDs are matched as exact strings, so GetData(5) finds "5" but not "05", and the
            // first match in file order wins.
            string key = id.ToString();
            foreach (OperationMonitorData data in allDataList)
            {
                if (data.ID == key)
                {
                    return data;
                }
            }
            return null;
        }

        public List<OperationMonitorData> GetAllList()
        {
            // Returns the internal list itself, so a caller's changes affect GetData and Dispose
            // also empties a list the caller still holds.
            return allDataList;
        }

        public void Dispose()
        {
            if (gDisposed)
            {
                return;
            }
            dataList.Clear();
            allDataList.Clear();
            gDisposed = true;
            GC.SuppressFinalize(this);
        }
    }
}
