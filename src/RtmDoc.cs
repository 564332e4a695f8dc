/*
 * Wraps one trace session (real-time, historical or trace-back) for an inverter. The constructor
 * builds the settings, the wave-display info, the trigger access object and a file parser, and all
 * of them share one wave structure and one set of data buffers, so every later call works on those
 * shared objects. Start, ReStart, SendTriggerInfo and the other device calls first push the
 * current wave structure into trgAccess with SetWaveData, and they return -4 when that fails. A
 * trace-back read fills the shared bank read info, and the GetTraceBack* methods decode channel,
 * alarm and trigger fields from it by byte offset. Opening an old-format file remaps the model and
 * the analog and digital item indexes to the newer layout. Dispose saves the wave file unless the
 * instance was opened from a file.
 */
using LoaderDoc;
using LoaderAccess;
using MileLia.XLoader.DM_x;
using System;
using System.Collections.Generic;

/// <summary>
/// Documentクラス
/// 物理ドキュメントとのインターフェースを提供
/// </summary>
public partial class RtmDoc : IDisposable
{
    #region 内部メンバ
    /// <summary>
    /// 下記のうち、変更を施す可能性があるもの
    ///     ・範囲
    ///     ・項目
    ///     ・RTM波形表示情報
    ///     ・表示ch数
    ///     ・サンプリングデータ
    ///     ・グラフ表示位置
    /// </summary>
    private SettingInfo m_settingInfo = null;
    /// <summary>
    /// RTM波形表示情報
    /// </summary>
    private RtmWaveInfo m_rtmWaveInf = null;
    /// <summary>
    /// トリガアクセス管理クラス
    /// </summary>
    private TrgAccess trgAccess = null;
    /// <summary>
    /// RTM専用ファイルパーサー
    /// </summary>
    private RealTimeTraceFileParser fileParser = null;
    #endregion

    #region 内部定義
    // トリガ日時格納位置定数
    private const string TRG_DATE_TIME = "トリガ発生日時刻";    // 年/月/日/時/分/秒
    private const string TRG_DATE = "トリガ発生日";        // 年/月/日
    private const string TRG_TIME = "トリガ発生時刻";        // 時/分/秒
    private const string E_TRG_DATE_TIME = "Alarm generation date ";    // 年/月/日/時/分/秒
    private const string E_TRG_DATE = "Alarm generation day";        // 年/月/日
    private const string E_TRG_TIME = "Alarm generation time";        // 時/分/秒

    /// <summary>
    /// トレースバック機能 トレースステータス
    /// </summary>
    public enum TraceBackStatus : int
    {
        /// <summary>
        /// Values start at 0 and rise by one, so Terminate is 2, Error is 5 and INV_NOT_CONNECTED
        /// is 7. GetTraceStatus casts trgAccess.Data.Status straight to this enum, so the member
        /// order must stay in step with the status numbers that object stores.
        /// </summary>
        Nothing = 0,    // 状態なし
        Tracing,        // トレース中
        Terminate,      // 終了
        Cancel,          // キャンセル
        TracingRecData, // トリガされてトレース中
        Error,           // エラー終了
        NoData,          // データなし
        INV_NOT_CONNECTED, // インバータ未接続
        // 画面側の名前
        TRACING = Tracing,
        /// <summary>
        /// The screen-side names are aliases, not new values: SAVING equals TracingRecData, OK
        /// equals Terminate and NOT_EXIST_BANK equals NoData. A switch therefore cannot list an
        /// alias and its base member as separate cases.
        /// </summary>
        SAVING = TracingRecData,
        OK = Terminate,
        CANCEL = Cancel,
        NOT_EXPECTED_ERROR = Error,
        NOT_EXIST_BANK = NoData
    }

    /// <summary>
    /// Set to 1 in the constructor and at the start of every ReadTraceBackBankInfo call, and set to
    /// 0 only after a bank read succeeds, so a failed read leaves it at 1.
    /// </summary>
    private int m_LastTraceBackError;    // 前回エラーステータス
    private String m_LastReadTraceBackAlarmDate;    // 前回読み込みアラーム年月日
    private String m_LastReadTraceBackAlarmTime;    // 前回読み込みアラーム時分秒

    // 起動時トレースバック申告番号カスタマイズファイル読み込み結果
    private SettingInfo.CstmzRtmWaveInfoImportResult m_eStartupCstmzRtmWaveInfoImportResult;

    /// <summary>
    /// When true, MainDispose skips saving the wave file. The constructor sets it, and OpenFile
    /// also switches it on for RTM and HIM files, so an instance that has loaded such a file does
    /// not write it back on dispose.
    /// </summary>
    private bool m_isFileOpen;    // ファイルオープン時インスタンスフラグ

    /// <summary>
    /// Passed unchanged to the RtmWaveInfo constructor.
    /// </summary>
    private bool m_isBuffering;    // シリアル通信履歴表示バッファリングフラグ

    // トレバック ファイル情報
    private string[] m_AlarmCodeStr = { string.Empty, string.Empty, string.Empty };    // アラーム名 [0]:メイン [1]:多重1 [2]:多重2
    /// <summary>
    /// Index 0 is the main alarm and 1 and 2 are the two overlapping ones. ReadTraceBackBankInfo
    /// fills the numbers and clears the strings, SetAlarmCodeStr fills the strings, and each
    /// accessor checks that the index is below 3.
    /// </summary>
    private byte[] m_AlarmCodeNo = { 0, 0, 0 };    // アラーム番号 [0]:メイン [1]:多重1 [2]:多重2

    // トレバック ファイル CH情報
    private bool[] m_AnalogChIsEnable = new bool[4];    // アナログCH有無
    /// <summary>
    /// Sized 4 and 8 to match the bounds checked in IsEnableAnalogCh and IsEnableDigitalCh.
    /// ReadTraceBackBankInfo resets both arrays to false before each bank is decoded.
    /// </summary>
    private bool[] m_DigitalChIsEnable = new bool[8];    // デジタルCH有無

    // トレバック ベース機種情報
    private byte m_TraceBackInvType;
    #endregion

    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// </summary>
    private RtmDoc()
    {
        // 空引数での使用禁止
    }
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="mode">トレースモード</param>
    /// <param name="invName">インバータ名称</param>
    /// <param name="isFileOpen">ファイルオープン時インスタンス作成フラグ</param>
    public RtmDoc(TraceMode mode, string invName, bool isFileOpen, bool isBuffering)
    {
        // The construction order matters. Settings are loaded first so the inverter lookup can
        // find the model folder. The trigger access object must exist before UpdateSamplingData,
        // because that call asks it for the ROM number. The parser is built last because it takes
        // the data buffers owned by trgAccess.
        m_isFileOpen = isFileOpen;
        m_isBuffering = isBuffering;
        // SettingInfo生成
        SettingInfo temp_settingInfo = MainDoc.GetCopySetting(mode);

        // The settings object comes from MainDoc for this mode. The trace settings, the
        // customization import and the trace-back bank addresses are then read into it in that
        // order, and the import result is kept for StartupCstmzRtmWaveInfoImportResult.
        this.m_settingInfo = temp_settingInfo;

        // トレース機能用設定情報読み込み
        temp_settingInfo.ReadTraceInfo(mode);
        // カスタマイズ情報取込
        m_eStartupCstmzRtmWaveInfoImportResult = m_settingInfo.importCstmzRtmWaveInfo(mode, false, true, true);

        // トレースバック機能のバンクアドレス情報読み込み処理
        m_settingInfo.readTraceBackBankSetting();

        // 機種フォルダ名取得
        string kisyuDir = null;
        // When no inverter matches invName, kisyuDir stays null and RtmWaveInfo is still created
        // with that null folder.
        InvInfo invinfo = m_settingInfo.getInvInfoWithKisyu(invName);
        if (invinfo != null)
        {
            kisyuDir = invinfo.m_KisyuDir;
        }

        // RtmWaveInfoオブジェクト生成
        this.m_rtmWaveInf = new RtmWaveInfo(mode, invName, kisyuDir, m_isBuffering);
        // TrgAccessオブジェクト生成
        trgAccess = new TrgAccess(mode, invName);
        // TrgAccessにRtmWaveInfoのポインタを設定
        trgAccess.SetWaveData(m_rtmWaveInf.m_stRtmWaveInf, mode);
        // 最大サンプリングデータを設定する
        this.UpdateSamplingData(false);

        // ファイルパーサーを生成
        fileParser = new RealTimeTraceFileParser(
            m_rtmWaveInf,
            trgAccess.Data,
            trgAccess.DigitalData,
            trgAccess.DigitalGritch);

        // Marks the trace-back state as not yet processed, the same value ReadTraceBackBankInfo
        // sets before it tries a read.
        m_LastTraceBackError = 1;    // 未処理

        m_LastReadTraceBackAlarmDate = string.Empty;
        m_LastReadTraceBackAlarmTime = string.Empty;
    }
    #endregion

