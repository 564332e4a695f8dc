/*
 * Saves and loads two kinds of trace record as DataContract XML, passed through the encrypt and
 * decrypt helpers in Utility. RTM_TRACEINF holds a kisyu, a region spec and an RTM_WAVEINF, and
 * TBM_TRACEINF holds a kisyu and a byte array. RtmTraceInfo is built from all three RTM values and
 * can save either the whole record or just the wave part. TbmTraceInfo keeps only a kisyu: it
 * stamps that kisyu on each saved array and checks it when a file is read back. A file from
 * another kisyu is accepted only within the E3S/E3E family or the G2S/G2P/G2S(After ROM0600)
 * family. Public methods report an Int32 code where 0 means success.
 */
using LoaderDoc;
using LoaderAccess;
using MileLia.XLoader.DM_x;
using System;
using System.IO;
using System.Runtime.Serialization;


/// <summary>
/// HIMトレース数値保存クラス
/// </summary>
[Serializable]
[DataContract]
public class RTM_TRACEINF
{
    //機種名
    [DataMember]
    public string     sKisyu;
    //仕向地情報
    [DataMember]
    public string     sRegionSpec;
    //トレース数値
    [DataMember]
    public RTM_WAVEINF rtmWaveInf;

} //RTM_TRACEINF


/// <summary>
/// TBMトレース数値保存クラス
/// </summary>
[Serializable()]
[DataContract()]
public class TBM_TRACEINF
{
    //真空度情報
    [DataMember]
    public byte[]     invData;
    //機種名
    [DataMember]
    public string     sKisyu;

} //TBM_TRACEINF

/// <summary>
/// HIMトレース保存クラス
/// </summary>
public partial class RtmTraceInfo : System.IDisposable
{
    /// <summary>
    /// The error codes are distinct bit values (1, 2, 4, 8). saveRtmTraceFile and saveRtmWaveFile
    /// return only OK or SaveError.
    /// </summary>
    public const Int32 RtmTraceInfoResult_OK               = 0;       // 正常
    public const Int32 RtmTraceInfoResult_LoadError        = 1;       // ロード失敗
    public const Int32 RtmTraceInfoResult_SaveError        = 2;       // セーブ失敗
    public const Int32 RtmTraceInfoResult_KisyuUnmatch     = 4;       // 機種名不一致
    public const Int32 RtmTraceInfoResult_RegionSpecUnmatch= 8;       // 仕向地名不一致

    public const string ExportFileName = "_TraceSetting";             // トレース保存フォルダ名

    /// <summary>
    /// IsEnableImport sorts these into two families. G1S and F1S belong to neither family, so they
    /// never count as compatible.
    /// </summary>
    public const string ImportKisyu_G1S         = "G1S";            // インポート可能な機種名
    public const string ImportKisyu_F1S         = "F1S";            // インポート可能な機種名
    public const string ImportKisyu_E3S         = "E3S";            // インポート可能な機種名
    public const string ImportKisyu_E3E         = "E3E";            // インポート可能な機種名
    public const string ImportKisyu_G2S         = "G2S";            // インポート可能な機種名
    public const string ImportKisyu_G2P         = "G2P";            // インポート可能な機種名
    public const string ImportKisyu_G2S_2       = "G2S(After ROM0600)";            // インポート可能な機種名

    /// <summary>
    /// The constructor sets this and ReleaseTraceInfo sets it to null, so the getters and save
    /// methods throw NullReferenceException if called after Dispose.
    /// </summary>
    private RTM_TRACEINF m_stRtmTraceInf;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public RtmTraceInfo(string kisyu, string regionSpec, RTM_WAVEINF rtm)
    {
        // The arguments are stored as given, with no null or value checks.
        RTM_TRACEINF stRtmTraceInf = new RTM_TRACEINF();
        this.m_stRtmTraceInf = stRtmTraceInf;

        this.m_stRtmTraceInf.sKisyu = kisyu;
        this.m_stRtmTraceInf.sRegionSpec  = regionSpec;
        this.m_stRtmTraceInf.rtmWaveInf   = rtm;
    }


    /// <summary>
    /// Dispose is called on the record only if it implements IDisposable, and the field is cleared
    /// either way, so a second call does nothing.
    /// </summary>
    private void ReleaseTraceInfo()
    {
        RTM_TRACEINF stRtmTraceInf = this.m_stRtmTraceInf;
        IDisposable disposable;

        if (stRtmTraceInf != null)
        {
            disposable = stRtmTraceInf as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            this.m_stRtmTraceInf = null;
        }
    }


