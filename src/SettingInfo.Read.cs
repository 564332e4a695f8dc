/*
 * Loads the trace configuration. Model entries and the region list come from the loader INI, then
 * each model's analog, digital, real-time and trace-back data come from that model's trace INI.
 * readInvInfo must run first: it sets m_invInfo and m_nNumofKisyuInf, which every per-model reader
 * loops over and indexes directly. Each per-model reader fills one array slot per model and also
 * links its result into that model's m_kisyuInfo. Readers that take a native-style path get it as
 * a temporary ANSI string, which is freed as soon as the call returns.
 */
using MileLia.XLoader.DM_x;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// 設定情報(XLoader.ini と機種のトレース用 INI)の読み込み
/// </summary>
public partial class SettingInfo
{
    private const string KisyuCountKey = "NumofKisyuInf";
    private const string AnalogCountKey = "NumofAnalog";
    private const string DigitalSection = "DIGITALINF";
    private const string DigitalBlockCountKey = "NumofBlock";
    private const string DigitalBlockKey = "Block";
    private const byte INVALID_INV_TYPE_VALUE = 0xFF;

    private static string LoaderIniPath
    {
        get { return Path.Combine(Utility.GetApplicationDirectoryPath(), XLoaderIni_UTF); }
    }

    /// <summary>
    /// Missing or unparsable text gives def, so an absent count key reads as 0 items.
    /// </summary>
    private static int ParseInt(string s, int def)
    {
        int v;
        return int.TryParse(s, out v) ? v : def;
    }

    /// <summary>
    /// 機種のトレース用 INI のパス: 一時フォルダの MODELS\&lt;機種フォルダ&gt;\&lt;機種ファイル名&gt;_Trace.ini、
    /// 無ければ 言語別の機種 INI、最後にアプリケーションフォルダ。
    /// </summary>
    public static string GetKisyuTraceIniPath(InvInfo inv)
    {
        // A missing model or model info gives an empty path.
        if (inv == null || inv.m_kisyuInfo == null)
        {
            return "";
        }
        string file = inv.m_kisyuInfo.szFileName ?? "";
        // The base name is the text before the first dot, so "a.b.ini" gives "a".
        string baseName = file.Split('.')[0];
        string dir = Path.Combine(Path.Combine(Path.GetTempPath(), "MODELS"), inv.m_KisyuDir ?? "");
        List<string> cands = new List<string>();
        cands.Add(Path.Combine(dir, baseName + "_Trace.ini"));
        cands.Add(Path.Combine(dir, baseName + "_" + System.Globalization.CultureInfo.CurrentUICulture.Name + ".ini"));
        cands.Add(Path.Combine(dir, baseName + "_en-US.ini"));
        cands.Add(Path.Combine(dir, baseName + "_ja-JP.ini"));
        cands.Add(Path.Combine(dir, file));
        cands.Add(Path.Combine(Utility.GetApplicationDirectoryPath(), file));
        // Candidates are tried in order after ResolvePath, and the first existing file wins. If
        // none exists, the first candidate is returned without ResolvePath.
        foreach (string c in cands)
        {
            string p = ALRIRIO.CIniReadCustom.ResolvePath(c);
            if (File.Exists(p))
            {
                return p;
            }
        }
        return cands[0];
    }

    /// <summary>
    /// The ANSI copy is freed as soon as f returns, so f must not keep the pointer.
    /// </summary>
    private static unsafe T WithAnsi<T>(string s, Func<IntPtr, T> f)
    {
        IntPtr p = Marshal.StringToHGlobalAnsi(s ?? "");
        try { return f(p); }
        finally { Marshal.FreeHGlobal(p); }
    }

