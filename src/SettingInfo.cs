/*
 * Holds trace settings per kisyu in parallel arrays indexed by kisyu code: inverter info, analog
 * items, digital blocks, real-time and historical sampling data, and trace-back bank items, with
 * the entry count in m_nNumofKisyuInf. The private set* methods fill given objects from ini
 * sections. The copy constructor rebuilds each array through the Copy_ methods, which also store
 * every new entry into the matching InvInfo's m_kisyuInfo, so m_invInfo must be filled before
 * them. Most lookups either use a kisyu code as the index and return null when it is out of range,
 * or search the registered InvInfo entries by name. importCstmzRtmWaveInfo appends analog and
 * digital entries from a CstmzRtmWaveInfo file to the real-time sources and returns a bit-flag
 * result; the record of the imported file is kept only when no Failed bit is set.
 */
using LoaderDoc;
using LoaderAccess;
using MileLia.XLoader.DM_x;
using MarshalUtility = System.Runtime.InteropServices.Marshal;
using StringUtility = System.String;

using System;
using System.IO;
using System.Runtime.InteropServices;



public partial class SettingInfo : IDisposable
{

    /// <summary>
    /// コンストラクタ(コピーを作成用)
    /// </summary>
    public SettingInfo(SettingInfo inOrg, TraceMode inMode)
    {
        // Copy constructor. mReqMode keeps the requested TraceMode as an int, and a fresh TRACEINF
        // is created, so only its two maximum counts come from the original.
        mReqMode = (int)inMode;
        m_stTraceInf = new TRACEINF();
        // The kisyu count must be set before the Copy_ calls below, because each of them sizes its
        // new array from m_nNumofKisyuInf and reads that many entries from the source.
        m_nNumofKisyuInf = inOrg.m_nNumofKisyuInf;

        // The customized wave import state is carried over, including the last failed kisyu code
        // and project name, so the copy reports the same import status through
        // isImportCstmzRtmWaveInfo.
        m_dtCstmzRtmWaveInfoFile = inOrg.m_dtCstmzRtmWaveInfoFile;
        m_strCstmzProjectName = inOrg.m_strCstmzProjectName;
        m_byCstmzKisyuCode = inOrg.m_byCstmzKisyuCode;
        m_byCstmzGenerationCode = inOrg.m_byCstmzGenerationCode;
        m_byFailedCstmzKisyuCode = inOrg.m_byFailedCstmzKisyuCode;
        m_strFailedCstmzProjectName = inOrg.m_strFailedCstmzProjectName;

        //過去履歴に対してトレース設定は上書きしない
        m_stTraceInf.nNumOfMaxData
            = inOrg.m_stTraceInf.nNumOfMaxData;
        m_stTraceInf.nNumOfMaxPreTrgData
            = inOrg.m_stTraceInf.nNumOfMaxPreTrgData;

        // Copy_RegionList reads the source's Length, so the original must have a region list set.
        Copy_RegionList(inOrg.m_InvRegionList);

        // Copy_InvInfo runs before the analog, digital, real-time and trace-back copies because
        // each of those writes its new entry into m_invInfo[i].m_kisyuInfo.
        Copy_InvInfo(inOrg.m_invInfo);

        Copy_ANALOGUEINF(inOrg.m_stAnalogueInf);

        Copy_DIGITALINF(inOrg.m_stDigitalInf);

        // For HIM the original's historical settings, not its real-time ones, are copied into this
        // object's m_stRealTimeInf, so getRealTimeTraceInfo on the copy returns historical values;
        // m_stHistricalInf itself is not set here.
        if (inMode == TraceMode.HIM)
        {
            Copy_REALTIMEINF(inOrg.m_stHistricalInf);
        }
        else
        {
            Copy_REALTIMEINF(inOrg.m_stRealTimeInf);
        }

        // Trace-back bank settings are also stored into each InvInfo, which is where
        // getTraceBackBankSetting reads them.
        Copy_TRACE_BACK_BANK_INFO(inOrg.m_stTraceBackBankInfo);

    }


    //---------------------------------------

    public SettingInfo()
    {
        // With no kisyu entries, every getter that takes a kisyu code returns null, because any
        // code is >= 0; the per-kisyu arrays stay null.
        m_nNumofKisyuInf = 0;
        
        m_stTraceInf = new TRACEINF();
        // DateTime.MinValue marks that no customized wave file has been imported;
        // isImportCstmzRtmWaveInfo tests for exactly this value.
        m_dtCstmzRtmWaveInfoFile = DateTime.MinValue;
        m_strCstmzProjectName = StringUtility.Empty;
        m_byCstmzKisyuCode = INVALID_INV_TYPE;
        m_byCstmzGenerationCode = 0;
        m_byFailedCstmzKisyuCode = INVALID_INV_TYPE;
        m_strFailedCstmzProjectName = "";

        // -1 marks an instance not built from another one; the copy constructor stores the
        // TraceMode value instead.
        mReqMode = -1;
    }

    public int AnalogItemMaxNum
    {
        get
        {
            // Reports the capacity of the first kisyu's item array, not how many items are in use
            // (nNumofItem), so it assumes every kisyu has the same capacity. It returns 0 when
            // there is no analog data.
            int llnItem = 0;

            ANALOGUEINF[] laAnalog = m_stAnalogueInf;
            if ((laAnalog == null) || (1 > laAnalog.Length))
            {
                return 0;
            }
            else
            {
                llnItem = laAnalog[0].astAnalogItem.Length;
            }

            return llnItem;
        }
    }

    public int DigitalBlockMaxNum
    {
        get
        {
            // Same rule as AnalogItemMaxNum, for the first kisyu's digital block array.
            int llnItem = 0;

            DIGITALINF[] laDigital = m_stDigitalInf;
            if ((laDigital == null) || (1 > laDigital.Length))
            {
                return 0;
            }
            else
            {
                llnItem = laDigital[0].astDigitalBlock.Length;
            }

            return llnItem;
        }
    }

    /// <summary>
    /// Last write time of the imported file; DateTime.MinValue when nothing has been imported or
    /// the last import failed.
    /// </summary>
    public DateTime CstmzRtmWaveInfoFileTime
    {
        get { return m_dtCstmzRtmWaveInfoFile; }
    }

    public string CstmzProjectName
    {
        get { return m_strCstmzProjectName; }
    }

    public byte CstmzKisyuCode
    {
        get { return m_byCstmzKisyuCode; }
    }

    public byte CstmzGenerationCode
    {
        get { return m_byCstmzGenerationCode; }
    }

    /// <summary>
    /// Set only when an import with reloading finds a file for another kisyu. Neither the reset
    /// after a failed import nor a later successful import clears these two values.
    /// </summary>
    public byte Failed_CstmzKisyuCode
    {
        get { return m_byFailedCstmzKisyuCode; }
    }

    public string Failed_CstmzProjectName
    {
        get { return m_strFailedCstmzProjectName; }
    }

