/*
 * Turns the trace-back bank that trgAccess last read into display values, and reads or writes the
 * drive's 26-byte trace-back settings. CreateTraceBackBankInfo builds a full row of values with
 * CreateAllTraceBackBankData and passes it to GetTraceBackBankInfo with the requested labels. That
 * row mixes AddInfo and RecData bytes from the bank with channel settings held in m_rtmWaveInf.
 * While trgAccess is null or m_LastTraceBackError is non-zero, the bank readers return dashes or
 * placeholders, so real values need a successful bank read first. UpdateInvData and WriteInvData
 * pin a byte array and hand its address to trgAccess.
 */
using System;
using System.Collections.Generic;
using MileLia.XLoader.DM_x;

/// <summary>
/// トレースバックのバンク情報(最後に読んだバンク)とドライブのトレースバック設定
/// </summary>
public partial class RtmDoc
{
    // 追加情報(AddInfo)のオフセット: 0..5 年(2000 年から)・月・日・時・分・秒、
    // 8 トリガ種別、12/16/20 サブコード、48/52/56 アラーム番号
    private const int ADDINFO_DATE = 0;
    /// <summary>
    /// Trigger kind byte: 1 selects names[6], 2 selects names[7], and any other value selects
    /// names[5] in CreateAllTraceBackBankData.
    /// </summary>
    private const int ADDINFO_TRIGGER = 8;
    /// <summary>
    /// This is the first of three subcodes, each four bytes apart (12, 16, 20). Only the first two
    /// appear in the bank row.
    /// </summary>
    private const int ADDINFO_SUBCODE = 12;
    // 記録データ(RecData): 0 サンプリング時間[ms]、1 トリガ前点数、2 トリガ後点数、3 運転時間[h]
    private const int RECDATA_SAMPLING = 0;
    /// <summary>
    /// The pre-trigger and post-trigger counts are formatted with "0", so any fraction is rounded
    /// away.
    /// </summary>
    private const int RECDATA_PRE = 1;
    private const int RECDATA_POST = 2;
    private const int RECDATA_RUNTIME = 3;

    /// <summary>
    /// 最後に読んだバンクの情報を、ラベル(GetAllBankInfoItem の項目名)毎の値にする
    /// </summary>
    private string[] CreateTraceBackBankInfo(string[] nameList, string language)
    {
        // The full row follows the GetAllBankInfoItem order, and GetTraceBackBankInfo then picks
        // from it the values that nameList asks for.
        return GetTraceBackBankInfo(nameList, CreateAllTraceBackBankData(language), language);
    }

    /// <summary>
    /// 37 項目の値(GetAllBankInfoItem と同じ並び)
    /// </summary>
    private string[] CreateAllTraceBackBankData(string language)
    {
        string[] all = GetAllBankInfoItem(language);
        // The array length comes from GetAllBankInfoItem, but slots up to 36 are written below, so
        // that list must have at least 37 entries.
        string[] v = new string[all.Length];
        for (int i = 0; i < v.Length; i++)
        {
            v[i] = "-";
        }
        // With no connection, or after a failed last read, every slot stays "-".
        if (m_LastTraceBackError != 0 || trgAccess == null)
        {
            return v;
        }
        WrapTraceBackBankReadInfo info = this.trgAccess.TraceCommand.TraceBackBankReadInfo;
        RTM_WAVEINF w = this.m_rtmWaveInf.m_stRtmWaveInf;
        // names supplies the localized words for trigger kinds (indices 5 to 7) and analog
        // functions (indices 8 to 11).
        string[] names = GetnameCmpLists(language);

        v[0] = GetInvModel();
        v[1] = "-";
        v[2] = GetLastReadAlarmDateTime();
        v[3] = info.get_RecData(RECDATA_RUNTIME).ToString("0");
        byte trg = info.get_AddInfoData(ADDINFO_TRIGGER);
        // Worked case: trg 1 gives names[6], trg 2 gives names[7], and 0 or any other value gives
        // names[5].
        v[4] = trg == 1 ? names[6] : (trg == 2 ? names[7] : names[5]);
        v[5] = CreateAlarmCode(0, language);
        v[6] = info.get_AddInfoData(ADDINFO_SUBCODE).ToString();
        v[7] = CreateAlarmCode(1, language);
        v[8] = info.get_AddInfoData(ADDINFO_SUBCODE + 4).ToString();
        v[9] = CreateAlarmCode(2, language);
        // The sampling time comes from the bank. If the bank value is 0 or less, it comes from the
        // wave settings instead, and "ms" is appended.
        v[10] = GetTraceBackSamplingTime().ToString() + "ms";
        v[11] = info.get_RecData(RECDATA_PRE).ToString("0");
        v[12] = info.get_RecData(RECDATA_POST).ToString("0");
        // Slots 13 to 16 hold the four analog channel names. A channel at or past nNumOfAnalogCh,
        // or one with an empty name, shows "-".
        for (int i = 0; i < 4; i++)
        {
            ANALOG_WAVEINF a = w.astAnalogCh[i];
            v[13 + i] = (i < w.nNumOfAnalogCh && !string.IsNullOrEmpty(a.szWaveName)) ? a.szWaveName : "-";
        }
        for (int i = 0; i < 8; i++)
        {
            DIGITAL_WAVEINF d = w.astDigitalCh[i];
            v[17 + i] = (i < w.nNumOfDigitalCh && !string.IsNullOrEmpty(d.szWaveName)) ? d.szWaveName : "-";
        }
        // Slots 25 to 32 pair each analog channel's function word with its low-pass value, so
        // channel 2 fills slots 29 and 30. byFunc 0 maps to names[11], 1 to names[8], 2 to
        // names[9], and anything else to names[10].
        for (int i = 0; i < 4; i++)
        {
            ANALOG_WAVEINF a = w.astAnalogCh[i];
            v[25 + i * 2] = a.byFunc == 0 ? names[11] : (a.byFunc == 1 ? names[8] : (a.byFunc == 2 ? names[9] : names[10]));
            v[26 + i * 2] = a.fLpf.ToString();
        }
        // Only digital channels with bTrgFlg set are counted. An edge code of 3 or more counts as
        // level, a lower code as edge. For example, flagged channels with codes 1, 4 and 0 give
        // level 1 and edge 2.
        int level = 0, edge = 0;
        for (int i = 0; i < 8; i++)
        {
            if (w.astDigitalCh[i].bTrgFlg != 0)
            {
                if (w.astDigitalCh[i].byTrgEdge >= 3)
                {
                    level++;
                }
                else
                {
                    edge++;
                }
            }
        }
        v[33] = level.ToString();
        v[34] = "-";
        v[35] = edge.ToString();
        v[36] = "-";
        return v;
    }

