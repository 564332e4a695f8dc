/*
 * Loads the region, voltage-pattern and inverter-model definitions from XLoader.ini in the
 * application's startup folder. It also marks each model as accepted or not, using values under
 * the application's registry key in HKEY_LOCAL_MACHINE. All the work happens in the LoaderKisyuIni
 * constructor, which fills three lists in order: RegionList (one RegionInfo per region name across
 * all RegionSpec lines), VSpecInfo (sixteen VoltSpecInfo entries), and KisyuList (one LoaderKisyu
 * per KisyuInf index). NowRegion is read first, and it selects which registry value decides each
 * model's KisyuEnable. Accepted models get consecutive KisyuEnableIndex values, and all others get
 * -1.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml;
using static ALRIRIO.Class.CINIread;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace ALRIRIO.Class
{
    /// <summary>
    /// One entry of a model's own region list: the name comes from RegionSpec{model}_{slot} and the
    /// index from RegionCode{model}_{slot} in [InverterType]. The LoaderKisyuIni field also called
    /// RegionList holds RegionInfo objects, not this type.
    /// </summary>
    internal class RegionList
    {
        public string RegionName;
        public int RegionIndex;
    }
    /// <summary>
    /// Volt Pattern に定義されている Phase と Volt
    /// </summary>
    internal class VoltSpecInfo
    {
        public int Phase;
        public int Voltage;

        /// <summary>
        /// A VoltPattern key that is blank, has fewer than two fields or does not parse leaves
        /// these zero defaults, so the loader stores 0/0 for all those cases.
        /// </summary>
        public VoltSpecInfo()
        {
            Phase = 0;
            Voltage = 0;
        }
    }

    /// <summary>
    /// Region 情報をインバータコードごとに Region No と Voltage Code を格納する
    /// </summary>
    internal class RegionInfo
    {
        public string RegionName;
        /// <summary>
        /// Index of the RegionSpec{n} line the name came from, so every name split from one line
        /// shares the same value.
        /// </summary>
        public int RegionListIndex;
        /// <summary>
        /// Code taken from RegionCode{n} at the same position as the name; when that list is
        /// shorter, its first code is reused, and -1 is stored if the code does not parse.
        /// </summary>
        public int RegionInnerIndex;
    }


    /// <summary>
    /// KISYU INF
    /// loader.ini -> LoaderKisyu   (1つ分)
    /// </summary>
    internal class LoaderKisyu
    {
        public int NowSelectedRegion;	// レジスタから取ってきた受入先リージョン
        public int KisyuIndex;			// loader.ini から読み出す時のひとつひとつの添字
        public int KisyuEnableIndex;	// KisyuIndex のうち受入定義がされているものの添え字
        public bool KisyuEnable;		// 受入定義 ( 値の前半(受入先リージョンに対して ) )
        public List<bool> RegionEnableList = new List<bool>();      // 自分を受け入れるリージョンの一覧
        public ushort KisyuCode;		// インバータ種類
        public ushort Generation;		// 世代  サンプル：""
        public string KisyuIdFunc;		// インバータ IDコードに対するファンクションコード
        public ushort KisyuIdMask;		// インバータ IDコード計算　マスク
        public ushort[] KisyuIdValue;	// インバータ IDコード計算　からなりあがるあるかないかのチェックに使うもの。

        public string OptionalFunc;
        public string OptionalValue;
        public ushort FuncCodeView;		// インバータ種類の表示（パラメーター表示）
        public ushort TraceReal;		// インバータ種類毎の機能使用可不可詳細。
        public ushort TraceHistorical;  // インバータ種類毎の機能使用可不可詳細。
        public ushort TraceBack;		// インバータ種類毎の機能使用可不可詳細。
        public ushort TrialRun;			// インバータ種類毎の機能使用可不可詳細。
        public ushort Schedule;			// インバータ種類毎の機能使用可不可詳細。
        public ushort DriveMonitor;		// インバータ種類毎の機能使用可不可詳細。
        public ushort CustomLogic;		// インバータ種類毎の機能使用可不可詳細。
        public ushort TPEnable;			// インバータ種類毎の機能使用可不可詳細。
        public int UnitChange;			// 単位変換が可能か。
        public ushort InvType;			// 世代ごとに、インバータ種類の定義。TYpe0 , あるいは、Type1で定義可能。
        public ushort InitItemSel;		// 表示があってもなくてもすべてをapply可能にする。
        public ushort TraceMaxSet;		// トレース画面
        public ushort RWFuncCodeMax;    // RS-485 で使用
        public string IniFileName;		// ファイル名設定
        /// <summary>
        /// Holds at most MAX_CAPA_LIST entries, and filling stops at the first blank RegionSpec
        /// slot.
        /// </summary>
        public List<RegionList> RegionInfo;

        public string KisyuName;		// インバータ名 サンプル：""
        public string KisyuDir;			// インバータ ディレクトリ
        /// <summary>
        /// Always has MAX_CAPA_LIST slots, one per CapaFile{model}_{slot} key.
        /// </summary>
        public string[] CapaFileName;	// ＣＡＰＡファイル名  サンプル：DATA.DAT"
        public string AlarmXmlFile;		// アラーム 詳細情報 Xml ファイル名称
        public string KisyuModel;       // Display 用の文字列
        /// <summary>
        /// Read with the default "-1", which it keeps when the key is absent.
        /// </summary>
        public string UnitType; // Invertor 識別文字コードの３文字目
        public string AddInvName;       // Invertor名
    }


    internal class LoaderKisyuIni
    {
        #region ini file set.
        /// <summary>
        /// Bounds both the capacity-file slots and the per-model region list read from
        /// [InverterType].
        /// </summary>
        private const int MAX_CAPA_LIST = 6;

        private const string INI_XLOADER_PATH = "XLoader.ini";


        /// <summary>
        /// Per-model keys in this section are built as "KisyuInf{index}_{name}", for example
        /// KisyuInf3_KisyuCode.
        /// </summary>
        private const string INI_SEC_KISYU = "KISYUINF";
        private const string INI_KISYU_COUNT = "NumofKisyuInf";
        /// <summary>
        /// Unlike the other keys, this prefix is followed by the model code and generation in hex
        /// with no separator: code 26 and generation 1 give "KISYUID_FUNCCODE1A1".
        /// </summary>
        private const string INI_KISYU_ID_FUNC = "KISYUID_FUNCCODE";
        private const string INI_KISYU_BASEKEY = "KisyuInf";
        private const string INI_KISYU_CODE = "KisyuCode";
        private const string INI_KISYU_SEDAI = "GenerationCode";
        private const string INI_KISYU_IDCODE = "KisyuIdCode";
        private const string INI_KISYU_IDMASK = "KisyuIdMask";
        private const string INI_KISYU_FUNCCODE = "FuncCodeEnable";
        private const string INI_KISYU_TRACE_R = "RealEnable";
        private const string INI_KISYU_TRACE_H = "HistEnable";
        private const string INI_KISYU_TRACE_B = "TraceBackEnable";
        private const string INI_KISYU_TEST_RUN = "TrialRunEnable";
        private const string INI_KISYU_SCHEDULE = "ScheduleEnable";
        private const string INI_KISYU_DRV_MONI = "DriveEnable";
        private const string INI_KISYU_CUSLOG = "CustomizableEnable";
        private const string INI_KISYU_USB_TP = "TpWriteData";
        private const string INI_KISYU_UNIT_CHG = "RangeChgEnable";
        private const string INI_KISYU_INI_FILE = "FileName";
        private const string INI_KISYU_ALARM_FILE = "AlarmFileName";
        private const string INI_KISYU_OPT_FUNC = "OptionalFunc";
        private const string INI_KISYU_OPT_CODE = "OptionalCode";
        private const string INI_KISYU_INV_TYPE = "InvType";
        private const string INI_KISYU_INIT_SEL = "InitItemConceals";
        private const string INI_KISYU_BUFF_MAX = "MaxSet";
        private const string INI_KISYU_RTU_MAXSET = "RWFuncCodeMax";
        private const string INI_KISYU_RENAME = "DisplayModel";
        private const string INI_KISYU_REHARD = "ExchangeUnitType";
        private const string INI_KISYU_ADDNAME = "AddInvName";


        private const string INI_SEC_INVTYPE = "InverterType";			// KisyuName,KisyuDir,CapaData のセット
        private const string INI_INV_COUNT = "NumOfInverter";
        private const string INI_INV_NAME = "Inverter";
        private const string INI_INV_DIR = "InverterDir";
        private const string INI_CAPA_FILEKEY = "CapaFile";
        private const string INI_REG_LISTNAME = "RegionSpec";
        private const string INI_REG_INIT_IDX = "RegionCode";
        private const string INI_SEC_REGION = "Region";
        private const string INI_KEY_REG_ACTIVE = "Select";
        private const string INI_KEY_REGCNT = "NumOfRegion";
        private const string INI_KEY_REG_SPEC = "RegionSpec";
        private const string INI_KEY_REG_CODE = "RegionCode";
        private const string INI_SEC_VOLTAGE = "Voltage";
        private const string INI_KEY_SPEC_VOLT = "VoltPattern";

        private const string REG_APP_MAIN = @"SOFTWARE\Brilanix Electric\FRENIC Loader4";
        /// <summary>
        /// Opened under HKEY_LOCAL_MACHINE; its values are named Inverter{region}_{model index},
        /// and any non-zero value means the model is accepted in that region.
        /// </summary>
        private const string REG_APP_REGION = @"SOFTWARE\Brilanix Electric\FRENIC Loader4\EnableInverter";
        #endregion
        /// <summary>
        /// Taken from NumofKisyuInf and used as the loop bound, so a completed constructor leaves
        /// KisyuList with exactly this many entries.
        /// </summary>
        public int TotalKisyuCount;

        /// <summary>
        /// Read from [Region] Select in XLoader.ini, not from the registry; it becomes 0 when the
        /// key is missing or not a number.
        /// </summary>
        public int NowRegion;           // レジスタに登録されている現在のリージョン

        public readonly List<LoaderKisyu> KisyuList;

        /// <summary>
        /// Flattened across all RegionSpec lines, so its position does not match the line index;
        /// RegionListIndex records the line.
        /// </summary>
        public readonly List<RegionInfo> RegionList;        // Region 情報コレクション
        public readonly List<VoltSpecInfo> VSpecInfo;       // レギュレーション情報格納

        /// <summary>
        /// The steps run in a fixed order because NowRegion must be known before the model loop
        /// uses it to pick each registry value. Every ini value is read through the single cIni
        /// instance created below.
        /// </summary>
        public LoaderKisyuIni()
        {
            string keyname;
            string[] sp = null;
            string readStr;
            int readCnt;

			// XLoader.ini を開く
            cIni ini = new cIni(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));

            /// REGION 定義を読み出し
            #region REGION fanction

            // レジスタに登録されている現在のリージョンを取り出す
            try
            {
                // The empty default makes int.Parse throw, and the catch then turns a missing key
                // into region 0.
                NowRegion = int.Parse(ini.GetIniString(INI_SEC_REGION, INI_KEY_REG_ACTIVE, ""));
            }
            catch
            {
                NowRegion = 0;
            }

            RegionList = new List<RegionInfo>();
            {
                int rgcount;
                int gindex;

                // A count of 0 skips the region loop and leaves RegionList empty.
                rgcount = ini.GetIniInt(INI_SEC_REGION, INI_KEY_REGCNT, 0);
                for (readCnt = 0; readCnt < rgcount; readCnt++)
                {
                    // "RegionSpec0"
                    keyname = string.Format("{0}{1}", INI_KEY_REG_SPEC, readCnt);
                    readStr = ini.GetIniString(INI_SEC_REGION, keyname, "");

                    // "RegionSpec0" = "VXXXX,VXXXX,VXXXX"
                    sp = readStr.Split(',');

                    // "RegionCode0" = "1,4,8"
                    keyname = string.Format("{0}{1}", INI_KEY_REG_CODE, readCnt);
                    string[] rgVpat = ini.GetIniString(INI_SEC_REGION, keyname, "").Split(',');

                    // The number of names decides how many entries are added, so extra codes in
                    // RegionCode{n} are ignored.
                    gindex = sp.Length;

                    // 受入先リージョンごとのループ
                    for (int cntx = 0; cntx < gindex; cntx++)
                    {
                        RegionInfo sc = new RegionInfo();
                        // リージョン名を格納
                        sc.RegionName = sp[cntx];

                        // どの受入リージョンかを格納。
                        sc.RegionListIndex = readCnt;

                        try
                        {
                            // リージョンに対する Volt 定義コードを格納する。
                            if (cntx >= rgVpat.Length)
                            {
                                sc.RegionInnerIndex = int.Parse(rgVpat[0]);
                            }
                            else
                            {
                                sc.RegionInnerIndex = int.Parse(rgVpat[cntx]);
                            }
                        }
                        catch
                        {
                            sc.RegionInnerIndex = -1;
                        }
                        RegionList.Add(sc);
                    }
                }
            }
            #endregion

            // １６種の Volt 定義読み出し。
            #region VoltPattern

            VSpecInfo = new List<VoltSpecInfo>();

            // Pattern numbers 0 to 15 are read, and an entry is added even for a missing key, so
            // an entry's position in VSpecInfo equals its pattern number.
            for (int readcn = 0; readcn < 16; readcn++)
            {
                keyname = string.Format("{0}{1}", INI_KEY_SPEC_VOLT, readcn);
                string[] spWk;
                VoltSpecInfo vsp = new VoltSpecInfo();
                // 文字コードを読み出す
                readStr = ini.GetIniString(INI_SEC_VOLTAGE, keyname, "");
                if (!string.IsNullOrWhiteSpace(readStr))
                {
                    spWk = readStr.Split(',');
                    // The value is "phase,voltage"; for example "3,400" gives Phase 3 and Voltage
                    // 400, and any fields after the second are ignored.
                    if (spWk.Length >= 2)
                    {
                        try
                        {
                            vsp.Phase = int.Parse(spWk[0]);
                            vsp.Voltage = int.Parse(spWk[1]);
                        }
                        catch
                        {
                            vsp.Phase = 0;
                            vsp.Voltage = 0;
                        }
                    }
                }
                VSpecInfo.Add(vsp);
            }

            #endregion


            /// インバータコード定義を読み出し
            #region KISYUINF
            KisyuList = new List<LoaderKisyu>();

			/// NumofKisyuInf for repeat process.
            TotalKisyuCount = ini.GetIniInt(INI_SEC_KISYU, INI_KISYU_COUNT, 0);            // definition count.

            // Counts the accepted models seen so far and supplies their KisyuEnableIndex.
            int runcnt = 0;
            for (int cnt = 0; cnt < TotalKisyuCount; cnt++)
            {
                LoaderKisyu ky = new LoaderKisyu();

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_CODE);
                // The integer is cast to ushort without a range check, so 65536 is stored as 0.
                ky.KisyuCode = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_SEDAI);
                ky.Generation = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1:X}{2:X}", INI_KISYU_ID_FUNC, ky.KisyuCode, ky.Generation);
                ky.KisyuIdFunc = ini.GetIniString(INI_SEC_KISYU, keyname, "");

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_IDMASK);
                // When the key is absent the mask defaults to 0xffff, which keeps all 16 bits.
                ky.KisyuIdMask = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0xffff);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_IDCODE);
                readStr = ini.GetIniString(INI_SEC_KISYU, keyname, "");
                {
                    // A blank value gives an empty array, because splitting "" would yield one
                    // empty field that int.Parse rejects.
                    if (string.IsNullOrWhiteSpace(readStr))
                    {
                        ky.KisyuIdValue = new ushort[0];
                    }
                    else
                    {
                        sp = readStr.Split(',');
                        ky.KisyuIdValue = new ushort[sp.Length];
                        for (int cx = 0; cx < sp.Length; cx++)
                        {
                            // int.Parse is not guarded here, so a non-numeric field throws out of
                            // the constructor. Values are truncated to 16 bits, so 70000 becomes
                            // 4464.
                            ky.KisyuIdValue[cx] = (ushort)(int.Parse(sp[cx]));
                        }
                    }
                }

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_OPT_FUNC);
                ky.OptionalFunc = ini.GetIniString(INI_SEC_KISYU, keyname, "");

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_OPT_CODE);
                ky.OptionalValue = ini.GetIniString(INI_SEC_KISYU, keyname, "");

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_FUNCCODE);
                ky.FuncCodeView = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_TRACE_R);
                ky.TraceReal = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_TRACE_H);
                ky.TraceHistorical = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_TRACE_B);
                ky.TraceBack = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_TEST_RUN);
                ky.TrialRun = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_SCHEDULE);
                ky.Schedule = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_DRV_MONI);
                ky.DriveMonitor = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_CUSLOG);
                ky.CustomLogic = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_USB_TP);
                ky.TPEnable = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_UNIT_CHG);
                ky.UnitChange = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_INV_TYPE);
                ky.InvType = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_INIT_SEL);
                ky.InitItemSel = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_BUFF_MAX);
                ky.TraceMaxSet = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_RTU_MAXSET);
                ky.RWFuncCodeMax = (ushort)ini.GetIniInt(INI_SEC_KISYU, keyname, 0);

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_RENAME);
                ky.KisyuModel = ini.GetIniString(INI_SEC_KISYU, keyname, "");

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_REHARD);
                // The "-1" default is what UnitType holds when ExchangeUnitType is not defined for
                // this model.
                ky.UnitType = ini.GetIniString(INI_SEC_KISYU, keyname, "-1");

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_ADDNAME);
                ky.AddInvName = ini.GetIniString(INI_SEC_KISYU, keyname, "");


                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_ALARM_FILE);
                ky.AlarmXmlFile = ini.GetIniString(INI_SEC_KISYU, keyname, "");

                keyname = string.Format("{0}{1}_{2}", INI_KISYU_BASEKEY, cnt, INI_KISYU_INI_FILE);
                ky.IniFileName = ini.GetIniString(INI_SEC_KISYU, keyname, "");


                // Name, folder and capacity files come from [InverterType] and are keyed by the
                // same index as the KisyuInf entries.
                keyname = string.Format("{0}{1}", INI_INV_NAME, cnt);
                ky.KisyuName = ini.GetIniString(INI_SEC_INVTYPE, keyname, "");

                keyname = string.Format("{0}{1}", INI_INV_DIR, cnt);
                ky.KisyuDir = ini.GetIniString(INI_SEC_INVTYPE, keyname, "");

                ky.CapaFileName = new string[MAX_CAPA_LIST];
                for (int cx = 0; cx < MAX_CAPA_LIST; cx++)
                {
                    keyname = string.Format("{0}{1}_{2}", INI_CAPA_FILEKEY, cnt, cx);
                    ky.CapaFileName[cx] = ini.GetIniString(INI_SEC_INVTYPE, keyname, "");
                }

                ky.RegionInfo = new List<RegionList>();
                // Slots are read in order and the loop stops at the first blank name, so a slot
                // after a gap is never read.
                for (int cx = 0; cx < MAX_CAPA_LIST; cx++)
                {

                    keyname = string.Format("{0}{1}_{2}", INI_REG_LISTNAME, cnt, cx);
                    readStr = ini.GetIniString(INI_SEC_INVTYPE, keyname, "");
                    if (string.IsNullOrWhiteSpace(readStr))
                    {
                        break;
                    }

                    RegionList rw = new RegionList();

                    rw.RegionName = readStr;

                    keyname = string.Format("{0}{1}_{2}", INI_REG_INIT_IDX, cnt, cx);
                    readStr = ini.GetIniString(INI_SEC_INVTYPE, keyname, "");
                    if (string.IsNullOrWhiteSpace(readStr))
                    {
                        // Only a message is shown and loading continues, so RegionIndex ends up 0
                        // for that slot.
                        MessageBox.Show("check ini file data.");
                    }

                    // When TryParse fails it writes 0, so a non-numeric code also becomes 0.
                    int.TryParse(readStr, out rw.RegionIndex);

                    ky.RegionInfo.Add(rw);
                }

                // レジストリに登録されているリージョン情報を読み、この機種の格納先リージョンに
                // チェックをつける。対応するリージョンがないか、作っておらず、無視する場合には、
                // すべての受入先リージョンの受入れフラグを OFF にする。
                // TRUE を得るということは、受入れあり。
                try
                {
                    // OpenSubKey with one argument opens the key read-only, and it returns null
                    // when the key does not exist.
                    RegistryKey regkey = Registry.LocalMachine.OpenSubKey(REG_APP_REGION);
                    if (regkey != null)
                    {
                        int idx;

                        /// this region
                        idx = NowRegion;
                        ky.NowSelectedRegion = idx;

                        string rv;
                        // Example: NowRegion 2 and model index 5 read the value "Inverter2_5".
                        keyname = string.Format("Inverter{0}_{1}", idx, cnt);
                        // If the value is missing, GetValue returns null and ToString throws; the
                        // catch below then disables the model and shows a message.
                        rv = regkey.GetValue(keyname).ToString();
                        ky.KisyuEnable = int.Parse(rv) != 0;

                        /// other region
                        ky.RegionEnableList.Clear();
                        // Regions 0 to 5 are always read; a missing value throws partway, which
                        // leaves RegionEnableList only partly filled.
                        for (int rx = 0; rx < 6; rx++)
                        {
                            keyname = string.Format("Inverter{0}_{1}", rx, cnt);
                            rv = regkey.GetValue(keyname).ToString();
                            ky.RegionEnableList.Add(int.Parse(rv) != 0);
                        }
                        regkey.Close();
                    }
                    else
                    {
                        // Registory 情報が見れない
                        ky.NowSelectedRegion = 0;
                        // This branch runs once per model, so a missing key shows the message for
                        // every model.
                        ky.KisyuEnable = false;
                        MessageBox.Show("Registry entry error.");
                    }
                }
                catch (Exception ec)
                {
                    // Any failure during the registry read, including a non-numeric value,
                    // disables the model.
                    ky.NowSelectedRegion = 0;
                    ky.KisyuEnable = false;
                    MessageBox.Show("Registry read error." + Environment.NewLine + ec.Message);
                }

                // KisyuIndex is the model's position in the ini file; KisyuEnableIndex counts only
                // accepted models.
                ky.KisyuIndex = cnt;
                // Example: models accepted as yes, no, yes get KisyuEnableIndex 0, -1 and 1.
                if (ky.KisyuEnable)             // この機種は受け入れてもいい
                {
                    ky.KisyuEnableIndex = runcnt;
                    runcnt++;
                }
                else
                {
                    ky.KisyuEnableIndex = -1;
                }

                KisyuList.Add(ky);
            }       // number of work
            #endregion
        }
    }
}