    /// <summary>
    /// XLoader.ini から機種情報とリージョン一覧を読み込む
    /// </summary>
    public unsafe void readInvInfo()
    {
        string ini = LoaderIniPath;
        // The count key decides how many InvInfo entries are built. A missing key gives an empty
        // model list.
        int n = ParseInt(Utility.ReadStringFromIniFile(ini, InvInfo.Section, KisyuCountKey), 0);
        List<InvInfo> list = new List<InvInfo>();
        for (int i = 0; i < n; i++)
        {
            // A fresh local is used for each pass, and its address is valid only during the
            // constructor call.
            int idx = i;
            list.Add(new InvInfo(&idx));
        }
        m_invInfo = list.ToArray();
        m_nNumofKisyuInf = m_invInfo.Length;

        int nRegion = ParseInt(Utility.ReadStringFromIniFile(ini, RegionSection, RegionCountKey), 0);
        List<string> regions = new List<string>();
        for (int i = 0; i < nRegion; i++)
        {
            string spec = Utility.ReadStringFromIniFile(ini, RegionSection, RegionSpecKey + i.ToString());
            string code = Utility.ReadStringFromIniFile(ini, RegionSection, RegionCodeKey + i.ToString());
            // Each region entry is the spec and the code joined by RegionListSeparater.
            regions.Add(spec + RegionListSeparater + code);
        }
        m_InvRegionList = regions.ToArray();
    }

    public void Copy_InvInfo(InvInfo[] inOrgArray)
    {
        if (inOrgArray == null)
        {
            m_invInfo = null;
            return;
        }
        // Each element is copied with InvInfo.CreateCopy. A null input clears the list.
        m_invInfo = new InvInfo[inOrgArray.Length];
        for (int i = 0; i < inOrgArray.Length; i++)
        {
            m_invInfo[i] = InvInfo.CreateCopy(inOrgArray[i]);
        }
    }

    /// <summary>
    /// アナログ信号源情報の読み込み(TBM は TBMANALOGUEINF)
    /// </summary>
    public unsafe void readAnalogSourceInfo(TraceMode mode)
    {
        m_stAnalogueInf = new ANALOGUEINF[m_nNumofKisyuInf];
        for (int i = 0; i < m_nNumofKisyuInf; i++)
        {
            ANALOGUEINF analog = new ANALOGUEINF();
            m_stAnalogueInf[i] = analog;
            InvInfo inv = m_invInfo[i];
            string path = GetKisyuTraceIniPath(inv);
            // TBM reads its own analog section. In every mode the count is clamped to
            // MAX_ANALOG_ITEM.
            string section = (mode == TraceMode.TBM) ? TBMAnalogSection : AnalogSection;
            int count = ParseInt(Utility.ReadStringFromIniFile(path, section, AnalogCountKey), 0);
            if (count > ANALOGUEINF.MAX_ANALOG_ITEM)
            {
                count = ANALOGUEINF.MAX_ANALOG_ITEM;
            }
            // nNumofItem is reset here, then read back after setAnalogSourceInfo as the model's
            // registered analog count.
            analog.nNumofItem = 0;
            IntPtr pPath = Marshal.StringToHGlobalAnsi(path ?? "");
            try { setAnalogSourceInfo(analog, (sbyte*)pPath, &count, mode); }
            finally { Marshal.FreeHGlobal(pPath); }
            inv.m_IniRegistAnalogCount = analog.nNumofItem;
            inv.m_kisyuInfo.pstAnalogInf = analog;
        }
    }

