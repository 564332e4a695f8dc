/*
 * Holds the settings and waveform-layout records used for tracing, and the native buffers that
 * receive trace samples. MainDoc lazily builds two shared SettingInfo objects: one read mostly in
 * HIM and RTM modes, the other read in TBM. Its getters build new SettingInfo objects from them,
 * so MakeStatic or MakeTraceBackStatic must run before the matching static getter. RTM_WAVEINF
 * gathers the channel records, auto-trace and graph settings, and turns sampling indexes into
 * periods in microseconds; RtmWaveInfo owns one and moves it to and from files through
 * DataContractSerializer and Utility's file helpers. WrapTraceData wraps a native tagTRC_DATA
 * block whose channel buffers CreateChannelBuffer must set up before the copy or reference members
 * are used, and hands them to Module1 on Dispose.
 */
using LoaderDoc;
using LoaderAccess;
using MileLia.XLoader.DM_x;
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;

//***********************************************
//                フォーム管理用インスタンス
//***********************************************
public class MainDoc : System.IDisposable
{
    
    /// <summary>
    /// Each MainDoc gets its own SettingInfo, built in RTM mode from the shared m_Setting. The
    /// first construction creates the shared object, so every later instance starts from what was
    /// read at that time.
    /// </summary>
    public MainDoc()
    {
        this.m_info = null;
        if (m_Setting == null)
        {
            MakeStatic();
        }
        this.m_info = new SettingInfo(m_Setting, TraceMode.RTM);
    }

    // インスタンス
    public static void MakeStatic()
    {
        // Builds m_Setting only once per process, so later calls do not read again. readInvInfo
        // runs first, then the analog and digital source reads in HIM mode, then the real-time
        // trace read in RTM mode.
        if (m_Setting == null)
        {
            m_Setting = new SettingInfo();
            m_Setting.readInvInfo();
            m_Setting.readAnalogSourceInfo(TraceMode.HIM);
            m_Setting.readDigitalSourceInfo(TraceMode.HIM);
            m_Setting.readRealTimeTraceInfo(TraceMode.RTM);
        }
    }
    public static void MakeTraceBackStatic()
    {
        // Uses the same once-only pattern as MakeStatic but fills m_TraceBackSetting, with TBM for
        // every mode-dependent read. The two shared objects are independent, so either can exist
        // without the other.
        if (m_TraceBackSetting == null)
        {
            m_TraceBackSetting = new SettingInfo();
            m_TraceBackSetting.readInvInfo();
            m_TraceBackSetting.readAnalogSourceInfo(TraceMode.TBM);
            m_TraceBackSetting.readDigitalSourceInfo(TraceMode.TBM);
            m_TraceBackSetting.readRealTimeTraceInfo(TraceMode.TBM);
        }
    }
    /// <summary>
    /// スタック用に、パラメータの値渡し
    /// </summary>
    /// <param name="inMode"></param>
    /// <returns></returns>
    public static SettingInfo GetCopySetting(TraceMode inMode)
    {
        // m_Setting is set only by MakeStatic, which the MainDoc constructor also calls, so one of
        // those must have run first. inMode lets a caller ask for a mode other than the RTM one
        // that instances use.
        return new SettingInfo(m_Setting, inMode);
    }
    /// <summary>
    /// 追溯用に、パラメータの値渡し
    /// </summary>
    /// <returns></returns>
    public static SettingInfo GetCopyTraceBackSetting()
    {
        // Pairs with MakeTraceBackStatic, which must have run first, and always passes TBM
        // whatever the caller wants.
        return new SettingInfo(m_TraceBackSetting, TraceMode.TBM);
    }

    /// <summary>
    /// Returns the object built for this instance in the constructor, not the shared m_Setting.
    /// </summary>
    public SettingInfo getSettingInfo()
    {
        return this.m_info;
    }

    /// <summary>
    /// 参照アドレスの割り当てられていないリソースを開放
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing)
    {
    }

    private SettingInfo m_info;
    /// <summary>
    /// Shared by every MainDoc instance and by GetCopySetting; stays null until MakeStatic runs.
    /// </summary>
    private static SettingInfo m_Setting = null;
    /// <summary>
    /// Shared source for GetCopyTraceBackSetting; stays null until MakeTraceBackStatic runs.
    /// </summary>
    private static SettingInfo m_TraceBackSetting = null;

    /// <summary>
    /// Dispose(bool) has an empty body, so this call only suppresses finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}


/// <summary>
/// Settings for one analog display channel; RTM_WAVEINF holds eight of them. The class is marked
/// Serializable but not DataContract, so when DataContractSerializer handles the containing
/// RTM_WAVEINF it writes all of this class's fields.
/// </summary>
[System.SerializableAttribute]
public class ANALOG_WAVEINF
{
    // グラフ・波形管理用
    public Int16 nInvNo;                 // INVNｏ．

    // 接続チャネル番号
    public Int16 nConnectNo;


    public Byte byKisyuCode;              // 機種コード
    public Byte byGenerationCode;         // 世代コード
    public string szInvName;   //[32];      // INV名

    // トレースマクロ データ置換え用
    public Byte byItem;                     // ワード番号
    public string szWaveName;    //[24];      // 波形名
    public string szUnitName;

    // トレースマクロ AD処理仕様
    public Int16 nDataFomat;                // データフォーマット
    public Int16 nSign;                     // 符号

    // 波形用追加分
    public Byte byFuncCodeKind;             // 機能コード規格
    public Byte byFuncCodeNo;               // 機能コード番号
    public Int32 bDispFlg;                   // 表示フラグ
    public Byte byFunc;                 // 計算式
    public float fLpf;                  // LPF定数

    public Int32 bTrgFlg;                    // トリガ対象フラグ
    public float fTrgValue;              // トリガレベル値
    public Byte byTrgEdge;              // エッジ（0：⊥1：⊥）

    // 機能アップ(2011/11/28)
    public Int32 isHighSampling;             // 高速サンプリングアナログかどうか
    /// <summary>
    /// Created inline, so a record built with new has its own formula object. A record read back by
    /// DataContractSerializer gets the object stored in the file instead.
    /// </summary>
    public ConversionFormula conversionFormula = new ConversionFormula();

    public UInt16 wBitMask = 0;         // ビットマスク
    public SByte szBitShift;            // ビットシフト量

}

