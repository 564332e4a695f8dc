/*
 * Answers model, region, voltage and capacity questions from XLoader.ini and from each model's
 * capacity files. XLoader.ini is read once through LoaderKisyuIni and held in s_ini; capacity
 * files are parsed into CapaTable objects cached by path. Most lookups start from a list index, go
 * through EnabledModels to a LoaderKisyu, then through ModelRegionPosition to the capacity file
 * for the region group, so list, region, voltage and capacity indexes must be resolved in that
 * order. SetLangSelectIndex stores the chosen group and drops both caches, so later calls read the
 * files again. Native-style wrappers copy the same results into caller buffers as cp932 text, and
 * two UI helpers pause and resume control drawing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ALRIRIO.Class;
using RegionInfo = ALRIRIO.Class.RegionInfo;
using ALRIRIO.FormSource.ConnectionForm;

namespace ALRIRIO
{
    /// <summary>
    /// ローダーライブラリ API.
    /// The model, region, voltage and capacity conversions are worked out here from XLoader.ini
    /// (LoaderKisyuIni) and the model's capacity files; the link and drive members hand on to the
    /// drive communication library (stubs/: SimulatedDrives).
    /// Index names: "list index" = position among the models enabled for the selected region
    /// (GetModelList); "kisyu index" = position in XLoader.ini [KISYUINF]; "region index" =
    /// position of the region group in XLoader.ini [Region].
    /// </summary>
    public static partial class API
    {
        /// <summary>Loader 内部インデックス（地域・機種・電圧・容量）</summary>
        public struct LoaderInternalIndex
        {
            public int RegionIndex;
            public int ModelIndex;
            public int VoltageIndex;
            public int CapacityIndex;

            public LoaderInternalIndex(int regionIndex, int modelIndex, int voltageIndex, int capacityIndex)
            {
                RegionIndex = regionIndex;
                ModelIndex = modelIndex;
                VoltageIndex = voltageIndex;
                CapacityIndex = capacityIndex;
            }
        }

        /// <summary>Returned by Loader_Func_File_Search_Get when no definition file is found.</summary>
        public const int LOADER_ERR_FILE_NOT_FOUND = 13;
        /// <summary>
        /// Status codes shared by both halves of the partial class; 0 means success throughout.
        /// </summary>
        private const int LOADER_OK = 0;
        private const int LOADER_ERR = -1;

        /// <summary>
        /// A relative name; XLoaderIniPath joins it to Application.StartupPath, so the ini is
        /// always looked up beside the executable.
        /// </summary>
        private const string INI_XLOADER_PATH = "XLoader.ini";
        private const string INI_SEC_REGION = "Region";
        private const string INI_KEY_REG_ACTIVE = "Select";
        private const string INI_SEC_INVTYPE = "InverterType";
        /// <summary>
        /// Filled with the kisyu index. For example, index 7 gives the key DefineFile7.
        /// </summary>
        private const string INI_KEY_DEFINE_FILE = "DefineFile{0}";
        /// <summary>Extension of the function-code definition files (WrapFuncCodeCollection).</summary>
        private const string DEFINE_FILE_EXT = ".def";

        /// <summary>
        /// Guards s_ini and s_capaCache. s_regionIndex is read and written outside it.
        /// </summary>
        private static readonly object s_lock = new object();
        /// <summary>
        /// Null until first use, and again after SetLangSelectIndex drops it; Ini then builds a new
        /// LoaderKisyuIni.
        /// </summary>
        private static LoaderKisyuIni s_ini;
        /// <summary>
        /// -1 means no group has been chosen in this process yet, so RegionIndex falls back to the
        /// ini's stored selection.
        /// </summary>
        private static int s_regionIndex = -1;

        #region model data
        private static LoaderKisyuIni Ini
        {
            get
            {
                // Creation happens under the lock so that concurrent first calls share one
                // LoaderKisyuIni.
                lock (s_lock)
                {
                    if (s_ini == null)
                    {
                        s_ini = new LoaderKisyuIni();
                    }
                    return s_ini;
                }
            }
        }

        private static string XLoaderIniPath
        {
            get { return Path.Combine(Application.StartupPath, INI_XLOADER_PATH); }
        }

        /// <summary>Selected region group (index into GetInstallRegionList).</summary>
        private static int RegionIndex
        {
            get
            {
                // The value is read from the ini once and then kept, so it survives the s_ini
                // reset done by SetLangSelectIndex.
                if (s_regionIndex < 0)
                {
                    s_regionIndex = Ini.NowRegion;
                }
                return s_regionIndex;
            }
        }

        /// <summary>Enabled models in list order.</summary>
        private static List<LoaderKisyu> EnabledModels()
        {
            // Rebuilt on each call. A model's position in this list is the "list index" taken by
            // ModelByListIndex, ToKisyuApply and the list functions.
            List<LoaderKisyu> list = new List<LoaderKisyu>();
            foreach (LoaderKisyu ky in Ini.KisyuList)
            {
                if (ky.KisyuEnable)
                {
                    list.Add(ky);
                }
            }
            return list;
        }

        private static LoaderKisyu ModelByListIndex(int listIndex)
        {
            List<LoaderKisyu> list = EnabledModels();
            // Throws instead of returning null. The native-style wrappers catch this and answer
            // LOADER_ERR; the public conversions let it propagate.
            if (listIndex < 0 || listIndex >= list.Count)
            {
                throw new ArgumentOutOfRangeException("listIndex");
            }
            return list[listIndex];
        }

        /// <summary>Region codes (RegionInnerIndex) of a region group.</summary>
        private static List<int> RegionCodesOfGroup(int regionIndex)
        {
            List<int> codes = new List<int>();
            foreach (RegionInfo ri in Ini.RegionList)
            {
                if (ri.RegionListIndex == regionIndex)
                {
                    codes.Add(ri.RegionInnerIndex);
                }
            }
            return codes;
        }

        /// <summary>Position in the model's region list (and capacity files) for a region group.</summary>
        private static int ModelRegionPosition(LoaderKisyu ky, int regionIndex)
        {
            // Returns the first position whose region code belongs to the group. For example,
            // group codes {3, 4} and model codes [1, 4] give position 1.
            List<int> codes = RegionCodesOfGroup(regionIndex);
            for (int i = 0; i < ky.RegionInfo.Count; i++)
            {
                if (codes.Contains(ky.RegionInfo[i].RegionIndex))
                {
                    return i;
                }
            }
            // a model with one region list serves every group
            return ky.RegionInfo.Count == 1 ? 0 : -1;
        }

        /// <summary>Finds a model data file: the temp MODELS folder first, then beside the exe.</summary>
        private static string ModelFilePath(LoaderKisyu ky, string fileName)
        {
            // An empty or null name means the model has no such file, and the answer is "".
            if (string.IsNullOrEmpty(fileName))
            {
                return "";
            }
            // The temp folder is searched first, so a file there shadows the copy under MODELS. A
            // null KisyuDir searches the base folder itself.
            string[] bases = { Common.getTmpDirPath(), Path.Combine(Application.StartupPath, "MODELS") };
            foreach (string b in bases)
            {
                string p = Path.Combine(Path.Combine(b, ky.KisyuDir ?? ""), fileName);
                if (File.Exists(p))
                {
                    return p;
                }
            }
            return "";
        }

        /// <summary>
        /// One capacity of a voltage: Name for display, Code matched by ToCapacityIndex, and Value
        /// in kW returned by ToCapacityValue.
        /// </summary>
        private class CapaItem
        {
            public string Name;
            public ushort Code;
            public double Value;
        }

        /// <summary>
        /// One voltage: Code is matched by ToVoltageIndex. DefaultCapa is taken from the file as is
        /// and only clamped in Loader_Func_Default_INV.
        /// </summary>
        private class VoltItem
        {
            public string Name;
            public ushort Code;
            public int DefaultCapa;
            public List<CapaItem> Capa = new List<CapaItem>();
        }

        /// <summary>
        /// DefaultVolt is taken from the file unchecked; Loader_Func_Default_INV replaces an
        /// out-of-range value with 0.
        /// </summary>
        private class CapaTable
        {
            public List<VoltItem> Volt = new List<VoltItem>();
            public int DefaultVolt;
        }

        /// <summary>
        /// Keyed by full file path. It is cleared only by SetLangSelectIndex, so edits to a
        /// capacity file are not seen until then.
        /// </summary>
        private static readonly Dictionary<string, CapaTable> s_capaCache = new Dictionary<string, CapaTable>();

        /// <summary>Voltage and capacity lists of a model in a region group (its capacity file).</summary>
        private static CapaTable GetCapaTable(LoaderKisyu ky, int regionIndex)
        {
            CapaTable table = new CapaTable();
            int pos = ModelRegionPosition(ky, regionIndex);
            // With no region position or no file name, an empty table is returned and not cached.
            // Voltage lookups on it then throw.
            if (pos < 0 || ky.CapaFileName == null || pos >= ky.CapaFileName.Length)
            {
                return table;
            }
            string path = ModelFilePath(ky, ky.CapaFileName[pos]);
            if (path.Length == 0)
            {
                return table;
            }
            // The cache is checked under the lock, but parsing runs outside it. Two threads may
            // both parse the same file; the later store wins.
            lock (s_lock)
            {
                CapaTable cached;
                if (s_capaCache.TryGetValue(path, out cached))
                {
                    return cached;
                }
            }
            CIniReadCustom ini = new CIniReadCustom(path);
            // Layout read here: [Voltage] Count, Default, Name{v}, Code{v}, plus one [Capacity{v}]
            // section per voltage with Count, Default, Name{c}, Code{c}, Value{c}. For example,
            // Count=2 reads Name0 and Name1.
            int vcount = ini.GetIniInt("Voltage", "Count", 0);
            table.DefaultVolt = ini.GetIniInt("Voltage", "Default", 0);
            for (int v = 0; v < vcount; v++)
            {
                VoltItem vi = new VoltItem();
                vi.Name = ini.GetIniString("Voltage", "Name" + v, "");
                vi.Code = (ushort)ini.GetIniInt("Voltage", "Code" + v, 0);
                string sec = "Capacity" + v;
                vi.DefaultCapa = ini.GetIniInt(sec, "Default", 0);
                int ccount = ini.GetIniInt(sec, "Count", 0);
                for (int c = 0; c < ccount; c++)
                {
                    CapaItem ci = new CapaItem();
                    ci.Name = ini.GetIniString(sec, "Name" + c, "");
                    ci.Code = (ushort)ini.GetIniInt(sec, "Code" + c, 0);
                    double d;
                    // Invariant culture makes "0.75" read as 0.75 under any locale. Text that does
                    // not parse gives 0.0.
                    ci.Value = double.TryParse(ini.GetIniString(sec, "Value" + c, "0"), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0.0;
                    vi.Capa.Add(ci);
                }
                table.Volt.Add(vi);
            }
            lock (s_lock)
            {
                s_capaCache[path] = table;
            }
            return table;
        }

        private static VoltItem GetVolt(int voltIndex, int regionIndex, int listIndex)
        {
            // Each step throws on a bad index: the list index in ModelByListIndex, then the
            // voltage index here.
            CapaTable t = GetCapaTable(ModelByListIndex(listIndex), regionIndex);
            if (voltIndex < 0 || voltIndex >= t.Volt.Count)
            {
                throw new ArgumentOutOfRangeException("voltIndex");
            }
            return t.Volt[voltIndex];
        }

        private static CapaItem GetCapa(int capaIndex, int regionIndex, int listIndex, int voltIndex)
        {
            VoltItem v = GetVolt(voltIndex, regionIndex, listIndex);
            if (capaIndex < 0 || capaIndex >= v.Capa.Count)
            {
                throw new ArgumentOutOfRangeException("capaIndex");
            }
            return v.Capa[capaIndex];
        }

        /// <summary>Writes text as NUL-terminated cp932 bytes into a native buffer of size bytes.</summary>
        private static unsafe void WriteAnsi(byte* dst, int size, string text)
        {
            // A null buffer or a size of zero or less writes nothing.
            if (dst == null || size <= 0)
            {
                return;
            }
            byte[] bytes = Encoding.GetEncoding(932).GetBytes(text ?? "");
            // One byte is kept for the terminator. With size 32, a 40-byte text copies 31 bytes;
            // "ABC" copies 3 bytes, and the loop below zeroes the remaining 29.
            int n = Math.Min(bytes.Length, size - 1);
            for (int i = 0; i < n; i++)
            {
                dst[i] = bytes[i];
            }
            for (int i = n; i < size; i++)
            {
                dst[i] = 0;
            }
        }
        #endregion

        #region region / model lists
        /// <summary>
        /// 受入先リージョンの一覧（XLoader.ini [Region] RegionSpec{n}）
        /// </summary>
        public static string[] GetInstallRegionList()
        {
            // Consecutive entries of the same group are joined with commas. For example, groups
            // 0:"A", 1:"B", 1:"C" give ["A", "B,C"]. A result position equals the group index only
            // while groups appear in order from 0 without gaps.
            List<string> list = new List<string>();
            int last = -1;
            foreach (RegionInfo ri in Ini.RegionList)
            {
                if (ri.RegionListIndex != last)
                {
                    list.Add(ri.RegionName);
                    last = ri.RegionListIndex;
                }
                else
                {
                    list[list.Count - 1] = list[list.Count - 1] + "," + ri.RegionName;
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// 選択されたリージョンを設定する（RegionSpecText は GetInstallRegionList の 1 項目）。
        /// The choice is kept in XLoader.ini [Region] Select, which the model list reads.
        /// </summary>
        public static void SetLangSelectIndex(string regionSpecText)
        {
            string[] list = GetInstallRegionList();
            // Needs an exact match with an entry of GetInstallRegionList; unknown text changes
            // nothing.
            int index = Array.IndexOf(list, regionSpecText);
            if (index < 0)
            {
                return;
            }
            // Compared with the selection stored in the ini, not with s_regionIndex. A failed ini
            // write is swallowed, and the choice then lives only in s_regionIndex for this
            // process.
            if (index != Ini.NowRegion)
            {
                try
                {
                    new CIniReadCustom(XLoaderIniPath).SetIniString(INI_SEC_REGION, INI_KEY_REG_ACTIVE, index.ToString(CultureInfo.InvariantCulture));
                }
                catch
                {
                }
                // Dropping both caches makes the next Ini access read XLoader.ini again and reload
                // the capacity files.
                lock (s_lock)
                {
                    s_ini = null;
                    s_capaCache.Clear();
                }
            }
            // Set even when the stored selection already matches, so RegionIndex follows the
            // latest call.
            s_regionIndex = index;
        }

        /// <summary>
        /// 選択リージョンで使用可能な機種名の一覧
        /// </summary>
        public static string[] GetModelList()
        {
            // Positions in this array are list indexes.
            List<string> names = new List<string>();
            foreach (LoaderKisyu ky in EnabledModels())
            {
                names.Add(ky.KisyuName);
            }
            return names.ToArray();
        }

        /// <summary>
        /// カスタマイズシートを作成できる機種名の一覧
        /// </summary>
        public static string[] GetCustomizableModelList()
        {
            List<string> names = new List<string>();
            List<LoaderKisyu> list = EnabledModels();
            for (int i = 0; i < list.Count; i++)
            {
                // Models that cannot be customised are skipped, so positions in this result are
                // not list indexes.
                if (Common.IsCustomSheetKisyu((ushort)list[i].KisyuIndex))
                {
                    names.Add(list[i].KisyuName);
                }
            }
            return names.ToArray();
        }

        /// <summary>
        /// 機種一覧インデックス → 機種インデックス（XLoader.ini [KISYUINF]）。
        /// An index outside the list gives LDR_KISYUENUM_MAX (no such model).
        /// </summary>
        public static ushort ToKisyuApply(int listIndex)
        {
            List<LoaderKisyu> list = EnabledModels();
            if (listIndex < 0 || listIndex >= list.Count)
            {
                // Common.LDR_KISYUENUM_MAX marks "no model" for any index outside the enabled
                // list, negative ones included.
                return (ushort)Common.LDR_KISYUENUM_MAX;
            }
            return (ushort)list[listIndex].KisyuIndex;
        }

        /// <summary>
        /// 機種インデックス → 機種一覧インデックス（使用できない機種は -1）
        /// </summary>
        public static int ToModelIndex(int kisyuIndex)
        {
            foreach (LoaderKisyu ky in Ini.KisyuList)
            {
                if (ky.KisyuIndex == kisyuIndex)
                {
                    // A disabled model gives -1. An enabled one gives its stored KisyuEnableIndex,
                    // not a position counted here.
                    return ky.KisyuEnable ? ky.KisyuEnableIndex : -1;
                }
            }
            return -1;
        }

        /// <summary>
        /// 地域コード（機種コード u96 の地域）→ 地域インデックス（見つからなければ -1）
        /// </summary>
        public static int ToRegionIndex(int regionCode)
        {
            // The first ini entry with this code gives the group; a code that no entry has gives
            // -1.
            foreach (RegionInfo ri in Ini.RegionList)
            {
                if (ri.RegionInnerIndex == regionCode)
                {
                    return ri.RegionListIndex;
                }
            }
            return -1;
        }

        /// <summary>地域名</summary>
        public static string ToRegionString(int regionIndex, int listIndex)
        {
            // An invalid list index throws before any region lookup is made.
            LoaderKisyu ky = ModelByListIndex(listIndex);
            int pos = ModelRegionPosition(ky, regionIndex);
            // The model's own name for the region is preferred. Otherwise the first ini name of
            // the group is used, and a group unknown to the ini throws.
            if (pos >= 0 && pos < ky.RegionInfo.Count)
            {
                return ky.RegionInfo[pos].RegionName;
            }
            foreach (RegionInfo ri in Ini.RegionList)
            {
                if (ri.RegionListIndex == regionIndex)
                {
                    return ri.RegionName;
                }
            }
            throw new ArgumentOutOfRangeException("regionIndex");
        }

        /// <summary>電圧の一覧</summary>
        public static string[] GetVoltageList(int regionIndex, int listIndex)
        {
            List<string> names = new List<string>();
            CapaTable t = GetCapaTable(ModelByListIndex(listIndex), regionIndex);
            foreach (VoltItem v in t.Volt)
            {
                names.Add(v.Name);
            }
            return names.ToArray();
        }

        /// <summary>電圧コード（u96 下位 4 ビット）→ 電圧インデックス。Throws when the model has no such voltage.</summary>
        public static int ToVoltageIndex(ushort voltageCode, int regionIndex, int listIndex)
        {
            // Throws instead of returning -1, unlike ToModelIndex and ToRegionIndex.
            CapaTable t = GetCapaTable(ModelByListIndex(listIndex), regionIndex);
            for (int i = 0; i < t.Volt.Count; i++)
            {
                if (t.Volt[i].Code == voltageCode)
                {
                    return i;
                }
            }
            throw new ArgumentOutOfRangeException("voltageCode");
        }

        /// <summary>電圧インデックス → 電圧コード（フォーマット17 の電圧）</summary>
        public static ushort ToFormat17Voltage(int voltIndex, int regionIndex, int listIndex)
        {
            return GetVolt(voltIndex, regionIndex, listIndex).Code;
        }

        public static string ToVoltageString(int voltIndex, int regionIndex, int listIndex)
        {
            return GetVolt(voltIndex, regionIndex, listIndex).Name;
        }

        /// <summary>容量コード（u98）→ 容量インデックス。Throws when the voltage has no such capacity.</summary>
        public static int ToCapacityIndex(ushort capacityCode, int regionIndex, int listIndex, int voltIndex)
        {
            VoltItem v = GetVolt(voltIndex, regionIndex, listIndex);
            for (int i = 0; i < v.Capa.Count; i++)
            {
                if (v.Capa[i].Code == capacityCode)
                {
                    return i;
                }
            }
            throw new ArgumentOutOfRangeException("capacityCode");
        }

        /// <summary>容量インデックス → 容量 [kW]</summary>
        public static double ToCapacityValue(int capaIndex, int regionIndex, int listIndex, int voltIndex)
        {
            return GetCapa(capaIndex, regionIndex, listIndex, voltIndex).Value;
        }

        public static string ToCapacityString(int capaIndex, int regionIndex, int listIndex, int voltIndex)
        {
            // A negative index passes this test and reaches GetCapa, which throws.
            if (capaIndex >= GetVolt(voltIndex, regionIndex, listIndex).Capa.Count)
            {
                return "";      // past the last capacity: callers loop until the empty name
            }
            return GetCapa(capaIndex, regionIndex, listIndex, voltIndex).Name;
        }

        /// <summary>容量コード（u98）of a capacity index</summary>
        public static ushort ToCapacityCode(int capaIndex, int regionIndex, int listIndex, int voltIndex)
        {
            return GetCapa(capaIndex, regionIndex, listIndex, voltIndex).Code;
        }

        /// <summary>
        /// 機種・世代コードからオプション機能コードを取得する（XLoader.ini KisyuInf{n}_OptionalFunc）
        /// </summary>
        public static string GetOptionalFuncCodeType(int kisyuCode, int generation)
        {
            // The first model matching both codes supplies the value. A missing or null
            // OptionalFunc gives "".
            foreach (LoaderKisyu ky in Ini.KisyuList)
            {
                if (ky.KisyuCode == kisyuCode && ky.Generation == generation)
                {
                    return ky.OptionalFunc ?? "";
                }
            }
            return "";
        }

        /// <summary>機種・世代コードから機種ID機能コードを取得する（XLoader.ini KISYUID_FUNCCODE{kisyu}{gen}）</summary>
        public static string GetKisyuIdFuncCode(int kisyuCode, int generation)
        {
            foreach (LoaderKisyu ky in Ini.KisyuList)
            {
                if (ky.KisyuCode == kisyuCode && ky.Generation == generation)
                {
                    return ky.KisyuIdFunc ?? "";
                }
            }
            return "";
        }

        /// <summary>
        /// 機種コード・世代・オプション・機種ID から機種インデックスを求める（無い時は LDR_KISYUENUM_MAX）。
        /// An entry with optional values or id values must also match them.
        /// </summary>
        public static ushort ConvertInverterKisyuCodeToApply(ushort kisyuCode, ushort generation, ushort optional, ushort kisyuId)
        {
            // Among entries with matching model and generation codes, the first one whose optional
            // and id rules both pass wins. If none pass, the first code match is used. With no
            // code match at all, the answer is LDR_KISYUENUM_MAX.
            int firstMatch = -1;
            foreach (LoaderKisyu ky in Ini.KisyuList)
            {
                if (ky.KisyuCode != kisyuCode || ky.Generation != generation)
                {
                    continue;
                }
                if (firstMatch < 0)
                {
                    firstMatch = ky.KisyuIndex;
                }
                bool optOk = true;
                // A blank OptionalValue accepts any option. Otherwise one comma-separated number
                // must equal optional; for example, "1, 3" accepts 3 but not 2.
                if (!string.IsNullOrWhiteSpace(ky.OptionalValue))
                {
                    optOk = false;
                    foreach (string s in ky.OptionalValue.Split(','))
                    {
                        int v;
                        if (int.TryParse(s.Trim(), out v) && v == optional)
                        {
                            optOk = true;
                        }
                    }
                }
                // No id values accepts any id. Otherwise the masked id must be listed; for
                // example, id 0x1234 with mask 0x00FF looks up 0x34.
                bool idOk = ky.KisyuIdValue == null || ky.KisyuIdValue.Length == 0
                    || Array.IndexOf(ky.KisyuIdValue, (ushort)(kisyuId & ky.KisyuIdMask)) >= 0;
                if (optOk && idOk)
                {
                    return (ushort)ky.KisyuIndex;
                }
            }
            return firstMatch >= 0 ? (ushort)firstMatch : (ushort)Common.LDR_KISYUENUM_MAX;
        }

        /// <summary>機種インデックスの機種名（無い時は ""）</summary>
        public static string GetKisyuName(int kisyuIndex)
        {
            // Searches all models, enabled or not; an unknown index gives "".
            foreach (LoaderKisyu ky in Ini.KisyuList)
            {
                if (ky.KisyuIndex == kisyuIndex)
                {
                    return ky.KisyuName;
                }
            }
            return "";
        }

        /// <summary>機種インデックス → 機種コード・世代コード</summary>
        public static bool GetKisyuCodes(int kisyuIndex, out byte kisyuCode, out byte generation)
        {
            foreach (LoaderKisyu ky in Ini.KisyuList)
            {
                if (ky.KisyuIndex == kisyuIndex)
                {
                    // Codes are narrowed to byte for the caller.
                    kisyuCode = (byte)ky.KisyuCode;
                    generation = (byte)ky.Generation;
                    return true;
                }
            }
            kisyuCode = 0;
            generation = 0;
            return false;
        }

        /// <summary>Region code (u96 region) of the selected region group for a model.</summary>
        public static int GetRegionCode(int kisyuIndex)
        {
            foreach (LoaderKisyu ky in Ini.KisyuList)
            {
                if (ky.KisyuIndex == kisyuIndex)
                {
                    // Uses the selected region group. A model without a matching position falls
                    // through to the group's first code below.
                    int pos = ModelRegionPosition(ky, RegionIndex);
                    if (pos >= 0 && pos < ky.RegionInfo.Count)
                    {
                        return ky.RegionInfo[pos].RegionIndex;
                    }
                }
            }
            // Gives the group's first region code, or 0 when the ini lists no region for the
            // group.
            List<int> codes = RegionCodesOfGroup(RegionIndex);
            return codes.Count > 0 ? codes[0] : 0;
        }

        /// <summary>Voltage code of a capacity code for a model in the selected region (first voltage
        /// that has the capacity; 0 when none).</summary>
        public static int GetVoltageCodeOfCapacity(int kisyuIndex, ushort capacityCode)
        {
            foreach (LoaderKisyu ky in Ini.KisyuList)
            {
                if (ky.KisyuIndex != kisyuIndex)
                {
                    continue;
                }
                // Voltages are scanned in file order, and the first one listing the capacity code
                // wins.
                CapaTable t = GetCapaTable(ky, RegionIndex);
                foreach (VoltItem v in t.Volt)
                {
                    foreach (CapaItem c in v.Capa)
                    {
                        if (c.Code == capacityCode)
                        {
                            return v.Code;
                        }
                    }
                }
                // An unknown capacity gives the first voltage's code; 0 comes only from an empty
                // table or an unknown model.
                return t.Volt.Count > 0 ? t.Volt[0].Code : 0;
            }
            return 0;
        }
        #endregion

        #region native-style list functions (cp932 text into the caller's buffer)
        /// <summary>機種名一覧（カンマ区切り）</summary>
        public static unsafe int Loader_Func_KisyuString_Get(int size, byte* buffer)
        {
            // No exception handling is needed, since reading the model list takes no index. A list
            // longer than the buffer is cut silently.
            WriteAnsi(buffer, size, string.Join(",", GetModelList()));
            return LOADER_OK;
        }

        /// <summary>機種の地域一覧（カンマ区切り）</summary>
        public static unsafe int Loader_Func_LangString_Get(int listIndex, int size, char* buffer)
        {
            // Any exception, such as a bad list index, leaves an empty string in the buffer and
            // returns LOADER_ERR. The char* is written as bytes, so size counts bytes.
            try
            {
                // Lists every region of the model, not only those of the selected group.
                LoaderKisyu ky = ModelByListIndex(listIndex);
                List<string> names = new List<string>();
                foreach (RegionList rl in ky.RegionInfo)
                {
                    names.Add(rl.RegionName);
                }
                WriteAnsi((byte*)buffer, size, string.Join(",", names.ToArray()));
                return LOADER_OK;
            }
            catch
            {
                WriteAnsi((byte*)buffer, size, "");
                return LOADER_ERR;
            }
        }

        /// <summary>電圧一覧（カンマ区切り）</summary>
        public static unsafe int Loader_Func_VoltStringList_Get(int regionIndex, int listIndex, int size, char* buffer)
        {
            try
            {
                // A missing capacity file gives an empty list and LOADER_OK, because only a bad
                // list index throws here.
                WriteAnsi((byte*)buffer, size, string.Join(",", GetVoltageList(regionIndex, listIndex)));
                return LOADER_OK;
            }
            catch
            {
                WriteAnsi((byte*)buffer, size, "");
                return LOADER_ERR;
            }
        }

        /// <summary>容量一覧（カンマ区切り）</summary>
        public static unsafe int Loader_Func_CapaStringList_Get(int regionIndex, int listIndex, int voltIndex, int size, char* buffer)
        {
            try
            {
                List<string> names = new List<string>();
                // A bad list index or voltage index throws into the catch below.
                foreach (CapaItem c in GetVolt(voltIndex, regionIndex, listIndex).Capa)
                {
                    names.Add(c.Name);
                }
                WriteAnsi((byte*)buffer, size, string.Join(",", names.ToArray()));
                return LOADER_OK;
            }
            catch
            {
                WriteAnsi((byte*)buffer, size, "");
                return LOADER_ERR;
            }
        }

        /// <summary>
        /// 機種の初期選択（地域の位置、電圧インデックス、容量インデックス）。0 = ok.
        /// </summary>
        public static unsafe int Loader_Func_Default_INV(int listIndex, int* region, int* voltage, int* capacity)
        {
            try
            {
                // The selected region group is used, not a parameter. *region receives the
                // position in the model's own region list, not the group index.
                LoaderKisyu ky = ModelByListIndex(listIndex);
                int pos = ModelRegionPosition(ky, RegionIndex);
                CapaTable t = GetCapaTable(ky, RegionIndex);
                if (pos < 0 || t.Volt.Count == 0)
                {
                    return LOADER_ERR;
                }
                // Out-of-range defaults fall back to 0. For example, Default=5 with 3 voltages
                // selects voltage 0, and the same applies to the capacity.
                int v = (t.DefaultVolt >= 0 && t.DefaultVolt < t.Volt.Count) ? t.DefaultVolt : 0;
                int c = t.Volt[v].DefaultCapa;
                if (c < 0 || c >= t.Volt[v].Capa.Count)
                {
                    c = 0;
                }
                if (region != null)
                {
                    *region = pos;
                }
                if (voltage != null)
                {
                    *voltage = v;
                }
                if (capacity != null)
                {
                    *capacity = c;
                }
                return LOADER_OK;
            }
            catch
            {
                return LOADER_ERR;
            }
        }

        /// <summary>
        /// 機能コード定義ファイルの検索: the model's definition file (XLoader.ini [InverterType]
        /// DefineFile{n} is the base name; the newest matching file in the model folder wins).
        /// Returns 0, or LOADER_ERR_FILE_NOT_FOUND (13).
        /// </summary>
        public static unsafe int Loader_Func_File_Search_Get(int listIndex, char* buffer, int size)
        {
            // "" from FindDefinitionFile covers an unknown model, no ini entry and no matching
            // file alike.
            string path = FindDefinitionFile(listIndex);
            if (path.Length == 0)
            {
                WriteAnsi((byte*)buffer, size, "");
                return LOADER_ERR_FILE_NOT_FOUND;
            }
            WriteAnsi((byte*)buffer, size, path);
            return LOADER_OK;
        }

        /// <summary>Path of the model's function-code definition file ("" when none).</summary>
        public static string FindDefinitionFile(int listIndex)
        {
            LoaderKisyu ky;
            try
            {
                // A bad list index is turned into "" instead of an exception.
                ky = ModelByListIndex(listIndex);
            }
            catch
            {
                return "";
            }
            return FindDefinitionFileOfKisyu(ky.KisyuIndex);
        }

        /// <summary>Path of the definition file of a model given by its kisyu index ("" when none).</summary>
        public static string FindDefinitionFileOfKisyu(int kisyuIndex)
        {
            LoaderKisyu ky = null;
            // The loop does not stop, so if several entries share the index, the last one is used.
            foreach (LoaderKisyu k in Ini.KisyuList)
            {
                if (k.KisyuIndex == kisyuIndex)
                {
                    ky = k;
                }
            }
            if (ky == null)
            {
                return "";
            }
            // XLoader.ini is read directly on each call, not through the cached LoaderKisyuIni.
            string baseName = new CIniReadCustom(XLoaderIniPath).GetIniString(INI_SEC_INVTYPE, string.Format(INI_KEY_DEFINE_FILE, ky.KisyuIndex), "");
            if (baseName.Length == 0)
            {
                return "";
            }
            string[] bases = { Common.getTmpDirPath(), Path.Combine(Application.StartupPath, "MODELS") };
            foreach (string b in bases)
            {
                string dir = Path.Combine(b, ky.KisyuDir ?? "");
                // A missing model folder is skipped. The temp folder is searched first, and the
                // first folder with any match decides.
                if (!Directory.Exists(dir))
                {
                    continue;
                }
                List<string> found = new List<string>();
                // Subfolders are searched too. A file matches when its name starts with the base
                // name, ignoring case.
                foreach (string f in Directory.GetFiles(dir, "*" + DEFINE_FILE_EXT, SearchOption.AllDirectories))
                {
                    if (Path.GetFileName(f).StartsWith(baseName, StringComparison.OrdinalIgnoreCase))
                    {
                        found.Add(f);
                    }
                }
                if (found.Count > 0)
                {
                    // The last name in case-insensitive ordinal order wins. For example,
                    // "X_0200.def" beats "X_0100.def".
                    found.Sort(StringComparer.OrdinalIgnoreCase);
                    return found[found.Count - 1];
                }
            }
            return "";
        }
        #endregion

        #region UI
        /// <summary>描画の一時停止（TreeView / ListView は BeginUpdate、その他は SuspendLayout）</summary>
        public static void SuspendUpdate(Control control)
        {
            // A null control is ignored, and so is the matching ResumeUpdate call.
            if (control == null)
            {
                return;
            }
            TreeView tv = control as TreeView;
            ListView lv = control as ListView;
            if (tv != null)
            {
                tv.BeginUpdate();
            }
            else if (lv != null)
            {
                lv.BeginUpdate();
            }
            // SuspendLayout runs for every control, including TreeView and ListView. Each call
            // must be paired with one ResumeUpdate.
            control.SuspendLayout();
        }

        /// <summary>描画の再開</summary>
        public static void ResumeUpdate(Control control)
        {
            if (control == null)
            {
                return;
            }
            // Steps run in the reverse order of SuspendUpdate: layout resumes before EndUpdate.
            control.ResumeLayout();
            TreeView tv = control as TreeView;
            ListView lv = control as ListView;
            if (tv != null)
            {
                tv.EndUpdate();
            }
            else if (lv != null)
            {
                lv.EndUpdate();
            }
            // Passing true repaints child controls as well, so anything changed while drawing was
            // paused is shown.
            control.Invalidate(true);
        }
        #endregion
    }
}