    /// <summary>
    /// ディジタル信号源情報の読み込み
    /// [DIGITALINF] NumofBlock, Block&lt;b&gt;_Name, Block&lt;b&gt;_NumofItem,
    /// Block&lt;b&gt;_Item&lt;i&gt;_{Name,FncKind,FncNo,FileNo,BitPosi}
    /// </summary>
    public void readDigitalSourceInfo(TraceMode mode)
    {
        m_stDigitalInf = new DIGITALINF[m_nNumofKisyuInf];
        for (int k = 0; k < m_nNumofKisyuInf; k++)
        {
            DIGITALINF dig = new DIGITALINF();
            m_stDigitalInf[k] = dig;
            InvInfo inv = m_invInfo[k];
            string path = GetKisyuTraceIniPath(inv);
            int nBlock = ParseInt(Utility.ReadStringFromIniFile(path, DigitalSection, DigitalBlockCountKey), 0);
            // Block and item counts are capped at MAX_DIGITAL_MAXID and MAX_DIGITAL_ITEMS before
            // astDigitalBlock and astDigitaItem are indexed.
            nBlock = Math.Min(nBlock, DIGITALINF.MAX_DIGITAL_MAXID);
            dig.nNumofBlock = nBlock;
            for (int b = 0; b < nBlock; b++)
            {
                DIGITALBLOCK blk = dig.astDigitalBlock[b];
                // Keys are built from the block and item numbers. Block 1, item 2 reads keys such
                // as "Block1_Item2_Name".
                string pre = DigitalBlockKey + b.ToString() + "_";
                blk.szBlockName = Utility.ReadStringFromIniFile(path, DigitalSection, pre + "Name");
                int nItem = Math.Min(ParseInt(Utility.ReadStringFromIniFile(path, DigitalSection, pre + "NumofItem"), 0), DIGITALBLOCK.MAX_DIGITAL_ITEMS);
                blk.nNumofItem = nItem;
                for (int i = 0; i < nItem; i++)
                {
                    DIGITALITEM it = blk.astDigitaItem[i];
                    string ip = pre + "Item" + i.ToString() + "_";
                    it.byIndex = (byte)i;
                    it.szName = Utility.ReadStringFromIniFile(path, DigitalSection, ip + "Name");
                    // FncKind may be a letter group or a number. GetAnalogAddress turns either
                    // form into the group byte.
                    it.byFuncCodeKind = (byte)GetAnalogAddress(Utility.ReadStringFromIniFile(path, DigitalSection, ip + "FncKind"));
                    it.byFuncCodeNo = (byte)ParseInt(Utility.ReadStringFromIniFile(path, DigitalSection, ip + "FncNo"), 0);
                    it.byFileNo = (byte)ParseInt(Utility.ReadStringFromIniFile(path, DigitalSection, ip + "FileNo"), 0);
                    it.byBitPosi = (byte)ParseInt(Utility.ReadStringFromIniFile(path, DigitalSection, ip + "BitPosi"), 0);
                }
            }
            inv.m_kisyuInfo.pstDigitalInf = dig;
        }
    }

    /// <summary>
    /// トレース機種固有情報の読み込み。RTM/HIM では実時間と履歴の両方を、TBM ではトレースバックのものを読む。
    /// </summary>
    public unsafe void readRealTimeTraceInfo(TraceMode mode)
    {
        m_stRealTimeInf = new REALTIMEINF[m_nNumofKisyuInf];
        m_stHistricalInf = new REALTIMEINF[m_nNumofKisyuInf];
        for (int i = 0; i < m_nNumofKisyuInf; i++)
        {
            InvInfo inv = m_invInfo[i];
            string path = GetKisyuTraceIniPath(inv);
            REALTIMEINF rt = new REALTIMEINF();
            REALTIMEINF hi = new REALTIMEINF();
            // In TBM mode both tables read TBM data. Otherwise the first table gets RTM data and
            // the second HIM data. Only the first table is linked into m_kisyuInfo.
            WithAnsi(path, p =>
            {
                if (mode == TraceMode.TBM)
                {
                    setRealTimeTraceInfo(rt, (sbyte*)p, TraceMode.TBM);
                    setRealTimeTraceInfo(hi, (sbyte*)p, TraceMode.TBM);
                }
                else
                {
                    setRealTimeTraceInfo(rt, (sbyte*)p, TraceMode.RTM);
                    setRealTimeTraceInfo(hi, (sbyte*)p, TraceMode.HIM);
                }
                return 0;
            });
            // A missing ROM table becomes three empty arrays, so users can read its lengths
            // without null checks.
            if (rt.nRomNo == null) { rt.nRomNo = new int[0]; rt.nUSB_SamplingIndex = new int[0]; rt.nRS485_SamplingIndex = new int[0]; }
            if (hi.nRomNo == null) { hi.nRomNo = new int[0]; hi.nUSB_SamplingIndex = new int[0]; hi.nRS485_SamplingIndex = new int[0]; }
            m_stRealTimeInf[i] = rt;
            m_stHistricalInf[i] = hi;
            inv.m_kisyuInfo.pstRealtimeInf = rt;
        }
    }