/// <summary>
/// Settings for one digital display channel; RTM_WAVEINF holds sixteen of them. Unlike the analog
/// record it carries block, file number and bit position, and has no filter, formula or trigger
/// level value.
/// </summary>
[System.SerializableAttribute]
public class DIGITAL_WAVEINF
{
    // グラフ・波形管理用
    public Int16 nInvNo;                // INVNo.

    // 接続チャネル番号
    public Int16 nConnectNo;

     // 追加
    public Byte byKisyuCode;              // 機種コード
    public Byte byGenerationCode;         // 世代コード
    public string szInvName;   //[32];      // INV名

    // トレースマクロ データ置換え用
    public Byte byBlock;			// ブロック番号
    public Byte byItem;             // ワード番号
    public string szWaveName;    //[24];      // 波形名

    // トレースマクロ AD処理仕様
    public Byte byFileNo;           //  ファイルNo
    public Byte byBitPosi;          //  ビット位置

    // 波形用追加分
    public Int32 bDispFlg;              // 表示フラグ

    public Int32 bTrgFlg;               // トリガ対象フラグ
    public Byte byTrgEdge;          // エッジ（0：⊥1：⊥）


}

/// <summary>
/// Auto-trace options kept in RTM_WAVEINF.stAutoTrace. tStartTime holds a time_t value, the number
/// of seconds since the Unix epoch, widened to 64 bits.
/// </summary>
[System.SerializableAttribute]
public class AUTO_TRACEINF
{
    // 自動トレース情報
    public Int32 bAuto;              // 自動トレース
    public Int64 tStartTime;          // 開始時刻(time_t)
    public Int32 bSave;              // 自動ファイル保存
    public Int32 bSaveSize;              // 自動ファイル保存サイズ選択
    public string szSaveFile;  //[256];       // 保存ファイル名(フルパス)
    public Int16 nSaveSize;              // 50ms～5000ms中サイズ
    public Int16 nSaveSizeAll;              // 3s/5s/10s/20s/30s

}

/// <summary>
/// Graph line styles. The three per-channel arrays have 24 entries, the same length as
/// RTM_WAVEINF.byChKind, which equals 8 analog plus 16 digital channels.
/// </summary>
[System.SerializableAttribute]
public class GRAPH_LINEINF
{

    public UInt32[] dwChLineColor = new UInt32[24];    //グラフ各ch色情報
    public Int16[] nChLineKind = new Int16[24];            //グラフ各ch線情報
    public Int16[] nChLineThickness = new Int16[24];       //グラフ各ch線情報

    public UInt32 dwGridLineColor;       //グラフ目盛線色情報
    public Int16 nGridLineKind;           //グラフ目盛線線情報
    public Int16 nGridLineThickness;      //グラフ目盛線線情報

    public UInt32 dwCurALineColor;           //グラフカーソルA線色情報
    public Int16 nCurALineKind;              //グラフカーソルA線線情報
    public Int16 nCurALineThickness;          //グラフカーソルA線線情報

    public UInt32 dwCurBLineColor;           //グラフカーソルB線色情報
    public Int16 nCurBLineKind;              //グラフカーソルB線線情報
    public Int16 nCurBLineThickness;          //グラフカーソルB線線情報

    public UInt32 dwGrpBackColor;            //グラフ背景色情報
    public Int16 nGridSubAxisLineNum;         //中央線表示線数情報

    //新規グラフトリガ線（2008.10.24)
    public UInt32 dwCurtriggerLineColor;     //グラフトリガ線色情報
    public Int16 nCurtriggerLineKind;        //グラフトリガ線情報
    public Int16 nCurtriggerLineThickness;    //グラフトリガ線太さ情報

}

/// <summary>
/// Per-channel position, zoom and time-scale values, each array sized 24 like GRAPH_LINEINF.
/// byGraphTime is one value for the whole graph.
/// </summary>
[System.SerializableAttribute]
public class GRAPH_POSITIONINF
{
    //位置情報
    public Int16[] nChYBias = new Int16[24];           //グラフ各ch縦位置情報
    public UInt16[] nChXBias = new UInt16[24];         //グラフ各ch横位置情報
    public float[] nChZoom = new float[24];             //グラフ各ch倍率情報
    public UInt16[] fChScale = new UInt16[24];         //グラフ各ch目盛（時間軸）情報
    public Byte byGraphTime;                //グラフ秒数情報
}

#region RTM_Wave
/// <summary>
/// Everything kept in a waveform information file: channel counts, the analog and digital records,
/// sampling settings, start and trigger times, and graph and auto-trace settings. The members
/// marked DataMember are what DataContractSerializer writes and reads in RtmWaveInfo.
/// </summary>
[System.SerializableAttribute]
[DataContractAttribute]
public class RTM_WAVEINF
{
    [DataMemberAttribute]
    public Int16 nNumOfAnalogCh;                          // アナログCh
    [DataMemberAttribute]
    public Int16 nNumOfDigitalCh;                         // デジタルCh
    [DataMemberAttribute]
    public ANALOG_WAVEINF[] astAnalogCh;                // アナログ情報
    [DataMemberAttribute]
    public DIGITAL_WAVEINF[] astDigitalCh;              // デジタル情報
    [DataMemberAttribute]
    public Byte[] byChKind;                             // 表示chの種別
    [DataMemberAttribute]
    public Int32 nSamplingIndex;                         // サンプリングindex
    [DataMemberAttribute]
    public Int16 nHighSamplingIndex;                      // 高速サンプリングindex
    [DataMemberAttribute]
    public double nSamplingTime;                         // サンプリング時間[us]
    [DataMemberAttribute]
    public double nHighSamplingTime;                     // 高速サンプリング時間[us]
    [DataMemberAttribute]
    public String Starttime;                             // 開始時刻
    [DataMemberAttribute]
    public String Triggertime;                           // トリガタイム
    [DataMemberAttribute]
    public String Fileinfo;                              // ファイルを識別するID
    [DataMemberAttribute]
    public Int16 nNumOfPreTrig;                           // プレトリガ数
    [DataMemberAttribute]
    public Int16 nNumOfHighPreTrig;                       // 高速側のプレトリガ数

