/*
 * Keeps the RTM_WAVEINF wave settings for one trace mode. It stores them in a per-mode file in the
 * application folder, builds defaults, and refreshes channel details from the model data in the
 * current SettingInfo. readRtmWaveFile loads a file, and checkData replaces anything out of range
 * or belonging to another model by calling initData. FixArrays is the shared repair step:
 * afterwards both channel arrays are full length with non-null entries, names and conversion
 * formulas, and byChKind has one byte per view channel. setAnalogData, setDigitalData and
 * setSampleData look up the model through CurrentSetting and CurrentInv, then change
 * m_stRtmWaveInf in place, so that field must already hold settings.
 */
using MileLia.XLoader.DM_x;
using System;
using System.IO;

/// <summary>
/// 波形情報(RTM_WAVEINF)のファイル保存・読み込みと初期値
/// </summary>
public partial class RtmWaveInfo
{
    /// <summary>設定できるアナログ ch 数</summary>
    public const int ANALOG_CH_INI_MAX = _ANALOG_CH_MAX;
    /// <summary>設定できるディジタル ch 数</summary>
    public const int DIGITAL_CH_INI_MAX = _DIGITAL_CH_MAX;
    /// <summary>表示 ch 数(アナログ+ディジタル)</summary>
    public const int VIEW_CH_MAX = _ANALOG_CH_MAX + _DIGITAL_CH_MAX;

    /// <summary>ファイルを作成する契機(bySaveKind)</summary>
    public enum SAVE_KIND
    {
        /// <summary>トレースデータのみ保存する</summary>
        SAVE_KIND_DATA = 0,
        /// <summary>表示データをクリアする時の保存</summary>
        SAVE_KIND_CLEAR = 1,
    }

    /// <summary>
    /// Each trace mode has its own file. WaveInfoFilePath picks the HIM or TBM name and falls back
    /// to the RTM file for any other mode.
    /// </summary>
    private const string RtmWaveInfoFile = "RtmWaveInfo.dat";
    private const string HimWaveInfoFile = "HimWaveInfo.dat";
    private const string TbmWaveInfoFile = "TbmWaveInfo.dat";

    /// <summary>モード毎の波形情報ファイル(アプリケーションフォルダ)</summary>
    public string WaveInfoFilePath
    {
        get
        {
            string name;
            switch (m_mode)
            {
                case TraceMode.HIM: name = HimWaveInfoFile; break;
                case TraceMode.TBM: name = TbmWaveInfoFile; break;
                default: name = RtmWaveInfoFile; break;
            }
            return Path.Combine(Utility.GetApplicationDirectoryPath(), name);
        }
    }

    /// <summary>
    /// 波形情報ファイルを読む。無い・読めない時 0、読めた時 1。
    /// </summary>
    private int readRtmWaveFile()
    {
        // The result is cast with as, so a null result or an object of another type returns 0 and
        // leaves m_stRtmWaveInf unchanged.
        RTM_WAVEINF inf = LoadFromBinaryFile(WaveInfoFilePath) as RTM_WAVEINF;
        if (inf == null)
        {
            return 0;
        }
        // The loaded object is repaired before it is stored, so the rest of the class never sees a
        // short or null channel array.
        FixArrays(inf);
        this.m_stRtmWaveInf = inf;
        return 1;
    }