    /// <summary>
    /// Disposeメソッド群
    /// </summary>
    #region Disposeメソッド群
    /// <summary>
    /// Disposeメソッド
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        // Only the explicit Dispose path does any work; with disposing false nothing is released.
        if (disposing)
        {
            MainDispose();
        }
    }

    /// <summary>
    /// Disposeメソッド
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        // GC.SuppressFinalize tells the runtime that no finalization is needed once the object has
        // been disposed explicitly.
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// 実際のDisposeメソッド
    /// </summary>
    private void MainDispose()
    {
        // The null check together with the null assignment below makes a second Dispose call do
        // nothing.
        if (m_rtmWaveInf != null)
        {
            // Instances that loaded a file skip the save. Live-trace instances save the wave file
            // before the wave info is released.
            if (!m_isFileOpen)
            {
                // RTMファイル保存
                m_rtmWaveInf.saveRtmWaveFile();
            }

            m_rtmWaveInf.Dispose();
            m_rtmWaveInf = null;
        }
    }
    #endregion

    /// <summary>
    /// Handler関連処理群
    /// </summary>
    #region 【Handler関連処理群】
    /// <summary>
    /// データ更新通知
    /// </summary>
    private event EventHandler m_Handler;
    /// <summary>
    /// グラフ表示情報変更通知
    /// </summary>
    private event EventHandler m_GraphLineHandler;
    /// <summary>
    /// グラフ表示位置に関わる情報変更通知
    /// </summary>
    private event EventHandler m_GraphPosHandler;

    /// <summary>
    /// データ更新通知先追加メソッド
    /// </summary>
    public void AddObserver(EventHandler h)
    {
        // Handlers are combined into a multicast delegate, and there is no matching removal
        // method. Start invokes m_Handler right after an RTM trace starts.
        m_Handler += h;
    }
    /// <summary>
    /// グラフ表示情報変更通知先追加メソッド
    /// </summary>
    public void AddObserver_GraphLineInfo(EventHandler h)
    {
        m_GraphLineHandler += h;
    }
    /// <summary>
    /// グラフ表示位置に関わる情報変更通知先追加メソッド
    /// </summary>
    public void AddObserver_GraphPosInfo(EventHandler h)
    {
        m_GraphPosHandler += h;
    }
    #endregion

    /// <summary>
    /// RTM波形表示情報クラスのポインタを取得
    /// </summary>
    public RtmWaveInfo getRtmWaveInfo()
    {
        // Returns the live object, not a copy. setRtmWaveInfo may dispose and replace it, so
        // callers should not keep the reference across that call.
        return m_rtmWaveInf;
    }
    #region settingInfo取得メソッド

    public SettingInfo getSettingInfo()
    {
        return m_settingInfo;
    }
    #endregion

    /// <summary>
    /// RTM波形表示情報設定メソッド
    /// </summary>
    /// <param name="rtm">RTM波形表示情報</param>
    public void setRtmWaveInfo(TraceMode mode, RtmWaveInfo rtm)
    {
        // The old wave info is disposed before the new one is stored, and unlike MainDispose it is
        // not saved first.
        if (m_rtmWaveInf != null)
        {
            m_rtmWaveInf.Dispose();
            this.m_rtmWaveInf = rtm;
        }
        else
        {
            this.m_rtmWaveInf = rtm;
        }
        // With a null rtm the field is simply cleared. Otherwise trgAccess, the sampling data and
        // the file parser are all repointed at the new structure, so they keep sharing one wave
        // description.
        if (rtm != null)
        {
            trgAccess.SetWaveData(rtm.m_stRtmWaveInf, mode);
            this.UpdateSamplingData(false);

            // ファイルパーサのm_rtmWaveInfも更新
            fileParser.Set_RtmPointer(m_rtmWaveInf);
        }
    }

    /// <summary>
    /// トレースステータス取得メソッド
    /// </summary>
    public RtmDoc.TraceBackStatus GetTraceStatus()
    {
        // The raw status number from the trigger access data is cast without a range check, so a
        // value outside the enum comes back as an unnamed TraceBackStatus.
        return (RtmDoc.TraceBackStatus)this.trgAccess.Data.Status;
    }

    #region トレース開始/再設定/再起動メソッド
    /// <summary>
    /// トレース開始メソッド
    /// </summary>
    public int Start(TraceMode mode, int bankNo)
    {
        // Return codes: -9 when no inverter info matches channel 0's model and generation codes;
        // -8 when the model does not allow the requested mode or the mode is unknown; -4 when
        // SetWaveData fails. Otherwise the method returns whatever trgAccess.Start returns.
        int ret;

        // 現在の状態を確認して、開始可否を判断する
        InvInfo invinfo = m_settingInfo.getInvInfo(
            this.m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0].byKisyuCode,
            this.m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0].byGenerationCode);

        // インバータ情報missの場合
        if (invinfo == null)
        {
            // The inverter lookup comes first, so an unknown model gives -9 before the mode is
            // even examined.
            return -9;
        }

        // 今回のモードにて許可されていない場合は、エラーとする
        switch (mode)
        {
            // Each mode is checked against its own enable flag in the model info, and a flag of 0
            // refuses the start before anything is sent to trgAccess.
            case TraceMode.RTM:
                if (invinfo.m_kisyuInfo.bRealTraceEnable == 0)
                {
                    return -8;
                }
                break;
            case TraceMode.HIM:
                if (invinfo.m_kisyuInfo.bHistTraceEnable == 0)
                {
                    return -8;
                }
                break;
            case TraceMode.TBM:
                if (invinfo.m_kisyuInfo.bTraceBackEnable == 0)
                {
                    return -8;
                }
                break;
            default:
                return -8;
        }

        // 開始処理
        trgAccess.MaxData = (invinfo.m_kisyuInfo.pstRealtimeInf != null) ? invinfo.m_kisyuInfo.pstRealtimeInf.nNumOfRealMaxData : 1;
        // MaxData, set just above, falls back to 1 when the model has no real-time info block.
        // Only the RTM branch refreshes the sampling data and raises the data-update event.
        switch (mode)
        {
            case TraceMode.RTM:
                this.UpdateSamplingData(false);
                // When CheckSampleData returns zero, setSamplingIndex runs before the wave
                // structure is handed to trgAccess, so the structure sent already carries that
                // index.
                if (m_rtmWaveInf.CheckSampleData() == 0)
                {
                    m_rtmWaveInf.setSamplingIndex();
                }
                if (!trgAccess.SetWaveData(this.m_rtmWaveInf.m_stRtmWaveInf, TraceMode.RTM))
                {
                    return -4;
                }
                ret = trgAccess.Start(TrgAccess.StartKind.RealTimeTrace, 0);
                EventArgs args = new EventArgs();
                // The delegate is copied to a local before the null check, so a handler list that
                // changes between the check and the call cannot cause a null invocation. Observers
                // are notified whatever value Start returned.
                EventHandler handler = m_Handler;
                if (handler != null)
                {
                    handler(this, args);
                }
                break;
            case TraceMode.HIM:    // 履歴波形
                if (!trgAccess.SetWaveData(m_rtmWaveInf.m_stRtmWaveInf, TraceMode.HIM))
                {
                    return -4;
                }
                ret = trgAccess.Start(TrgAccess.StartKind.HistoricalTrace, 0);
                break;
            case TraceMode.TBM:    // TRACEBACK
                if (!trgAccess.SetWaveData(this.m_rtmWaveInf.m_stRtmWaveInf, TraceMode.TBM))
                {
                    return -4;
                }
                ret = trgAccess.Start(TrgAccess.StartKind.TraceBack, bankNo);
                break;
            // Cannot be reached, because the permission switch above already returned -8 for any
            // other mode.
            default:
                // ここには落ちないはず
                return -100;
        }

        return ret;
    }
    /// <summary>
    /// 履歴時のSetWaveDataの再発行処理
    /// </summary>
    /// <returns>
    /// 結果
    /// </returns>
    public int ReHistricalCommand(TraceMode mode)
    {
        // The wave structure is resent first; if that fails, the historical command is not
        // reissued and -4 is returned.
        if (!trgAccess.SetWaveData(this.m_rtmWaveInf.m_stRtmWaveInf, mode))
        {
            return -4;
        }

        return trgAccess.ReHistricalCommand(m_rtmWaveInf.m_stRtmWaveInf);
    }
    /// <summary>
    /// 再起動メソッド
    /// </summary>
    public int ReStart(TraceMode mode)
    {
        // ReStart returns -4 for three separate causes: the model with kisyu code 1 and generation
        // code 2, a structure with no analog channels, or a SetWaveData failure. Callers cannot
        // tell these apart by the return code.
        RTM_WAVEINF info = this.m_rtmWaveInf.m_stRtmWaveInf;

        // ADck2h25 での実施不可
        ANALOG_WAVEINF analogInf = info.astAnalogCh[0];
        if (analogInf.byKisyuCode == 1 && analogInf.byGenerationCode == 2) // ADck2h25
        {
            return -4;
        }

        // アナログCHなしでも実施不可
        if (info.nNumOfAnalogCh == 0)
        {
            return -4;
        }

        if (!trgAccess.SetWaveData(info, mode))
        {
            return -4;
        }

        return trgAccess.ReStart(this.m_rtmWaveInf.m_stRtmWaveInf);
    }
    #endregion
    #region トレース停止/スレッド終了メソッド
    /// <summary>
    /// トレース停止メソッド
    /// </summary>
    /// <param name="mode">トレースモード</param>
    public bool Stop(int mode, bool bCancel)
    {
        TrgAccess.StopKind kind;
        // The numeric mode maps in the order 0 real-time, 1 historical, 2 trace-back.
        switch (mode)
        {
            case 0:
                kind = TrgAccess.StopKind.RealTimeTrace;
                break;
            case 1:
                kind = TrgAccess.StopKind.HistoricalTrace;
                break;
            case 2:
                kind = TrgAccess.StopKind.TraceBack;
                break;
            // Any other number stops as a historical trace rather than being rejected.
            default:
                kind = TrgAccess.StopKind.HistoricalTrace;
                break;
        }
        return trgAccess.Stop(kind, bCancel);
    }

    /// <summary>
    /// スレッド終了メソッド
    /// </summary>
    public void ThreadStop()
    {
        trgAccess.ThreadStop();
    }
    #endregion
    /// <summary>
    /// ファイル保存メソッド
    /// </summary>
    /// <param name="path">ファイルパス</param>
    /// <param name="mode">トレースモード</param>
    /// <param name="startPos">開始位置を0～（トレース数-1）で指定</param>
    /// <param name="endPos">終了位置を0～（トレース数-1）で指定</param>
    /// <param name="cursolA">カーソルAの開始位置からのサンプルポイント数</param>
    /// <param name="cursolB">カーソルBの開始位置からのサンプルポイント数</param>
    /// <param name="data">トレースデータ</param>
    /// <param name="count">トレース回数</param>
    /// <param name="size">1トレースのサイズ</param>
    /// <param name="language">言語情報(jp/us)</param>
    /// <param name="autosave">オートセーブ時真(1)</param>
    /// <param name="starttime">トレース開始時間</param>
    /// <param name="triggertime">トリガ時間</param>
    /// <param name="fileinfo">コメント</param>
    /// <returns>
    /// 結果コード
    /// 1～：警告
    /// 0 ：成功
    /// -1～：エラー
    /// </returns>
    public int SaveFile(
        string path,
        TraceMode mode,
        int startPos, int endPos, int cursolA, int cursolB,
        string[] data,
        int count,
        int size,
        string language,
        int autosave,
        string starttime,
        string triggertime,
        string fileinfo)
    {
        // 結果コード
        int retValue;

        // TRACEBACKの場合はtextからdataに変換して渡す
        if (mode == TraceMode.TBM)
        {
            // 全バンク情報項目
            string[] allTrgInfList = GetAllBankInfoItem(language);
            // トレババンク情報
            string[] bankinfo = CreateTraceBackBankInfo(allTrgInfList, language);

            // In trace-back mode the written lines come from the bank info built with the full
            // item label list for the language, not from the data argument. All other arguments
            // pass through unchanged.
            retValue = fileParser.Write(path,
                                mode, startPos, endPos, cursolA, cursolB,
                                bankinfo, count, size, language, autosave, starttime, triggertime, fileinfo);
        }    // RTM専用ファイル書き込み
        else
        {
            // In the other modes the caller's trace data goes straight to the parser, and the
            // parser's result code is returned as is.
            retValue = this.fileParser.Write(
                path,            // ファイルパス
                mode,            // トレースモード
                startPos, endPos,    // 開始位置, 終了位置
                cursolA, cursolB,        // カーソルAの開始位置(0～), カーソルBの開始位置(0～)
                data,            // トレースデータ
                count,            // トレース回数
                size,            // 1トレースのサイズ
                language,        // 言語情報(jp/us)
                autosave,        // オートセーブ時真(1)
                starttime,        // トレース開始時間
                triggertime,        // トリガ時間
                fileinfo);        // コメント
        }

        // 結果
        return retValue;
    }
    /// <summary>
    /// ファイル読み込みメソッド(RTM/TBM)
    /// </summary>
    /// <param name="path">ファイルパス</param>
    /// <param name="mode">トレースモード</param>
    /// <returns></returns>
    public string[] OpenFile(string path, TraceMode mode)
    {
        // 戻り値用のトレースデータ
        string[] data = this.fileParser.Read(path, mode);

        // ディジタル救済処理
        trgAccess.UpdateDigitalData();    // ディジタルデータの基準位置生成

        // ファイル読み込み
        if (((path != "") && (path.Length >= 4)))
        {
            // The last four characters, upper-cased, give the extension, so "data.rt1" and
            // "DATA.RT1" both match ".RT1". Shorter paths skip this whole block, including the
            // model update.
            string ext = path.Substring(path.Length - 4).ToUpper();
            // Only RTM and HIM opens mark the instance as file-opened and run the model handling.
            // A TBM open only reads the data and rebuilds the digital reference.
            if (((mode == TraceMode.RTM) ||
                ((mode == TraceMode.HIM))))
            {
                // From here on, MainDispose will not save the wave file for this instance. The RT1
                // conversion below runs only when data[0] came back empty. Its results -3, -2 and
                // -1 overwrite data[0] with the markers illigal, notinstall and regionmiss. A
                // result of 0, which includes an unrecognized model string, leaves data[0] empty.
                m_isFileOpen = true;

                // ファイルハンドブック機種名からRT1データの場合
                if ((ext.Equals(".RT1")) && data[0] == "")
                {
                    // RT1→RT2データ変換
                    int retcode = this.DataExchangeRT1ToRT2();

                    // RT1→RT2データ変換処理の戻り値
                    if (retcode == -3)
                    {
                        // 異常終了
                        data[0] = "illigal";
                    }
                    else if (retcode == -2)
                    {
                        // メーカーフォルダ・ファイルなし
                        data[0] = "notinstall";
                    }
                    else if (retcode == -1)
                    {
                        // 対象、実行機種不明
                        data[0] = "regionmiss";
                    }
                }
                // 実行機種情報を更新
                byte kisyuCode = this.TraceKisyuCode;
                // The model code is read back from channel 0 after any conversion, so a converted
                // file picks up the new model's info. The lookup uses generation 0, and a missing
                // entry leaves the kisyu info unchanged.
                InvInfo info = this.m_settingInfo.getInvInfo(kisyuCode, 0);
                if (info != null)
                {
                    this.m_rtmWaveInf.SetKisyuInfo(info);
                }
            }
        }

        // データを返す
        return data;
    }

    /// <summary>
    /// リングバッファオーバーフロー状態初期化
    /// </summary>
    public void ResetOffRingBuffSts()
    {
        trgAccess.ResetOffRingBuffSts();
    }

    /// <summary>
    /// トレースバックのバンク設定へのデータ登録
    /// </summary>
    /// <param name="langage">言語種類</param>
    /// <returns>トレースバック情報</returns>
    public string[] GetTraceBackBankSetting(string langage)
    {
        // ベース機種のトレースバック用機能情報を取得
        ANALOG_WAVEINF info = this.m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0];
        // Bank settings are looked up with channel 0's model and generation codes.
        TRACE_BACK_BANK_INFO bankInf =
            m_settingInfo.getTraceBackBankSetting(info.byKisyuCode, info.byGenerationCode);

        List<string> list;

        // 表示項目名を登録したものを取得する
        list = new List<string>();
        // Items with an empty name are left out, so the returned label array can be shorter than
        // bankInf.items.
        foreach (TRACE_BACK_BANK_ITEM item in bankInf.items)
        {
            if (item.name != "")
            {
                list.Add(item.name);
            }
        }

        return list.ToArray();
    }
    /// <summary>
    /// トレースバックのバンク設定へのカラム名称登録
    /// </summary>
    /// <param name="langage">言語種類</param>
    /// <returns>カラム名称</returns>
    public string[] GetnameCmpLists(string langage)
    {
        List<string> list = new List<string>();
        // Any language string other than "ja" gets the English labels. Both lists have 12 entries
        // in the same order. In English the first and sixth entries are both "Alarm" while the
        // Japanese ones differ, so callers must index by position rather than match by text.
        if (langage != "ja")
        {
            list.Add("Alarm");
            list.Add("Subcode");
            list.Add("Filter");
            list.Add("Time const");
            list.Add("trig");
            list.Add("Alarm");
            list.Add("User");
            list.Add("Alarm & User");
            list.Add("Manual");
            list.Add("Peak");
            list.Add("Auto");
            list.Add("OFF");
        }
        else
        {
            list.Add("アラーム内容");
            list.Add("サブコード");
            list.Add("フィルタ");
            list.Add("時定数");
            list.Add("トリガ");
            list.Add("アラーム");
            list.Add("ユーザー");
            list.Add("アラーム & ユーザー");
            list.Add("手動フィルタ");
            list.Add("ピークフィルタ");
            list.Add("自動フィルタ");
            list.Add("フィルタなし");
        }

        return list.ToArray();
    }

    /// <summary>
    /// トレースバックのバンク情報読み込み
    /// </summary>
    /// <param name="bankNo">バンク番号</param>
    /// <param name="mode">トレースモード</param>
    /// <returns>結果コード</returns>
    public int ReadTraceBackBankInfo(int bankNo, TraceMode mode)
    {
        // ベース機種のトレースバック用機能情報を取得
        TRACE_BACK_BANK_INFO bankInf = m_settingInfo.getTraceBackBankSetting(1, 3);

        // The error flag is set to not-processed first, so a failed read leaves it at 1. The bank
        // layout used here is fixed to model code 1, generation 3, whatever the current trace
        // model is.
        m_LastTraceBackError = 1;    // 未処理

        if (!trgAccess.SetWaveData(this.m_rtmWaveInf.m_stRtmWaveInf, mode))
        {
            return -4;
        }

        // A non-zero code from trgAccess is passed straight back, and none of the cached alarm or
        // channel fields are touched.
        int ret = trgAccess.ReadTraceBackBankInfo(bankNo, bankInf);
        if (ret != 0)
        {
            return ret;
        }

        // After a successful read the decoded bank lives in the shared read info on
        // trgAccess.TraceCommand. The GetTraceBack* methods read the same object later, so they
        // reflect the most recent bank read.
        WrapTraceBackBankReadInfo readInfo = this.trgAccess.TraceCommand.TraceBackBankReadInfo;
        m_LastTraceBackError = 0;

        // アラーム情報
        m_AlarmCodeStr[0] = string.Empty;
        m_AlarmCodeStr[1] = string.Empty;
        m_AlarmCodeStr[2] = string.Empty;
        // Alarm numbers come from additional-info bytes 48, 52 and 56, four bytes apart. The
        // strings were cleared just above, so CreateAlarmCode shows the number until
        // SetAlarmCodeStr supplies a name for this bank.
        m_AlarmCodeNo[0] = readInfo.get_AddInfoData(48);
        m_AlarmCodeNo[1] = readInfo.get_AddInfoData(52);
        m_AlarmCodeNo[2] = readInfo.get_AddInfoData(56);

        // CH有無を初期化
        for (int ch = 0; ch < 4; ch++)
        {
            m_AnalogChIsEnable[ch] = false;
        }
        for (int ch = 0; ch < 8; ch++)
        {
            m_DigitalChIsEnable[ch] = false;
        }
        // All channel flags have just been cleared, so each read starts from all-disabled before
        // UpdateTraceBackChEnable applies this bank's data.
        UpdateTraceBackChEnable(readInfo);

        return 0;
    }

    /// <summary>
    /// トレースバックの情報設定
    /// </summary>
    /// <returns>トレースバック情報</returns>
    public string[] GetTraceBackBankData(string code)
    {
        // ベース機種のトレースバック用機能情報を取得
        m_settingInfo.getTraceBackBankSetting(1, 3);

        // ラベルとして使用される文字列を取得
        string[] nameList = GetTraceBackBankSetting(code);

        // The labels come from the current trace model's bank settings. They are passed to
        // CreateTraceBackBankInfo with the same code string used as the language.
        return CreateTraceBackBankInfo(nameList, code);
    }

    /// <summary>
    /// バンク情報のアイテム項目の取得
    /// </summary>
    /// <returns>バンク情報のアイテム項目</returns>
    public string[] GetAllBankInfoItem(string language)
    {
        string[] allTrgInfList;

        // Both label lists hold 37 items in the same order, so index i names the same field in
        // either language. Because the strings are split on commas, no label can contain one. Any
        // language other than "ja" gets English.
        if (language != "ja")
        {
            allTrgInfList =
                ("Type,S/N,Date/Time,Runtime,Trigger type,Alarm (Main),Subcode,Alarm (Overlap1),Subcode (Overlap1),Alarm (Overlap2),Sample time,Points before trig.,Points after trig.,A-Ch1,A-Ch2,A-Ch3,A-Ch4,D-Ch1,D-Ch2,D-Ch3,D-Ch4,D-Ch5,D-Ch6,D-Ch7,D-Ch8,A-Ch1 Filter,A-Ch1 Time const.,A-Ch2 Filter,A-Ch2 Time const.,A-Ch3 Filter,A-Ch3 Time const.,A-Ch4 Filter,A-Ch4 Time const.,D-Ch Level trig.,D-Ch Level trig. (H/L),D-Ch Edge trig.,D-Ch Edge trig. (Rise/Fall)").Split(',');
        }
        else
        {
            allTrgInfList =
                @"形式,シリアル番号,発生日時,累積運転時間,トリガ種別,アラーム内容,サブコード,アラーム内容（多重1）,サブコード（多重1）,アラーム内容（多重2）,サンプリング時間,トリガ前ポイント数,トリガ後ポイント数,A-Ch1,A-Ch2,A-Ch3,A-Ch4,D-Ch1,D-Ch2,D-Ch3,D-Ch4,D-Ch5,D-Ch6,D-Ch7,D-Ch8,A-Ch1 フィルタ,A-Ch1 時定数,A-Ch2 フィルタ,A-Ch2 時定数,A-Ch3 フィルタ,A-Ch3 時定数,A-Ch4 フィルタ,A-Ch4 時定数,D-Ch レベルトリガ（有効/無効）,D-Ch レベルトリガ（H/L）,D-Ch エッジトリガ（有効/無効）,D-Ch エッジトリガ（↑/↓）".Split(',');
        }

        return allTrgInfList;
    }

    /// <summary>
    /// トレースバック時トレースバンク情報取得
    /// </summary>
    /// <param name="nameLists">バンク情報のヘッダ</param>
    /// <param name="data">トレバの設定値</param>
    /// <param name="language">言語(jp/us)</param>
    /// <returns></returns>
    public string[] GetTraceBackBankInfo(string[] nameLists, string[] data, string language)
    {
        int i, j;

        // 返却用のトレバ情報本体
        List<string> list = new List<string>();

        // バンク情報とかの文字列を作成する
        string[] allTrgInfList = GetAllBankInfoItem(language);
        // Returns an empty array when either argument is null or when data has fewer entries than
        // the 37 labels. Otherwise it returns one entry per requested label, in the order of
        // nameLists.
        if (nameLists != null && data != null)
        {
            // 問題ないならwhile回数分だけ、結果を移動させよう
            if (data.Length >= allTrgInfList.Length)
            {
                for (j = 0; j < nameLists.Length; j++)
                {
                    string tgtLabel = nameLists[j];

                    // A label not found in the full list yields "error". For example, nameLists
                    // {"S/N", "Foo"} with English labels gives {data[1], "error"}. The labels must
                    // be in the same language as the language argument, or none of them will
                    // match.
                    string work = "error";
                    for (i = 0; i < allTrgInfList.Length; i++)
                    {
                        if (tgtLabel == allTrgInfList[i])
                        {
                            work = data[i];
                            break;
                        }
                    }
                    list.Add(work);
                }
            }
        }

        return list.ToArray();
    }

    /// <summary>
    /// RTM波形表示用アナログ・ディジタルデータ再配置
    /// </summary>
    #region RTM波形表示用アナログ・ディジタルデータ再配置
    public unsafe void RelocateWaveData()
    {
        // 何KHzスタイプかを取得する
        WrapTraceBackBankReadInfo readinfo = trgAccess.TraceCommand.TraceBackBankReadInfo;
        double tmpSampHz;
        // K82Setting values 0 to 4 select a fixed high-rate figure. Any other value gives 0, which
        // makes the method return below without touching the buffers.
        switch (readinfo.K82Setting)
        {
            case 0:
                tmpSampHz = 50;
                break;
            case 1:
                tmpSampHz = 62.48;
                break;
            case 2:
                tmpSampHz = 66.64;
                break;
            case 3:
                tmpSampHz = 83.36;
                break;
            case 4:
                tmpSampHz = 100;
                break;
            default:
                tmpSampHz = 0;
                break;
        }

        RTM_WAVEINF rtmInfo = this.m_rtmWaveInf.m_stRtmWaveInf;

        // A non-zero high sampling index doubles the figure; for example, setting 4 gives 100 and
        // then 200.
        if (rtmInfo.nHighSamplingIndex != 0)
        {
            tmpSampHz = tmpSampHz * 2;
        }

        double tmpLowSampHz = (double)(m_rtmWaveInf.m_stRtmWaveInf.GetLowSamplingTime_us(
            readinfo.K82Setting));
        // bairitu is the high figure divided by the low sampling time, and passTimePoint is the
        // source offset the copy starts from. Example: high 100 and low 400 give 0.25. With 1000
        // pre-trigger points and 200 high pre-trigger points, passTimePoint is 999 - 50 = 949, and
        // sample 4 later reads source index (int)(1 + 949) = 950.
        double bairitu = tmpSampHz / tmpLowSampHz;

        // トリガ前時点を求める
        double passTimePoint =
            (double)(rtmInfo.nNumOfPreTrig - 1) -
            (double)(rtmInfo.nNumOfHighPreTrig * bairitu);

        // サンプリング周期が無効、または同一の場合は再配置しない
        if (tmpSampHz == 0 || tmpLowSampHz == 0 ||
            tmpSampHz == tmpLowSampHz)
        {
            // No relocation happens when either figure is zero or both are equal, since the ratio
            // would then be undefined or exactly 1.
            return;
        }

        // ポインタ取得
        int* ch1 = (int*)trgAccess.Data.Ch1Reference;    // AD1
        // Source pointers for all 8 analog and 16 digital channels are taken regardless of how
        // many channels are active. A source is read only when its channel also has a non-null
        // view pointer.
        int* ch2 = (int*)trgAccess.Data.Ch2Reference;    // AD2
        int* ch3 = (int*)trgAccess.Data.Ch3Reference;    // AD3
        int* ch4 = (int*)trgAccess.Data.Ch4Reference;    // AD4
        int* ch5 = (int*)trgAccess.Data.Ch5Reference;    // AD5
        int* ch6 = (int*)trgAccess.Data.Ch6Reference;    // AD6
        int* ch7 = (int*)trgAccess.Data.Ch7Reference;    // AD7
        int* ch8 = (int*)trgAccess.Data.Ch8Reference;    // AD8
        byte* d1 = (byte*)trgAccess.DigitalData.Ch1Reference;    // D1
        byte* d2 = (byte*)trgAccess.DigitalData.Ch2Reference;    // D2
        byte* d3 = (byte*)trgAccess.DigitalData.Ch3Reference;    // D3
        byte* d4 = (byte*)trgAccess.DigitalData.Ch4Reference;    // D4
        byte* d5 = (byte*)trgAccess.DigitalData.Ch5Reference;    // D5
        byte* d6 = (byte*)trgAccess.DigitalData.Ch6Reference;    // D6
        byte* d7 = (byte*)trgAccess.DigitalData.Ch7Reference;    // D7
        byte* d8 = (byte*)trgAccess.DigitalData.Ch8Reference;    // D8
        byte* d9 = (byte*)trgAccess.DigitalData.Ch9Reference;    // D9
        byte* d10 = (byte*)trgAccess.DigitalData.Ch10Reference;    // D10
        byte* d11 = (byte*)trgAccess.DigitalData.Ch11Reference;    // D11
        byte* d12 = (byte*)trgAccess.DigitalData.Ch12Reference;    // D12
        byte* d13 = (byte*)trgAccess.DigitalData.Ch13Reference;    // D13
        byte* d14 = (byte*)trgAccess.DigitalData.Ch14Reference;    // D14
        byte* d15 = (byte*)trgAccess.DigitalData.Ch15Reference;    // D15
        byte* d16 = (byte*)trgAccess.DigitalData.Ch16Reference;    // D16

        // アナログch
        int* wv_r_ch1 = null;
        // A view pointer stays null unless its channel index is below the active channel count,
        // and a null view pointer means that channel is skipped in the copy loop.
        int* wv_r_ch2 = null;
        int* wv_r_ch3 = null;
        int* wv_r_ch4 = null;
        int* wv_r_ch5 = null;
        int* wv_r_ch6 = null;
        int* wv_r_ch7 = null;
        int* wv_r_ch8 = null;
        // ディジタルch
        byte* wv_r_d1 = null;
        byte* wv_r_d2 = null;
        byte* wv_r_d3 = null;
        byte* wv_r_d4 = null;
        byte* wv_r_d5 = null;
        byte* wv_r_d6 = null;
        byte* wv_r_d7 = null;
        byte* wv_r_d8 = null;
        byte* wv_r_d9 = null;
        byte* wv_r_d10 = null;
        byte* wv_r_d11 = null;
        byte* wv_r_d12 = null;
        byte* wv_r_d13 = null;
        byte* wv_r_d14 = null;
        byte* wv_r_d15 = null;
        byte* wv_r_d16 = null;

        // ch設定値
        int setCh = 0;

        // 条数
        int count = 0;

        if (m_rtmWaveInf.m_stRtmWaveInf.nNumOfAnalogCh != 0)
        {
            // ch数取得
            for (int ch = 0; ch < m_rtmWaveInf.m_stRtmWaveInf.nNumOfAnalogCh; ch++)
            {
                switch (ch)
                {
                    case 0:
                        wv_r_ch1 = (int*)trgAccess.Data.Ch1ViewReference;
                        break;
                    case 1:
                        wv_r_ch2 = (int*)trgAccess.Data.Ch2ViewReference;
                        break;
                    case 2:
                        wv_r_ch3 = (int*)trgAccess.Data.Ch3ViewReference;
                        break;
                    case 3:
                        wv_r_ch4 = (int*)trgAccess.Data.Ch4ViewReference;
                        break;
                    case 4:
                        wv_r_ch5 = (int*)trgAccess.Data.Ch5ViewReference;
                        break;
                    case 5:
                        wv_r_ch6 = (int*)trgAccess.Data.Ch6ViewReference;
                        break;
                    case 6:
                        wv_r_ch7 = (int*)trgAccess.Data.Ch7ViewReference;
                        break;
                    case 7:
                        wv_r_ch8 = (int*)trgAccess.Data.Ch8ViewReference;
                        break;
                    // Analog channel indexes beyond 8 fall here and get no view pointer.
                    default:
                        // バグと思われる
                        break;
                }
            }
        }

        if (m_rtmWaveInf.m_stRtmWaveInf.nNumOfDigitalCh != 0)
        {
            // ch数取得
            for (int ch = 0; ch < m_rtmWaveInf.m_stRtmWaveInf.nNumOfDigitalCh; ch++)
            {
                switch (ch)
                {
                    case 0:
                        wv_r_d1 = (byte*)trgAccess.DigitalData.Ch1ViewReference;
                        break;
                    case 1:
                        wv_r_d2 = (byte*)trgAccess.DigitalData.Ch2ViewReference;
                        break;
                    case 2:
                        wv_r_d3 = (byte*)trgAccess.DigitalData.Ch3ViewReference;
                        break;
                    case 3:
                        wv_r_d4 = (byte*)trgAccess.DigitalData.Ch4ViewReference;
                        break;
                    case 4:
                        wv_r_d5 = (byte*)trgAccess.DigitalData.Ch5ViewReference;
                        break;
                    case 5:
                        wv_r_d6 = (byte*)trgAccess.DigitalData.Ch6ViewReference;
                        break;
                    case 6:
                        wv_r_d7 = (byte*)trgAccess.DigitalData.Ch7ViewReference;
                        break;
                    case 7:
                        wv_r_d8 = (byte*)trgAccess.DigitalData.Ch8ViewReference;
                        break;
                    case 8:
                        wv_r_d9 = (byte*)trgAccess.DigitalData.Ch9ViewReference;
                        break;
                    case 9:
                        wv_r_d10 = (byte*)trgAccess.DigitalData.Ch10ViewReference;
                        break;
                    case 10:
                        wv_r_d11 = (byte*)trgAccess.DigitalData.Ch11ViewReference;
                        break;
                    case 11:
                        wv_r_d12 = (byte*)trgAccess.DigitalData.Ch12ViewReference;
                        break;
                    case 12:
                        wv_r_d13 = (byte*)trgAccess.DigitalData.Ch13ViewReference;
                        break;
                    case 13:
                        wv_r_d14 = (byte*)trgAccess.DigitalData.Ch14ViewReference;
                        break;
                    case 14:
                        wv_r_d15 = (byte*)trgAccess.DigitalData.Ch15ViewReference;
                        break;
                    case 15:
                        wv_r_d16 = (byte*)trgAccess.DigitalData.Ch16ViewReference;
                        break;
                    // Digital channel indexes beyond 16 fall here and get no view pointer.
                    default:
                        // バグと思われる
                        break;
                }
            }
        }

        // From here, setCh counts analog channels that are not high-sampling, whose view pointers
        // are dropped. count counts the high-sampling analog channels plus every active digital
        // channel, and these are the channels the loop copies.
        setCh = 0;
        count = 0;

        // ch1～8の某波形のポインタがあるかチェック
        // ch数取得
        if (wv_r_ch1 != null)
        {
            // For channel 1, setCh is set to 1 directly, which is the same as incrementing from 0.
            if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0].isHighSampling == 0)
            {
                wv_r_ch1 = null;
                setCh = 1;
            }
            else
            {
                count = 1;
            }
        }
        if (wv_r_ch2 != null)
        {
            if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[1].isHighSampling == 0)
            {
                wv_r_ch2 = null;
                setCh++;
            }
            else
            {
                count++;
            }
        }
        if (wv_r_ch3 != null)
        {
            if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[2].isHighSampling == 0)
            {
                wv_r_ch3 = null;
                setCh++;
            }
            else
            {
                count++;
            }
        }
        if (wv_r_ch4 != null)
        {
            if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[3].isHighSampling == 0)
            {
                wv_r_ch4 = null;
                setCh++;
            }
            else
            {
                count++;
            }
        }
        if (wv_r_ch5 != null)
        {
            if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[4].isHighSampling == 0)
            {
                wv_r_ch5 = null;
                setCh++;
            }
            else
            {
                count++;
            }
        }
        if (wv_r_ch6 != null)
        {
            if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[5].isHighSampling == 0)
            {
                wv_r_ch6 = null;
                setCh++;
            }
            else
            {
                count++;
            }
        }
        if (wv_r_ch7 != null)
        {
            if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[6].isHighSampling == 0)
            {
                wv_r_ch7 = null;
                setCh++;
            }
            else
            {
                count++;
            }
        }
        if (wv_r_ch8 != null)
        {
            if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[7].isHighSampling == 0)
            {
                wv_r_ch8 = null;
                setCh++;
            }
            else
            {
                count++;
            }
        }

        // ディジタルchの場合
        if (wv_r_d1 != null)
        {
            // Each digital channel with a view pointer is counted and later copied, with no
            // high-sampling check.
            count++;
        }
        if (wv_r_d2 != null)
        {
            count++;
        }
        if (wv_r_d3 != null)
        {
            count++;
        }
        if (wv_r_d4 != null)
        {
            count++;
        }
        if (wv_r_d5 != null)
        {
            count++;
        }
        if (wv_r_d6 != null)
        {
            count++;
        }
        if (wv_r_d7 != null)
        {
            count++;
        }
        if (wv_r_d8 != null)
        {
            count++;
        }
        if (wv_r_d9 != null)
        {
            count++;
        }
        if (wv_r_d10 != null)
        {
            count++;
        }
        if (wv_r_d11 != null)
        {
            count++;
        }
        if (wv_r_d12 != null)
        {
            count++;
        }
        if (wv_r_d13 != null)
        {
            count++;
        }
        if (wv_r_d14 != null)
        {
            count++;
        }
        if (wv_r_d15 != null)
        {
            count++;
        }
        if (wv_r_d16 != null)
        {
            count++;
        }

        // アナログchとディジタルchのポインタの合算値が0は論外である
        if (setCh != 0 && count != 0)
        {
            // The copy runs only when there is at least one analog channel that is not
            // high-sampling and at least one channel to copy. Otherwise the view buffers are left
            // as they are.
            int pointer;
            // 1波長分のサンプリングデータ数でループ処理
            for (uint samplingNo = 0; samplingNo < trgAccess.Data.Count; samplingNo++)
            {
                // シーク位置は
                pointer = (int)((samplingNo * bairitu) + passTimePoint);

                // RTM波形表示領域にアナログchのデータをも項目数分だけ登録
                // ch1～8
                if (wv_r_ch1 != null)
                {
                    *wv_r_ch1 = *(ch1 + pointer);
                    // Each view pointer advances one element per sample, while the source is
                    // indexed from its base by pointer. The view is therefore filled densely from
                    // scaled source positions, and the reads reach passTimePoint + (Count - 1) *
                    // bairitu, so the source buffers must be at least that long.
                    wv_r_ch1++;    // 32bit型
                }
                if (wv_r_ch2 != null)
                {
                    *wv_r_ch2 = *(ch2 + pointer);
                    wv_r_ch2++;    // 32bit型
                }
                if (wv_r_ch3 != null)
                {
                    *wv_r_ch3 = *(ch3 + pointer);
                    wv_r_ch3++;    // 32bit型
                }
                if (wv_r_ch4 != null)
                {
                    *wv_r_ch4 = *(ch4 + pointer);
                    wv_r_ch4++;    // 32bit型
                }
                if (wv_r_ch5 != null)
                {
                    *wv_r_ch5 = *(ch5 + pointer);
                    wv_r_ch5++;    // 32bit型
                }
                if (wv_r_ch6 != null)
                {
                    *wv_r_ch6 = *(ch6 + pointer);
                    wv_r_ch6++;    // 32bit型
                }
                if (wv_r_ch7 != null)
                {
                    *wv_r_ch7 = *(ch7 + pointer);
                    wv_r_ch7++;    // 32bit型
                }
                if (wv_r_ch8 != null)
                {
                    *wv_r_ch8 = *(ch8 + pointer);
                    wv_r_ch8++;    // 32bit型
                }

                // RTM波形表示領域にディジタルchのデータをも項目数分だけ登録
                if (wv_r_d1 != null)
                {
                    *wv_r_d1 = *(d1 + pointer);
                    // Digital samples are single bytes, so the same pointer value picks the same
                    // time position as in the analog buffers.
                    wv_r_d1++;    // 8bit型
                }
                if (wv_r_d2 != null)
                {
                    *wv_r_d2 = *(d2 + pointer);
                    wv_r_d2++;    // 8bit型
                }
                if (wv_r_d3 != null)
                {
                    *wv_r_d3 = *(d3 + pointer);
                    wv_r_d3++;    // 8bit型
                }
                if (wv_r_d4 != null)
                {
                    *wv_r_d4 = *(d4 + pointer);
                    wv_r_d4++;    // 8bit型
                }
                if (wv_r_d5 != null)
                {
                    *wv_r_d5 = *(d5 + pointer);
                    wv_r_d5++;    // 8bit型
                }
                if (wv_r_d6 != null)
                {
                    *wv_r_d6 = *(d6 + pointer);
                    wv_r_d6++;    // 8bit型
                }
                if (wv_r_d7 != null)
                {
                    *wv_r_d7 = *(d7 + pointer);
                    wv_r_d7++;    // 8bit型
                }
                if (wv_r_d8 != null)
                {
                    *wv_r_d8 = *(d8 + pointer);
                    wv_r_d8++;    // 8bit型
                }
                if (wv_r_d9 != null)
                {
                    *wv_r_d9 = *(d9 + pointer);
                    wv_r_d9++;    // 8bit型
                }
                if (wv_r_d10 != null)
                {
                    *wv_r_d10 = *(d10 + pointer);
                    wv_r_d10++;    // 8bit型
                }
                if (wv_r_d11 != null)
                {
                    *wv_r_d11 = *(d11 + pointer);
                    wv_r_d11++;    // 8bit型
                }
                if (wv_r_d12 != null)
                {
                    *wv_r_d12 = *(d12 + pointer);
                    wv_r_d12++;    // 8bit型
                }
                if (wv_r_d13 != null)
                {
                    *wv_r_d13 = *(d13 + pointer);
                    wv_r_d13++;    // 8bit型
                }
                if (wv_r_d14 != null)
                {
                    *wv_r_d14 = *(d14 + pointer);
                    wv_r_d14++;    // 8bit型
                }
                if (wv_r_d15 != null)
                {
                    *wv_r_d15 = *(d15 + pointer);
                    wv_r_d15++;    // 8bit型
                }
                if (wv_r_d16 != null)
                {
                    *wv_r_d16 = *(d16 + pointer);
                    wv_r_d16++;    // 8bit型
                }
            }
        }
    }
    #endregion
    #region 【設定情報反映メソッド】 SendTriggerInfo
    /// <summary>
    /// 設定情報反映メソッド
    /// </summary>
    public int SendTriggerInfo(TraceMode mode)
    {
        // As in the other device calls, the current wave structure is pushed first; if that fails,
        // -4 is returned without sending the trigger settings.
        if (!trgAccess.SetWaveData(this.m_rtmWaveInf.m_stRtmWaveInf, mode))
        {
            return -4;
        }

        return trgAccess.SendTriggerInfo(mode);
    }
    #endregion
    #region Status関連取得メソッド群

    /// <summary>
    /// リアルタイムトレースの終了通知情報取得
    /// </summary>
    /// <returns>終了通知情報</returns>
    public UInt16 GetRealTimeTraceStatus()
    {
        return this.trgAccess.GetRealTimeTraceStatus();
    }

    /// <summary>
    /// 機種情報を取得
    /// </summary>
    public string GetInvModel()
    {
        // A null model string gives an empty string.
        if (null == m_rtmWaveInf.m_stRtmWaveInf.INVModel)
        {
            return "";
        }
        // ":"をキーに分割して、先頭を返す
        char[] delimiterChars = { ':' };
        // The part before the first colon is returned; for example, "ABC:1" gives "ABC", and a
        // string with no colon comes back whole.
        return m_rtmWaveInf.m_stRtmWaveInf.INVModel.Split(delimiterChars)[0];
    }
    #endregion
    #region 【サンプリングデータ更新】 UpdateSamplingData
    /// <summary>
    /// サンプリングデータ更新
    /// </summary>
    public void UpdateSamplingData(bool inInit)
    {
        // 機種ファイルか最大ロム番号を取得する
        m_rtmWaveInf.m_stRtmWaveInf.nRomNo = trgAccess.GetROMNo();

        // サンプリングデータを更新する
        m_rtmWaveInf.UpDataRtmWaveInfo(inInit);
    }
    #endregion
    #region トレースバックのファイル名取得メソッド群
    /// <summary>
    /// 機種選択衣装においてのファイルNo.を探す
    /// </summary>
    /// <returns>ファイル一覧</returns>
    public string[] GetTraceBackFileNo()
    {
        // Returns labels "No.1" to "No.100" for the set bits of the file-status bytes in the
        // shared read info. The array is empty when the existence check returns non-zero.
        List<string> str = new List<string>();

        // ファイル存在チェック
        byte noSignature = 1;
        if (this.trgAccess.TraceBackFileExistCheck() != 0)
        {
            return str.ToArray();
        }

        string retStr;

        WrapTraceBackBankReadInfo info = this.trgAccess.TraceCommand.TraceBackBankReadInfo;

        // Bit j of byte i maps to number i * 8 + j + 1, so a value of 0x05 in byte 0 yields No.1
        // and No.3. Only the first 100 of the 104 bits in 13 bytes are read: at byte 12, bit 3 the
        // number reaches 100, the inner loop breaks, and that is also the outer loop's last pass.
        for (int i = 0; i < 13; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                byte bcFileState;
                switch (j)
                {
                    case 0:
                        // Each case masks the single bit j, the same as info[i] & (1 << j). The
                        // default branch cannot be reached because j stays within 0 to 7.
                        bcFileState = (byte)(info[i] & (1 << 0));
                        break;
                    case 1:
                        bcFileState = (byte)(info[i] & (1 << 1));
                        break;
                    case 2:
                        bcFileState = (byte)(info[i] & (1 << 2));
                        break;
                    case 3:
                        bcFileState = (byte)(info[i] & (1 << 3));
                        break;
                    case 4:
                        bcFileState = (byte)(info[i] & (1 << 4));
                        break;
                    case 5:
                        bcFileState = (byte)(info[i] & (1 << 5));
                        break;
                    case 6:
                        bcFileState = (byte)(info[i] & (1 << 6));
                        break;
                    case 7:
                        bcFileState = (byte)(info[i] & (1 << 7));
                        break;
                    default:
                        // バグ
                        bcFileState = 0;
                        break;
                }
                // Only set bits add a label, but the number advances for every bit, so each label
                // keeps its bit position.
                if (bcFileState != 0)
                {
                    retStr = "No." + noSignature;
                    str.Add(retStr);
                }

                // The check comes after the add, so number 100 itself is still reported before the
                // loop stops.
                if (noSignature >= 100)
                {
                    break;
                }
                noSignature++;
            }
        }

        return str.ToArray();
    }
    #endregion

    #region トレースバック時のバンク情報取得メソッド群
    /// <summary>
    /// アラーム情報-アラームコード番号取得
    /// </summary>
    /// <param name="itemNo">取得項目(0=MAIN, 1=重複1, 2=重複2)</param>
    /// <returns>アラームコード番号(0～99) 0xFF：エラー</returns>
    public byte GetAlarmCodeNo(byte itemNo)
    {
        // 0xFF marks an item number of 3 or more. A valid item returns whatever
        // ReadTraceBackBankInfo last stored, which is 0 before any read.
        byte retVal = 0xFF;
        if (itemNo < 3)
        {
            retVal = m_AlarmCodeNo[itemNo];
        }

        return retVal;
    }

    /// <summary>
    /// アラーム情報-アラームコード文字列をセット
    /// </summary>
    /// <param name="itemNo">取得項目(0=MAIN, 1=重複1, 2=重複2)</param>
    /// <param name="alarmCodeStr">アラームコード文字列</param>
    public void SetAlarmCodeStr(byte itemNo, string alarmCodeStr)
    {
        // Out-of-range items are ignored. A name stored here stays until the next
        // ReadTraceBackBankInfo clears it.
        if (itemNo < 3)
        {
            m_AlarmCodeStr[itemNo] = alarmCodeStr;
        }
    }

    /// <summary>
    /// トレースバックファイル削除
    /// </summary>
    /// <param name="fileNo">ファイルNo.(0～99)</param>
    /// <returns>結果コード</returns>
    /// <remarks>
    /// 結果コード
    /// -1～    ：エラー
    /// 0       ：正常
    /// </remarks>
    public int DeleteTraceBackData(byte fileNo)
    {
        // The bank number must be set on the shared read info before TraceBackFileDelete is
        // called, and the value stays there afterward.
        this.trgAccess.TraceCommand.TraceBackBankReadInfo.BankNo = fileNo;
        return this.trgAccess.TraceBackFileDelete();
    }

    /// <summary>
    /// アナログチャネル 有効/無効
    /// </summary>
    /// <param name="ch">チャネル(0～3)</param>
    /// <returns>true：有効　false：無効</returns>
    public bool IsEnableAnalogCh(byte ch)
    {
        // Channel numbers of 4 or more report disabled instead of throwing.
        bool ret = false;
        if (ch < 4)
        {
            ret = m_AnalogChIsEnable[ch];
        }
        return ret;
    }

    /// <summary>
    /// ディジタルチャネル 有効/無効
    /// </summary>
    /// <param name="ch">チャネル(0～7)</param>
    /// <returns>true：有効　false：無効</returns>
    public bool IsEnableDigitalCh(byte ch)
    {
        // Channel numbers of 8 or more report disabled instead of throwing.
        bool ret = false;
        if (ch < 8)
        {
            ret = m_DigitalChIsEnable[ch];
        }
        return ret;
    }
    #region トレースバックのアナログ情報・ディジタル情報系
    /// <summary>
    /// トレースバック情報-アナログ1～4 単位名取得
    /// </summary>
    /// <returns>アナログ1～4 単位名(配列) "0"はアナログチャネル無効を意味する</returns>
    public string[] GetTraceBackUnitName()
    {
        // Channel 0's model and generation select the analog source table. A null table makes
        // every entry "error", and a code pair with no matching item gives "-".
        List<string> list = new List<string>();

        ANALOG_WAVEINF info = this.m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0];
        ANALOGUEINF pAInInfo =
            this.m_settingInfo.getAnalogSourceInfo(info.byKisyuCode, info.byGenerationCode);

        WrapTraceBackBankReadInfo readInfo = this.trgAccess.TraceCommand.TraceBackBankReadInfo;

        // CH設定値
        for (int i = 70; i <= 76; i += 2)
        {
            // Offsets 70, 72, 74 and 76 cover analog channels 1 to 4 at two bytes each. The odd
            // byte i + 1 is passed as the group and the even byte i as the number.
            string work =
                this.GetAnalogUnitName(pAInInfo, readInfo.get_AddInfoData(i + 1), readInfo.get_AddInfoData(i));

            list.Add(work);
        }

        return list.ToArray();
    }

    /// <summary>
    /// トレースバック情報-アナログ1～4 ファンクションコード名称取得
    /// </summary>
    /// <returns>アナログ1～4 ファンクションコード名称(配列) "0"はアナログチャネル無効を意味する</returns>
    public string[] GetTraceBackAchFuncCodeName()
    {
        List<string> list = new List<string>();

        ANALOG_WAVEINF info = this.m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0];
        ANALOGUEINF pAInInfo =
            this.m_settingInfo.getAnalogSourceInfo(info.byKisyuCode, info.byGenerationCode);

        WrapTraceBackBankReadInfo readInfo = this.trgAccess.TraceCommand.TraceBackBankReadInfo;

        // CH設定値
        for (int i = 70; i <= 76; i += 2)
        {
            // Uses the same two-byte layout as the unit names. An unmatched pair is shown in hex;
            // for example, group 5 and number 18 give "0x05, 0x12".
            string work =
                this.GetAnalogFuncCodeName(pAInInfo, readInfo.get_AddInfoData(i + 1), readInfo.get_AddInfoData(i));

            list.Add(work);
        }

        return list.ToArray();
    }

    /// <summary>
    /// トレースバック情報-ディジタル1～8 ファンクションコード名称取得
    /// </summary>
    /// <returns>ディジタル1～8 ファンクションコード名称(配列) "-"はチャネル無効を意味する</returns>
    public string[] GetTraceBackDchFuncCodeName()
    {
        // A null digital table makes every entry "error"; when a table exists, an unmatched entry
        // falls back to hex instead.
        List<string> list = new List<string>();

        ANALOG_WAVEINF info = this.m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0];
        DIGITALINF pDiInfo =
            this.m_settingInfo.getDigitalSourceInfo(info.byKisyuCode, info.byGenerationCode);

        WrapTraceBackBankReadInfo readInfo = this.trgAccess.TraceCommand.TraceBackBankReadInfo;

        // CH設定値
        for (int i = 78; i <= 85; i++)
        {
            // Bytes 78 to 85 hold one byte per digital channel 1 to 8. The low nibble is the bit
            // position and the high nibble the file number, so 0x23 means file 2, bit 3.
            string work =
                this.GetDigitalFuncCodeName(pDiInfo,
                    (byte)(readInfo.get_AddInfoData(i) & 0x0F), (byte)((readInfo.get_AddInfoData(i) & 0xF0) >> 4));

            list.Add(work);
        }

        return list.ToArray();

    }

    /// <summary>
    /// アナログチャネル情報-ファンクションコード ファンクションコード別 "チャネル機能設定値(1byte)"を出力
    /// </summary>
    /// <returns>ファンクションコード別 "チャネル機能設定値(1byte)"(配列)</returns>
    public byte[] GetTraceBackAchbyFunc()
    {
        List<byte> list = new List<byte>();

        WrapTraceBackBankReadInfo readInfo = this.trgAccess.TraceCommand.TraceBackBankReadInfo;
        byte bcData;

        for (int i = 66; i <= 69; i++)
        {
            // Bytes 66 to 69 hold one byte per analog channel. The high nibble is returned here,
            // and GetTraceBackAchfLpf returns the low nibble.
            bcData = (byte)((readInfo.get_AddInfoData(i) & 0xF0) >> 4);

            list.Add(bcData);
        }

        return list.ToArray();
    }

    /// <summary>
    /// Returns, per analog channel, the low nibble of bytes 66 to 69 as a float. Values 7 to 15 are
    /// replaced by 0, so 0x4A gives 0 and 0x43 gives 3.
    /// </summary>
    public float[] GetTraceBackAchfLpf()
    {
        List<float> list = new List<float>();

        WrapTraceBackBankReadInfo readInfo = this.trgAccess.TraceCommand.TraceBackBankReadInfo;
        byte bcData, bcWork;

        for (int i = 66; i <= 69; i++)
        {
            bcData = (byte)(readInfo.get_AddInfoData(i) & 0x0F);

            // 機定機能番号は 0～6 を有効とする
            bcWork = (byte)(bcData < 7 ? bcData : 0);

            // 整数を設定する
            list.Add((float)bcWork);
        }

        return list.ToArray();
    }

    /// <summary>
    /// ディジタルチャネル情報-トリガエッジ(ファンクションコード設定順)の数値取得
    /// </summary>
    /// <returns>トリガエッジ(ファンクションコード設定順)(配列)  0：エッジトリガ無し</returns>
    public byte[] GetTraceBackDchbyTrgEdge()
    {
        List<byte> list = new List<byte>();
        byte bcData;
        WrapTraceBackBankReadInfo readInfo = this.trgAccess.TraceCommand.TraceBackBankReadInfo;
        byte bcBitMsk, bcFallMsk, bcFallDat, bcRiseMsk, bcRiseDat;

        // Offsets 62 to 65 hold two mask-and-data pairs, which the code names fall and rise. Bit n
        // of each byte is decoded as entry n of the result.
        bcFallMsk = readInfo.get_AddInfoData(63);
        bcFallDat = readInfo.get_AddInfoData(62);
        bcRiseMsk = readInfo.get_AddInfoData(65);
        bcRiseDat = readInfo.get_AddInfoData(64);
        bcBitMsk = 1;    // 最下位ビット(D0)

        // 8ビット分ループ
        uint maxCount = 8;
        do
        {
            byte bc = 0;
            bcData = (byte)(bcBitMsk & bcFallMsk);
            // For each bit: if only the fall mask is set, the result is 3 when the fall data bit
            // is 0 and 4 when it is 1. If only the rise mask is set, the result is 2 for data 0
            // and 1 for data 1. Both masks or neither give 0. Example: fall mask 0x01, fall data
            // 0x01 and rise mask 0 make the first entry 4.
            if (bcData != 0 && (byte)(bcBitMsk & bcRiseMsk) == 0)
            {
                if ((byte)(bcBitMsk & bcFallDat) == 0)
                {
                    bc = 3;
                }
                else
                {
                    bc = 4;
                }
            }
            else if (bcData == 0 && (byte)(bcBitMsk & bcRiseMsk) != 0)
            {
                if ((byte)(bcBitMsk & bcRiseDat) == 0)
                {
                    bc = 2;
                }
                else
                {
                    bc = 1;
                }
            }
            // The mask shifts left once per pass and the do-while runs exactly 8 times, so the
            // array always has 8 entries.
            bcBitMsk <<= 1;

            list.Add(bc);
        } while (--maxCount > 0);

        return list.ToArray();
    }

    /// <summary>
    /// トレースバック情報から各CHのファンクションコード名称を取得して名称変換式をセット
    /// </summary>
    public void SetTraceBackAchNameConversionFormula()
    {
        // For each of the first four analog channels, the wave name with every '#' removed is
        // matched against the source table names. The first match copies kind, number, unit and
        // conversion formula. A channel with no match, or a null table, is left unchanged.
        ANALOG_WAVEINF info = this.m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0];
        ANALOGUEINF pAInInfo =
            this.m_settingInfo.getAnalogSourceInfo(info.byKisyuCode, info.byGenerationCode);

        ANALOGITEM pAInItem;
        string funcCodeName;

        // アナログch分ループ
        int chNo;
        for (chNo = 0; chNo < 4; chNo++)
        {
            funcCodeName = this.m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[chNo].szWaveName;
            funcCodeName = funcCodeName.Replace("#", "");

            // アナログCH情報
            if (pAInInfo != null)
            {
                // アナログ情報のファンクションコード数分ループ
                int ifncCodeNo;
                for (ifncCodeNo = 0; ifncCodeNo < pAInInfo.nNumofItem; ifncCodeNo++)
                {
                    pAInItem = pAInInfo.astAnalogItem[ifncCodeNo];
                    if (pAInItem.szName == funcCodeName)
                    {
                        // ファンクションコード別か機定機能番号かそれとも名称変換式か
                        this.m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[chNo].byFuncCodeKind = pAInItem.byFuncCodeKind;
                        this.m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[chNo].byFuncCodeNo = pAInItem.byFuncCodeNo;
                        this.m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[chNo].szUnitName = pAInItem.szUnitName;
                        this.m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[chNo].conversionFormula = pAInItem.conversionFormula;
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    ///   アナログ情報からファンクションコードGrpとNOで名称取得メソッド
    /// </summary>
    /// <param name="aAnaInfo">アナログ情報</param>
    /// <param name="inGroup">Grp</param>
    /// <param name="inNumber">No</param>
    /// <returns>"ファンクションコード名称"(配置エラー/アナログ情報未接続では"error"を返す)</returns>
    public string GetAnalogFuncCodeName(ANALOGUEINF aAnaInfo, byte inGroup, byte inNumber)
    {
        string retStr = "error";

        if (aAnaInfo != null)
        {
            // Once a table exists the default becomes the hex pair, so "error" means only a null
            // table. The first matching item's name wins.
            retStr = string.Format("0x{0:X2}, 0x{1:X2}", inGroup, inNumber);
            ANALOGITEM tmpITEM;
            for (int i = 0; i < aAnaInfo.nNumofItem; i++)
            {
                tmpITEM = aAnaInfo.astAnalogItem[i];
                if ((tmpITEM.byFuncCodeKind == inGroup) &&
                    (tmpITEM.byFuncCodeNo == inNumber))
                {
                    retStr = tmpITEM.szName;
                    break;
                }
            }
        }
        return retStr;
    }


    /// <summary>
    ///   ディジタル情報からビット位置とファイル番号でファンクションコード名称取得メソッド
    /// </summary>
    /// <param name="aDigiInfo">正しく初期化されたDigitalInfoクラスへのポインタ</param>
    /// <param name="inBitPosi">ファイルにおけるビット位置(0～F)</param>
    /// <param name="inFileNo">ファイル番号(0～8)</param>
    /// <returns>"ファンクションコード名称"(配置エラー/アナログ情報未接続では"error"を返す)</returns>
    public string GetDigitalFuncCodeName(DIGITALINF aDigiInfo, byte inBitPosi, byte inFileNo)
    {
        string retStr = "error";

        if (aDigiInfo != null)
        {
            // The hex fallback puts the file number first; for example, file 8, bit 2 gives
            // "0x82". Blocks are searched in order and the first match returns at once.
            retStr = string.Format("0x{0:X1}{1:X1}", inFileNo, inBitPosi);
            DIGITALITEM tmpITEM;
            DIGITALBLOCK tmpBLOCK;
            int iNumOfBlockItem;
            for (int blockNo = 0; blockNo < aDigiInfo.nNumofBlock; blockNo++)
            {
                tmpBLOCK = aDigiInfo.astDigitalBlock[blockNo];
                iNumOfBlockItem = tmpBLOCK.nNumofItem;
                for (int itemNo = 0; itemNo < iNumOfBlockItem; itemNo++)
                {
                    tmpITEM = tmpBLOCK.astDigitaItem[itemNo];
                    if ((tmpITEM.byBitPosi == inBitPosi)
                    && (tmpITEM.byFileNo == inFileNo))
                    {
                        retStr = tmpITEM.szName;
                        return retStr;
                    }
                }
            }
        }

        return retStr;
    }

    /// <summary>
    ///   アナログ情報からファンクションコード名称でデータ(fileNo, bitPosi)取得メソッド
    /// </summary>
    /// <param name="aAnaInfo">アナログ情報</param>
    /// <param name="inName">ファンクションコード名称</param>
    /// <param name="inInfo">ファンクションコードGrp,No,配列No,、場所などの情報取得先</param>
    /// <returns>bool:真(正常)/偽(配置エラー/引数不正)</returns>
    #region トレースバック時のバンク情報からアナログ情報系
    public bool SetAnalogFuncCodeNameData(
        ANALOGUEINF aAnaInfo, string inName, ANALOG_WAVEINF inInfo)
    {
        // Stores the index of the first item whose name equals inName into inInfo.byItem. inInfo
        // is left unchanged and false is returned when nothing matches or either argument is null.
        bool retFlg = false;

        if ((aAnaInfo != null) && (inInfo != null))
        {
            for (int i = 0; i < aAnaInfo.nNumofItem; i++)
            {
                if (aAnaInfo.astAnalogItem[i].szName == inName)
                {
                    inInfo.byItem = (byte)i;
                    retFlg = true;
                    break;
                }
            }
        }
        return retFlg;
    }


    /// <summary>
    /// インバータ情報からファンクションコード名称でデータ(block, item)取得メソッド
    /// </summary>
    /// <param name="aDigiInfo">正しく初期化されたDigitalInfoクラスへのポインタ</param>
    /// <param name="inName">ファンクションコード名称</param>
    /// <param name="inInfo">block, item, fileNo, bitPosi, デジタル表示有無などの情報取得先</param>
    /// <returns>bool:真(正常)/偽(配置エラー/引数不正)</returns>
    public bool SetDigitalFuncCodeNameData(
            DIGITALINF aDigiInfo, string inName, DIGITAL_WAVEINF inInfo)
    {
        // On the first name match, both the block and item indexes are written. With no match,
        // inInfo keeps its old values.
        bool retFlg = false;

        if ((aDigiInfo != null) && (inInfo != null))
        {
            for (int blockNo = 0; blockNo < aDigiInfo.nNumofBlock; blockNo++)
            {
                for (int itemNo = 0;
                    itemNo < aDigiInfo.astDigitalBlock[blockNo].nNumofItem;
                    itemNo++)
                {
                    if (aDigiInfo.astDigitalBlock[blockNo].astDigitaItem[itemNo].szName == inName)
                    {
                        inInfo.byBlock = (byte)blockNo;
                        inInfo.byItem = (byte)itemNo;
                        retFlg = true;
                        return retFlg;
                    }
                }
            }
        }
        return retFlg;
    }

    /// <summary>
    /// ディジタル情報からビット位置とファイル番号で名称取得メソッド
    /// </summary>
    /// <param name="aDigiInfo">正しく初期化されたDigitalInfoクラスへのポインタ</param>
    /// <param name="inBitPosi">ファイルにおけるビット位置(0～F)</param>
    /// <param name="inFileNo">ファイル番号(0～8)</param>
    /// <returns>"ブロック名称"(配置エラー/アナログ情報未接続では"error"を返す)</returns>
    public string GetDigitalFuncCodeBlockName(DIGITALINF aDigiInfo, byte inBitPosi, byte inFileNo)
    {
        // Same search as GetDigitalFuncCodeName, but it returns the block's name and has no hex
        // fallback, so an unmatched pair also yields "error".
        string retStr = "error";

        if (aDigiInfo != null)
        {
            DIGITALBLOCK tmpBLOCK;
            DIGITALITEM tmpITEM;
            int iNumOfBlockItem;
            for (int blockNo = 0; blockNo < aDigiInfo.nNumofBlock; blockNo++)
            {
                tmpBLOCK = aDigiInfo.astDigitalBlock[blockNo];
                iNumOfBlockItem = tmpBLOCK.nNumofItem;
                for (int itemNo = 0; itemNo < iNumOfBlockItem; itemNo++)
                {
                    tmpITEM = tmpBLOCK.astDigitaItem[itemNo];
                    if ((tmpITEM.byBitPosi == inBitPosi)
                    && (tmpITEM.byFileNo == inFileNo))
                    {
                        retStr = aDigiInfo.astDigitalBlock[blockNo].szBlockName;
                        return retStr;
                    }
                }
            }
        }
        return retStr;
    }

    #region トレースバック データフォーマット・符号系
    /// <summary>
    /// トレースバック情報"チャネル設定値(2byte)"の符号設定からデータフォーマットを取得
    /// </summary>
    /// <returns>short小数点位置(配列)</returns>
    public short[] GetTraceBackDataFormat()
    {
        // Reads the same four two-byte analog entries at offsets 70 to 76 as the name methods, and
        // converts each one with GetAnalogDataFormat.
        List<short> list = new List<short>();

        ANALOG_WAVEINF info = this.m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0];
        ANALOGUEINF pAInInfo =
            this.m_settingInfo.getAnalogSourceInfo(info.byKisyuCode, info.byGenerationCode);

        WrapTraceBackBankReadInfo readInfo = this.trgAccess.TraceCommand.TraceBackBankReadInfo;

        // CH設定値
        for (int i = 70; i <= 76; i += 2)
        {
            short work =
                this.GetAnalogDataFormat(pAInInfo, readInfo.get_AddInfoData(i + 1), readInfo.get_AddInfoData(i));

            list.Add(work);
        }

        return list.ToArray();
    }

    /// <summary>
    /// アナログ情報(アメリカ等)からRTMにおけるデータフォーマットになるような小数点位置を取得メソッド
    /// </summary>
    /// <param name="aAnaInfo">アナログ情報</param>
    /// <param name="inGroup">Grp</param>
    /// <param name="inNumber">No</param>
    /// <returns> 0:小数点位置：整数しかなかった(場合は設定エラー)
    /// 1,2:小数点位置：第1,2位まで
    /// 4～F:小数点位置：第4～F位まで</returns>
    public short GetAnalogDataFormat(ANALOGUEINF aAnaInfo, byte inGroup, byte inNumber)
    {
        //WaveInf.cpp より
        short retFormat = 0;

        // 0 is returned for a null table, for an unmatched pair and for a stored format of 0
        // alike, so callers cannot tell these cases apart.
        if (aAnaInfo != null)
        {
            retFormat = 0;
            ANALOGITEM tmpITEM;
            for (int i = 0; i < aAnaInfo.nNumofItem; i++)
            {
                tmpITEM = aAnaInfo.astAnalogItem[i];
                if ((tmpITEM.byFuncCodeKind == inGroup) &&
                    (tmpITEM.byFuncCodeNo == inNumber))
                {
                    // The first matching item's wDataFormat is used, cast to short.
                    retFormat = (short)tmpITEM.wDataFormat;
                    break;
                }
            }
        }
        return retFormat;
    }


    /// <summary>
    /// トレースバック情報"チャネル設定値(2byte)"の符号設定から符号設定を取得
    /// </summary>
    /// <returns>short符号情報(配列)</returns>
    public short[] GetTraceBackSign()
    {
        // Uses the same four channel entries as GetTraceBackDataFormat, converted to sign settings
        // instead.
        List<short> list = new List<short>();

        ANALOG_WAVEINF info = this.m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0];
        ANALOGUEINF pAInInfo =
            this.m_settingInfo.getAnalogSourceInfo(info.byKisyuCode, info.byGenerationCode);

        WrapTraceBackBankReadInfo readInfo = this.trgAccess.TraceCommand.TraceBackBankReadInfo;

        // CH設定値
        for (int i = 70; i <= 76; i += 2)
        {
            short work =
                this.GetAnalogDataSign(pAInInfo, readInfo.get_AddInfoData(i + 1), readInfo.get_AddInfoData(i));

            list.Add(work);
        }

        return list.ToArray();
    }

    /// <summary>
    /// アナログ情報(アメリカ等)からRTMにおける符号を取得メソッド
    /// </summary>
    /// <param name="aAnaInfo">アナログ情報</param>
    /// <param name="inGroup">Grp</param>
    /// <param name="inNumber">No</param>
    /// <returns>符号情報(該当なしは0)</returns>
    public short GetAnalogDataSign(ANALOGUEINF aAnaInfo, byte inGroup, byte inNumber)
    {
        //WaveInf.cpp より
        short retSign = 0;

        // As with the data format, 0 stands for a null table, no match, or a stored sign of 0.
        if (aAnaInfo != null)
        {
            retSign = 0;
            ANALOGITEM tmpITEM;
            for (int i = 0; i < aAnaInfo.nNumofItem; i++)
            {
                tmpITEM = aAnaInfo.astAnalogItem[i];
                if ((tmpITEM.byFuncCodeKind == inGroup) &&
                    (tmpITEM.byFuncCodeNo == inNumber))
                {
                    retSign = tmpITEM.nSign;
                    break;
                }
            }
        }
        return retSign;
    }
    #endregion
    #endregion
    #endregion
    #endregion
    #region プロパティ gettor / settorメソッド群

    /// <summary>
    /// トレース実行機種のコード取得
    /// </summary>
    public byte TraceKisyuCode
    {
        // 0 is returned when there is no wave info or channel 0 has no entry. The code always
        // comes from analog channel 0, which the rest of the class also uses as the model source.
        get
        {
            // 初期化
            int kisyu = 0;

            // アナログ情報確認
            if (this.m_rtmWaveInf != null &&
                this.m_rtmWaveInf.getAnalogWaveInf(0) != null)
            {
                // チャネル番号は固定
                kisyu = this.m_rtmWaveInf.getAnalogWaveInf(0).byKisyuCode;
            }

            return (byte)kisyu;
        }
    }

    /// <summary>
    /// トレース実行機種の世代取得
    /// </summary>
    public byte TraceGenerationCode
    {
        get
        {
            // 初期化
            int generation = 0;

            // アナログ情報確認
            if (m_rtmWaveInf != null &&
                m_rtmWaveInf.getAnalogWaveInf(0) != null)
            {
                // チャネル番号は固定
                generation = this.m_rtmWaveInf.getAnalogWaveInf(0).byGenerationCode;
            }

            return (byte)generation;
        }
    }

    public byte TraceBackInvType
    {
        get { return m_TraceBackInvType; }
    }

    /// <summary>
    /// Exposes the trigger access object that owns the data buffers shared with the file parser, so
    /// callers that change it change this instance's state.
    /// </summary>
    public TrgAccess Access
    {
        get { return this.trgAccess; }
    }

    /// <summary>
    /// 起動時トレースバック情報読み込み結果プロパティ
    /// </summary>
    public SettingInfo.CstmzRtmWaveInfoImportResult StartupCstmzRtmWaveInfoImportResult
    {
        // Holds the result of the customization import made in the constructor; later calls to
        // importCstmzRtmWaveInfo do not change it.
        get { return m_eStartupCstmzRtmWaveInfoImportResult; }
    }

    /// <summary>
    /// 任意トレースバック情報読み込み処理
    /// </summary>
    public SettingInfo.CstmzRtmWaveInfoImportResult importCstmzRtmWaveInfo(TraceMode eTraceMode)
    {
        // Unlike the constructor's import, this call passes true as the first flag and adds the
        // current trace model and generation from channel 0.
        return m_settingInfo.importCstmzRtmWaveInfo(eTraceMode,
            true, true, true, TraceKisyuCode, TraceGenerationCode);
    }
    /// <summary>
    /// [トレースバック用] カスタマイズファイルから読み込んだトレースバック申告番号を現在の実行機種情報と突き合わせる処理
    /// </summary>
    public bool isMatchCstmzRtmWaveKisyu()
    {
        // Compares against channel 0's model and generation, so after an RT1 conversion it uses
        // the converted model code.
        return m_settingInfo.isMatchCstmzRtmWaveKisyu(TraceKisyuCode, TraceGenerationCode);
    }
    public byte Failed_CstmzKisyuCode
    {
        get
        {
            if (m_settingInfo == null)
            {
                // 0xFF here and the empty string below stand for a missing settings object.
                return 0xFF;
            }
            return m_settingInfo.Failed_CstmzKisyuCode;
        }
    }

    public string Failed_CstmzProjectName
    {
        get
        {
            if (m_settingInfo == null)
            {
                return "";
            }
            return m_settingInfo.Failed_CstmzProjectName;
        }
    }
    #endregion
    #region 【RT1互換対応メソッド】

    /// <summary>
    /// RT1互換対応のためのデータ配置変更
    /// </summary>
    private int DataExchangeRT1ToRT2()
    {
        // Return codes: 0 when the model string is not recognized, so nothing changes, and also
        // when every channel converts; -2 when any lookup for the new model is missing; -1 when
        // that model is not registered; -3 when at least one analog or digital channel had no
        // counterpart.
        int morgue;
        bool ret_t = true;
        bool ret_d = true;

        // RT1のメーカー名称を、RT2仕様のメーカーコードに置き換える
        int kisyuCode = RtmDoc.TraceKisyuRT1ToIndex(m_rtmWaveInf.m_stRtmWaveInf.INVModel);

        if (kisyuCode == -1)
        {
            return 0;
        }
        else  // 情報を変更する
        {
            // バイトに丸め込む
            byte kisyu = (byte)kisyuCode;

            InvInfo invinfo = m_settingInfo.getInvInfo(kisyu, 0);
            ANALOGUEINF anaInfo = m_settingInfo.getAnalogSourceInfo(kisyu, 0);
            DIGITALINF digInfo = m_settingInfo.getDigitalSourceInfo(kisyu, 0);

            RtmWaveInfo rtmWaveInfo = m_rtmWaveInf;
            RTM_WAVEINF waveinfo = rtmWaveInfo.m_stRtmWaveInf;

            // A missing table for the new model, always looked up with generation 0, gives -2
            // before any field is changed.
            if (invinfo == null || anaInfo == null || digInfo == null || waveinfo == null)
            {
                return -2;
            }

            // インバータ登録されているか確認
            if (!invinfo.m_Registed)
            {
                // A model that is present in the tables but not registered stops the conversion
                // with -1 before any channel is changed.
                return -1;
            }

            ret_t = true;
            ret_d = true;
            // The graph time value is raised by 2 before the channel loops, so it stays changed
            // even when the conversion later returns -3.
            rtmWaveInfo.getGraphPosInf().byGraphTime += 2;

            // アナログデータ。RT1互換対応の対応関係に応じて、トレース前ファンクションコードを入れ替える。
            for (int i = 0; i < waveinfo.nNumOfAnalogCh; i++)
            {
                // Every analog channel is moved to the new model with generation 0, and its item
                // index is mapped from the old layout.
                waveinfo.astAnalogCh[i].byKisyuCode = kisyu;
                waveinfo.astAnalogCh[i].byGenerationCode = 0;
                int item = waveinfo.astAnalogCh[i].byItem;
                morgue = this.ExchangeAnalogIndex(kisyuCode, item, anaInfo, invinfo.m_IniRegistAnalogCount);
                // An unmapped channel is set to item 0 and recorded as a failure, but the loop
                // continues with the remaining channels.
                if (morgue == -1)
                {
                    ret_t = false;
                    waveinfo.astAnalogCh[i].byItem = 0;
                }
                else
                {
                    waveinfo.astAnalogCh[i].byItem = (byte)morgue;
                }
            }
            // ディジタルデータ。書き換えが必要ならば書き換える。
            for (int i = 0; i < waveinfo.nNumOfDigitalCh; i++)
            {
                // &= keeps processing every digital channel after a failure while remembering that
                // one occurred.
                ret_d &= this.ExchangeDigitalInfo(kisyuCode, waveinfo.astDigitalCh[i]);
            }
            if (ret_t && ret_d)
            {
                return 0;
            }
            else
            {
                return -3;
            }
        }
    }

    /// <summary>
    /// 入れ替え対象のindex(枠番と番号)を会話する
    /// </summary>
    /// <param name="inKisyu">旧機種コード(RT1由来)</param>
    /// <param name="inIndex">アナログラベルの枠目(IRam上における配置番号)</param>
    /// <param name="inAnalog">アナログ情報クラスのポインタ</param>
    /// <returns>
    /// -1:対象なし
    /// 0～:入れ替え結果
    /// </returns>
    private int ExchangeAnalogIndex(
        int inKisyu, int inIndex, ANALOGUEINF inAnalog, int inRegistCnt)
    {
        // code holds a mapped three- or four-character name for entries in the fixed table. num
        // holds an offset for indexes past the table. The two paths are resolved differently
        // below.
        string code = "";    // 機定機能番
        int num = -1;

        // Old model codes 12 and 13 share one table; codes outside 12 to 17 return -1 at once.
        switch (inKisyu)
        {
            case 12:
            case 13://airlial
                switch (inIndex)
                {
                    case 0: code = "W02"; break;
                    case 1: code = "W03"; break;
                    case 2: code = "W04"; break;
                    case 3: code = "W05"; break;
                    case 4: code = "W06"; break;
                    case 5: code = "W07"; break;
                    case 6: code = "W08"; break;
                    case 7: code = "W09"; break;
                    case 8: code = "W13"; break;
                    case 9: code = "W14"; break;
                    case 10: code = "W105"; break;
                    case 11: code = "W106"; break;
                    case 12: code = "W107"; break;
                    case 13: code = "W21"; break;
                    case 14: code = "W30"; break;
                    case 15: code = "W23"; break;
                    case 16: code = "W22"; break;
                    case 17: code = "W33"; break;
                    case 18: code = "W11"; break;
                    case 19: code = "W12"; break;
                    case 20: code = "W32"; break;
                    case 21: code = "W202"; break;
                    case 22: code = "W203"; break;
                    case 23: code = "W205"; break;
                    case 24: code = "W206"; break;
                    case 25: code = "W212"; break;
                    case 26: code = "W213"; break;
                    case 27: code = "W218"; break;
                    case 28: code = "W217"; break;
                    case 29: code = "W214"; break;
                    case 30: code = "W215"; break;
                    case 31: code = "W224"; break;
                    case 32: code = "W225"; break;
                    case 33: code = "W228"; break;
                    case 34: code = "W227"; break;
                    case 35: code = "W234"; break;
                    case 36: code = "W235"; break;
                    case 37: code = "W238"; break;
                    case 38: code = "W237"; break;

                    // In this table, indexes 43 to 49 become offsets 0 to 6, while indexes 39 to
                    // 42 and 50 upward fall back to the first code.
                    default:
                        // JQ情報(12byte)は飛ばす
                        if (inIndex >= 50 || inIndex < 43)
                        {
                            // Indexes from 50 up, and those below 43, fall back to the first code.
                            code = "W02";
                            break;
                        }
                        num = inIndex - 43;
                        break;
                }
                break;
            case 14://A3L
                switch (inIndex)
                {
                    case 0: code = "W02"; break;
                    case 1: code = "W03"; break;
                    case 2: code = "W04"; break;
                    case 3: code = "W05"; break;
                    case 4: code = "W06"; break;
                    case 5: code = "W07"; break;
                    case 6: code = "W08"; break;
                    case 7: code = "W09"; break;
                    case 8: code = "W13"; break;
                    case 9: code = "W14"; break;
                    case 10: code = "W21"; break;
                    case 11: code = "W30"; break;
                    case 12: code = "W23"; break;
                    case 13: code = "W22"; break;
                    case 14: code = "W33"; break;
                    case 15: code = "W11"; break;
                    case 16: code = "W12"; break;
                    case 17: code = "W32"; break;
                    case 18: code = "W202"; break;
                    case 19: code = "W203"; break;
                    case 20: code = "W44"; break;
                    case 21: code = "W45"; break;
                    case 22: code = "W49"; break;

                    // Indexes 23 to 42 become offsets 0 to 19, and 43 upward falls back to the
                    // first code.
                    default:
                        // JQ情報(12byte)は飛ばす
                        if (inIndex >= 43)
                        {
                            code = "W02";
                            break;
                        }
                        num = inIndex - 23;
                        break;
                }
                break;
            case 15://A3L-4C
                switch (inIndex)
                {
                    case 0: code = "W02"; break;
                    case 1: code = "W03"; break;
                    case 2: code = "W04"; break;
                    case 3: code = "W05"; break;
                    case 4: code = "M12"; break;
                    case 5: code = "W08"; break;
                    case 6: code = "W09"; break;
                    case 7: code = "Z80"; break;
                    case 8: code = "W11"; break;
                    case 9: code = "W12"; break;
                    case 10: code = "W32"; break;
                    case 11: code = "M02"; break;
                    case 12: code = "M07"; break;
                    case 13: code = "M03"; break;
                    case 14: code = "M08"; break;
                    case 15: code = "M04"; break;
                    case 16: code = "M21"; break;
                    case 17: code = "W21"; break;
                    case 18: code = "W81"; break;
                    case 19: code = "M63"; break;
                    case 20: code = "M22"; break;
                    case 21: code = "M61"; break;
                    case 22: code = "M62"; break;
                    case 23: code = "Z84"; break;
                    case 24: code = "M64"; break;
                    case 25: code = "W44"; break;
                    case 26: code = "W45"; break;
                    case 27: code = "W49"; break;
                    case 28: code = "W212"; break;
                    case 29: code = "W213"; break;
                    case 30: code = "W218"; break;
                    case 31: code = "W217"; break;

                    // Indexes 32 to 49 become offsets 0 to 17, and 50 upward falls back to the
                    // first code.
                    default:
                        // JQ情報(12byte)は飛ばす
                        if (inIndex >= 50)
                        {
                            code = "W02";
                            break;
                        }
                        num = inIndex - 32;
                        break;
                }
                break;
            case 16://A2M
                switch (inIndex)
                {
                    case 0: code = "W02"; break;
                    case 1: code = "W03"; break;
                    case 2: code = "W04"; break;
                    case 3: code = "W05"; break;
                    case 4: code = "W06"; break;
                    case 5: code = "W07"; break;
                    case 6: code = "W08"; break;
                    case 7: code = "W09"; break;
                    case 8: code = "W13"; break;
                    case 9: code = "W14"; break;
                    case 10: code = "W21"; break;
                    case 11: code = "W30"; break;
                    case 12: code = "W23"; break;
                    case 13: code = "W22"; break;
                    case 14: code = "W33"; break;
                    case 15: code = "W11"; break;
                    case 16: code = "W12"; break;
                    case 17: code = "W32"; break;
                    case 18: code = "W202"; break;
                    case 19: code = "W203"; break;
                    case 20: code = "W44"; break;
                    case 21: code = "W45"; break;
                    case 22: code = "W49"; break;

                    // Indexes 23 to 42 become offsets 0 to 19, and 43 upward falls back to the
                    // first code.
                    default:
                        // JQ情報(12byte)は飛ばす
                        if (inIndex >= 43)
                        {
                            code = "W02";
                            break;
                        }
                        num = inIndex - 23;
                        break;
                }
                break;
            case 17://A2L
                switch (inIndex)
                {
                    case 0: code = "W02"; break;
                    case 1: code = "W03"; break;
                    case 2: code = "W04"; break;
                    case 3: code = "W05"; break;
                    case 4: code = "W06"; break;
                    case 5: code = "W08"; break;
                    case 6: code = "M02"; break;
                    case 7: code = "M03"; break;
                    case 8: code = "M08"; break;
                    case 9: code = "W24"; break;

                    case 10: code = "W07"; break;
                    case 11: code = "W21"; break;
                    case 12: code = "M21"; break;
                    case 13: code = "M61"; break;
                    case 14: code = "M62"; break;
                    case 15: code = "W44"; break;
                    case 16: code = "W45"; break;
                    case 17: code = "W49"; break;
                    case 18: code = "W67"; break;
                    case 19: code = "W68"; break;
                    case 20: code = "W69"; break;
                    case 21: code = "W55"; break;
                    case 22: code = "W56"; break;
                    case 23: code = "W57"; break;

                    // Indexes 24 to 43 become offsets 0 to 19, and 44 upward falls back to the
                    // first code.
                    default:
                        // JQ情報(12byte)は飛ばす
                        if (inIndex >= 44)
                        {
                            code = "W02";
                            break;
                        }
                        num = inIndex - 24;
                        break;
                }
                break;
            default:
                return -1;
        }

        // 番号が算出された場合は登録数分オフセットして返す
        if (num != -1)
        {
            // Offsets are placed after the registered analog items; for example, offset 2 with 30
            // registered items gives index 32.
            return (num + inRegistCnt);
        }

        // IRam分類番号に分解
        int kind;
        string tmpsrt;
        ushort number;
        // Three-character codes split into a one-letter prefix and two digits; four-character
        // codes split into a two-character prefix and the last two digits. So "W02" gives prefix
        // "W" and number 2, and "W105" gives prefix "W1" and number 5.
        if (code.Length == 3)
        {
            tmpsrt = code.Substring(0, 1);
            kind = m_settingInfo.GetAnalogAddress(tmpsrt);
            tmpsrt = code.Substring(1, 2);
            number = UInt16.Parse(tmpsrt);
        }
        else
        {
            tmpsrt = code.Substring(0, 2);
            kind = m_settingInfo.GetAnalogAddress(tmpsrt);
            tmpsrt = code.Substring(2, 2);
            number = UInt16.Parse(tmpsrt);
        }

        // 番号取得失敗
        if (kind == -1)
        {
            // An unknown prefix leaves the channel unmapped. Otherwise the kind and number are
            // looked up in the new model's analog table, which can also return -1.
            return -1;    // 見つからなかった場合は未定にする
        }

        // 取得番号をFuncCodeKindとFuncCodeNoにした時、ArayIndexは何番か
        return FindAnalogFuncCodeIndex(inAnalog, (ushort)kind, number);
    }
    /// <summary>
    /// ディジタル情報を入れ替える
    /// </summary>
    /// <param name="inKisyu">旧機種コード(RT1由来)</param>
    /// <returns>
    /// trur:入れ替え成功
    /// false:入れ替え失敗(対応できるものがない)
    /// </returns>
    private bool ExchangeDigitalInfo(int inKisyu, DIGITAL_WAVEINF inTarget)
    {
        // まずはRT1情報
        DIGITAL_WAVEINF work = new DIGITAL_WAVEINF();

        // Builds a file number and bit position from the old block and item, then looks that pair
        // up in the new model's digital table. Models 14, 15 and 16 share one mapping, models 12
        // and 13 use identical values, and model 17 adds more block 0 items.
        switch (inKisyu)
        {
            case 12:
            case 13://airlial
                switch (inTarget.byBlock)
                {
                    case 0:
                        switch (inTarget.byItem)
                        {
                            case 0: work.byFileNo = 0; work.byBitPosi = 2; break;
                            case 1: work.byFileNo = 0; work.byBitPosi = 3; break;
                            case 2: work.byFileNo = 0; work.byBitPosi = 4; break;
                            case 3: work.byFileNo = 0; work.byBitPosi = 5; break;
                            case 4: work.byFileNo = 0; work.byBitPosi = 6; break;
                            case 5: work.byFileNo = 0; work.byBitPosi = 7; break;
                            case 6: work.byFileNo = 0; work.byBitPosi = 8; break;
                            case 7: work.byFileNo = 0; work.byBitPosi = 13; break;
                            case 8: work.byFileNo = 0; work.byBitPosi = 14; break;

                            // An unknown item in a known block falls back to a fixed default
                            // position. A block other than 0 or 1 leaves work as newly
                            // constructed.
                            default: work.byFileNo = 0; work.byBitPosi = 2; break;
                        }
                        break;
                    case 1:
                        switch (inTarget.byItem)
                        {
                            case 0: work.byFileNo = 8; work.byBitPosi = 0; break;
                            case 1: work.byFileNo = 8; work.byBitPosi = 1; break;
                            case 2: work.byFileNo = 8; work.byBitPosi = 2; break;
                            case 3: work.byFileNo = 8; work.byBitPosi = 3; break;
                            case 4: work.byFileNo = 8; work.byBitPosi = 4; break;
                            case 5: work.byFileNo = 8; work.byBitPosi = 8; break;

                            default: work.byFileNo = 8; work.byBitPosi = 2; break;
                        }
                        break;
                    default:
                        break;
                }
                break;
            case 14:
            case 15:
            case 16:
                switch (inTarget.byBlock)
                {
                    case 0:
                        switch (inTarget.byItem)
                        {
                            case 0: work.byFileNo = 0; work.byBitPosi = 2; break;
                            case 1: work.byFileNo = 0; work.byBitPosi = 3; break;
                            case 2: work.byFileNo = 0; work.byBitPosi = 4; break;
                            case 3: work.byFileNo = 0; work.byBitPosi = 5; break;
                            case 4: work.byFileNo = 0; work.byBitPosi = 6; break;
                            case 5: work.byFileNo = 0; work.byBitPosi = 7; break;
                            case 6: work.byFileNo = 0; work.byBitPosi = 8; break;
                            case 7: work.byFileNo = 0; work.byBitPosi = 13; break;
                            case 8: work.byFileNo = 0; work.byBitPosi = 14; break;

                            default: work.byFileNo = 0; work.byBitPosi = 2; break;
                        }
                        break;
                    case 1:
                        switch (inTarget.byItem)
                        {
                            case 0: work.byFileNo = 8; work.byBitPosi = 0; break;
                            case 1: work.byFileNo = 8; work.byBitPosi = 1; break;
                            case 2: work.byFileNo = 8; work.byBitPosi = 2; break;
                            case 3: work.byFileNo = 8; work.byBitPosi = 3; break;
                            case 4: work.byFileNo = 8; work.byBitPosi = 4; break;
                            case 5: work.byFileNo = 8; work.byBitPosi = 8; break;

                            default: work.byFileNo = 8; work.byBitPosi = 2; break;
                        }
                        break;
                    default:
                        break;
                }
                break;
            case 17://A2L
                switch (inTarget.byBlock)
                {
                    case 0:
                        switch (inTarget.byItem)
                        {
                            case 0: work.byFileNo = 0; work.byBitPosi = 2; break;
                            case 1: work.byFileNo = 0; work.byBitPosi = 3; break;
                            case 2: work.byFileNo = 0; work.byBitPosi = 4; break;
                            case 3: work.byFileNo = 0; work.byBitPosi = 5; break;
                            case 4: work.byFileNo = 0; work.byBitPosi = 6; break;
                            case 5: work.byFileNo = 0; work.byBitPosi = 7; break;
                            case 6: work.byFileNo = 0; work.byBitPosi = 8; break;
                            case 7: work.byFileNo = 0; work.byBitPosi = 9; break;
                            case 8: work.byFileNo = 0; work.byBitPosi = 11; break;
                            case 9: work.byFileNo = 0; work.byBitPosi = 13; break;
                            case 10: work.byFileNo = 0; work.byBitPosi = 14; break;
                            case 11: work.byFileNo = 1; work.byBitPosi = 11; break;

                            default: work.byFileNo = 0; work.byBitPosi = 2; break;
                        }
                        break;
                    case 1:
                        switch (inTarget.byItem)
                        {
                            case 0: work.byFileNo = 8; work.byBitPosi = 0; break;
                            case 1: work.byFileNo = 8; work.byBitPosi = 1; break;
                            case 2: work.byFileNo = 8; work.byBitPosi = 2; break;
                            case 3: work.byFileNo = 8; work.byBitPosi = 3; break;
                            case 4: work.byFileNo = 8; work.byBitPosi = 4; break;
                            case 5: work.byFileNo = 8; work.byBitPosi = 8; break;

                            default: work.byFileNo = 8; work.byBitPosi = 0; break;
                        }
                        break;
                    default:
                        break;
                }
                break;
            // Model codes outside 12 to 17 fail without touching inTarget.
            default:
                // ディジタル情報が0番目の情報しかないので、出来ないので返してしまう。
                return false;
        }
        // 新機種情報からbyFileNoとbyBitPosiから置換え
        byte kisyu = (byte)inKisyu;
        DIGITALINF inf = m_settingInfo.getDigitalSourceInfo(kisyu, 0);
        bool retFlg = false;
        // The scan does not stop at a match, so if several items share the pair, the last one
        // found wins. The model and generation are rewritten on every item visited, so they change
        // even when nothing matches, as long as the table has at least one item.
        for (int blockNo = 0; blockNo < inf.nNumofBlock; blockNo++)
        {
            for (int itemNo = 0; itemNo < inf.astDigitalBlock[blockNo].nNumofItem; itemNo++)
            {
                DIGITALITEM item = inf.astDigitalBlock[blockNo].astDigitaItem[itemNo];
                inTarget.byKisyuCode = kisyu;
                inTarget.byGenerationCode = 0;
                if ((item.byFileNo == work.byFileNo) &&
                    (item.byBitPosi == work.byBitPosi))
                {
                    retFlg = true;
                    inTarget.byBlock = (byte)blockNo;
                    inTarget.byItem = (byte)itemNo;
                }
            }
        }
        // 見つからなかった場合は変わらず
        if (!retFlg)
        {
            // Without a match, the channel is pointed at block 0, item 0 and false is reported.
            inTarget.byBlock = 0;
            inTarget.byItem = 0;
        }

        return retFlg;
    }


    /// <summary>
    /// ファンクションコードKind,NOからインデックス番号を返すメソッド
    /// </summary>
    /// <param name="inInnerKisyu">RTC内部機種コード</param>
    /// <param name="inGroup">主コード群</param>
    /// <param name="inNumber">主コードNO</param>
    /// <returns>インデックス番号</returns>
    /// <remarks>対応する情報が無い場合は-1を返す</remarks>
    private int GetAnalogFuncCodeIndex(int inInnerKisyu, int inGroup, int inNumber)
    {
        // 送信機種情報より、相当するアナログ情報だったint専用にインデックス番号を取得する
        ANALOGUEINF inf =
            m_settingInfo.getAnalogSourceInfo((byte)inInnerKisyu, 0);
        // The lookup always uses generation 0 of the given model, and a missing table gives -1.
        if (inf == null)
        {
            return -1;
        }
        return FindAnalogFuncCodeIndex(inf, inGroup, inNumber);
    }

    /// <summary>
    /// アナログ情報から、指定したファンクションコードのindexを
    /// </summary>
    /// <param name="aAnaInfo">アナログ情報</param>
    /// <param name="inGroup">Grp</param>
    /// <param name="inNumber">No</param>
    /// <returns>上記、ファンクションコードを持つindex番号(-1はfailed)</returns>
    private int FindAnalogFuncCodeIndex(ANALOGUEINF aAnaInfo, int inGroup, int inNumber)
    {
        // そもそも情報がなければ-1
        if (aAnaInfo == null)
        {
            return -1;
        }

        int retIndex = -1;

        // ソース解析上、何番目なのかを取得する
        int tmpItem;
        ANALOGITEM tmpANALOGITEM;
        int iNumberOfItems = aAnaInfo.nNumofItem;

        for (tmpItem = 0; tmpItem < iNumberOfItems; tmpItem++)
        {
            tmpANALOGITEM = aAnaInfo.astAnalogItem[tmpItem];
            // Group and number are both truncated to byte before the comparison, so only their low
            // 8 bits count. -1 means no item matched.
            byte group = (byte)inGroup;
            if ((tmpANALOGITEM.byFuncCodeKind == group) &&
                (tmpANALOGITEM.byFuncCodeNo == (byte)inNumber))
            {
                retIndex = tmpItem;
                break;
            }
        }
        return retIndex;
    }
    #endregion
    #region トレースバック ファイル系
    /// <summary>
    /// アラームコード文字列の切り替え
    /// </summary>
    /// <param name="itemNo">取得項目(0=MAIN, 1=重複1, 2=重複2)</param>
    /// <param name="language">言語種別</param>
    /// <returns>アラームコード文字列</returns>
    private string CreateAlarmCode(byte itemNo, string language)
    {
        string retVal = "error";
        if (itemNo < 3)
        {
            // A stored name is used unless it is empty or the "[FormatErr]" marker. Otherwise the
            // alarm number is formatted, for example "Undefined (12)" in English, or the Japanese
            // form when language is "ja". Item numbers of 3 or more give "error".
            if ((m_AlarmCodeStr[itemNo] != "[FormatErr]") &&
                (m_AlarmCodeStr[itemNo] != string.Empty))
            {
                // 数値とかではなく、名称を渡す
                retVal = m_AlarmCodeStr[itemNo];
            }
            else
            {
                if (language != "ja")
                {
                    retVal = string.Format("Undefined ({0})", m_AlarmCodeNo[itemNo]);
                }
                else
                {
                    retVal = string.Format("未定義 ({0})", m_AlarmCodeNo[itemNo]);
                }
            }
        }

        return retVal;
    }

    /// <summary>
    /// トレースバック情報：アナログ単位名取得メソッド
    /// </summary>
    /// <param name="aAnaInfo">アナログ情報</param>
    /// <param name="inGroup">Grp</param>
    /// <param name="inNumber">No</param>
    /// <returns>"単位名"(配置エラー/アナログ情報未接続では"error"を返す,"-":単位なしを返す)</returns>
    private string GetAnalogUnitName(ANALOGUEINF aAnaInfo, byte inGroup, byte inNumber)
    {
        string retStr = "error";

        if (aAnaInfo != null)
        {
            // From here, "error" means only a null table, and "-" means no item has the pair. A
            // matched item's unit name is returned as stored.
            retStr = "-";
            ANALOGITEM tmpITEM;
            for (int i = 0; i < aAnaInfo.nNumofItem; i++)
            {
                tmpITEM = aAnaInfo.astAnalogItem[i];
                if ((tmpITEM.byFuncCodeKind == inGroup) &&
                    (tmpITEM.byFuncCodeNo == inNumber))
                {
                    retStr = tmpITEM.szUnitName;
                    break;
                }
            }
        }
        return retStr;
    }
    #endregion
    #region RT1互換対応 インデックス取得(静的メンバ関数)

    /// <summary>
    /// 引数のメーカー名称からRT2の機種コードを返す
    /// </summary>
    /// <param name="inMeihanStr">RT1上のメーカー名称情報</param>
    /// <returns>
    /// -1   :対象外
    /// 12～17:RT2の機種コード
    /// </returns>
    public static int TraceKisyuRT1ToIndex(string inMeihanStr)
    {
        // 名称なしは対象外
        if (inMeihanStr == null)
        {
            // Null names, and names without the required series substring, return -1 before any
            // marker is tested.
            return -1;
        }

        // FRNが含まれていない
        string tmpTargetStr = "FRN";
        if (inMeihanStr.Contains(tmpTargetStr) == false)
        {
            return -1;
        }

        // インバータ情報の対象機種コード変換
        // A3-H
        tmpTargetStr = "AQ1";
        // Markers are tested in a fixed order and the first one found decides the code, so a name
        // containing two markers gets the code of the earlier one.
        if (inMeihanStr.Contains(tmpTargetStr) == true)
        {
            return 13;
        }

        // AL-H
        tmpTargetStr = "AR1";
        if (inMeihanStr.Contains(tmpTargetStr) == true)
        {
            return 12;
        }

        //AG1  非対応

        // A3-L
        tmpTargetStr = "E2";
        if (inMeihanStr.Contains(tmpTargetStr) == true)
        {
            return 14;
        }

        // A6 or A2-H
        tmpTargetStr = "F2";
        // This marker alone is not enough: one suffix gives 16, the other gives 15, and without
        // either the name falls through to the last marker test.
        if (inMeihanStr.Contains(tmpTargetStr) == true)
        {
            tmpTargetStr = "-4A";
            if (inMeihanStr.Contains(tmpTargetStr) == true)
            {
                return 16;
            }

            tmpTargetStr = "-4C";
            if (inMeihanStr.Contains(tmpTargetStr) == true)
            {
                return 15;
            }
        }

        // A2-L
        tmpTargetStr = "LM2";
        if (inMeihanStr.Contains(tmpTargetStr) == true)
        {
            return 17;
        }

        // Any other name is not converted, including names that have the series substring but no
        // known marker. DataExchangeRT1ToRT2 then returns 0 and leaves the data as loaded.
        return -1;
    }
    #endregion
}