    [DataMemberAttribute]
    public string INVModel;                            // INVのモデル名
    [DataMemberAttribute]
    public Byte byTrgCondition;                         // トリガ条件OR/AND
    [DataMemberAttribute]
    public Int32 nRomNo;                                 // 取得時のINVのROM_No
    /// <summary>
    /// Setting index, 0 to 8, that setSamplingIndex maps to nSamplingIndex and nSamplingTime and
    /// that CheckSampleData compares against.
    /// </summary>
    [DataMemberAttribute]
    public Int32 nSamplingSettingIndex;                  // サンプリング設定値
    /// <summary>
    /// readonly only stops the nested object from being replaced; its fields can still be changed,
    /// as the RtmWaveInfo getters allow.
    /// </summary>
    [DataMemberAttribute]
    public readonly AUTO_TRACEINF stAutoTrace = new AUTO_TRACEINF(); // 自動トレース関連

    [DataMemberAttribute]
    public readonly GRAPH_LINEINF stGrpLine = new GRAPH_LINEINF();   // グラフ線情報

    [DataMemberAttribute]
    public readonly GRAPH_POSITIONINF stGrpPos = new GRAPH_POSITIONINF(); // グラフ位置情報

    [DataMemberAttribute]
    public Byte bySaveKind;                               // ファイルを作成する契機

    /// <summary>
    /// トレースの開始契機、減衰波高周波分析専用。
    /// [0]=CH24トリガ検出時（通常）
    /// [1]=取得中or基本波成分の復帰完了後の最初のCH24トリガ信号立ち上がり時
    /// </summary>
    [DataMemberAttribute]
    public Int32 bExCmdFlg;

    /// <summary>
    /// 履歴ファイルのデータ分析タブで使っているため、XMLに保存している。
    /// aweixchgによる読み出しはバイナリ制御。
    /// </summary>
    [DataMemberAttribute]
    public Int16 nTraceMode;


    public RTM_WAVEINF()
    {
        // Fills the fixed arrays with new objects: 8 analog records, 16 digital records and 24
        // channel kinds, all zero. DataContractSerializer does not run this constructor when it
        // reads an object, so a loaded record's arrays have whatever lengths the file holds.
        this.astAnalogCh = new ANALOG_WAVEINF[8];
        for (int i = 0; i < 8; i++)
        {
            this.astAnalogCh[i] = new ANALOG_WAVEINF();
        }
        this.astDigitalCh = new DIGITAL_WAVEINF[16];
        for (int j = 0; j < 16; j++)
        {
            this.astDigitalCh[j] = new DIGITAL_WAVEINF();
        }
        this.byChKind = new Byte[24];
    }

    #region Sampling
    /// <summary>
    /// サンプリング周期から、A/D変換周期を返す(μｓ)
    /// </summary>
    /// <param name="type">サンプリング(0=50[μｓ],1=62.48[μｓ],2=66.64[μｓ],3=83.36[μｓ],4= 100[μｓ])</param>
    /// <returns></returns>
    public double GetAcr_us(int type)
    {
        // Indexes 0 to 4 map to fixed periods. Any other index returns 0, so a bad index gives a
        // zero period rather than an exception.
        switch (type)
        {
            case 0:
                return 50;
            case 1:
                return 62.48;
            case 2:
                return 66.64;
            case 3:
                return 83.36;
            case 4:
                return 100;
            default:
                return 0;
        }
    }

    /// <summary>
    /// サンプリング周期から、A/D変換周期を返す(μｓ)
    /// </summary>
    /// <param name="type">
    /// サンプリング(0=200[μｓ],1=249.92[μｓ],2= 266.56[μｓ],3= 333.44[μｓ],4= 400[μｓ])
    /// </param>
    /// <returns></returns>
    public double GetAsr_us(int type)
    {
        // Each value is four times the GetAcr_us value at the same index, e.g. 62.48 × 4 = 249.92.
        // An out-of-range index again gives 0.
        switch (type)
        {
            case 0:
                return 200;
            case 1:
                return 249.92;
            case 2:
                return 266.56;
            case 3:
                return 333.44;
            case 4:
                return 400;
            default:
                return 0;
        }
    }

    /// <summary>
    /// サンプリング周期から、時間軸grupingの設定値を算出(低サンプリング)
    /// </summary>
    /// <param name="type">
    /// サンプリング(0=200[μｓ],1=249.92[μｓ],2= 266.56[μｓ],3= 333.44[μｓ],4= 400[μｓ])
    /// </param>
    /// <returns></returns>
    public double GetLowSamplingTime_us(int type)
    {
        // Index 2 is treated as dual sampling; setSamplingIndex produces it for setting 8. The
        // period is then GetAsr_us doubled, e.g. type 1 gives 249.92 × 2 = 499.84. Otherwise type
        // is ignored and nSamplingTime is multiplied by 1000, so a time of 5 gives 5000.
        if (this.nSamplingIndex == 2)   // デュアルサンプリング
        {
            //高速側DLの時間軸を計算する。
            double dAsr = this.GetAsr_us(type);
            return dAsr * 2; //2倍で計算。
        }
        else
        {
            return (this.nSamplingTime * 1000);
        }
    }

    /// <summary>
    /// サンプリング周期から、時間軸grupingの設定値を算出(低サンプリング)
    /// </summary>
    /// <param name="mode">
    /// 高速サンプリングモード(0=OFF, 1=x2, 2=x4,3=x8,4=x16)
    /// </param>
    /// <param name="type">
    /// 高速サンプリングindex(0=50[μｓ],1=62.48[μｓ],2= 66.64[μｓ],3= 83.36[μｓ],4= 100[μｓ])
    /// </param>
    /// <returns></returns>
    public double GetHighSamplingTime_us(int mode, int type)
    {
        // Uses the same table as GetAcr_us. An unknown type returns 0 before mode is looked at.
        // Mode 0 keeps the base period, and any other mode doubles it, values outside 1 to 4
        // included, e.g. mode 3 with type 2 gives 66.64 × 2 = 133.28.
        double d = 0d;
        switch (type)
        {
            case 0:
                d = 50;
                break;
            case 1:
                d = 62.48;
                break;
            case 2:
                d = 66.64;
                break;
            case 3:
                d = 83.36;
                break;
            case 4:
                d = 100;
                break;
            default:
                return 0;
        }

        if (0 == mode)
        {
            // デュアルサンプリングの時は使用していない。例外処理を入れておく。
            return d;
        }
        else
        {
            //トリガ・バッファリング中の時はx2で計算。
            return d * 2d;
        }
    }
    /// <summary>
    /// サンプリング周期から、時間軸grupingの設定値を算出(高サンプリング)
    /// </summary>
    /// <param name="type">
    /// サンプリング(0=50[μｓ],1=62.48[μｓ],2= 66.64[μｓ],3= 83.36[μｓ],4= 100[μｓ])
    /// </param>
    /// <returns></returns>
    public double GetHighSamplingTime_us(int type)
    {
        // Same table again, but the doubling depends on this object's nHighSamplingIndex instead
        // of an argument. Any non-zero value doubles, e.g. type 4 gives 100 when the field is 0
        // and 200 otherwise. An unknown type returns 0 without reading the field.
        double d = 0d;
        switch (type)
        {
            case 0:
                d = 50;
                break;
            case 1:
                d = 62.48;
                break;
            case 2:
                d = 66.64;
                break;
            case 3:
                d = 83.36;
                break;
            case 4:
                d = 100;
                break;
            default:
                return 0;
        }
        //       ここに入るのは、条件比較の後であるので、汎用性を考慮して周期を掛けます。
        if (this.nHighSamplingIndex != 0)
        {
            d = d * 2;
        }
        return d;
    }
    #endregion
}


