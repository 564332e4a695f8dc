/*
 * Loads I/O monitor items from an INI file into four per-type lists (digital input, digital
 * output, analog input, analog output), along with four background colors and an optional list of
 * inverted input function numbers. The constructor reads everything once. It then fills the
 * display list by joining the four lists in that order, so at first the inputs take positions 0 to
 * InputCount-1 and the outputs come next. ID lookups search the full per-type lists, not the
 * display list. RefreshDataList empties the display list so it can be rebuilt through the indexer
 * setter, and Dispose empties every list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using static ALRIRIO.Class.CINIread;

namespace ALRIRIO.FormSource.DriveMonitor
{
    /// <summary>
    /// I/Oモニタ（DI/DO/AI/AO）の項目を MONITOR_*.ini から読み込んで保持するクラス。
    /// 全項目リスト（種別ごと）と、表示割付ファイルで選ばれた表示中リストの二つを持つ。
    /// 表示中リストは入力→出力→アナログ入力→アナログ出力の順に並ぶ。
    /// </summary>
    public class IOMonitorDataCollection : IDisposable
    {
        #region INIファイル定数
        /// <summary>端子機能名称のセクション名</summary>
        public static readonly string SectionName = "TerminalFunction";
        /// <summary>入力端子機能名称のキー（機能番号）</summary>
        public static readonly string XValueName = "X{0}";
        /// <summary>出力端子機能名称のキー（機能番号）</summary>
        public static readonly string YValueName = "Y{0}";
        /// <summary>アナログ入力機能名称のキー（機能番号）</summary>
        public static readonly string AXValueName = "AX{0}";
        /// <summary>アナログ出力機能名称のキー（機能番号）</summary>
        public static readonly string AYValueName = "AY{0}";

        /// <summary>
        /// Section names for the four item types and the colors; the keys below take the item index
        /// as {0}, so item 3's name is read from Name3.
        /// </summary>
        private const string SECTION_INPUT = "InputMonitor";
        private const string SECTION_OUTPUT = "OutputMonitor";
        private const string SECTION_INPUT_ANALOG = "InputAnalogMonitor";
        private const string SECTION_OUTPUT_ANALOG = "OutputAnalogMonitor";
        private const string SECTION_COLOR = "IOMonitorColor";
        private const string KEY_COUNT = "Count";
        private const string KEY_ID = "ID{0}";
        private const string KEY_NAME = "Name{0}";
        private const string KEY_FUNC = "Func{0}";
        private const string KEY_BIT = "Bit{0}";
        private const string KEY_NORMAL = "Normal{0}";
        private const string KEY_NORMAL_BIT = "NormalBit{0}";
        private const string KEY_DISP_FUNC = "DispFunc{0}";
        private const string KEY_FUNC_NO = "FuncNo{0}";
        private const string KEY_UNIT = "Unit{0}";
        private const string KEY_TYPE = "Type{0}";
        /// <summary>
        /// Read from the InputMonitor section as a comma-separated list.
        /// </summary>
        private const string KEY_X_REV = "XTermRev";
        #endregion

        /// <summary>
        /// Every item in the file for each type, in file index order; GetAll*List returns these
        /// lists by reference and Dispose clears them.
        /// </summary>
        private List<IOMonitorData> inputAllList = new List<IOMonitorData>();
        private List<IOMonitorData> outputAllList = new List<IOMonitorData>();
        private List<IOMonitorData> inputAnalogAllList = new List<IOMonitorData>();
        private List<IOMonitorData> outputAnalogAllList = new List<IOMonitorData>();
        /// <summary>表示中の項目</summary>
        private List<IOMonitorData> dataList = new List<IOMonitorData>();
        /// <summary>
        /// Makes Dispose idempotent: a second call returns before touching the lists.
        /// </summary>
        private bool gDisposed = false;

        /// <summary>表示する入力端子数</summary>
        public int InputCount { get; set; }
        /// <summary>表示する出力端子数</summary>
        public int OutputCount { get; set; }
        /// <summary>表示するアナログ入力数</summary>
        public int InputAnalogCount { get; set; }
        /// <summary>表示するアナログ出力数</summary>
        public int OutputAnalogCount { get; set; }

        /// <summary>表示中の項目数</summary>
        public int Count { get { return dataList.Count; } }

        /// <summary>反転指定となる入力機能番号（iniに無ければnull）</summary>
        public List<int> XTermRevList { get; private set; }

        /// <summary>通常OPEN・状態OPEN の背景色</summary>
        public Color Color00 { get; private set; }
        /// <summary>通常OPEN・状態CLOSE の背景色</summary>
        public Color Color01 { get; private set; }
        /// <summary>通常CLOSE・状態OPEN の背景色</summary>
        public Color Color10 { get; private set; }
        /// <summary>通常CLOSE・状態CLOSE の背景色</summary>
        public Color Color11 { get; private set; }

        /// <summary>
        /// 表示中の項目。setは位置に関係なく末尾に追加する。
        /// </summary>
        public IOMonitorData this[int idx]
        {
            get { return dataList[idx]; }
            // Because idx is ignored, a rebuilt display list follows the order of the assignments,
            // whatever indices are used.
            set { dataList.Add(value); }
        }

        public IOMonitorDataCollection(string path)
        {
            // Defaults are set before the file check, so a missing file still gives usable colors,
            // empty item lists and a null XTermRevList.
            Color00 = Color.White;
            Color01 = Color.LightGreen;
            Color10 = Color.LightPink;
            Color11 = Color.White;
            XTermRevList = null;

            if (File.Exists(path))
            {
                cIni ini = new cIni(path);
                ReadList(ini, SECTION_INPUT, inputAllList, false);
                ReadList(ini, SECTION_OUTPUT, outputAllList, false);
                ReadList(ini, SECTION_INPUT_ANALOG, inputAnalogAllList, false);
                // Only the analog output section reads the extra 0/1 key sets.
                ReadList(ini, SECTION_OUTPUT_ANALOG, outputAnalogAllList, true);

                // Each current default is passed in as the fallback, so a missing or malformed
                // ColorNN key leaves that color unchanged.
                Color00 = ReadColor(ini, "Color00", Color00);
                Color01 = ReadColor(ini, "Color01", Color01);
                Color10 = ReadColor(ini, "Color10", Color10);
                Color11 = ReadColor(ini, "Color11", Color11);

                string rev = ini.GetIniString(SECTION_INPUT, KEY_X_REV);
                // An absent or empty key leaves XTermRevList null; a present one yields a list
                // even if no entry parses. Example: "3, x,5" gives [3, 5], since entries are
                // trimmed and non-integers skipped.
                if (!string.IsNullOrEmpty(rev))
                {
                    XTermRevList = new List<int>();
                    foreach (string s in rev.Split(','))
                    {
                        int n;
                        if (int.TryParse(s.Trim(), out n))
                        {
                            XTermRevList.Add(n);
                        }
                    }
                }
            }

            // 初期状態は全項目を表示
            InputCount = inputAllList.Count;
            OutputCount = outputAllList.Count;
            InputAnalogCount = inputAnalogAllList.Count;
            OutputAnalogCount = outputAnalogAllList.Count;
            // The order of these calls sets the initial layout; with 2 inputs and 3 outputs, the
            // outputs fill display positions 2 to 4.
            dataList.AddRange(inputAllList);
            dataList.AddRange(outputAllList);
            dataList.AddRange(inputAnalogAllList);
            dataList.AddRange(outputAnalogAllList);
        }

        private static void ReadList(cIni ini, string section, List<IOMonitorData> list, bool analogOutput)
        {
            // With Count at 0, the section adds no items; otherwise each index 0..count-1 yields
            // exactly one item, even when its other keys are missing.
            int count = ini.GetIniInt(section, KEY_COUNT, 0);
            for (int i = 0; i < count; i++)
            {
                IOMonitorData data = new IOMonitorData();
                int id;
                // An ID that does not parse as an integer falls back to the item's index, so a
                // missing ID4 gives ID 4. Explicit IDs can then collide with fallback ones, and
                // FindById returns the first match in file order.
                if (!int.TryParse(ini.GetIniString(section, string.Format(KEY_ID, i)), out id))
                {
                    id = i;
                }
                data.ID = id;
                data.DisplayName = ini.GetIniString(section, string.Format(KEY_NAME, i));
                data.FunctionCode = ini.GetIniString(section, string.Format(KEY_FUNC, i));
                data.ReferenceBitPositon = ini.GetIniInt(section, string.Format(KEY_BIT, i), 0);
                data.NomalFunctionCode = ini.GetIniString(section, string.Format(KEY_NORMAL, i));
                data.NormalReferenceBitPosition = ini.GetIniInt(section, string.Format(KEY_NORMAL_BIT, i), 0);
                data.DisplayFunction = ini.GetIniString(section, string.Format(KEY_DISP_FUNC, i));
                data.FunctionNo = ini.GetIniString(section, string.Format(KEY_FUNC_NO, i));
                data.DisplayUnit = ini.GetIniString(section, string.Format(KEY_UNIT, i));
                data.FormatType = ini.GetIniString(section, string.Format(KEY_TYPE, i));
                if (analogOutput)
                {
                    // アナログ出力は NomalFunctionCode の値で 0 組と 1 組を切り替える
                    data.DisplayUnit0 = ini.GetIniString(section, string.Format("Unit0_{0}", i));
                    data.FunctionCode0 = ini.GetIniString(section, string.Format("Func0_{0}", i));
                    data.ReferenceBitPositon0 = ini.GetIniInt(section, string.Format("Bit0_{0}", i), 0);
                    data.FormatType0 = ini.GetIniString(section, string.Format("Type0_{0}", i));
                    data.DisplayUnit1 = ini.GetIniString(section, string.Format("Unit1_{0}", i));
                    data.FunctionCode1 = ini.GetIniString(section, string.Format("Func1_{0}", i));
                    data.ReferenceBitPositon1 = ini.GetIniInt(section, string.Format("Bit1_{0}", i), 0);
                    data.FormatType1 = ini.GetIniString(section, string.Format("Type1_{0}", i));
                    // An empty Func0_i copies the base Func/Unit/Bit/Type into set 0, and an empty
                    // Func1_i then copies set 0 into set 1, so with only base keys both sets equal
                    // the base. Only the function code decides: a Unit0_i without a Func0_i is
                    // overwritten.
                    if (data.FunctionCode0 == string.Empty)
                    {
                        data.DisplayUnit0 = data.DisplayUnit;
                        data.FunctionCode0 = data.FunctionCode;
                        data.ReferenceBitPositon0 = data.ReferenceBitPositon;
                        data.FormatType0 = data.FormatType;
                    }
                    // This check must follow the set 0 fallback, or set 1 would copy a set 0 that
                    // is still empty.
                    if (data.FunctionCode1 == string.Empty)
                    {
                        data.DisplayUnit1 = data.DisplayUnit0;
                        data.FunctionCode1 = data.FunctionCode0;
                        data.ReferenceBitPositon1 = data.ReferenceBitPositon0;
                        data.FormatType1 = data.FormatType0;
                    }
                }
                list.Add(data);
            }
        }

        /// <summary>
        /// Expects "R,G,B" with each part from 0 to 255, and alpha is fixed at 255; "255,0,0" gives
        /// opaque red. Fewer than three parts, a non-number or a value over 255 throws inside the
        /// try and returns defaultColor, and any parts after the third are ignored.
        /// </summary>
        private static Color ReadColor(cIni ini, string key, Color defaultColor)
        {
            try
            {
                string text = ini.GetIniString(SECTION_COLOR, key);
                if (string.IsNullOrEmpty(text))
                {
                    return defaultColor;
                }
                string[] rgb = text.Split(',');
                return Color.FromArgb(255, byte.Parse(rgb[0].Trim()), byte.Parse(rgb[1].Trim()), byte.Parse(rgb[2].Trim()));
            }
            catch
            {
                return defaultColor;
            }
        }

        /// <summary>
        /// Searches in list order and returns the first item with that ID, or null when none has
        /// it.
        /// </summary>
        private static IOMonitorData FindById(List<IOMonitorData> list, int id)
        {
            foreach (IOMonitorData data in list)
            {
                if (data.ID == id)
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>表示中リストを空にする（件数は変えない）</summary>
        public void RefreshDataList()
        {
            // Replacing the list drops Count to 0, while InputCount, OutputCount and the analog
            // counts keep their values for the rebuild.
            dataList = new List<IOMonitorData>();
        }

        /// <summary>
        /// Searches the full per-type list, so an item is found even when it is not in the display
        /// list.
        /// </summary>
        public IOMonitorData GetInputData(int id) { return FindById(inputAllList, id); }
        public IOMonitorData GetOutputData(int id) { return FindById(outputAllList, id); }
        public IOMonitorData GetInputAnalogData(int id) { return FindById(inputAnalogAllList, id); }
        public IOMonitorData GetOutputAnalogData(int id) { return FindById(outputAnalogAllList, id); }

        /// <summary>
        /// The internal lists themselves are returned, so a caller's changes alter what the lookups
        /// see.
        /// </summary>
        public List<IOMonitorData> GetAllInputList() { return inputAllList; }
        public List<IOMonitorData> GetAllOutputList() { return outputAllList; }
        public List<IOMonitorData> GetAllInputAnalogList() { return inputAnalogAllList; }
        public List<IOMonitorData> GetAllOutputAnalogList() { return outputAnalogAllList; }

        public void Dispose()
        {
            if (gDisposed)
            {
                return;
            }
            // The lists are emptied in place rather than replaced, so afterwards lookups return
            // null and lists already obtained from GetAll*List are empty too.
            dataList.Clear();
            inputAllList.Clear();
            outputAllList.Clear();
            inputAnalogAllList.Clear();
            outputAnalogAllList.Clear();
            gDisposed = true;
            GC.SuppressFinalize(this);
        }
    }
}