    /// <summary>
    /// トレースファイル出力
    /// </summary>
    public Int32 saveRtmTraceFile(String path)
    {
        Int32 iResult = RtmTraceInfoResult_OK;

        // SaveToBinaryFile returns 1 on success and 0 on failure, and that result is mapped here
        // to OK or SaveError.
        if (SaveToBinaryFile(this.m_stRtmTraceInf, path) == 0)
        {
            iResult = RtmTraceInfoResult_SaveError;
        }

        return iResult;
    }


    /// <summary>
    ///  トレースファイル圧縮出力
    /// </summary>
    public Int32 saveRtmWaveFile(String path)
    {
        Int32 iResult = RtmTraceInfoResult_OK;

        // The serializer takes the wave object's own runtime type as its root, so this file holds
        // neither kisyu nor region spec.
        if (SaveToBinaryFile(this.m_stRtmTraceInf.rtmWaveInf, path) == 0)
        {
            iResult = RtmTraceInfoResult_SaveError;
        }

        return iResult;
    }


    /// <summary>
    /// トレース情報取得
    /// </summary>
    public RTM_WAVEINF getRtmWaveInfo()
    {
        return m_stRtmTraceInf.rtmWaveInf;
    }


    /// <summary>
    /// 機種取得
    /// </summary>
    public string getKisyu()
    {
        return m_stRtmTraceInf.sKisyu;
    }


    /// <summary>
    /// 仕向地取得
    /// </summary>
    public string getRegionSpec()
    {
        return m_stRtmTraceInf.sRegionSpec;
    }


    /// <summary>
    /// 暗号復元ファイル読込み
    /// </summary>
    private object LoadFromBinaryFile(string path)
    {
        // Decrypts the file through Utility and deserializes the bytes as RTM_TRACEINF; it returns
        // null on empty input or on any exception.
        object oResult = null;

        // 暗号化されたfileを復元
        byte[] oSource = Utility.FileToEncryptoArray(path);

        MemoryStream oMemoryStream = new MemoryStream();
        // An empty decrypted array skips parsing, and null is returned.
        if ((oSource.Length != 0) && (null != oMemoryStream))
        {
            try
            {
                // The type is found by its plain name, which works because RTM_TRACEINF is
                // declared in the global namespace. A null type would make this constructor throw
                // inside the try, and the method would then return null.
                System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(System.Type.GetType("RTM_TRACEINF"));
                oMemoryStream.Write(oSource, 0, oSource.Length);
                // Write leaves the position at the end of the stream, so it must be rewound before
                // ReadObject can parse from the start.
                oMemoryStream.Position = 0;
                oResult = serializer.ReadObject(oMemoryStream);
            }
            catch (Exception e)
            {
                // The exception message is discarded, so the caller sees only null.
                oResult = null;
                string strExp = e.Message;
            }
            finally
            {
                oMemoryStream.Close();
                if (oMemoryStream != null)
                {
                    ((IDisposable)oMemoryStream).Dispose();
                }
            }
        }
        return oResult;
    }


    /// <summary>
    /// 暗号ファイル保存
    /// </summary>
    private Int32 SaveToBinaryFile(object obj, string path)
    {
        Int32 iResult = RtmTraceInfoResult_OK;

        MemoryStream   oMemoryStream = new MemoryStream();
        // The serializer takes obj's runtime type, so obj must be non-null. Exceptions from
        // WriteObject are not caught and reach the caller.
        DataContractSerializer oSerializer = new DataContractSerializer(obj.GetType());

        if (oMemoryStream != null)
        {
            oSerializer.WriteObject(oMemoryStream, obj);

            // Only a positive return from Utility counts as success (1); zero or a negative value
            // leaves the result at 0.
            if (Utility.ArrayToDecryptoFile(oMemoryStream.ToArray(), path) > 0)
            {
                iResult = 1;
            }
        }
        return iResult;
    }