public partial class RtmWaveInfo : IDisposable
{
    /// <summary>
    /// The record this wrapper loads, checks and hands out. The getters below return its nested
    /// objects themselves, so changes made through them change this record.
    /// </summary>
    public RTM_WAVEINF m_stRtmWaveInf;

    public int mNowConnectType;

    /// <summary>
    /// Match the array lengths RTM_WAVEINF's constructor creates for analog and digital channels.
    /// </summary>
    public const int _ANALOG_CH_MAX = 8;
    public const int _DIGITAL_CH_MAX = 16;

    /// <summary>
    /// Set once by the public constructor, and together with m_mode kept for the rest of the
    /// object's life.
    /// </summary>
    private bool m_isBuffering = false;
    private TraceMode m_mode;

    unsafe private static sbyte* cszRtmWaveInfoFile;
    unsafe private static sbyte* cszHimWaveInfoFile;
    unsafe private static sbyte* cszTbmWaveInfoFile;

    /// <summary>
    /// Name and directory start as the constructor arguments and can be replaced later by
    /// SetKisyuInfo.
    /// </summary>
    private string m_InvName;
    private string m_InvDir;

    /// <summary>
    /// デフォルトコンストラクターは利用不可能とする
    /// </summary>
    private RtmWaveInfo() 
    {
    }
    /// <summary>
    /// RtmWaveInfoを生成
    /// </summary>
    /// <param name="mode">トレース種別</param>
    /// <param name="invName">INV名</param>
    /// <param name="inKisyuDir">機種のディレクトリ名</param>
    /// <param name="isBuffering">バッファリングの有無</param>
    public RtmWaveInfo(TraceMode mode, string invName, string inKisyuDir, bool isBuffering)
    {
        // The record and the name, directory, buffering and mode fields are all assigned before
        // readRtmWaveFile is called. A return of 0 leads to initData and any other value to
        // checkData; in both cases setAnalogData and setDigitalData run last.
        this.m_stRtmWaveInf = new RTM_WAVEINF();
        this.m_InvName = invName;
        this.m_InvDir = inKisyuDir;
        this.m_isBuffering = isBuffering;
        this.m_mode = mode;
        if (readRtmWaveFile() == 0)
        {
            // RTM波形情報ファイルすら存在しないので、初期化」条件に合致
            initData();
        }
        else
        {
            // RTM波形情報ファイルが存在している時も、各DLの内容判定後
            // 初期化条件に合致する時がある。それに備えて。
            checkData();
        }
        setAnalogData();
        setDigitalData();
    }

    private void ReleaseResources()
    {
    }

    /// <summary>
    /// アナログDLの各配列を参照
    /// </summary>
    /// <param name="ch"></param>
    /// <returns></returns>
    public ANALOG_WAVEINF getAnalogWaveInf(int ch)
    {
        // A valid ch is 0 to 7 for a freshly built record; any other value throws
        // IndexOutOfRangeException. The returned object is the live record, not a copy.
        return this.m_stRtmWaveInf.astAnalogCh[ch];
    }
    /// <summary>
    /// デジタルDLの各配列を参照
    /// </summary>
    /// <param name="ch"></param>
    /// <returns></returns>
    public DIGITAL_WAVEINF getDigitalWaveInf(int ch)
    {
        // A valid ch is 0 to 15 for a freshly built record; any other value throws
        // IndexOutOfRangeException.
        return this.m_stRtmWaveInf.astDigitalCh[ch];
    }
    /// <summary>
    /// グラフ位置情報
    /// </summary>
    /// <returns></returns>
    public GRAPH_POSITIONINF getGraphPosInf()
    {
        // Like the channel getters, the graph and auto-trace getters return the nested objects
        // held by m_stRtmWaveInf.
        return this.m_stRtmWaveInf.stGrpPos;
    }
    /// <summary>
    /// グラフ線情報
    /// </summary>
    /// <returns></returns>
    public GRAPH_LINEINF getGraphLineInf()
    {
        return this.m_stRtmWaveInf.stGrpLine;
    }
    /// <summary>
    /// オートトレースの情報
    /// </summary>
    /// <returns></returns>
    public AUTO_TRACEINF getAutoTraceInf()
    {
        return this.m_stRtmWaveInf.stAutoTrace;
    }

    /// <summary>
    /// 所定の情報を初期化する
    /// </summary>
    /// <param name="inIsInit"></param>
    public void UpDataRtmWaveInfo(bool inIsInit) 
    {
        // Passes inIsInit straight to setSampleData.
        setSampleData(inIsInit);
    }

    /// <summary>
    /// トレースデータのサンプリング情報を整理する。
    /// </summary>
    /// <returns></returns>
    public int CheckSampleData()
    {
        // Returns 1 when the stored setting index is at or below the index derived below, else 0.
        // Example: nSamplingIndex 6 derives 3, so setting 2 returns 1 and setting 5 returns 0.
        // Setting 0 returns 1 for every sampling index, because the derived value is never
        // negative.
        int s0Index = 0;

        // サンプリング周期indexの確認
        switch (this.m_stRtmWaveInf.nSamplingIndex)
        {
            // Reverses the setSamplingIndex table: 3 to 7 give 0 to 4, 9 to 11 give 5 to 7, and 2
            // gives 8. Any unmapped index falls to 0, the same as 3.
            case 2:
                s0Index = 8;
                break;
            case 3:
                s0Index = 0;
                break;
            case 4:
                s0Index = 1;
                break;
            case 5:
                s0Index = 2;
                break;
            case 6:
                s0Index = 3;
                break;
            case 7:
                s0Index = 4;
                break;
            case 9:
                s0Index = 5;
                break;
            case 10:
                s0Index = 6;
                break;
            case 11:
                s0Index = 7;
                break;
            default:
                s0Index = 0;
                break;

        }
        // サンプリング設定値と、トリガ周期(指標)との比較
        if (this.m_stRtmWaveInf.nSamplingSettingIndex <= s0Index)
            return 1;
        return 0;
    }