    /// <summary>
    /// バンクの ch 設定から ch の有無を決める(0xFF は ch なし): アナログは AddInfo 70..77(番号, グループ)、
    /// ディジタルは 78..85(ファイル番号 &lt;&lt; 4 | ビット位置)
    /// </summary>
    private void UpdateTraceBackChEnable(WrapTraceBackBankReadInfo readInfo)
    {
        for (int ch = 0; ch < 4; ch++)
        {
            // An analog channel counts as present unless both bytes of its pair are 0xFF. Channel
            // 1, for example, checks bytes 72 and 73.
            m_AnalogChIsEnable[ch] = readInfo.get_AddInfoData(70 + ch * 2) != 0xFF || readInfo.get_AddInfoData(71 + ch * 2) != 0xFF;
        }
        for (int ch = 0; ch < 8; ch++)
        {
            m_DigitalChIsEnable[ch] = readInfo.get_AddInfoData(78 + ch) != 0xFF;
        }
    }

    /// <summary>
    /// 最後に読んだバンクのアラーム発生日時("yyyy/MM/dd HH:mm:ss")
    /// </summary>
    public string GetLastReadAlarmDateTime()
    {
        if (trgAccess == null || m_LastTraceBackError != 0)
        {
            return "----/--/-- --:--:--";
        }
        WrapTraceBackBankReadInfo info = this.trgAccess.TraceCommand.TraceBackBankReadInfo;
        // The year byte counts from 2000. The month to second bytes are used as stored, with no
        // range checks.
        int y = 2000 + info.get_AddInfoData(ADDINFO_DATE);
        int mo = info.get_AddInfoData(ADDINFO_DATE + 1);
        int d = info.get_AddInfoData(ADDINFO_DATE + 2);
        int h = info.get_AddInfoData(ADDINFO_DATE + 3);
        int mi = info.get_AddInfoData(ADDINFO_DATE + 4);
        int s = info.get_AddInfoData(ADDINFO_DATE + 5);
        // The pieces are also stored in m_LastReadTraceBackAlarmDate and
        // m_LastReadTraceBackAlarmTime, so every successful call overwrites them. A byte 7 is
        // formatted as "07".
        m_LastReadTraceBackAlarmDate = string.Format("{0:0000}/{1:00}/{2:00}", y, mo, d);
        m_LastReadTraceBackAlarmTime = string.Format("{0:00}:{1:00}:{2:00}", h, mi, s);
        return m_LastReadTraceBackAlarmDate + " " + m_LastReadTraceBackAlarmTime;
    }

    /// <summary>
    /// 最後に読んだバンクのサンプリング時間[ms]
    /// </summary>
    public double GetTraceBackSamplingTime()
    {
        if (trgAccess == null)
        {
            return 0;
        }
        double t = this.trgAccess.TraceCommand.TraceBackBankReadInfo.get_RecData(RECDATA_SAMPLING);
        // A bank value of 0 or less falls back to nSamplingTime from the wave settings.
        return t > 0 ? t : this.m_rtmWaveInf.m_stRtmWaveInf.nSamplingTime;
    }

    /// <summary>
    /// ドライブのトレースバック設定(26 バイト)を読む
    /// </summary>
    public unsafe byte[] UpdateInvData()
    {
        // The settings block is fixed at 26 bytes. The buffer is pinned so that GetInvFuncData can
        // write through the pointer.
        byte[] data = new byte[26];
        fixed (byte* p = data)
        {
            this.trgAccess.GetInvFuncData(p);
        }
        return data;
    }

    /// <summary>
    /// ドライブのトレースバック設定(26 バイト)を書く。0: 正常
    /// </summary>
    public unsafe int WriteInvData(byte[] invData)
    {
        // Arrays shorter than the 26-byte block are refused with -1 before pinning. Otherwise the
        // result of WriteInvFuncData is returned unchanged.
        if (invData == null || invData.Length < 26)
        {
            return -1;
        }
        fixed (byte* p = invData)
        {
            return this.trgAccess.WriteInvFuncData(p);
        }
    }
}