    /// <summary>
    /// トレース情報インポート可否判定
    /// </summary>
    private Int32 IsEnableImport(string sKisyu)
    {
        Int32 returnValue;

        // The stored kisyu chooses the family and the argument must be in the same family; the
        // string comparison is ordinal and case-sensitive. Example: stored "E3S" with argument
        // "E3E" gives 1, stored "G2P" with argument "E3S" gives 0, and stored "G1S" gives 0 for
        // any argument.
        if (((this.m_stRtmTraceInf.sKisyu == ImportKisyu_E3S) ||
            (this.m_stRtmTraceInf.sKisyu == ImportKisyu_E3E)))
        {
            if (((sKisyu == ImportKisyu_E3S)) ||
            ((sKisyu == ImportKisyu_E3E)))
            {
                returnValue = 1;
            }
            else
            {
                returnValue = 0;
            }
        }
        else if (((this.m_stRtmTraceInf.sKisyu == ImportKisyu_G2S) ||
            (this.m_stRtmTraceInf.sKisyu == ImportKisyu_G2P) ||
            (this.m_stRtmTraceInf.sKisyu == ImportKisyu_G2S_2)))
        {
            if (((sKisyu == ImportKisyu_G2S)) ||
            ((sKisyu == ImportKisyu_G2P)) ||
            ((sKisyu == ImportKisyu_G2S_2)))
            {
                returnValue = 1;
            }
            else
            {
                returnValue = 0;
            }
        }
        else
        {
            returnValue = 0;
        }
        return returnValue;
    } //IsEnableImport


    /// <summary>
    /// With disposing false nothing is released.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.ReleaseTraceInfo();
        }
    }
    public void Dispose()
    {
        this.Dispose(true);
        // No finalizer needs to run once the resources have been released here.
        GC.SuppressFinalize(this);
    }


} //RtmTraceInfo

/// <summary>
/// TBMトレース保存クラス
/// </summary>
public partial class TbmTraceInfo : System.IDisposable
{
    /// <summary>
    /// readTraceBackFile returns OK, LoadError or KisyuUnmatch, and saveTraceBackFile returns OK or
    /// SaveError.
    /// </summary>
    public const Int32 TbmTraceInfoResult_OK                = 0;       //正常
    public const Int32 TbmTraceInfoResult_LoadError         = 1;       //ロード失敗
    public const Int32 TbmTraceInfoResult_SaveError         = 2;       //セーブ失敗
    public const Int32 TbmTraceInfoResult_KisyuUnmatch      = 4;       //機種名不一致

    public const string ExportFileName = "_TraceSetting";       // トレース保存フォルダ名
    public static unsafe SByte* cszTbmSettingInfoFile;

    public const string ImportKisyu_G2S = "G2S";               // インポート可能な機種名
    public const string ImportKisyu_E3S = "E3S";               // インポート可能な機種名
    public const string ImportKisyu_E3E = "E3E";               // インポート可能な機種名
    public const string ImportKisyu_G2P = "G2P";        // インポート可能な機種名
    public const string ImportKisyu_G2S_2 = "G2S(After ROM0600)";      // インポート可能な機種名

    /// <summary>
    /// This kisyu is written into every saved file and compared with the kisyu of every loaded
    /// file.
    /// </summary>
    private string skisyu;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public TbmTraceInfo(string kisyu)
    {
        skisyu = kisyu;
    }


    /// <summary>
    ///  トレースファイル圧縮読込み
    /// </summary>
    public Int32 readTraceBackFile(String path, out byte[] outInvData)
    {
        object oRestoreObj;
        Int32 iResult = TbmTraceInfoResult_OK;

        // A null result covers every load failure: an empty decrypted array, a deserialization
        // exception, or an unresolved type.
        oRestoreObj = LoadFromBinaryFile(path);
        if (oRestoreObj != null)
        {
            // The type check is exact, so a subclass would fall into the byte[] branch.
            if (oRestoreObj.GetType() == typeof(TBM_TRACEINF))
            {
                TBM_TRACEINF TbmTrace = (TBM_TRACEINF)oRestoreObj;
                // Equal kisyu values always pass. A different value passes only if it is in the
                // same family, for example stored "G2S" with file "G2P".
                if (skisyu != TbmTrace.sKisyu)
                {
                    if (IsEnableImport(TbmTrace.sKisyu) == 0)
                    {
                        iResult = TbmTraceInfoResult_KisyuUnmatch;
                    }
                }
                // The data is returned even when the result is KisyuUnmatch, so the caller must
                // check the code before using it. Example: stored "G2S" with file "E3S" returns
                // the array together with code 4.
                outInvData = TbmTrace.invData;
            }
            else
            {
                // Any other non-null result is treated as a bare byte array, and the cast is
                // unguarded, so another type raises InvalidCastException to the caller.
                outInvData = (byte[])oRestoreObj;
            }
        }
        else
        {
            // The out parameter must be assigned on every path, so it is set to null on a load
            // failure.
            outInvData = null;
            iResult = TbmTraceInfoResult_LoadError;
        }

        return iResult;
    }