    /// <summary>
    /// サンプリング情報を設定
    /// </summary>
    public void setSamplingIndex()
    {
        // Settings 0 to 7 give sampling indexes 3 to 7 and then 9 to 11, skipping 8, with times 1,
        // 2, 5, 10, 20, 50, 100 and 200. Setting 8 gives index 2 with time 0.5. Any other setting,
        // negatives included, gets the same result as 7.
        switch (this.m_stRtmWaveInf.nSamplingSettingIndex)
        {
            case 0:
                this.m_stRtmWaveInf.nSamplingIndex = 3;
                this.m_stRtmWaveInf.nSamplingTime = 1d;
                break;
            case 1:
                this.m_stRtmWaveInf.nSamplingIndex = 4;
                this.m_stRtmWaveInf.nSamplingTime = 2d;
                break;
            case 2:
                this.m_stRtmWaveInf.nSamplingIndex = 5;
                this.m_stRtmWaveInf.nSamplingTime = 5d;
                break;
            case 3:
                this.m_stRtmWaveInf.nSamplingIndex = 6;
                this.m_stRtmWaveInf.nSamplingTime = 10d;
                break;
            case 4:
                this.m_stRtmWaveInf.nSamplingIndex = 7;
                this.m_stRtmWaveInf.nSamplingTime = 20d;
                break;
            case 5:
                this.m_stRtmWaveInf.nSamplingIndex = 9;
                this.m_stRtmWaveInf.nSamplingTime = 50d;
                break;
            case 6:
                this.m_stRtmWaveInf.nSamplingIndex = 10;
                this.m_stRtmWaveInf.nSamplingTime = 100d;
                break;
            case 7:
                this.m_stRtmWaveInf.nSamplingIndex = 11;
                this.m_stRtmWaveInf.nSamplingTime = 200d;
                break;
            case 8:
                this.m_stRtmWaveInf.nSamplingIndex = 2;
                this.m_stRtmWaveInf.nSamplingTime = 0.5;
                break;
            default:
                this.m_stRtmWaveInf.nSamplingIndex = 11;
                this.m_stRtmWaveInf.nSamplingTime = 200d;
                break;
        }
    }
    /// <summary>
    /// 機種名と機種のディレクトリ名を設定
    /// </summary>
    /// <param name="inInfo"></param>
    public void SetKisyuInfo(InvInfo inInfo)
    {
        // A null argument leaves both the name and the directory unchanged.
        if (inInfo != null)
        {
            this.m_InvName = inInfo.m_KisyuName;
            this.m_InvDir = inInfo.m_KisyuDir;
        }
    }

    /// <summary>
    /// バイナリファイルの読み込み（復号化）を行う。
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    private Object LoadFromBinaryFile(string path)
    {
        // Returns null when the helper gives no bytes or when deserialization throws, so callers
        // must check for null before casting to RTM_WAVEINF.
        MemoryStream ms = null;
        Object obj = null;
        byte[] t1 = Utility.FileToEncryptoArray(path);

        // 実態はMemoryStream、ただし同じものがあるので厄介な書き換えが発生した。
        ms = new MemoryStream();

        if (t1.Length != 0 && ms != null)
        {
            try
            {
                // Type.GetType with a bare name looks only in the calling assembly and mscorlib,
                // so RTM_WAVEINF has to stay in this assembly's global namespace for loading to
                // work.
                DataContractSerializer sr2 = new DataContractSerializer(System.Type.GetType("RTM_WAVEINF"));
                ms.Write(t1, 0, t1.Length);
                // Rewinds the stream after writing so ReadObject starts at the first byte instead
                // of at the end.
                ms.Position = 0;

                obj = sr2.ReadObject(ms);

            }
            catch (Exception)
            {
                // Any failure, such as data written for another type, becomes a null result and is
                // not rethrown.
                obj = null;
            }
            finally
            {
                ms.Close();
                if (ms != null)
                    ((IDisposable)ms).Dispose();
            }
        }
        return obj;

    }

    /// <summary>
    /// バイナリファイルの書き込み（暗号化）を行う。
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="path"></param>
    private void SaveToBinaryFile(Object obj, string path)
    {
        // Serializes with the argument's runtime type, while LoadFromBinaryFile always reads
        // RTM_WAVEINF. Only an RTM_WAVEINF written here can therefore be read back by it.
        MemoryStream ms = new MemoryStream();

        DataContractSerializer sr = new DataContractSerializer(obj.GetType());

        if (ms != null)
        {
            sr.WriteObject(ms, obj);
            // The whole serialized buffer goes to Utility.ArrayToDecryptoFile together with the
            // target path.
            Utility.ArrayToDecryptoFile(ms.ToArray(), path);
        }
    }

    /// <summary>
    /// // トレース種別
    /// </summary>
    public TraceMode Mode
    {
        get { return this.m_mode; }
    }