    /// <summary>
    /// トレース機能用の最大取得数(登録済みの最初の機種のもの)
    /// </summary>
    public void ReadTraceInfo(TraceMode mode)
    {
        REALTIMEINF[] src = m_stRealTimeInf;
        if (src == null || m_invInfo == null)
        {
            return;
        }
        // Takes the limits from the first model that has data and m_Registed set. If no model
        // qualifies, m_stTraceInf is left unchanged.
        for (int i = 0; i < src.Length && i < m_invInfo.Length; i++)
        {
            if (src[i] == null || !m_invInfo[i].m_Registed)
            {
                continue;
            }
            m_stTraceInf.nNumOfMaxData = src[i].nNumOfRealMaxData;
            m_stTraceInf.nNumOfMaxPreTrgData = src[i].nNumOfRealMaxPreTrigData;
            break;
        }
    }

    /// <summary>
    /// トレースバックのバンク情報の読み込み
    /// </summary>
    public unsafe void readTraceBackBankSetting()
    {
        m_stTraceBackBankInfo = new TRACE_BACK_BANK_INFO[m_nNumofKisyuInf];
        for (int i = 0; i < m_nNumofKisyuInf; i++)
        {
            TRACE_BACK_BANK_INFO info = new TRACE_BACK_BANK_INFO();
            string path = GetKisyuTraceIniPath(m_invInfo[i]);
            // setTraceBackBankInfo fills info from the INI while the temporary path string exists.
            WithAnsi(path, p => { setTraceBackBankInfo(info, (sbyte*)p); return 0; });
            m_stTraceBackBankInfo[i] = info;
            m_invInfo[i].m_kisyuInfo.pstTraceBackBankInfo = info;
        }
    }

    /// <summary>
    /// 機能コードの種別文字("F", "E", "K", "M"...)をグループ番号(アドレス上位バイト)にする。数字ならその値。
    /// </summary>
    public int GetAnalogAddress(string kind)
    {
        if (string.IsNullOrEmpty(kind))
        {
            return 0;
        }
        // Numeric text is used directly as the group number, so "3" gives 3.
        kind = kind.Trim();
        int v;
        if (int.TryParse(kind, out v))
        {
            return v;
        }
        byte high = 0;
        // A letter kind gets "00" appended, so "F" becomes "F00", and its high address byte is
        // returned. Unknown kinds give 0.
        return PrdParaFuncCode.GetAddressH(kind + "00", ref high) ? high : 0;
    }

    /// <summary>
    /// 取り込んだカスタマイズ信号の機種が、指定の機種と同じか(取り込み無しなら true)
    /// </summary>
    public bool isMatchCstmzRtmWaveKisyu(byte byKisyuCode, byte byGenerationCode)
    {
        // With no imported custom signals, any model matches. Otherwise only the model code is
        // compared.
        if (!isImportCstmzRtmWaveInfo())
        {
            return true;
        }
        return m_byCstmzKisyuCode == byKisyuCode;
    }

    /// <summary>
    /// 現在のアナログ信号源情報(機種毎)
    /// </summary>
    public List<ANALOGUEINF> getCurrentAnalogSource()
    {
        // Returns a new list on every call, empty before analog data has been read. The list holds
        // the same stored objects.
        return m_stAnalogueInf == null ? new List<ANALOGUEINF>() : new List<ANALOGUEINF>(m_stAnalogueInf);
    }
}