    /// <summary>
    /// 波形情報ファイルを保存する
    /// </summary>
    public void saveRtmWaveFile()
    {
        // Exceptions while saving are caught and dropped, so the caller gets no sign that the file
        // was not written.
        try
        {
            SaveToBinaryFile(this.m_stRtmWaveInf, WaveInfoFilePath);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// 古いファイルで欠けている配列・オブジェクトを補う(DataContract では初期化子が走らない)
    /// </summary>
    private static void FixArrays(RTM_WAVEINF inf)
    {
        // An array of the wrong length is rebuilt at full size. Existing entries are kept by index
        // and missing ones are created. For example, if a saved array is one entry short of
        // _ANALOG_CH_MAX, only the last slot gets a new ANALOG_WAVEINF.
        if (inf.astAnalogCh == null || inf.astAnalogCh.Length != _ANALOG_CH_MAX)
        {
            ANALOG_WAVEINF[] a = new ANALOG_WAVEINF[_ANALOG_CH_MAX];
            for (int i = 0; i < a.Length; i++)
            {
                a[i] = (inf.astAnalogCh != null && i < inf.astAnalogCh.Length && inf.astAnalogCh[i] != null) ? inf.astAnalogCh[i] : new ANALOG_WAVEINF();
            }
            inf.astAnalogCh = a;
        }
        if (inf.astDigitalCh == null || inf.astDigitalCh.Length != _DIGITAL_CH_MAX)
        {
            DIGITAL_WAVEINF[] d = new DIGITAL_WAVEINF[_DIGITAL_CH_MAX];
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = (inf.astDigitalCh != null && i < inf.astDigitalCh.Length && inf.astDigitalCh[i] != null) ? inf.astDigitalCh[i] : new DIGITAL_WAVEINF();
            }
            inf.astDigitalCh = d;
        }
        // Entries can still be null when the length was already right, so each one is filled here
        // before conversionFormula is read in the next loop.
        for (int i = 0; i < inf.astAnalogCh.Length; i++)
        {
            if (inf.astAnalogCh[i] == null)
            {
                inf.astAnalogCh[i] = new ANALOG_WAVEINF();
            }
        }
        for (int i = 0; i < inf.astAnalogCh.Length; i++)
        {
            if (inf.astAnalogCh[i].conversionFormula == null)
            {
                inf.astAnalogCh[i].conversionFormula = new ConversionFormula();
            }
        }
        // 名前・単位は未設定の ch でも空文字列
        foreach (ANALOG_WAVEINF a in inf.astAnalogCh)
        {
            if (a.szWaveName == null)
            {
                a.szWaveName = "";
            }
            if (a.szUnitName == null)
            {
                a.szUnitName = "";
            }
            if (a.szInvName == null)
            {
                a.szInvName = "";
            }
        }
        // Digital channels follow the same rule: the name and model strings are never null.
        foreach (DIGITAL_WAVEINF d in inf.astDigitalCh)
        {
            if (d.szWaveName == null)
            {
                d.szWaveName = "";
            }
            if (d.szInvName == null)
            {
                d.szInvName = "";
            }
        }
        // Null digital entries are replaced here too, with a new DIGITAL_WAVEINF.
        for (int i = 0; i < inf.astDigitalCh.Length; i++)
        {
            if (inf.astDigitalCh[i] == null)
            {
                inf.astDigitalCh[i] = new DIGITAL_WAVEINF();
            }
        }
        // byChKind needs one kind byte per view channel. An array of any other length is replaced
        // by zeros, which drops the saved kinds.
        if (inf.byChKind == null || inf.byChKind.Length != VIEW_CH_MAX)
        {
            inf.byChKind = new byte[VIEW_CH_MAX];
        }
    }

    /// <summary>
    /// Returns null when GetCopySetting throws, so callers handle a failed lookup the same way as a
    /// missing model.
    /// </summary>
    private SettingInfo CurrentSetting()
    {
        try { return MainDoc.GetCopySetting(m_mode); }
        catch (Exception) { return null; }
    }

    /// <summary>
    /// Looks up the model by m_InvName. A null SettingInfo gives null.
    /// </summary>
    private InvInfo CurrentInv(SettingInfo s)
    {
        return s == null ? null : s.getInvInfoWithKisyu(m_InvName);
    }

    /// <summary>
    /// 初期値: アナログ 4ch(信号 0〜3)、ディジタル 8ch(ブロック 0 の 0〜7)、サンプリング 1ms、既定の色・位置
    /// </summary>
    private void initData()
    {
        RTM_WAVEINF inf = new RTM_WAVEINF();
        SettingInfo s = CurrentSetting();
        InvInfo inv = CurrentInv(s);
        // When no model is found, the codes are 0 and no source data is used, so both channel
        // counts end up 0.
        byte kisyu = inv != null ? inv.m_kisyuInfo.byIndex : (byte)0;
        byte gen = inv != null ? inv.m_kisyuInfo.byGenerationCode : (byte)0;
        ANALOGUEINF analog = inv != null ? inv.m_kisyuInfo.pstAnalogInf : null;
        DIGITALINF digital = inv != null ? inv.m_kisyuInfo.pstDigitalInf : null;

        // Channel counts are capped at 4 analog and 8 digital. Digital channels come only from
        // block 0, so a block with 12 items gives 8 channels.
        int nA = Math.Min(4, analog != null ? analog.nNumofItem : 0);
        int nD = 0;
        if (digital != null && digital.nNumofBlock > 0)
        {
            nD = Math.Min(8, digital.astDigitalBlock[0].nNumofItem);
        }
        inf.nNumOfAnalogCh = (short)nA;
        inf.nNumOfDigitalCh = (short)nD;
        // Every slot is filled, not only the first nA or nD. Analog slot i points at source item
        // i, digital slot i points at item i of block 0, and all slots start shown.
        for (int i = 0; i < _ANALOG_CH_MAX; i++)
        {
            ANALOG_WAVEINF a = inf.astAnalogCh[i];
            a.byKisyuCode = kisyu;
            a.byGenerationCode = gen;
            a.szInvName = m_InvName;
            a.byItem = (byte)i;
            a.bDispFlg = 1;
            a.fLpf = 0f;
        }
        for (int i = 0; i < _DIGITAL_CH_MAX; i++)
        {
            DIGITAL_WAVEINF d = inf.astDigitalCh[i];
            d.byKisyuCode = kisyu;
            d.byGenerationCode = gen;
            d.szInvName = m_InvName;
            d.byBlock = 0;
            d.byItem = (byte)i;
            d.bDispFlg = 1;
        }
        // The first _ANALOG_CH_MAX view slots get kind 0 and the remaining slots get kind 1.
        for (int i = 0; i < VIEW_CH_MAX; i++)
        {
            inf.byChKind[i] = (byte)(i < _ANALOG_CH_MAX ? 0 : 1);
        }
        inf.nSamplingSettingIndex = 0;
        inf.nSamplingIndex = 3;
        inf.nSamplingTime = 1d;
        inf.nNumOfPreTrig = 0;
        inf.INVModel = m_InvName;
        inf.nTraceMode = (short)m_mode;
        // 自動保存サイズは設定ダイアログの下限(全体 1MB、1 ファイル 2)から
        inf.stAutoTrace.nSaveSizeAll = Math.Max(inf.stAutoTrace.nSaveSizeAll, (short)1);
        // Both sizes keep any larger value that is already set. Only values below the floors are
        // raised.
        inf.stAutoTrace.nSaveSize = Math.Max(inf.stAutoTrace.nSaveSize, (short)2);

        uint[] colors = { 0x0000FF, 0x00A000, 0xFF0000, 0x00A0A0, 0xA000A0, 0x808000, 0x404040, 0x0080FF };
        GRAPH_LINEINF line = inf.stGrpLine;
        for (int i = 0; i < 24; i++)
        {
            line.dwChLineColor[i] = colors[i % colors.Length];
            line.nChLineKind[i] = 0;
            line.nChLineThickness[i] = 1;
        }
        line.dwGridLineColor = 0xC0C0C0;
        line.nGridLineThickness = 1;
        line.dwCurALineColor = 0x0000FF;
        line.nCurALineThickness = 1;
        line.dwCurBLineColor = 0xFF0000;
        line.nCurBLineThickness = 1;
        line.dwGrpBackColor = 0xFFFFFF;
        line.nGridSubAxisLineNum = 1;
        line.dwCurtriggerLineColor = 0x00A000;
        line.nCurtriggerLineThickness = 1;

        GRAPH_POSITIONINF pos = inf.stGrpPos;
        for (int i = 0; i < 24; i++)
        {
            pos.nChYBias[i] = 0;
            pos.nChXBias[i] = 0;
            pos.nChZoom[i] = 1f;
            pos.fChScale[i] = 1;
            // アナログは信号の最大値が 4 目盛に収まる目盛値
            if (i < _ANALOG_CH_MAX && analog != null && i < analog.nNumofItem)
            {
                // The scale is the signal maximum divided by 4, rounded up, with a minimum of 1,
                // then cast to ushort. A maximum of 10 gives 3, and a maximum of 0 gives 1.
                pos.fChScale[i] = (ushort)Math.Max(1, Math.Ceiling(analog.astAnalogItem[i].fMaxTrgData / 4f));
            }
        }
        pos.byGraphTime = 1;

        // FixArrays runs last, so the new object meets the same shape rules as one loaded from a
        // file.
        FixArrays(inf);
        this.m_stRtmWaveInf = inf;
    }

    /// <summary>
    /// 読んだ波形情報が今の機種・ch 数に合わない時は初期化する
    /// </summary>
    private void checkData()
    {
        RTM_WAVEINF inf = this.m_stRtmWaveInf;
        // Settings are rejected if missing, if either channel count lies outside 0 to its slot
        // maximum, or if any graph or auto-trace block is null.
        bool bad = inf == null
            || inf.nNumOfAnalogCh < 0 || inf.nNumOfAnalogCh > _ANALOG_CH_MAX
            || inf.nNumOfDigitalCh < 0 || inf.nNumOfDigitalCh > _DIGITAL_CH_MAX
            || inf.stGrpLine == null || inf.stGrpPos == null || inf.stAutoTrace == null;
        if (!bad && m_InvName != null)
        {
            // The model check uses only the first analog slot's name. An empty name passes, and
            // case is ignored.
            string name = inf.astAnalogCh[0].szInvName;
            if (name != null && name.Length > 0 && !string.Equals(name, m_InvName, StringComparison.CurrentCultureIgnoreCase))
            {
                bad = true;
            }
        }
        if (bad)
        {
            // Rejected settings are replaced by fresh defaults for the current model. Accepted
            // ones are only repaired.
            initData();
        }
        else
        {
            FixArrays(inf);
        }
    }

    /// <summary>
    /// アナログ ch の信号情報(名前、単位、形式、機能コード…)を信号源情報から設定する
    /// </summary>
    private void setAnalogData()
    {
        SettingInfo s = CurrentSetting();
        InvInfo inv = CurrentInv(s);
        ANALOGUEINF analog = inv != null ? inv.m_kisyuInfo.pstAnalogInf : null;
        if (analog == null)
        {
            return;
        }
        for (int i = 0; i < _ANALOG_CH_MAX; i++)
        {
            ANALOG_WAVEINF a = this.m_stRtmWaveInf.astAnalogCh[i];
            // byItem indexes the model's analog items. Slots pointing at or past nNumofItem keep
            // their old data.
            int item = a.byItem;
            if (item >= analog.nNumofItem)
            {
                continue;
            }
            ANALOGITEM src = analog.astAnalogItem[item];
            a.byKisyuCode = inv.m_kisyuInfo.byIndex;
            a.byGenerationCode = inv.m_kisyuInfo.byGenerationCode;
            a.szInvName = inv.m_KisyuName;
            // A name the user has set is kept, and only an empty name is taken from the source.
            // Unit, format, function code and conversion data are always overwritten.
            if (string.IsNullOrEmpty(a.szWaveName))
            {
                a.szWaveName = src.szName;
            }
            a.szUnitName = src.szUnitName;
            a.nDataFomat = (short)src.wDataFormat;
            a.nSign = src.nSign;
            a.byFuncCodeKind = src.byFuncCodeKind;
            a.byFuncCodeNo = src.byFuncCodeNo;
            a.isHighSampling = src.isHighSampling;
            a.conversionFormula = src.conversionFormula;
            a.wBitMask = src.wBitMask;
            a.szBitShift = src.szBitShift;
        }
    }

    /// <summary>
    /// ディジタル ch の信号情報をブロック・項目の信号源情報から設定する
    /// </summary>
    private void setDigitalData()
    {
        SettingInfo s = CurrentSetting();
        InvInfo inv = CurrentInv(s);
        DIGITALINF digital = inv != null ? inv.m_kisyuInfo.pstDigitalInf : null;
        if (digital == null)
        {
            return;
        }
        for (int i = 0; i < _DIGITAL_CH_MAX; i++)
        {
            DIGITAL_WAVEINF d = this.m_stRtmWaveInf.astDigitalCh[i];
            // The block index and the item index are both checked against the model before use. A
            // slot failing either check keeps its old data.
            if (d.byBlock >= digital.nNumofBlock)
            {
                continue;
            }
            DIGITALBLOCK blk = digital.astDigitalBlock[d.byBlock];
            if (d.byItem >= blk.nNumofItem)
            {
                continue;
            }
            DIGITALITEM src = blk.astDigitaItem[d.byItem];
            d.byKisyuCode = inv.m_kisyuInfo.byIndex;
            d.byGenerationCode = inv.m_kisyuInfo.byGenerationCode;
            d.szInvName = inv.m_KisyuName;
            // Digital names follow the analog rule: only an empty name is replaced.
            if (string.IsNullOrEmpty(d.szWaveName))
            {
                d.szWaveName = src.szName;
            }
            d.byFileNo = src.byFileNo;
            d.byBitPosi = src.byBitPosi;
        }
    }

    /// <summary>
    /// 各 ch の信号情報(単位・形式・変換式…)を現在の機種の信号源情報から設定し直す(ファイル読み込み後)
    /// </summary>
    public void RefreshSourceData()
    {
        // FixArrays runs first because both set methods index every slot without null checks.
        FixArrays(this.m_stRtmWaveInf);
        setAnalogData();
        setDigitalData();
    }

    /// <summary>
    /// サンプリング情報を機種固有情報(ROM 番号毎の最大サンプリング)に合わせる
    /// </summary>
    private void setSampleData(bool inIsInit)
    {
        RTM_WAVEINF inf = this.m_stRtmWaveInf;
        if (inIsInit)
        {
            // On init, the index is reset to 0 before the model limits are applied.
            inf.nSamplingSettingIndex = 0;
        }
        SettingInfo s = CurrentSetting();
        InvInfo inv = CurrentInv(s);
        REALTIMEINF rt = inv != null ? inv.m_kisyuInfo.pstRealtimeInf : null;
        if (rt != null)
        {
            // The pre-trigger count is lowered to the model maximum. A negative maximum turns this
            // clamp off.
            if (inf.nNumOfPreTrig > rt.nNumOfRealMaxPreTrigData && rt.nNumOfRealMaxPreTrigData >= 0)
            {
                inf.nNumOfPreTrig = (short)rt.nNumOfRealMaxPreTrigData;
            }
            // 取得時の ROM 番号に合う最速のサンプリング設定(USB / RS485)
            // (接続種別 0 は RS485、CheckSampleData はこの設定より速いサンプリングをここまで上げる)
            if (rt.nRomNo != null)
            {
                mNowConnectType = LoaderDoc.Module1.Loader_Com_ConnectTypeGet();
                // Scans the ROM table from its last entry backwards and takes the first entry not
                // above the saved nRomNo. With entries 100, 200, 300 and nRomNo 250, index 1 is
                // used. A non-zero connect type reads the USB table, 0 reads the RS485 table, and
                // a missing table gives 0.
                for (int i = rt.nRomNo.Length - 1; i >= 0; i--)
                {
                    if (inf.nRomNo >= rt.nRomNo[i])
                    {
                        int limit = (mNowConnectType != 0 && rt.nUSB_SamplingIndex != null) ? rt.nUSB_SamplingIndex[i]
                                    : (rt.nRS485_SamplingIndex != null ? rt.nRS485_SamplingIndex[i] : 0);
                        inf.nSamplingSettingIndex = limit;
                        break;
                    }
                }
            }
        }
        // setSamplingIndex runs on init or when CheckSampleData returns 0.
        if (CheckSampleData() == 0 || inIsInit)
        {
            setSamplingIndex();
        }
    }
}
