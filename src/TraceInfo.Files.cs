/*
 * Loads trace and traceback settings from files. readRtmTraceFile accepts a file's wave info only
 * when both the model check and the region check pass. The traceback pair reads or writes one
 * fixed file in the application folder, and a read shorter than 26 bytes is reported as a load
 * error.
 */
using System;
using System.IO;

public partial class RtmTraceInfo
{
    /// <summary>
    /// トレース設定ファイル読込み(0: 正常、1: ロード失敗、4/8: 機種・仕向地不一致)
    /// </summary>
    public Int32 readRtmTraceFile(String path)
    {
        RTM_TRACEINF inf = LoadFromBinaryFile(path) as RTM_TRACEINF;
        if (inf == null || inf.rtmWaveInf == null)
        {
            return RtmTraceInfoResult_LoadError;
        }
        Int32 iResult = RtmTraceInfoResult_OK;
        // A different model is tolerated when IsEnableImport returns non-zero, and both mismatch
        // flags can be set in the same result.
        if (inf.sKisyu != this.m_stRtmTraceInf.sKisyu && IsEnableImport(inf.sKisyu) == 0)
        {
            iResult |= RtmTraceInfoResult_KisyuUnmatch;
        }
        if (inf.sRegionSpec != this.m_stRtmTraceInf.sRegionSpec)
        {
            iResult |= RtmTraceInfoResult_RegionSpecUnmatch;
        }
        if (iResult == RtmTraceInfoResult_OK)
        {
            // Any mismatch leaves the current wave info untouched.
            this.m_stRtmTraceInf.rtmWaveInf = inf.rtmWaveInf;
        }
        return iResult;
    }
}

public partial class TbmTraceInfo
{
    private const string TbmSettingFileName = "TbmSettingInfo.dat";

    /// <summary>トレースバック設定の保存ファイル(アプリケーションフォルダ)</summary>
    public static string TbmSettingFilePath
    {
        get { return Path.Combine(Utility.GetApplicationDirectoryPath(), TbmSettingFileName); }
    }

    /// <summary>
    /// 前回のトレースバック設定(26 バイト)を読む。0: 正常
    /// </summary>
    public Int32 readTbmSettingFile(out byte[] outInvData)
    {
        Int32 r = readTraceBackFile(TbmSettingFilePath, out outInvData);
        // A read that succeeds but gives null or short data is turned into a load error.
        if (r == TbmTraceInfoResult_OK && (outInvData == null || outInvData.Length < 26))
        {
            r = TbmTraceInfoResult_LoadError;
        }
        return r;
    }

    /// <summary>
    /// トレースバック設定(26 バイト)を保存する。0: 正常
    /// </summary>
    public Int32 saveTbmSettingFile(byte[] invData)
    {
        return saveTraceBackFile(TbmSettingFilePath, invData);
    }
}
