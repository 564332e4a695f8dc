/*
 * Wraps the native trace and trigger functions of LoaderDoc.Module1 in instance methods, most of
 * which pass pointers and scalars through unchanged. Several calls return a native int status, and
 * these are turned into bool, where any nonzero result becomes true. The instance keeps the code
 * passed to Open, an open flag that Close checks, and the Id that Close hands to TrgNetClose. The
 * trace-data wrappers given to the constructor are only stored. EndTraceThread is static and runs
 * its three native steps in a fixed order.
 */
using LoaderDoc;
using System;

public partial class TrgAdaptor
{        
    private int id = -1;
    private int code = -1;
    private bool isOpen = false;
    private WrapTraceData data;
    private WrapTraceDigitalDataArea digitalDataArea;
    private WrapTraceDigitalGritchArea digitalGritchArea;
    public bool bInitial;//ファイル存在チェックを行うか
    
    /// <summary>
    /// Being static, it touches no instance state and needs no adaptor object. It waits through
    /// Module1.Sleep(100), resets the trigger state with TrgInit, and only then calls EndThread.
    /// </summary>
    public static void EndTraceThread()
    {
        LoaderDoc.Module1.Sleep(100);
        LoaderDoc.Module1.TrgInit();
        LoaderDoc.Module1.EndThread();
    }
    /// <summary>
    /// Stores the three trace-data wrappers by reference. Nothing in this class disposes them, so
    /// their release is left to whoever created them.
    /// </summary>
    public TrgAdaptor(WrapTraceData data, WrapTraceDigitalDataArea digitalDataArea, WrapTraceDigitalGritchArea digitalGritchArea)
    {
        this.data = data;
        this.digitalDataArea = digitalDataArea;
        this.digitalGritchArea = digitalGritchArea;
    }
    /// <summary>
    /// Private, so no adaptor can be built from outside without its trace-data wrappers.
    /// </summary>
    private TrgAdaptor(){ }
    /// <summary>
    /// Records the code before calling the parameterless Open overload, so that call can use it.
    /// Code returns this value and stays -1 until this runs.
    /// </summary>
    public void Open(int code)
    {
        this.code = code;
        Open();
    }

    private int gId;

    /// <summary>
    /// Backed by gId, not by the id field. gId starts at the default 0, and Close passes this value
    /// to TrgNetClose.
    /// </summary>
    public int Id
    {
        get { return gId; }
        set { gId = value; }
    }
    public int Code
    {
        get { return code; }
    }
    public bool IsOpen
    {
        get { return isOpen; }
    }

    private void dispose()
    {
    }
    /// <summary>
    /// Does nothing unless isOpen is set. Otherwise isOpen is rewritten from the TrgNetClose
    /// result: a return of 0 leaves it true, and any other value sets it false.
    /// </summary>
    public void Close()
    {
        if (isOpen)
        {
            if (LoaderDoc.Module1.TrgNetClose(Id) == 0)
            {
                isOpen = true;
            }
            else
            {
                isOpen = false;
            }
        }
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
        // The empty dispose runs only when disposing is false, so Dispose(true) releases nothing
        // here.
        if (!disposing)
        {
            //unmanagedリソースを解放する処理をここに記述する。
            dispose();
        }
    }
    /// <summary>
    /// Maps the native int result to bool: 0 gives false and any other value gives true. Going
    /// through a byte and Convert.ToBoolean gives the same result as a direct nonzero test.
    /// </summary>
    public bool IsRunningThread()
    {
        byte a;
        if (Module1.IsRunningThread() == 0) { a = 0; }
        else { a = 1; }
        return System.Convert.ToBoolean(a);
    }
   