    /// <summary>
    /// トレースファイル圧縮保存
    /// </summary>
    public Int32 saveTraceBackFile(String path, byte[] InvData)
    {
        TBM_TRACEINF TbmTrace = new TBM_TRACEINF();
        Int32 iResult = TbmTraceInfoResult_OK;

        TbmTrace.sKisyu = skisyu;
        // InvData is stored as given, and null is not rejected.
        TbmTrace.invData = InvData;

        if (SaveToBinaryFile(TbmTrace, path) == 0)
        {
            iResult = TbmTraceInfoResult_SaveError;
        }

        return iResult;
    }


    /// <summary>
    /// 暗号復元バイナリファイル読込み
    /// </summary>
    private object LoadFromBinaryFile(string path)
    {
        object oResult = null;

        // 暗号化されたfileを復元
        byte[] oSource = Utility.FileToEncryptoArray(path);

        MemoryStream oMemoryStream = new MemoryStream();
        if ((oSource.Length != 0) && (null != oMemoryStream))
        {
            try
            {
                // The type is resolved by its global-namespace name; if it cannot be resolved, the
                // exception is caught and null is returned.
                System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(System.Type.GetType("TBM_TRACEINF"));
                oMemoryStream.Write(oSource, 0, oSource.Length);
                // The stream is rewound after Write so that ReadObject starts at the first byte.
                oMemoryStream.Position = 0;
                oResult = serializer.ReadObject(oMemoryStream);
            }
            catch (Exception e)
            {
                oResult = null;
                string strExp = e.Message;
            }
            finally
            {
                oMemoryStream.Close();
                if (oMemoryStream != null)
                {
                    ((IDisposable)oMemoryStream).Dispose();
                }
            }
        }
        return oResult;
    }


    /// <summary>
    /// 暗号バイナリファイル保存
    /// </summary>
    private Int32 SaveToBinaryFile(object obj, string path)
    {
        Int32 iResult = TbmTraceInfoResult_OK;
        MemoryStream oMemoryStream = new MemoryStream();
        // A null obj throws here, outside any try block.
        DataContractSerializer oSerializer = new DataContractSerializer(obj.GetType());

        if (oMemoryStream != null)
        {
            oSerializer.WriteObject(oMemoryStream, obj);

            // Success is reported as 1 only when Utility returns a positive value, and the public
            // save method maps the 0 case to SaveError.
            if (Utility.ArrayToDecryptoFile(oMemoryStream.ToArray(), path) > 0)
            {
                iResult = 1;
            }
        }

        return iResult;
    }


    /// <summary>
    /// トレース情報インポート可否判定
    /// </summary>
    private Int32 IsEnableImport(string sKisyu)
    {
        Int32 returnValue;

        // The same family rule as RtmTraceInfo, but the stored side is this object's skisyu rather
        // than a loaded record.
        if (skisyu == ImportKisyu_E3S || skisyu == ImportKisyu_E3E)
        {
            if (sKisyu == ImportKisyu_E3S || sKisyu == ImportKisyu_E3E)
            {
                returnValue = 1;
            }
            else
            {
                returnValue = 0;
            }
        }
        else if (skisyu == ImportKisyu_G2S || skisyu == ImportKisyu_G2P || skisyu == ImportKisyu_G2S_2)
        {
            if (sKisyu == ImportKisyu_G2S || sKisyu == ImportKisyu_G2P || sKisyu == ImportKisyu_G2S_2)
            {
                returnValue = 1;
            }
            else
            {
                returnValue = 0;
            }
        }
        else
        {
            returnValue = 0;
        }
        return returnValue;
    } //IsEnableImport


    /// <summary>
    /// TbmTraceInfo holds only a string, so there is nothing to release.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
    }
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }


} //TbmTraceInfo