    public InvInfo getInvInfo(byte byKisyuCode, byte byGenerationCode)
    {
        // The kisyu code is used directly as the array index. Example: with 3 entries, code 2
        // returns m_invInfo[2], while code 3 or INVALID_INV_TYPE (255) returns null.
        if (byKisyuCode >= m_nNumofKisyuInf)
        {
            return null;
        }
        else
        {
            return m_invInfo[byKisyuCode];
        }
    }

    public InvInfo getInvInfoWithKisyu(string kisyu)
    {
        InvInfo loRet = null;
        // Linear search for the first entry that is registered and whose name matches, ignoring
        // case under the current culture; returns null when none does.
        for (int lnI = 0; lnI < m_nNumofKisyuInf; lnI++)
        {
            InvInfo loKisyu = m_invInfo[lnI];
            if (true == string.Equals(loKisyu.m_KisyuName, kisyu, StringComparison.CurrentCultureIgnoreCase)
                && true == loKisyu.m_Registed)
            {
                loRet = m_invInfo[lnI];
                break;
            }
        }
        return loRet;
    }

    public ANALOGUEINF getAnalogSourceInfo(byte byKisyuCode, byte byGenerationCode)
    {
        if (byKisyuCode >= m_nNumofKisyuInf)
        {
            return null;
        }
        else
        {
            return m_stAnalogueInf[byKisyuCode];
        }
    }

    public ANALOGUEINF getAnalogSourceInfoWithKisyu(string kisyu)
    {
        // When no registered name matches, the loop ends with lnKisyuIndex equal to
        // m_nNumofKisyuInf, which the check below turns into null; otherwise the found position
        // selects the analog entry at the same index.
        int lnKisyuIndex = 0;
        for (lnKisyuIndex = 0; lnKisyuIndex < m_nNumofKisyuInf; lnKisyuIndex++)
        {
            InvInfo loKisyu = m_invInfo[lnKisyuIndex];
            if (true == string.Equals(loKisyu.m_KisyuName, kisyu, StringComparison.CurrentCultureIgnoreCase)
                && true == loKisyu.m_Registed)
            {
                break;
            }
        }

        if (lnKisyuIndex >= m_nNumofKisyuInf)
        {
            return null;
        }

        return m_stAnalogueInf[lnKisyuIndex];
    }

    public DIGITALINF getDigitalSourceInfo(byte byKisyuCode, byte byGenerationCode)
    {
        if (byKisyuCode >= m_nNumofKisyuInf)
        {
            return null;
        }
        else
        {
            return m_stDigitalInf[byKisyuCode];
        }

    }

    public DIGITALINF getDigitalSourceInfoWithKisyu(string kisyu)
    {
        // Same search as getAnalogSourceInfoWithKisyu; the matched position selects the digital
        // entry.
        int lnKisyuIndex = 0;
        for(lnKisyuIndex = 0 ; lnKisyuIndex < m_nNumofKisyuInf; lnKisyuIndex ++)
        {
            InvInfo loKisyu = m_invInfo[lnKisyuIndex];
            if (true == string.Equals(loKisyu.m_KisyuName, kisyu, StringComparison.CurrentCultureIgnoreCase)
                && true == loKisyu.m_Registed)
            {
                break;
            }
        }

        if (lnKisyuIndex >= m_nNumofKisyuInf)
        {
            return null;
        }

        return m_stDigitalInf[lnKisyuIndex];
    }

    public REALTIMEINF getRealTimeTraceInfo(byte byKisyuCode, byte byGenerationCode)
    {
        // In an object copied for HIM this array holds the historical settings.
        if (byKisyuCode >= m_nNumofKisyuInf)
        {
            return null;
        }
        else
        {
            return m_stRealTimeInf[byKisyuCode];
        }
    }

    public byte getbyKisyuCode(int i)
    {
        // No bounds check here: i must be below the length of m_invInfo, or the array access
        // throws.
        return m_invInfo[i].m_kisyuInfo.byKisyuCode;
    }

    public byte getbyGenerationCode(int i)
    {
        return m_invInfo[i].m_kisyuInfo.byGenerationCode;
    }

    public byte getbyTraceMaxSet(int i)
    {
        return m_invInfo[i].m_kisyuInfo.byTraceMaxSet;
    }

    public unsafe int getCodeByKisyuName(string kisyu, byte* pbyKisyuIndex, byte* pbyKisyu, byte* pbyGeneration)
    {
        // Unlike the WithKisyu lookups, the name comparison here uses == and is case-sensitive. On
        // a match the index and both codes are written through the pointers and 0 is returned;
        // otherwise nothing is written and 13 is returned.
        int retVal = 13;
        for (int lnI = 0; lnI < m_nNumofKisyuInf; ++lnI)
        {
            if (m_invInfo[lnI].m_KisyuName == kisyu && m_invInfo[lnI].m_Registed == true)
            {
                *pbyKisyuIndex = (byte)lnI;
                *pbyKisyu = getbyKisyuCode(lnI);
                *pbyGeneration = getbyGenerationCode(lnI);
                retVal = 0;
                break;
            }
        }
        return retVal;
    }

    public TRACE_BACK_BANK_INFO getTraceBackBankSetting(byte byKisyuCode, byte byGenerationCode)
    {
        // An out-of-range code and a null InvInfo entry both give null. The result is the bank
        // info stored in the InvInfo's m_kisyuInfo, which Copy_TRACE_BACK_BANK_INFO sets to the
        // same object it puts in m_stTraceBackBankInfo.
        InvInfo loInv;
        if (byKisyuCode >= m_nNumofKisyuInf)
        {
            loInv = null;
        }
        else
        {
            loInv = m_invInfo[byKisyuCode];
        }

        if (loInv == null)
        {
            return null;
        }
        else
        {
            return loInv.m_kisyuInfo.pstTraceBackBankInfo;
        }
    }

    public string GetRegionString(int inSelectRegion)
    {
        // Each region entry holds separator-delimited codes, and the first one is returned.
        // Example: entry "A,B" gives "A". An index past the end gives an empty string; a negative
        // index is not checked and throws.
        if (m_InvRegionList.Length <= inSelectRegion)
        {
            return "";
        }

        return m_InvRegionList[inSelectRegion].Split(RegionListSeparater.ToCharArray())[0];
    }

    public int GetRegionIndex(string inRegionString)
    {
        // Returns the index of the first entry that has the trimmed input as one of its trimmed
        // codes, or -1. Example: with entries {"A,B", "C, D"}, input " D " matches "D" in entry 1
        // and returns 1. A null input throws at Trim.
        int lnRet = -1;
        string lsRegion = inRegionString.Trim();

        for (int lnI = 0; lnI < m_InvRegionList.Length; lnI++)
        {
            string[] laCodes = m_InvRegionList[lnI].Split(RegionListSeparater.ToCharArray());
            bool lbFound = false;
            for (int lnJ = 0; lnJ < laCodes.Length; lnJ++)
            {
                if (lsRegion == laCodes[lnJ].Trim())
                {
                    lbFound = true;
                    break;
                }
            }

            if (lbFound)
            {
                lnRet = lnI;
                break;
            }
        }

        return lnRet;
    }