    /// <summary>
    /// 参照を解放
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing)
    {
        // ReleaseResources has an empty body, so disposing leaves the record and its files
        // unchanged.
        if (disposing)
        {
            this.ReleaseResources();
            return;
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
#endregion

public partial class WrapTraceData: IDisposable
{
    /// <summary>
    /// Pointer to the native trace block. Members that read or write its fields need it to point to
    /// a live block; GetReference, DeleteChannelBuffer and the release path also accept null.
    /// </summary>
    unsafe private tagTRC_DATA* data;
    /// <summary>
    /// Size last passed to CreateChannelBuffer. MakeVisibleBuffer uses it as both the source and
    /// the destination length. DeleteChannelBuffer leaves it unchanged.
    /// </summary>
    public int traceBufferSize;

    private void ReleaseResources()
    {
        ReleaseNativeData();
    }

    /// <summary>
    /// チャンネルバッファとトレースデータ本体の解放
    /// </summary>
    unsafe private void ReleaseNativeData()
    {
        // Channel buffers are handled first, while data can still be read for their pointers. The
        // block then goes to Module1.delete and data is set to null, so a second call does not
        // pass the block again.
        DeleteChannelBuffer();
        tagTRC_DATA* traceData = data;
        if (traceData != null)
        {
            Module1.delete((void*)traceData, 196u);
            data = null;
        }
    }

    /// <summary>
    /// チャンネルバッファの削除
    /// </summary>
    unsafe public void DeleteChannelBuffer()
    {
        // トレース用バッファを解放
        TrgAdaptor.EndTraceThread();

        // TrgAdaptor.EndTraceThread is called before this check, so it runs even when there is no
        // block.
        if (data == null)
        {
            return;
        }

        // ch1
        uint ch1 = (uint)data->Ch1;
        // Each pointer is read as a number, passed to Module1.dwi only when it is non-zero, and
        // then set to null, so calling this method twice passes each buffer only once. The same 27
        // fields that CreateChannelBuffer fills are covered here.
        if (ch1 != 0)
        {
            Module1.dwi(ch1);
            data->Ch1 = null;
        }

        // ch2
        uint ch2 = (uint)data->Ch2;
        if (ch2 != 0)
        {
            Module1.dwi(ch2);
            data->Ch2 = null;
        }

        // ch3
        uint ch3 = (uint)data->Ch3;
        if (ch3 != 0)
        {
            Module1.dwi(ch3);
            data->Ch3 = null;
        }

        // ch4
        uint ch4 = (uint)data->Ch4;
        if (ch4 != 0)
        {
            Module1.dwi(ch4);
            data->Ch4 = null;
        }

        // ch5
        uint ch5 = (uint)data->Ch5;
        if (ch5 != 0)
        {
            Module1.dwi(ch5);
            data->Ch5 = null;
        }

        // ch6
        uint ch6 = (uint)data->Ch6;
        if (ch6 != 0)
        {
            Module1.dwi(ch6);
            data->Ch6 = null;
        }

        // ch7
        uint ch7 = (uint)data->Ch7;
        if (ch7 != 0)
        {
            Module1.dwi(ch7);
            data->Ch7 = null;
        }

        // ch8
        uint ch8 = (uint)data->Ch8;
        if (ch8 != 0)
        {
            Module1.dwi(ch8);
            data->Ch8 = null;
        }

        // chd
        uint chd = (uint)data->Chd;
        if (chd != 0)
        {
            Module1.dwi(chd);
            data->Chd = null;
        }

        // ch1_view
        uint ch1View = (uint)data->Ch1_View;
        if (ch1View != 0)
        {
            Module1.dwi(ch1View);
            data->Ch1_View = null;
        }

        // ch2_view
        uint ch2View = (uint)data->Ch2_View;
        if (ch2View != 0)
        {
            Module1.dwi(ch2View);
            data->Ch2_View = null;
        }

        // ch3_view
        uint ch3View = (uint)data->Ch3_View;
        if (ch3View != 0)
        {
            Module1.dwi(ch3View);
            data->Ch3_View = null;
        }

        // ch4_view
        uint ch4View = (uint)data->Ch4_View;
        if (ch4View != 0)
        {
            Module1.dwi(ch4View);
            data->Ch4_View = null;
        }

        // ch5_view
        uint ch5View = (uint)data->Ch5_View;
        if (ch5View != 0)
        {
            Module1.dwi(ch5View);
            data->Ch5_View = null;
        }

        // ch6_view
        uint ch6View = (uint)data->Ch6_View;
        if (ch6View != 0)
        {
            Module1.dwi(ch6View);
            data->Ch6_View = null;
        }

        // ch7_view
        uint ch7View = (uint)data->Ch7_View;
        if (ch7View != 0)
        {
            Module1.dwi(ch7View);
            data->Ch7_View = null;
        }

        // ch8_view
        uint ch8View = (uint)data->Ch8_View;
        if (ch8View != 0)
        {
            Module1.dwi(ch8View);
            data->Ch8_View = null;
        }

        // chd_view
        uint chdView = (uint)data->Chd_View;
        if (chdView != 0)
        {
            Module1.dwi(chdView);
            data->Chd_View = null;
        }

        // Pause_Trace_V_P8
        uint pauseP8 = (uint)data->Pause_Trace_V_P8;
        // These are the half-size pause buffers from CreateChannelBuffer, handled the same way as
        // the channel buffers.
        if (pauseP8 != 0)
        {
            Module1.dwi(pauseP8);
            data->Pause_Trace_V_P8 = null;
        }

        // Pause_Trace_V_N8
        uint pauseN8 = (uint)data->Pause_Trace_V_N8;
        if (pauseN8 != 0)
        {
            Module1.dwi(pauseN8);
            data->Pause_Trace_V_N8 = null;
        }

        // Pause_Trace_V_P7
        uint pauseP7 = (uint)data->Pause_Trace_V_P7;
        if (pauseP7 != 0)
        {
            Module1.dwi(pauseP7);
            data->Pause_Trace_V_P7 = null;
        }

        // Pause_Trace_V_N7
        uint pauseN7 = (uint)data->Pause_Trace_V_N7;
        if (pauseN7 != 0)
        {
            Module1.dwi(pauseN7);
            data->Pause_Trace_V_N7 = null;
        }

        // Pause_Trace_V_P6
        uint pauseP6 = (uint)data->Pause_Trace_V_P6;
        if (pauseP6 != 0)
        {
            Module1.dwi(pauseP6);
            data->Pause_Trace_V_P6 = null;
        }

        // Pause_Trace_V_N6
        uint pauseN6 = (uint)data->Pause_Trace_V_N6;
        if (pauseN6 != 0)
        {
            Module1.dwi(pauseN6);
            data->Pause_Trace_V_N6 = null;
        }

        // Pause_Trace_V_P5
        uint pauseP5 = (uint)data->Pause_Trace_V_P5;
        if (pauseP5 != 0)
        {
            Module1.dwi(pauseP5);
            data->Pause_Trace_V_P5 = null;
        }

        // Pause_Trace_V_N5
        uint pauseN5 = (uint)data->Pause_Trace_V_N5;
        if (pauseN5 != 0)
        {
            Module1.dwi(pauseN5);
            data->Pause_Trace_V_N5 = null;
        }

        // Pause_Trace_V_P4
        uint pauseP4 = (uint)data->Pause_Trace_V_P4;
        if (pauseP4 != 0)
        {
            Module1.dwi(pauseP4);
            data->Pause_Trace_V_P4 = null;
        }
    }

    /// <summary>
    /// 参照を開放
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
        // Both branches end in ReleaseNativeData, directly or through ReleaseResources, so the
        // native block is released whether or not managed disposal was requested.
        if(disposing)
        {
            this.ReleaseResources();
        } else
        {
            // Only Unmanaged(Memory) Delete
            this.ReleaseNativeData();
        }
    }

    /// <summary>
    /// 参照の切得
    /// </summary>
    /// <returns></returns>
    unsafe public tagTRC_DATA* GetReference()
    {
        // Returns the raw block pointer, which is null once the block has been released. A caller
        // must not keep it past Dispose.
        return data;
    }

    /// <summary>
    /// チャンネルバッファの作成
    /// </summary>
    /// <param name="bufferSize"></param>
    unsafe public void CreateChannelBuffer(int bufferSize)
    {
        // チャンネルバッファの削除
        DeleteChannelBuffer();

        // DeleteChannelBuffer has just run, so buffers from an earlier call go to Module1.dwi
        // before new pointers replace them; data must already point to a block. The nine channel
        // buffers and their nine view buffers are each requested with bufferSize.
        data->Ch1 = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch2 = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch3 = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch4 = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch5 = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch6 = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch7 = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch8 = (byte*)Module1.dxy((uint)bufferSize);
        data->Chd = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch1_View = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch2_View = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch3_View = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch4_View = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch5_View = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch6_View = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch7_View = (byte*)Module1.dxy((uint)bufferSize);
        data->Ch8_View = (byte*)Module1.dxy((uint)bufferSize);
        data->Chd_View = (byte*)Module1.dxy((uint)bufferSize);
        this.traceBufferSize = bufferSize;
        // The nine pause buffers use half the size with integer division, e.g. a size of 1001
        // gives 500.
        int num = bufferSize / 2;
        data->Pause_Trace_V_P8 = (byte*)Module1.dxy((uint)num);
        data->Pause_Trace_V_N8 = (byte*)Module1.dxy((uint)num);
        data->Pause_Trace_V_P7 = (byte*)Module1.dxy((uint)num);
        data->Pause_Trace_V_N7 = (byte*)Module1.dxy((uint)num);
        data->Pause_Trace_V_P6 = (byte*)Module1.dxy((uint)num);
        data->Pause_Trace_V_N6 = (byte*)Module1.dxy((uint)num);
        data->Pause_Trace_V_P5 = (byte*)Module1.dxy((uint)num);
        data->Pause_Trace_V_N5 = (byte*)Module1.dxy((uint)num);
        data->Pause_Trace_V_P4 = (byte*)Module1.dxy((uint)num);
    }

    /// <summary>
    /// カウンタの初期化
    /// </summary>
    unsafe public void ClearCountReference()
    {
        // Writes the counter field in place; this has the same effect as setting Count to 0.
        data->Count = 0;
    }

    unsafe public int GetVisibleChannelReference(int ChannelNumber)
    {
        // 0 to 7 select the Ch1 to Ch8 view buffers and 8 selects the Chd view buffer; any other
        // number throws ArgumentException. The pointer is converted to int with unchecked, like
        // the other reference properties.
        switch (ChannelNumber)
        {
            case 0: return unchecked((int)data->Ch1_View);
            case 1: return unchecked((int)data->Ch2_View);
            case 2: return unchecked((int)data->Ch3_View);
            case 3: return unchecked((int)data->Ch4_View);
            case 4: return unchecked((int)data->Ch5_View);
            case 5: return unchecked((int)data->Ch6_View);
            case 6: return unchecked((int)data->Ch7_View);
            case 7: return unchecked((int)data->Ch8_View);
            case 8: return unchecked((int)data->Chd_View);
        }
        throw new ArgumentException();
    }

    /// <summary>
    /// チャンネルバッファのコピー
    /// </summary>
    unsafe public void MakeVisibleBuffer()
    {
        // 表示用バッファにコピー

        tagTRC_DATA* ptr = data;
        // For each of the nine channels, Module1.dto gets the view buffer as destination and the
        // live buffer as source, both with traceBufferSize. CreateChannelBuffer must therefore
        // have run with the current size first.
        int ch1_lpsrc = unchecked((int)ptr->Ch1);
        int ch1_dest = unchecked((int)ptr->Ch1_View);
        Module1.dto(ch1_dest, (uint)traceBufferSize, ch1_lpsrc, (uint)traceBufferSize);

        ptr = data;
        int ch2_lpsrc = unchecked((int)ptr->Ch2);
        int ch2_dest = unchecked((int)ptr->Ch2_View);
        Module1.dto(ch2_dest, (uint)traceBufferSize, ch2_lpsrc, (uint)traceBufferSize);


        ptr = data;
        int ch3_lpsrc = unchecked((int)ptr->Ch3);
        int ch3_dest = unchecked((int)ptr->Ch3_View);
        Module1.dto(ch3_dest, (uint)traceBufferSize, ch3_lpsrc, (uint)traceBufferSize);

        
        ptr = data;
        int ch4_lpsrc = unchecked((int)ptr->Ch4);
        int ch4_dest = unchecked((int)ptr->Ch4_View);
        Module1.dto(ch4_dest, (uint)traceBufferSize, ch4_lpsrc, (uint)traceBufferSize);

        
        ptr = data;
        int ch5_lpsrc = unchecked((int)ptr->Ch5);
        int ch5_dest = unchecked((int)ptr->Ch5_View);
        Module1.dto(ch5_dest, (uint)traceBufferSize, ch5_lpsrc, (uint)traceBufferSize);

        
        ptr = data;
        int ch6_lpsrc = unchecked((int)ptr->Ch6);
        int ch6_dest = unchecked((int)ptr->Ch6_View);
        Module1.dto(ch6_dest, (uint)traceBufferSize, ch6_lpsrc, (uint)traceBufferSize);

        
        ptr = data;
        int ch7_lpsrc = unchecked((int)ptr->Ch7);
        int ch7_dest = unchecked((int)ptr->Ch7_View);
        Module1.dto(ch7_dest, (uint)traceBufferSize, ch7_lpsrc, (uint)traceBufferSize);

        
        ptr = data;
        int ch8_lpsrc = unchecked((int)ptr->Ch8);
        int ch8_dest = unchecked((int)ptr->Ch8_View);
        Module1.dto(ch8_dest, (uint)traceBufferSize, ch8_lpsrc, (uint)traceBufferSize);

        
        ptr = data;
        int chd_lpsrc = unchecked((int)ptr->Chd);
        int chd_dest = unchecked((int)ptr->Chd_View);
        Module1.dto(chd_dest, (uint)traceBufferSize, chd_lpsrc, (uint)traceBufferSize);
    }

    /// <summary>
    /// チャンネルバッファサイズの参照
    /// </summary>
    unsafe public uint ChMaxSize
    {
        get { return (uint)data->ChMaxSize; }
    }

    /// <summary>
    /// カウンタの参照
    /// </summary>
    unsafe public uint Count
    {
        get { return (uint)data->Count; }
        set { data->Count = (int)value; }
    }
    
    /// <summary>
    /// カウンタのアドレスの参照
    /// </summary>
    unsafe public int CountReference
    {
        // Returns the address of the Count field inside the native block as an int, so other code
        // can update the counter in place. The address is valid only while the block is alive.
        get { return unchecked((int)&data->Count); }
    }

    /// <summary>
    /// 開始位置の参照
    /// </summary>
    unsafe public uint StartPosition
    {
        get { return (uint)data->StartPosition; }
    }
    
    /// <summary>
    /// 終了位置の参照
    /// </summary>
    unsafe public uint EndPosition
    {
        get { return (uint)data->EndPosition; }
    }

    /// <summary>
    /// データ長の参照
    /// </summary>
    unsafe public int DataLength
    {
        get { return data->DataLength; }
    }

    /// <summary>
    /// ステータスの参照
    /// </summary>
    unsafe public int Status
    {
        get { return data->Status; }
    }

    /// <summary>
    /// アナログ・デジタル情報の参照
    /// </summary>
    unsafe public int[] DigitalAnalog
    {
		get { 
                // Copies the four DigitalAnalog entries into a new array on every read, so the
                // result is a snapshot and writing to it does not change the block.
                List<int> tmp = new List<int>();
                for (int i = 0; i<4; i++)
                {
                    tmp.Add(data->DigitalAnalog[i]);
                }
                return tmp.ToArray();
        }
    }

    /// <summary>
    /// チャンネル1のバッファの参照
    /// </summary>
    unsafe public int Ch1Reference
    {
        // These properties return the live buffer addresses as int. The matching Chd_View address
        // is reached through GetVisibleChannelReference(8).
        get { return unchecked((int)data->Ch1); }
    }
    
    /// <summary>
    /// チャンネル2のバッファの参照
    /// </summary>
    unsafe public int Ch2Reference
    {
        get { return unchecked((int)data->Ch2); }
    }
    
    /// <summary>
    /// チャンネル3のバッファの参照
    /// </summary>
    unsafe public int Ch3Reference
    {
        get { return unchecked((int)data->Ch3); }
    }
    
    /// <summary>
    /// チャンネル4のバッファの参照
    /// </summary>
    unsafe public int Ch4Reference
    {
        get { return unchecked((int)data->Ch4); }
    }
    
    /// <summary>
    /// チャンネル5のバッファの参照
    /// </summary>
    unsafe public int Ch5Reference
    {
        get { return unchecked((int)data->Ch5); }
    }
    
    /// <summary>
    /// チャンネル6のバッファの参照
    /// </summary>
    unsafe public int Ch6Reference
    {
        get { return unchecked((int)data->Ch6); }
    }
    
    /// <summary>
    /// チャンネル7のバッファの参照
    /// </summary>
    unsafe public int Ch7Reference
    {
        get { return unchecked((int)data->Ch7); }
    }
    
    /// <summary>
    /// チャンネル8のバッファの参照
    /// </summary>
    unsafe public int Ch8Reference
    {
        get { return unchecked((int)data->Ch8); }
    }
    
    /// <summary>
    /// チャンネルdのバッファの参照
    /// </summary>
    unsafe public int ChdReference
    {
        get { return unchecked((int)data->Chd); }
    }
    
    /// <summary>
    /// 表示用チャンネル1のバッファの参照
    /// </summary>
    unsafe public int Ch1ViewReference
    {
        get { return unchecked((int)data->Ch1_View); }
    }
    
    /// <summary>
    /// 表示用チャンネル2のバッファの参照
    /// </summary>
    unsafe public int Ch2ViewReference
    {
        get { return unchecked((int)data->Ch2_View); }
    }
    
    /// <summary>
    /// 表示用チャンネル3のバッファの参照
    /// </summary>
    unsafe public int Ch3ViewReference
    {
        get { return unchecked((int)data->Ch3_View); }
    }
    
    /// <summary>
    /// 表示用チャンネル4のバッファの参照
    /// </summary>
    unsafe public int Ch4ViewReference
    {
        get { return unchecked((int)data->Ch4_View); }
    }
    
    /// <summary>
    /// 表示用チャンネル5のバッファの参照
    /// </summary>
    unsafe public int Ch5ViewReference
    {
        get { return unchecked((int)data->Ch5_View); }
    }
    
    /// <summary>
    /// 表示用チャンネル6のバッファの参照
    /// </summary>
    unsafe public int Ch6ViewReference
    {
        get { return unchecked((int)data->Ch6_View); }
    }
    
    /// <summary>
    /// 表示用チャンネル7のバッファの参照
    /// </summary>
    unsafe public int Ch7ViewReference
    {
        get { return unchecked((int)data->Ch7_View); }
    }
    
    /// <summary>
    /// 表示用チャンネル8のバッファの参照
    /// </summary>
    unsafe public int Ch8ViewReference
    {
        get { return unchecked((int)data->Ch8_View); }
    }

    /// <summary>
    /// 保存カウントの参照
    /// </summary>
    unsafe public int Savecount
    {
        get { return data->Savecount; }
    }
    
    /// <summary>
    /// ANDORの参照
    /// </summary>
    unsafe public int Orand
    {
        // Reads and writes the native field directly, so a new value is seen at once by anything
        // else using the same block.
        get { return data->Orand; }
        set { data->Orand = value; }
    }

    public void Dispose()
    {
        // Dispose(true) reaches ReleaseNativeData through ReleaseResources, and finalization is
        // then suppressed.
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
