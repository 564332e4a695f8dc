/*
 * Reads seven real-time trace counts from an ini file into the public REALTIMEINF field, all
 * during construction. Each key is looked up in the REALTIMEINF section as "RealtimeInf_" plus a
 * suffix, and the text is turned into an int. Callers read m_stRealTimeInf once the constructor
 * returns. Disposal holds no resources and does nothing beyond the standard pattern.
 */
using LoaderDoc;
using LoaderAccess;
using MileLia.XLoader.DM_x;
using System;

public class RealTimeTraceInfo : IDisposable
{
    /// <summary>
    /// Every ReadStringFromIniFile call below reads from this one section, so renaming it changes
    /// the lookup for all seven values.
    /// </summary>
    private const string Section = "REALTIMEINF";
    private const string Key = "RealtimeInf";

    /// <summary>
    /// Callers read this public field directly. Each of its seven counts is overwritten by the
    /// constructor, so none keeps the default it had from new REALTIMEINF().
    /// </summary>
    public REALTIMEINF m_stRealTimeInf;

    /// <summary>
    /// Because this constructor is private, outside code can create an instance only through the
    /// constructor that reads the ini file.
    /// </summary>
    private RealTimeTraceInfo()
    {
    }
    /// <summary>
    /// Fills every count in m_stRealTimeInf from the ini file given as a zero-terminated byte
    /// string. Each of the seven values follows the same rule: empty means 0, otherwise the text is
    /// parsed.
    /// </summary>
    public unsafe RealTimeTraceInfo(sbyte* fileName, int* index)
    {
        // Reads bytes up to the first zero byte and decodes them with the system's default ANSI
        // code page.
        string sFileName = new string(fileName);
        // The field is allocated before any value is read, so every assignment below has a target.
        this.m_stRealTimeInf = new REALTIMEINF();
        // Keys in the REALTIMEINF section are built as this prefix plus a suffix, e.g.
        // "RealtimeInf_NumofMaxData".
        string sKey = Key + "_";

        // リアルタイムトレース数値のiniファイルから数値を取得し構造体に詰める
        // 測定最大データ数      
        string sNumofMaxData = Utility.ReadStringFromIniFile(sFileName, Section, (sKey + "NumofMaxData"));
        int iNumofMaxData;
        // Only an exactly empty string maps to 0. Text such as "abc" makes int.Parse throw
        // FormatException, and "99999999999" throws OverflowException, so construction fails.
        // "1024" gives 1024.
        if (sNumofMaxData == "")
        {
            iNumofMaxData = 0;
        }
        else
        {
            iNumofMaxData = int.Parse(sNumofMaxData);
        }
        this.m_stRealTimeInf.nNumOfRealMaxData = iNumofMaxData;

        // トリガーポイント前の最大データ数      
        string sNumofMaxPreTrigData = Utility.ReadStringFromIniFile(sFileName, Section, (sKey + "NumofMaxPreTrigData"));
        int iNumofMaxPreTrigData;
        if (sNumofMaxPreTrigData == "")
        {
            iNumofMaxPreTrigData = 0;
        }
        else
        {
            iNumofMaxPreTrigData = int.Parse(sNumofMaxPreTrigData);
        }
        this.m_stRealTimeInf.nNumOfRealMaxPreTrigData = iNumofMaxPreTrigData;

        // 測定するアナログチャンネル数      
        string sNumofGet_AnalogCh = Utility.ReadStringFromIniFile(sFileName, Section, (sKey + "NumofGet_AnalogCh"));
        int iNumofGet_AnalogCh;
        if (sNumofGet_AnalogCh == "")
        {
            iNumofGet_AnalogCh = 0;
        }
        else
        {
            iNumofGet_AnalogCh = int.Parse(sNumofGet_AnalogCh);
        }
        this.m_stRealTimeInf.nNumOfGet_AnalogCh = iNumofGet_AnalogCh;

        // 測定するデジタルチャンネル数      
        string sNumofGet_DigitalCh = Utility.ReadStringFromIniFile(sFileName, Section, (sKey + "NumofGet_DigitalCh"));
        int iNumofGet_DigitalCh;
        if (sNumofGet_DigitalCh == "")
        {
            iNumofGet_DigitalCh = 0;
        }
        else
        {
            iNumofGet_DigitalCh = int.Parse(sNumofGet_DigitalCh);
        }
        this.m_stRealTimeInf.nNumOfGet_DigitalCh = iNumofGet_DigitalCh;

        // 表示するアナログチャンネル数      
        string sNumofDisp_AnalogCh = Utility.ReadStringFromIniFile(sFileName, Section, (sKey + "NumofDisp_AnalogCh"));
        int iNumofDisp_AnalogCh;
        if (sNumofDisp_AnalogCh == "")
        {
            iNumofDisp_AnalogCh = 0;
        }
        else
        {
            iNumofDisp_AnalogCh = int.Parse(sNumofDisp_AnalogCh);
        }
        this.m_stRealTimeInf.nNumOfDisp_AnalogCh = iNumofDisp_AnalogCh;

        // 表示するデジタルチャンネル数      
        string sNumofDisp_DigitalCh = Utility.ReadStringFromIniFile(sFileName, Section, (sKey + "NumofDisp_DigitalCh"));
        int iNumofDisp_DigitalCh;
        if (sNumofDisp_DigitalCh == "")
        {
            iNumofDisp_DigitalCh = 0;
        }
        else
        {
            iNumofDisp_DigitalCh = int.Parse(sNumofDisp_DigitalCh);
        }
        this.m_stRealTimeInf.nNumOfDisp_DigitalCh = iNumofDisp_DigitalCh;

        // サンプリングタイム        
        string sNumofSamplingData = Utility.ReadStringFromIniFile(sFileName, Section, (sKey + "Sampling_Time_Data"));
        int iNumofSamplingData;
        if (sNumofSamplingData == "")
        {
            iNumofSamplingData = 0;
        }
        else
        {
            iNumofSamplingData = int.Parse(sNumofSamplingData);
        }
        this.m_stRealTimeInf.nNumOfSamplingData = iNumofSamplingData;
    }

    /// <summary>
    /// The class owns nothing to release, so this override point is empty whether disposing is true
    /// or false.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
    }
    public void Dispose()
    {
        this.Dispose(true);
        // This class declares no finalizer, so this call only matters for a derived class that
        // adds one.
        GC.SuppressFinalize(this);
    }
}