    public CstmzRtmWaveInfoImportResult importCstmzRtmWaveInfo(
        TraceMode eTraceMode,
        [MarshalAs(UnmanagedType.U1)] bool bReloadSourceInfo,
        [MarshalAs(UnmanagedType.U1)] bool bImportAnalog,
        [MarshalAs(UnmanagedType.U1)] bool bImportDigital)
    {
        // Passes INVALID_INV_TYPE as the expected kisyu. With bReloadSourceInfo true, the loaded
        // file's kisyu is then compared with 255, so a file for any other kisyu gives
        // FileInvMismatch.
        return importCstmzRtmWaveInfo(eTraceMode, bReloadSourceInfo, bImportAnalog, bImportDigital, INVALID_INV_TYPE, 0);
    }

    public CstmzRtmWaveInfoImportResult importCstmzRtmWaveInfo(
        TraceMode eTraceMode,
        [MarshalAs(UnmanagedType.U1)] bool bReloadSourceInfo,
        [MarshalAs(UnmanagedType.U1)] bool bImportAnalog,
        [MarshalAs(UnmanagedType.U1)] bool bImportDigital,
        byte byKisyuCode,
        byte byGenerationCode)
    {
        // FileNotFound is the result when the mode is not RTM or the file does not exist; in both
        // cases no state is touched.
        CstmzRtmWaveInfoImportResult leResult = CstmzRtmWaveInfoImportResult.FileNotFound;

        // リアルタイムトレースのみ対象
        if (eTraceMode != TraceMode.RTM)
        {
            return CstmzRtmWaveInfoImportResult.FileNotFound;
        }

        if (File.Exists(CstmzRtmWaveInfo.GetFilePath()))
        {
            // Once the file exists the default becomes FileReadFailed. It stays that way if Load()
            // returns false, and it triggers the reset below.
            leResult = CstmzRtmWaveInfoImportResult.FileReadFailed;

            // Without reloading, the import appends after whatever items the current sources
            // already hold, so repeated imports keep adding items until a count-over result.
            if (bReloadSourceInfo)
            {
                readAnalogSourceInfo(TraceMode.RTM);
                readDigitalSourceInfo(TraceMode.RTM);
            }

            CstmzRtmWaveInfo loWaveInfo = new CstmzRtmWaveInfo();
            if (loWaveInfo.Load())
            {
                // The kisyu check applies only when reloading. On a mismatch the file's kisyu and
                // project name are kept in the Failed_ fields for the caller, and the Failed bit
                // in FileInvMismatch clears the imported state below.
                if (bReloadSourceInfo == true && loWaveInfo.Kisyu != byKisyuCode)
                {
                    m_byFailedCstmzKisyuCode = loWaveInfo.Kisyu;
                    m_strFailedCstmzProjectName = loWaveInfo.ProjectName;
                    leResult = CstmzRtmWaveInfoImportResult.FileInvMismatch;
                }
                else
                {
                    leResult = CstmzRtmWaveInfoImportResult.Succeeded;

                    // The file's last write time is what marks a successful import; it is read
                    // from disk again here, after Load().
                    m_dtCstmzRtmWaveInfoFile = File.GetLastWriteTime(CstmzRtmWaveInfo.GetFilePath());
                    m_strCstmzProjectName = loWaveInfo.ProjectName;
                    m_byCstmzKisyuCode = loWaveInfo.Kisyu;
                    m_byCstmzGenerationCode = loWaveInfo.Generation;

                    if (bImportAnalog)
                    {
                        // The file's own kisyu code, not the caller's, selects the source arrays.
                        // If that code is out of range the analog import is skipped and leResult
                        // stays Succeeded.
                        ANALOGUEINF loAnalog = getAnalogSourceInfo(loWaveInfo.Kisyu, loWaveInfo.Generation);
                        if (loAnalog != null)
                        {
                            // Assignment is enough here because leResult is still Succeeded (0) at
                            // this point.
                            leResult = importCstmzRtmWaveAnalogInfo(loAnalog, loWaveInfo);
                        }
                    }

                    if (bImportDigital)
                    {
                        DIGITALINF loDigital = getDigitalSourceInfo(loWaveInfo.Kisyu, loWaveInfo.Generation);
                        if (loDigital != null)
                        {
                            // Combined with OR so that an analog count-over flag survives; both
                            // count-over flags can be set together.
                            leResult |= importCstmzRtmWaveDigitalInfo(loDigital, loWaveInfo);
                        }
                    }

                    // When isMatchCstmzRtmWaveKisyu returns false for the caller's codes,
                    // DifferenceInverter is added; it carries no Failed bit, so the import still
                    // counts as succeeded.
                    if (!isMatchCstmzRtmWaveKisyu(byKisyuCode, byGenerationCode))
                    {
                        leResult |= CstmzRtmWaveInfoImportResult.DifferenceInverter;
                    }
                }
            }

            // Example: AnalogCountOver | DifferenceInverter = 0x0005 has no 0x1000 bit and keeps
            // the imported state, while FileReadFailed = 0x1002 resets it. Items already appended
            // to the sources are not removed by this reset.
            if (!IsCstmzRtmWaveInfoImportSucceeded(leResult))
            {
                m_dtCstmzRtmWaveInfoFile = DateTime.MinValue;
                m_strCstmzProjectName = StringUtility.Empty;
                m_byCstmzKisyuCode = INVALID_INV_TYPE;
                m_byCstmzGenerationCode = 0;
            }
        }

        return leResult;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isImportCstmzRtmWaveInfo()
    {
        // True whenever a file time is stored, that is, after a successful import or when copied
        // from an instance that had one.
        return m_dtCstmzRtmWaveInfoFile != DateTime.MinValue;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsCstmzRtmWaveInfoImportSucceeded(
        SettingInfo.CstmzRtmWaveInfoImportResult eResult)
    {
        // Only the Failed bit (0x1000) is tested, so Succeeded and the warning bits 0x0001, 0x0002
        // and 0x0004, alone or combined, all count as success.
        return ((int)eResult & (int)SettingInfo.CstmzRtmWaveInfoImportResult.Failed) == 0;
    }

    public TRACEINF getTraceInfo()
    {
        return m_stTraceInf;
    }



    //---------------------------------------

    public void Copy_RegionList(string[] inOrgArray)
    {
        // Builds a new array of the same length and assigns each string into it; a null source
        // throws at Length.
        m_InvRegionList = new string[inOrgArray.Length];
        for (int index = 0; index < inOrgArray.Length; index++)
        {
            m_InvRegionList[index] = inOrgArray[index];
        }
    }

    public void Copy_ANALOGUEINF(ANALOGUEINF[] inOrgArray)
    {
        if (inOrgArray != null)
        {
            // Sizes the new array from m_nNumofKisyuInf, not from the source length. The source
            // must therefore have at least that many entries, each with at least 100 analog items,
            // the fixed count copied through Copy(j, ...).
            int nNumofKisyu = m_nNumofKisyuInf;
            m_stAnalogueInf = new ANALOGUEINF[nNumofKisyu];
            for (int i = 0; i < nNumofKisyu; i++)
            {
                m_stAnalogueInf[i] = new ANALOGUEINF();
                m_stAnalogueInf[i].nNumofItem = inOrgArray[i].nNumofItem;
                for (int j = 0; j < 100; j++)
                {
                    m_stAnalogueInf[i].Copy(j, inOrgArray[i].astAnalogItem[j]);
                }
                // Each new entry is also stored into the matching InvInfo, so lookups through
                // m_invInfo and through m_stAnalogueInf reach the same object.
                m_invInfo[i].m_kisyuInfo.pstAnalogInf = m_stAnalogueInf[i];
            }
        }
        else
        {
            // With no analog data, AnalogItemMaxNum reports 0.
            m_stAnalogueInf = null;
        }
    }

    public void Copy_DIGITALINF(DIGITALINF[] inOrgArray)
    {
        if (inOrgArray != null)
        {
            // Same scheme as the analog copy, with 16 blocks per kisyu. Each block is copied
            // through Copy on the block already present in the new DIGITALINF, so this relies on
            // that object already holding 16 blocks.
            int nNumofKisyu = m_nNumofKisyuInf;
            m_stDigitalInf = new DIGITALINF[nNumofKisyu];
            for (int i = 0; i < nNumofKisyu; i++)
            {
                m_stDigitalInf[i] = new DIGITALINF();
                m_stDigitalInf[i].nNumofBlock = inOrgArray[i].nNumofBlock;
                for (int j = 0; j < 16; j++)
                {
                    m_stDigitalInf[i].astDigitalBlock[j].Copy(inOrgArray[i].astDigitalBlock[j]);
                }
                m_invInfo[i].m_kisyuInfo.pstDigitalInf = m_stDigitalInf[i];
            }
        }
        else
        {
            // With no digital data, DigitalBlockMaxNum reports 0.
            m_stDigitalInf = null;
        }
    }

    public void Copy_REALTIMEINF(REALTIMEINF[] inOrgArray)
    {
        if (inOrgArray != null)
        {
            int nNumofKisyu = m_nNumofKisyuInf;
            REALTIMEINF loInf;
            int nI;
            int nTmp01;
            int nTmp02;
            // Each entry gets new nRomNo and sampling index arrays sized by nNumOfSamplingData, so
            // the source arrays must hold at least that many values. With a count of 0 the new
            // arrays are empty, not null.
            m_stRealTimeInf = new REALTIMEINF[nNumofKisyu];
            for (int i = 0; i < nNumofKisyu; i++)
            {
                loInf = new REALTIMEINF();
                loInf.nNumOfRealMaxData
                    = inOrgArray[i].nNumOfRealMaxData;

                loInf.nNumOfRealMaxPreTrigData
                    = inOrgArray[i].nNumOfRealMaxPreTrigData;

                loInf.nNumOfGet_AnalogCh
                    = inOrgArray[i].nNumOfGet_AnalogCh;

                loInf.nNumOfGet_DigitalCh
                    = inOrgArray[i].nNumOfGet_DigitalCh;

                loInf.nNumOfDisp_AnalogCh
                    = inOrgArray[i].nNumOfDisp_AnalogCh;

                loInf.nNumOfDisp_DigitalCh
                    = inOrgArray[i].nNumOfDisp_DigitalCh;

                nTmp02
                    = inOrgArray[i].nNumOfSamplingData;
                loInf.nNumOfSamplingData = nTmp02;
                nTmp01 = nTmp02;
                loInf.nRomNo = new int[nTmp01];


                loInf.nUSB_SamplingIndex = new int[nTmp01];
                loInf.nRS485_SamplingIndex = new int[nTmp01];

                for (nI = 0; nI < nTmp01; nI++)
                {
                    loInf.nRomNo[nI] = inOrgArray[i].nRomNo[nI];
                    loInf.nUSB_SamplingIndex[nI] = inOrgArray[i].nUSB_SamplingIndex[nI];
                    loInf.nRS485_SamplingIndex[nI] = inOrgArray[i].nRS485_SamplingIndex[nI];
                }

                m_stRealTimeInf[i] = loInf;
                // Stored in InvInfo as pstRealtimeInf; when called from the copy constructor in
                // HIM mode this is the historical data.
                m_invInfo[i].m_kisyuInfo.pstRealtimeInf = loInf;
            }
        }
        else
        {
            m_stRealTimeInf = null;
        }
    }

    public void Copy_HISTRICALINF(REALTIMEINF[] inOrgArray)
    {
        // Same copy as Copy_REALTIMEINF, but into m_stHistricalInf and without storing the entries
        // into m_invInfo.
        if (inOrgArray == null)
        {
            m_stHistricalInf = null;
            return;
        }

        int nNumofKisyu = m_nNumofKisyuInf;
        m_stHistricalInf = new REALTIMEINF[nNumofKisyu];
        for (int i = 0; i < nNumofKisyu; i++)
        {
            REALTIMEINF loInf = new REALTIMEINF();
            loInf.nNumOfRealMaxData
                = inOrgArray[i].nNumOfRealMaxData;

            loInf.nNumOfRealMaxPreTrigData
                = inOrgArray[i].nNumOfRealMaxPreTrigData;

            loInf.nNumOfGet_AnalogCh
                = inOrgArray[i].nNumOfGet_AnalogCh;

            loInf.nNumOfGet_DigitalCh
                = inOrgArray[i].nNumOfGet_DigitalCh;

            loInf.nNumOfDisp_AnalogCh
                = inOrgArray[i].nNumOfDisp_AnalogCh;

            loInf.nNumOfDisp_DigitalCh
                = inOrgArray[i].nNumOfDisp_DigitalCh;

            int nTmp02 = inOrgArray[i].nNumOfSamplingData;
            loInf.nNumOfSamplingData = nTmp02;
            int nTmp01 = nTmp02;
            loInf.nRomNo = new int[nTmp01];
            loInf.nUSB_SamplingIndex = new int[nTmp01];
            loInf.nRS485_SamplingIndex = new int[nTmp01];

            for (int nI = 0; nI < nTmp01;nI++)
            {
                loInf.nRomNo[nI] = inOrgArray[i].nRomNo[nI];
                loInf.nUSB_SamplingIndex[nI] = inOrgArray[i].nUSB_SamplingIndex[nI];
                loInf.nRS485_SamplingIndex[nI] = inOrgArray[i].nRS485_SamplingIndex[nI];
            }

            m_stHistricalInf[i] = loInf;
        }
    }

    public void Copy_TRACE_BACK_BANK_INFO(TRACE_BACK_BANK_INFO[] inOrgArray)
    {
        if (inOrgArray != null)
        {
            int nNumofKisyu = m_nNumofKisyuInf;
            m_stTraceBackBankInfo = new TRACE_BACK_BANK_INFO[nNumofKisyu];
            for (int i = 0; i < nNumofKisyu; i++)
            {
                TRACE_BACK_BANK_INFO loInf = new TRACE_BACK_BANK_INFO();
                loInf.funcKind_BankNo = inOrgArray[i].funcKind_BankNo;
                loInf.funcNo_BankNo = inOrgArray[i].funcNo_BankNo;
                // The items array is new and has the source's length; its elements are assigned
                // from the source as they are.
                int nTmpLength = inOrgArray[i].items.Length;
                loInf.items = new TRACE_BACK_BANK_ITEM[nTmpLength];

                for (int nI = 0; nI < nTmpLength; nI++)
                {
                    loInf.items[nI]=((TRACE_BACK_BANK_ITEM)(inOrgArray[i].items[nI]));
                }

                m_stTraceBackBankInfo[i] = loInf;
                // Stored in InvInfo so that getTraceBackBankSetting returns this entry.
                m_invInfo[i].m_kisyuInfo.pstTraceBackBankInfo = loInf;
            }
        }
        else
        {
            m_stTraceBackBankInfo = null;
        }
    }

    private unsafe void setAnalogSourceInfo(ANALOGUEINF analog, sbyte* fileName, int* index, TraceMode mode)
    {
        // ini ファイル名
        string lsfName;

        // -- "Analog_"等のコンフィグ名
        string lsf_name;

        // ini ファイル名
        lsfName = new string(fileName);
        // TBM reads the TBMANALOGUEINF section; every other mode reads ANALOGUEINF.
        lsf_name = (mode == TraceMode.TBM) ? TBMAnalogSection : AnalogSection;

        int i;
        ANALOGITEM li_stItem;
        // コード簡潔化とキャスト回数削減

        int num = (int)(*index);
        // A count of 0 returns before nNumofItem is written, so the item count the object already
        // had is kept.
        if (num == 0)
        {
            return;
        }
        analog.nNumofItem = num;

        // Item i reads keys with the prefix "Analog" + i + "_"; for example, i = 3 gives
        // "Analog3_Name", "Analog3_FncKind" and so on. The loop writes into the existing
        // astAnalogItem entries, so *index must not exceed that array's length.
        for (i = 0; i < (int)*index; ++i)
        {
            li_stItem = analog.astAnalogItem[i];
            li_stItem.byIndex = (byte)i;

            // Prefix("Analog")
            string lsPre
                = AnalogKey + i.ToString() + "_";

            li_stItem.szName
                = Utility.ReadStringFromIniFile(
                                                lsfName,
                                                lsf_name,
                                                lsPre + "Name");

            // 機能コード種別
            li_stItem.byFuncCodeKind
                = (byte)GetAnalogAddress(
                                                     Utility.ReadStringFromIniFile(
                                                                                   lsfName,
                                                                                   lsf_name,
                                                                                   lsPre + "FncKind"));

            // 機能コード番号

            string lsGetVal1 = Utility.ReadStringFromIniFile(
                                               lsfName,
                                               lsf_name,
                                               lsPre + "FncNo");
            int lnNum;
            if (lsGetVal1 == "")
            {
                lnNum = 0;
            }
            else
            {
                // Byte.Parse throws on values above 255 or on non-numeric text; an empty value
                // gives 0.
                lnNum = (byte)Byte.Parse(lsGetVal1);
            }
            li_stItem.byFuncCodeNo = (byte)lnNum;



            // データ形式
            string lsGetVal2
                = Utility.ReadStringFromIniFile(
                                                lsfName,
                                                lsf_name,
                                                lsPre + "DataFormat");
            if (lsGetVal2 == "")
            {
                li_stItem.wDataFormat = 0;
            }
            else
            {
                li_stItem.wDataFormat = UInt16.Parse(lsGetVal2);
            }

            // ソースポインタ
            string lsStr
                = Utility.ReadStringFromIniFile(
                                                lsfName,
                                                lsf_name,
                                                lsPre + "SourcePointer");

            if (string.IsNullOrEmpty(lsStr))
            {
                li_stItem.bySourcePointer = 0;
            }
            else
            {
                li_stItem.bySourcePointer = byte.Parse(lsStr);
            }

            li_stItem.szUnitName
                = Utility.ReadStringFromIniFile(
                                                lsfName,
                                                lsf_name,
                                                lsPre + "UnitName");

            // 符号の有無
            string lsGetVal
                = Utility.ReadStringFromIniFile(
                                                lsfName,
                                                lsf_name,
                                                lsPre + "Sign");

            if (lsGetVal == "")
            {
                li_stItem.nSign = 0;
            }
            else
            {
                li_stItem.nSign = byte.Parse(lsGetVal);
            }

            double ld;

            lsGetVal = Utility.ReadStringFromIniFile(
                                                     lsfName,
                                                     lsf_name,
                                                     lsPre + "MinTrgVal");
            // MinTrgVal takes priority. MinValue is read only when it is empty, and 0 is used when
            // both are empty. double.Parse uses the current culture's number format.
            if (lsGetVal == "")
            {
                lsGetVal = Utility.ReadStringFromIniFile(
                                                         lsfName,
                                                         lsf_name,
                                                         lsPre + "MinValue");
            }

            if (lsGetVal == "")
            {
                ld = 0;
            }
            else
            {
                ld = double.Parse(lsGetVal);
            }

            li_stItem.fMinTrgData = (float)ld;


            lsGetVal = Utility.ReadStringFromIniFile(
                                                     lsfName,
                                                     lsf_name,
                                                     lsPre + "MaxTrgVal");

            // Same fallback order for the maximum: MaxTrgVal, then MaxValue, then 0.
            if (lsGetVal == "")
            {
                lsGetVal = Utility.ReadStringFromIniFile(
                                                         lsfName,
                                                         lsf_name,
                                                         lsPre + "MaxValue");
            }

            if (lsGetVal == "")
            {
                ld = 0;
            }
            else
            {
                ld = double.Parse(lsGetVal);
            }

            li_stItem.fMaxTrgData = (float)ld;

            string sampling = Utility.ReadStringFromIniFile(
                                                     lsfName,
                                                     lsf_name,
                                                     lsPre + SamplingKey);

            // Empty or "0" gives 0 and any other integer gives 1; text that is not an integer
            // throws from int.Parse.
            li_stItem.isHighSampling = (sampling == "" || int.Parse(sampling) == 0) ? (int)0 : (int)1;

            // [002] E2535対応対応具体変換計算式
            string confifDate
                = Utility.ReadStringFromIniFile(
                                                lsfName,
                                                lsf_name,
                                                lsPre + "ConversionFormula");

            // A new ConversionFormula is created for each item; SetMinus is true only when Sign
            // parsed as exactly 1.
            li_stItem.conversionFormula = new ConversionFormula();
            li_stItem.conversionFormula.Set(confifDate);
            li_stItem.conversionFormula.SetMinus(
                li_stItem.nSign == 1 ? true : false);

            //[002] BitMask Bitshift追加
            Boolean lbRet = false;
            // TryParse also fails on an empty value, so an empty entry takes the fallback below as
            // well.
            lbRet = UInt16.TryParse(Utility.ReadStringFromIniFile(
                                        lsfName,
                                        lsf_name,
                                        lsPre + "BitMask"), out li_stItem.wBitMask);
            if (lbRet == false)
            {
                // 読み込み失敗の場合はビットマスク無しに設定する
                li_stItem.wBitMask = 0xFFFF;
            }

            lbRet = sbyte.TryParse(Utility.ReadStringFromIniFile(
                                                                    lsfName,
                                                                    lsf_name,
                                                                    lsPre + "BitShift"), out li_stItem.szBitShift);
            if (lbRet == false)
            {
                // 読み込み失敗の場合はビットシフト無しに設定する
                li_stItem.szBitShift = 0;
            }

        }
    }

    private unsafe void setRealTimeTraceInfo(REALTIMEINF trace, sbyte* fileName, TraceMode mode)
    {
        string lsGetVal;
        string lsfName;
        string lsConfigFileName = "";

        string lsName;
        string sPre;
        int i;

        // ini ファイル名
        lsfName = new string(fileName);

        // HIM and RTM have their own section and prefix; every other mode, TBM included, uses the
        // trace-back names. Example: RTM reads "RealtimeInf_NumofMaxData" from section
        // REALTIMEINF.
        if (mode == TraceMode.HIM)
        {
            sPre = HIMTraceKey + "_";
            lsName = HIMTraceSection;
        }
        else if (mode == TraceMode.RTM)
        {
            sPre = RTMTraceKey + "_";
            lsName = RTMTraceSection;
        }
        else
        {
            sPre = TBMTraceKey + "_";
            lsName = TBMTraceSection;
        }

        //最大取得数
        lsGetVal = Utility.ReadStringFromIniFile(
                                                 lsfName,
                                                 lsName,
                                                 sPre + "NumofMaxData");

        // Each count is 0 when the value is empty; int.Parse throws on non-numeric text.
        if (lsGetVal == "")
        {
            trace.nNumOfRealMaxData = 0;
        }
        else
        {
            trace.nNumOfRealMaxData = int.Parse(lsGetVal);
        }

        // プリトリガ取得数
        lsGetVal
            = Utility.ReadStringFromIniFile(
                                            lsfName,
                                            lsName,
                                            sPre + "NumofMaxPreTrigData");
        if (lsGetVal == "")
        {
            trace.nNumOfRealMaxPreTrigData = 0;
        }
        else
        {
            trace.nNumOfRealMaxPreTrigData = int.Parse(lsGetVal);
        }

        // アナログ取得Ch数
        lsGetVal
            = Utility.ReadStringFromIniFile(
                                            lsfName,
                                            lsName,
                                            sPre + "NumofGet_AnalogCh");

        if (lsGetVal == "")
        {
            trace.nNumOfGet_AnalogCh = 0;
        }
        else
        {
            trace.nNumOfGet_AnalogCh = int.Parse(lsGetVal);
        }

        // デジタル取得Ch数
        lsGetVal
            = Utility.ReadStringFromIniFile(
                                            lsfName,
                                            lsName,
                                            sPre + "NumofGet_DigitalCh");
        if (lsGetVal == "")
        {
            trace.nNumOfGet_DigitalCh = 0;
        }
        else
        {
            trace.nNumOfGet_DigitalCh = int.Parse(lsGetVal);
        }

        // アナログ表示Ch数
        lsGetVal
            = Utility.ReadStringFromIniFile(
                                            lsfName,
                                            lsName,
                                            sPre + "NumofDisp_AnalogCh");
        if (lsGetVal == "")
        {
            trace.nNumOfDisp_AnalogCh = 0;
        }
        else
        {
            trace.nNumOfDisp_AnalogCh = int.Parse(lsGetVal);
        }

        // デジタル表示ブロック数
        lsGetVal
            = Utility.ReadStringFromIniFile(
                                            lsfName,
                                            lsName,
                                            sPre + "NumofDisp_DigitalCh");
        if (lsGetVal == "")
        {
            trace.nNumOfDisp_DigitalCh = 0;
        }
        else
        {
            trace.nNumOfDisp_DigitalCh = int.Parse(lsGetVal);
        }

        //IPMでは取得データサンプリング時間が取得できないため項目を追加
        if (mode == TraceMode.RTM)
        {
            // RTM reads its sampling entries from SAMPLINGINF_RTM; HIM and TBM share SAMPLINGINF.
            lsConfigFileName = SamplingSectionRtm;
        }
        else
        {
            lsConfigFileName = SamplingSection;
        }

        // RealTime取得データのサンプリング時間
        lsGetVal
            = Utility.ReadStringFromIniFile(
                                            lsfName,
                                            lsConfigFileName,
                                            "Sampling_Time_Data");

        // 取得数
        if (lsGetVal == "")
        {
            trace.nNumOfSamplingData = 0;
        }
        else
        {
            trace.nNumOfSamplingData = int.Parse(lsGetVal);
        }

        int llnNum = trace.nNumOfSamplingData;
        // The arrays are replaced only for a nonzero count; with 0, the arrays already in trace
        // are left as they were. A negative count makes new int[] throw OverflowException.
        if (llnNum != 0)
        {
            trace.nRomNo = new int[llnNum];
            trace.nUSB_SamplingIndex = new int[llnNum];
            trace.nRS485_SamplingIndex = new int[llnNum];
        }

        // Keys are numbered from 0: entry 0 reads "Sampling_Time_0_ROM_No", "Sampling_Time_0_USB"
        // and "Sampling_Time_0_RS485".
        for (i = 0; i < llnNum; i++)
        {
            // "Sampling_Time_"等のコンフィグ名
            sPre = "Sampling_Time_" + i.ToString();

            // ROM番号
            lsGetVal = Utility.ReadStringFromIniFile(
                                                     lsfName,
                                                     lsConfigFileName,
                                                     sPre + "_ROM_No");
            if (lsGetVal == "")
            {
                trace.nRomNo[i] = 0;
            }
            else
            {
                trace.nRomNo[i] = int.Parse(lsGetVal);
            }

            // [002] E2535対応 データサンプリング時間を取得
            // USB
            lsGetVal = Utility.ReadStringFromIniFile(
                                                     lsfName,
                                                     lsConfigFileName,
                                                     sPre + "_USB"); // sampling time [Content from INVModel/IFC/TraceData.h]

            int lnUSB = 0;
            // An empty value also falls back to 5. Example: "3" stays 3, while "12" and "-1" both
            // become 5.
            if (lsGetVal == "")
            {
                lnUSB = 5;
            }
            else
            {
                lnUSB = int.Parse(lsGetVal);
                if (lnUSB < 0 || lnUSB > 8)
                {
                    // 読み込んだデータが 0~8以外のデータの場合は "5 (32秒)" にする
                    lnUSB = 5;
                }
            }
            trace.nUSB_SamplingIndex[i] = lnUSB;

            // RS485
            lsGetVal = Utility.ReadStringFromIniFile(
                                                     lsfName,
                                                     lsConfigFileName,
                                                     sPre + "_RS485"); // sampling time [Content from INVModel/IFC/TraceData.h]

            int lnRS485 = 0;
            // Same default and range rule as the USB value.
            if (lsGetVal == "")
            {
                lnRS485 = 5;
            }
            else
            {
                lnRS485 = int.Parse(lsGetVal);
                if (lnRS485 < 0 || lnRS485 > 8)
                {
                    // 読み込んだデータが 0~8以外のデータの場合は "5 (32秒)" にする
                    lnRS485 = 5;
                }
            }
            trace.nRS485_SamplingIndex[i] = lnRS485;
        }
    }

    private unsafe void setTraceBackBankInfo(TRACE_BACK_BANK_INFO traceBackBankInfo, sbyte* fileName)
    {
        // ini ファイル名
        string lsfName;

        // "Analog_"等のコンフィグ名
        string lsName  = "TRACEBACKBANKINF";

        // ini ファイル名
        lsfName = new string(fileName);

        // The bank number is always addressed through function code kind "K" and number 74,
        // whatever the ini file contains.
        traceBackBankInfo.funcKind_BankNo
            = (byte)GetAnalogAddress("K");
        traceBackBankInfo.funcNo_BankNo = 74;

        // TBM Bank 区間数
        string lsGetVal
            = Utility.ReadStringFromIniFile(
                                            lsfName,
                                            lsName,
                                            "TBMItem_List");
        int lnNum;
        if (lsGetVal == "")
        {
            lnNum = 0;
        }
        else
        {
            // The item count comes from TBMItem_List. An empty value gives 0 and an empty items
            // array; a negative value makes the array allocation throw.
            lnNum = int.Parse(lsGetVal);
        }

        traceBackBankInfo.items
            = new TRACE_BACK_BANK_ITEM[lnNum];

        // Keys are numbered from 1 while the array is 0-based: TBMItem1_ fills items[0] and
        // TBMItem2_ fills items[1]. Each slot gets a new TRACE_BACK_BANK_ITEM, replacing any
        // earlier items.
        for (int lnI = 1; lnI <= lnNum; lnI++)
        {
            traceBackBankInfo.items[lnI - 1] = new TRACE_BACK_BANK_ITEM();
            TRACE_BACK_BANK_ITEM li_stItem = traceBackBankInfo.items[lnI - 1];

            // Prefix("TBM_Item")
            string sPre = "TBMItem" + lnI.ToString() + "_";


            li_stItem.name
                = Utility.ReadStringFromIniFile(
                                                    lsfName,
                                                    lsName,
                                                    sPre + "Name");

            // 機能コード種別
            li_stItem.funcKind
                = (byte)GetAnalogAddress(
                                                         Utility.ReadStringFromIniFile(
                                                                                       lsfName,
                                                                                       lsName,
                                                                                       sPre + "FncKind"));

            // 機能コード番号
            lsGetVal
                = Utility.ReadStringFromIniFile(
                                                    lsfName,
                                                    lsName,
                                                    sPre + "FncNo");
            int lnFncNo;
            if (lsGetVal == "")
            {
                lnFncNo = 0;
            }
            else
            {
                // byte.Parse limits the function code number to 0-255 and throws outside that
                // range.
                lnFncNo = byte.Parse(lsGetVal);
            }

            li_stItem.funcNo = (byte)lnFncNo;

            // データ形式
            lsGetVal
                = Utility.ReadStringFromIniFile(
                                                    lsfName,
                                                    lsName,
                                                    sPre + "DataFormat");
            if (lsGetVal == "")
            {
                li_stItem.dataFormatNo = 0;
            }
            else
            {
                li_stItem.dataFormatNo = UInt16.Parse(lsGetVal);
            }

            // Bank
            lsGetVal
                = Utility.ReadStringFromIniFile(
                                                    lsfName,
                                                    lsName,
                                                    sPre + "Bank");
            if (lsGetVal == "")
            {
                li_stItem.bank = 0;
            }
            else
            {
                li_stItem.bank = byte.Parse(lsGetVal);
            }
        }
    }

    #region 帳票のバートデータ取り込み処理

    private CstmzRtmWaveInfoImportResult importCstmzRtmWaveAnalogInfo(
        ANALOGUEINF info, CstmzRtmWaveInfo rtmWaveInfo)
    {
        ANALOGITEM[] laItem;
        ANALOGITEM li_stItem; // コード簡潔化とキャスト回数削減
        int lnIndex;
        // Appends each wave after the items already counted in nNumofItem. Example: with capacity
        // 100, 98 items in use and three waves, two are added, nNumofItem becomes 100, and the
        // third returns AnalogCountOver without undoing the first two.
        foreach(CstmzRtmWaveAnalog wave
            in rtmWaveInfo.AnalogList)
        {
            laItem = info.astAnalogItem;
            lnIndex = info.nNumofItem;
            if (lnIndex >= laItem.Length)
            {
                return CstmzRtmWaveInfoImportResult.AnalogCountOver;
            }
            li_stItem = laItem[lnIndex];
            li_stItem.byIndex = (byte)lnIndex;
            li_stItem.szName = wave.Name;
            li_stItem.byFuncCodeKind =
                (byte)GetAnalogAddress(wave.FncKind);
            li_stItem.byFuncCodeNo = wave.GetByteFncNo();
            li_stItem.wDataFormat = wave.DataFormat;
            // Imported items always use source pointer 0 and take wTrgOrValue from the file, a
            // field the ini reader does not set.
            li_stItem.bySourcePointer = 0;
            li_stItem.nSign = wave.Sign;
            li_stItem.fMinTrgData = wave.MinTrgVal;
            li_stItem.fMaxTrgData = wave.MaxTrgVal;
            li_stItem.isHighSampling = wave.Sampling;
            // Reuses the item's existing ConversionFormula instead of creating a new one as the
            // ini reader does.
            li_stItem.conversionFormula.Set(wave.ConversionFormula);
            li_stItem.conversionFormula.SetMinus(
                li_stItem.nSign == 1 ? true : false);
            li_stItem.wBitMask = wave.BitMask;
            li_stItem.szBitShift = wave.BitShift;
            li_stItem.wTrgOrValue = wave.TrgOrValue;
            // The count is increased only after the slot is filled, so an overflow return leaves
            // it at the array capacity.
            info.nNumofItem++;
        }

        return CstmzRtmWaveInfoImportResult.Succeeded;
    }

	private CstmzRtmWaveInfoImportResult importCstmzRtmWaveDigitalInfo(
        DIGITALBLOCK block, CstmzRtmWaveDigitalBlock digitalBlock)
	{
		DIGITALITEM[] laItem;
		DIGITALITEM li_stItem; // コード簡潔化とキャスト回数削減
        int lnIndex;
        foreach (CstmzRtmWaveDigital wave
            in digitalBlock.DigitalList)
        {
            laItem = block.astDigitaItem;
            // Same append scheme for the items of one block: on overflow it returns
            // DigitalCountOver and keeps the items added so far.
            lnIndex = block.nNumofItem;
            if (lnIndex >= laItem.Length)
            {
                return CstmzRtmWaveInfoImportResult.DigitalCountOver;
            }
			li_stItem = laItem[lnIndex];
			li_stItem.byIndex = (byte)lnIndex;
            li_stItem.szName = wave.Name;
            li_stItem.byFuncCodeKind =
                (byte)GetAnalogAddress(wave.FncKind);
            li_stItem.byFuncCodeNo = wave.GetByteFncNo();
			li_stItem.byFileNo = wave.FileNo;
			li_stItem.byBitPosi = wave.BitPosi;
			block.nNumofItem++;
		}

		return CstmzRtmWaveInfoImportResult.Succeeded;
	}

	private CstmzRtmWaveInfoImportResult importCstmzRtmWaveDigitalInfo(
		DIGITALINF info, CstmzRtmWaveInfo rtmWaveInfo)
	{
		DIGITALBLOCK[] laDigitalBlock;
		DIGITALBLOCK li_stDigitalBlock; // コード簡潔化とキャスト回数削減
        int lnIndex;
        foreach (CstmzRtmWaveDigitalBlock waveBlock
            in rtmWaveInfo.DigitalBlockList)
        {
            laDigitalBlock = info.astDigitalBlock;
            // Blocks are appended after nNumofBlock. Each new block gets its name and an item
            // count reset to 0, then receives its items through the block overload. Example: with
            // two blocks in use and one in the file, the file's block goes into astDigitalBlock[2]
            // and nNumofBlock becomes 3.
            lnIndex = info.nNumofBlock;
            if (lnIndex >= laDigitalBlock.Length)
            {
                return CstmzRtmWaveInfoImportResult.DigitalCountOver;
            }

			li_stDigitalBlock = laDigitalBlock[lnIndex];
			li_stDigitalBlock.szBlockName = waveBlock.Name;
			li_stDigitalBlock.nNumofItem = 0;

            importCstmzRtmWaveDigitalInfo(li_stDigitalBlock, waveBlock);

			info.nNumofBlock++;
		}

		return CstmzRtmWaveInfoImportResult.Succeeded;
	}

    #endregion

    #region Bit Field
    
    /// <summary>
    /// SettingInfo::CstmzRtmWaveInfoImportResult の bitfield
    /// </summary>
    public enum CstmzRtmWaveInfoImportResult
    {
        /// <summary>
        /// Bits 0x0001 to 0x0004 are warnings that can be combined with Succeeded. Results that
        /// include 0x1000 are failures and reuse the same low bits, so FileNotFound and
        /// AnalogCountOver differ only in 0x1000.
        /// </summary>
        Succeeded               = 0x0000,

        AnalogCountOver         = 0x0001,
        DigitalCountOver        = 0x0002,
        DifferenceInverter      = 0x0004,

        Failed                  = 0x1000,
        FileNotFound            = Failed | 0x0001,
        FileReadFailed          = Failed | 0x0002,
        FileInvMismatch         = Failed | 0x0004,
    }

    #endregion

    /// <summary>
    /// The body is empty here; Dispose() calls it with true.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

    public void Dispose() {
        Dispose(true);
        // The finalizer is suppressed after Dispose(true), so it does not run again for this
        // object.
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Section names and key prefixes from which the set* readers build their ini lookups; the key
    /// examples in those methods show how they combine.
    /// </summary>
    private const string AnalogSection
        = "ANALOGUEINF"; // コンフィグファイルのセクション名

    private const string TBMAnalogSection
        = "TBMANALOGUEINF"; // コンフィグファイルのセクション名

    private const string AnalogKey
        = "Analog"; // コンフィグファイルのエントリのPrefix

    private const string RTMTraceSection
        = "REALTIMEINF"; // コンフィグファイルのセクション名

    private const string HIMTraceSection
        = "HISTORICALINF"; // コンフィグファイルのセクション名

    private const string TBMTraceSection
        = "TRACEBACKINF"; // コンフィグファイルのセクション名

    private const string RTMTraceKey
        = "RealtimeInf"; // コンフィグファイルのエントリのPrefix

    private const string HIMTraceKey
        = "HistoricalInf"; // コンフィグファイルのエントリのPrefix

    private const string TBMTraceKey
        = "TracebackInf"; // コンフィグファイルのエントリのPrefix

    /// <summary>
    /// SamplingSection and SamplingSectionRtm hold the per-sample ROM and interval entries;
    /// SamplingKey is the suffix of the per-item analog sampling flag, as in "Analog0_Sampling".
    /// </summary>
    private const string SamplingSection = "SAMPLINGINF";
    private const string SamplingKey = "Sampling";

    private const string SamplingSectionRtm = "SAMPLINGINF_RTM";


    // ****************************************
    // [001] 常駐型リージョン情報対応
    //
    private const string XLoaderIni_UTF = "XLoader.ini";
    private const string RegionSection  = "Region";
    private const string RegionSelKey   = "Select";
    private const string RegionCountKey = "NumOfRegion";
    private const string RegionSpecKey  = "RegionSpec";
    private const string RegionCodeKey  = "RegionCode";
    /// <summary>
    /// Splits each region list entry into its codes in GetRegionString and GetRegionIndex.
    /// </summary>
    private const string RegionListSeparater = ",";
    // ----------------------------------------

    private DateTime m_dtCstmzRtmWaveInfoFile;
    /// <summary>
    /// Together with the timestamp above: the project name, kisyu and generation of the last
    /// successful customized wave import. A failed import resets them to empty, INVALID_INV_TYPE
    /// and 0.
    /// </summary>
    private string m_strCstmzProjectName;
    private byte m_byCstmzKisyuCode;
    private byte m_byCstmzGenerationCode;
    /// <summary>
    /// Kisyu and project name of the last file rejected for a kisyu mismatch; nothing else in this
    /// class clears them.
    /// </summary>
    private byte m_byFailedCstmzKisyuCode;
    private string m_strFailedCstmzProjectName;

    /// <summary>
    /// One entry per kisyu, indexed by kisyu code; the Copy_ methods store the per-kisyu settings
    /// objects into each entry's m_kisyuInfo.
    /// </summary>
    private InvInfo[] m_invInfo;

    /// <summary>
    /// Parallel per-kisyu arrays that share the m_invInfo index; each is null when its source was
    /// null in a copy.
    /// </summary>
    private ANALOGUEINF[] m_stAnalogueInf;
    private DIGITALINF[] m_stDigitalInf;
    private REALTIMEINF[] m_stRealTimeInf;
    private TRACE_BACK_BANK_INFO[] m_stTraceBackBankInfo;
    /// <summary>
    /// Filled only by Copy_HISTRICALINF; the copy constructor puts historical data into
    /// m_stRealTimeInf instead.
    /// </summary>
    private REALTIMEINF[] m_stHistricalInf;

    /// <summary>
    /// The TraceMode the object was copied for, as an int, or -1.
    /// </summary>
    private int mReqMode;

    /// <summary>
    /// Number of valid kisyu entries. The code-indexed lookups and every Copy_ method use it
    /// instead of the array lengths.
    /// </summary>
    private int m_nNumofKisyuInf;
    /// <summary>
    /// The reference is fixed at construction; the copy constructor only sets its two maximum
    /// counts.
    /// </summary>
    private readonly TRACEINF m_stTraceInf;

    // ****************************************
    // [001] 常駐型リージョン情報対応
    private string[] m_InvRegionList;
    // ----------------------------------------
    
    // E2659 編集中の状態で一覧へ遷移可能とする対策
    public static byte INVALID_INV_TYPE = 255;
}