    /// <summary>
    /// wNmax goes straight to the native call, which writes through it. The result is false only
    /// when the call returns 0.
    /// </summary>
    public unsafe bool GetadaptorNmaxValtoINV(int nAmpNo, UInt16* wNmax)
    {
        byte a;
        if (Module1.TrgGetNmaxValtoINV(nAmpNo, wNmax) == 0) { a = 0; }
        else { a = 1; }
        return System.Convert.ToBoolean(a);
    }
    public unsafe bool GetadaptorINVModel(int nAmpNo, SByte* pszInverterType)
    {
        byte a;
        if (Module1.TrgGetINVModel(nAmpNo, pszInverterType) == 0) { a = 0; }
        else { a = 1; }
        return System.Convert.ToBoolean(a);
    }
    public int GetadaptorROMNo(int nAmpNo)
    {
        return Module1.TrgGetROMNo(nAmpNo);
    }
    /// <summary>
    /// True when MultiInvTraceCommand returns nonzero. The command block is passed by pointer, so
    /// the native side sees the wrapper's current field values.
    /// </summary>
    public unsafe bool SendCommand(WrapTraceCommand traceCommand)
    {
        int a;
        if (Module1.MultiInvTraceCommand(traceCommand.GetReference()) != 0) { a = 1; }
        else { a = 0; }
        return System.Convert.ToBoolean(a);
    }
    public void ResetOffRingBuffSts()
    {
        Module1.ResetTriggerStatusBit(13);
    }
    public unsafe int GetadaptorInvData(Byte* InvData)
    {
        return Module1.TrgGetInvData(InvData);
    }
    public unsafe int WriteadaptorInvData(Byte* InvData)
    {
        return Module1.TrgWriteInvData(InvData);
    }
    public void SetTraceStopFlg(int traceType)
    {
        // The unchecked cast to Int16 wraps values outside -32768..32767; for example, 65537
        // becomes 1.
        Module1.setTraceStopFlg((Int16)traceType);
    }
    public bool ExistTraceThread()
    {
        int a;
        if (Module1.ExistThread() == 0) { a = 0; }
        else { a = 1; }
        return System.Convert.ToBoolean(a);
    }
    public int GetTriggerStatus()
    {
        return Module1.GetTriggerStatus();
    }
    public System.UInt16 GetRealTimeTraceStatus()
    {
        return Module1.getStatus();
    }
    /// <summary>
    /// Forwards its own bInitial argument, not this class's bInitial field.
    /// </summary>
    public unsafe bool IsTraceStart(WrapTraceCommand traceCommand, bool bInitial, bool bCancel)
    {
        return Module1.IsTraceStart(traceCommand.GetReference(), bInitial, bCancel);
    }
    public unsafe bool GetHistricalSample(WrapTraceCommand traceCommand)
    {
        return Module1.GetHistricalSample(traceCommand.GetReference());
    }
    public unsafe bool ReHistricalCommand(WrapTraceCommand traceCommand)
    {
        return Module1.ReHistricalCommand(traceCommand.GetReference());
    }
    public unsafe bool ReadTraceInfo(WrapTraceCommand traceCommand)
    {
        return Module1.ReadTraceInfo(traceCommand.GetReference());
    }
    /// <summary>
    /// The native call's second and fourth arguments are always 0 and its eighth is always 9, so
    /// callers cannot set them.
    /// </summary>
    public unsafe void WriteSourceInf(Int16 nATrgCh, Int16 nDataType, float fTrgValue, Int16 nATrgType, Int16 nPreTrg, Int16 * pnDTrgCh, Int16 * pnDTrgType)
    {
        LoaderDoc.Module1.WriteSourceInf(nATrgCh, 0, nDataType, 0, fTrgValue, nATrgType, nPreTrg, 9, pnDTrgCh, pnDTrgType);
    }

    public unsafe void SetWaveInfForPrintMcnType(Int16 nTraceType, SByte *pszAmpType)
    {
        LoaderDoc.Module1.setWaveInfForPrintMcnType(nTraceType, pszAmpType);
    }
    public int deleteIDTraceArea_RTM(Int32 nIDno, Int32 nMonitorType)
    {
        return LoaderDoc.Module1.DeleteIDTraceArea_RTM(nIDno, nMonitorType);
    }
    public int getBnkStsArea(UInt32 ulMaxTraceBufferSize)
    {
        return LoaderDoc.Module1.GetBnkStsArea(ulMaxTraceBufferSize);
    }
    public unsafe int getTraceDataArea_RTM(Int32 nIDno,  LoaderDoc.tagTRC_DATA* pszIdMem, UInt32 ulMaxTraceBufferSize)
    {
        return LoaderDoc.Module1.GetTraceDataArea_RTM(nIDno, pszIdMem, ulMaxTraceBufferSize);
    }
    /// <summary>
    /// Returns the native pointer as is; this class neither checks nor frees it.
    /// </summary>
    public unsafe UInt16* GetBankBuff()
    {
        return LoaderDoc.Module1.getBankBuff();
    }
    public unsafe int trgDigitalMemSeparation_RTM(LoaderDoc.tagTRC_DATA* pstTRCDATA_AREA, Int32 nCh, LoaderDoc.tagDGT_DATA* pstTRCDATA_D_AREA, LoaderDoc.tagGGT_DATA* pstTRCDATA_G_AREA)
    {
        return LoaderDoc.Module1.TrgDigitalMemSeparation_RTM(pstTRCDATA_AREA, nCh, pstTRCDATA_D_AREA, pstTRCDATA_G_AREA);
    }
    public unsafe void SetWaveInfForPrintTimeStamp(Int16 nTraceType, SByte *pszTimeStamp)
    {
        LoaderDoc.Module1.setWaveInfForPrintTimeStamp(nTraceType, pszTimeStamp);
    }
    public unsafe void SetWaveInfForPrintFileName(Int16 nTraceType, SByte *pszFileName)
    {
        LoaderDoc.Module1.setWaveInfForPrintFileName(nTraceType, pszFileName);
    }
    public unsafe void SetWaveInfForPrintGraph(Int16 nTraceType, SByte *pszXTime, SByte *pszSamplingTime, Int16 *pnTriggerCondition, Int16 *pnFilterCondition)
    {
        LoaderDoc.Module1.setWaveInfForPrintGraph(nTraceType, pszXTime, pszSamplingTime, pnTriggerCondition, pnFilterCondition);
    }
    public unsafe void SetWaveInfForPrintTrgInf_RTM(Int16 nTraceType, Int16 nCh, Int16 bADType, Int32 bTrg, Int16 nTriggerCondition, Int16 nFilterCondition, Int16 nlpf, Int32 bAndOr, Int16 nPer, SByte *nRealVal, SByte *pszUnit)
    {
        LoaderDoc.Module1.setWaveInfForPrintTrgInf_RTM(nTraceType, nCh, bADType, bTrg, nTriggerCondition, nFilterCondition, nlpf, bAndOr, nPer, nRealVal, pszUnit);
    }
    public void deleteBnkStsArea()
    {
        LoaderDoc.Module1.DeleteBnkStsArea();
    }   
}
