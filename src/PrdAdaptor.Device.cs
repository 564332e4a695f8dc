using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

/// <summary>
/// The drive-access half of PrdAdaptor: function-code reads and writes, monitor reads, the model
/// and station of the target drive, and the data-format conversions. The device calls hand on to
/// the drive communication library (stubs/: SimulatedDrives).
/// Status word (ref status of ReadFuncCode, pSts of WriteFuncCodes): bit0 alarm, bit1 running,
/// bit2 busy, 0x08 run command accepted, 0x10 frequency command accepted; bits 12-15 the result
/// (CommStatus.GetCommResult: 0 ok, 4 no such code, 5 write protected, 7 busy, 8/9 password).
/// A failed access throws an exception whose Message is the result as a decimal number
/// (PrdAdaptor.ERR_WRITE_PROTECT = 33 for a refused write).
/// </summary>
public partial class PrdAdaptor
{
    /// <summary>Error number of a write to a write-protected (read-only) code.</summary>
    public const int ERR_WRITE_PROTECT = 33;
    public const int ERR_NO_RESPONSE = 15;

    private const ushort STS_ALARM = 0x0001;
    private const ushort STS_RUNNING = 0x0002;
    private const ushort STS_BUSY = 0x0004;
    private const ushort STS_RUN_OK = 0x0008;
    private const ushort STS_FREQ_OK = 0x0010;

    #region target drive
    /// <summary>局番: the station number of the current target drive.</summary>
    public static short ReadKyoku()
    {
        return (short)SimulatedDrives.TargetStation;
    }

    /// <summary>
    /// 接続インバータの機種インデックス（XLoader.ini [KISYUINF] の位置）. Does not throw: with no
    /// table the first model is returned.
    /// </summary>
    public static int GetKisyuFromInverter()
    {
        try
        {
            return SimulatedDrives.TargetModelIndex;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    private static SimulatedDrive DriveAt(short kyoku)
    {
        return SimulatedDrives.FindByStation(kyoku);
    }

    private static ushort StatusBits(SimulatedDrive d, DriveAccessResult r)
    {
        int s = ((int)r & 0xF) << 12;
        if (d != null)
        {
            if (d.AlarmCode != 0)
            {
                s |= STS_ALARM;
            }
            if (d.IsRunning)
            {
                s |= STS_RUNNING;
            }
            if (d.Busy)
            {
                s |= STS_BUSY;
            }
            if (d.Online)
            {
                s |= STS_RUN_OK | STS_FREQ_OK;
            }
        }
        return (ushort)s;
    }

    private static int ErrorNumber(DriveAccessResult r)
    {
        return r == DriveAccessResult.WriteProtected ? ERR_WRITE_PROTECT : (int)r;
    }
    #endregion

    #region function codes
    /// <summary>機能コードの読み出し（失敗時は例外、status には状態と結果）</summary>
    public static ushort ReadFuncCode(short kyoku, string code, ref ushort status)
    {
        SimulatedDrive d = DriveAt(kyoku);
        if (d == null)
        {
            status = (ushort)(ERR_NO_RESPONSE << 12);
            throw new Exception(ERR_NO_RESPONSE.ToString(CultureInfo.InvariantCulture));
        }
        ushort value;
        DriveAccessResult r = d.Read(code, out value);
        status = StatusBits(d, r);
        if (r != DriveAccessResult.Ok)
        {
            throw new Exception(ErrorNumber(r).ToString(CultureInfo.InvariantCulture));
        }
        return value;
    }

    /// <summary>機能コードの読み出し（現在の通信対象）</summary>
    public static ushort ReadFuncCode(string code)
    {
        return ReadFuncCode(ReadKyoku(), code);
    }

    /// <summary>
    /// 機能コードの読み出し（アドレス指定）: the code given by its address, group in the high
    /// byte and number in the low byte (PrdParaFuncCode.GetAddress), from the current target. The
    /// port bytes choose the trace ports and do not change the value.
    /// </summary>
    public static ushort ReadFuncCode(short address, byte bitPort, byte timePort)
    {
        string code = PrdParaFuncCode.FromAddress((ushort)address);
        if (code == null)
        {
            throw new Exception(((int)DriveAccessResult.AddressError).ToString(CultureInfo.InvariantCulture));
        }
        return ReadFuncCode(ReadKyoku(), code);
    }

    /// <summary>機能コードの書き込み（失敗時は例外: Message は結果番号）。0 = ok.</summary>
    public static int WriteFuncCode(short kyoku, string code, ushort value)
    {
        SimulatedDrive d = DriveAt(kyoku);
        if (d == null)
        {
            throw new Exception(ERR_NO_RESPONSE.ToString(CultureInfo.InvariantCulture));
        }
        DriveAccessResult r = d.Write(code, value);
        if (r != DriveAccessResult.Ok)
        {
            throw new Exception(ErrorNumber(r).ToString(CultureInfo.InvariantCulture));
        }
        return 0;
    }

    /// <summary>
    /// 連続した機能コードの書き込み: n codes from the first one (same group, numbers counting up).
    /// pSts is one status word for the whole write (the caller's array holds one): that of the first
    /// refused code, else of the last. True when every write succeeded.
    /// </summary>
    public static unsafe bool WriteFuncCodes(short kyoku, string firstCode, short n, ushort* values, ushort* pSts)
    {
        SimulatedDrive d = DriveAt(kyoku);
        bool all = true;
        for (int i = 0; i < n; i++)
        {
            string code = PrdParaFuncCode.Offset(firstCode, i);
            DriveAccessResult r = d == null ? DriveAccessResult.NoResponse
                : (code == null ? DriveAccessResult.AddressError : d.Write(code, values[i]));
            if (pSts != null && all)
            {
                *pSts = StatusBits(d, r);
            }
            if (r != DriveAccessResult.Ok)
            {
                all = false;
            }
        }
        return all;
    }

    /// <summary>連続した機能コードの読み出し（各値と状態）。True when every read succeeded.</summary>
    public static unsafe bool ReadFuncCodes(short kyoku, string firstCode, short n, ushort* values, ushort* pSts)
    {
        SimulatedDrive d = DriveAt(kyoku);
        bool all = true;
        for (int i = 0; i < n; i++)
        {
            string code = PrdParaFuncCode.Offset(firstCode, i);
            ushort v = 0;
            DriveAccessResult r = d == null ? DriveAccessResult.NoResponse
                : (code == null ? DriveAccessResult.AddressError : d.Read(code, out v));
            values[i] = v;
            if (pSts != null)
            {
                pSts[i] = StatusBits(d, r);
            }
            if (r != DriveAccessResult.Ok)
            {
                all = false;
            }
        }
        return all;
    }

    /// <summary>Reads every code of the list into its Value and Status. True when all succeeded.</summary>
    public static bool ReadFuncCodes(short kyoku, PrdParaFuncCodes codes)
    {
        bool all = true;
        foreach (PrdParaFuncCode f in codes.GetFuncCodeList())
        {
            all &= ReadFuncCode(kyoku, f);
        }
        return all;
    }

    /// <summary>Writes every code of the list from its Value, setting its Status. True when all succeeded.</summary>
    public static bool WriteFuncCodes(short kyoku, PrdParaFuncCodes codes)
    {
        bool all = true;
        foreach (PrdParaFuncCode f in codes.GetFuncCodeList())
        {
            all &= WriteFuncCode(kyoku, f);
        }
        return all;
    }

    /// <summary>Reads one code into its Value and Status (no exception).</summary>
    public static bool ReadFuncCode(short kyoku, PrdParaFuncCode f)
    {
        SimulatedDrive d = DriveAt(kyoku);
        ushort v = 0;
        DriveAccessResult r = d == null ? DriveAccessResult.NoResponse : d.Read(f.FuncCode, out v);
        f.Status = StatusBits(d, r);
        if (r == DriveAccessResult.Ok)
        {
            f.Value = v;
        }
        return r == DriveAccessResult.Ok;
    }

    /// <summary>Writes one code from its Value and sets its Status (no exception).</summary>
    public static bool WriteFuncCode(short kyoku, PrdParaFuncCode f)
    {
        SimulatedDrive d = DriveAt(kyoku);
        DriveAccessResult r = d == null ? DriveAccessResult.NoResponse : d.Write(f.FuncCode, f.Value);
        f.Status = StatusBits(d, r);
        return r == DriveAccessResult.Ok;
    }
    #endregion

    #region monitor
    /// <summary>
    /// モニタ用機能コードの読み出し: n entries, each the decimal word, "[READ_ERR]", "---" (code
    /// not defined) or "[PW Lock]".
    /// </summary>
    public static string[] ReadMonitorFuncCode(short kyoku, short n, string[] codes)
    {
        int count = Math.Max(0, Math.Min((int)n, codes == null ? 0 : codes.Length));
        string[] result = new string[Math.Max(count, codes == null ? 0 : codes.Length)];
        SimulatedDrive d = DriveAt(kyoku);
        for (int i = 0; i < count; i++)
        {
            if (string.IsNullOrEmpty(codes[i]))
            {
                result[i] = ret_msg_none;
                continue;
            }
            if (d == null)
            {
                result[i] = ret_msg_err;
                continue;
            }
            ushort v;
            DriveAccessResult r = d.Read(codes[i], out v);
            switch (r)
            {
                case DriveAccessResult.Ok:
                    result[i] = v.ToString(CultureInfo.InvariantCulture);
                    break;
                case DriveAccessResult.AddressError:
                    result[i] = ret_msg_none;
                    break;
                case DriveAccessResult.PasswordFunction:
                case DriveAccessResult.PasswordReadWrite:
                    result[i] = ret_msg_lock;
                    break;
                default:
                    result[i] = ret_msg_err;
                    break;
            }
        }
        return result;
    }

    /// <summary>
    /// モニタ用機能コードの読み出し（1 つ）: the word; an undefined code throws SEHException,
    /// another failure an exception with the result number.
    /// </summary>
    public static int ReadMonitorFuncCode(short kyoku, string code)
    {
        SimulatedDrive d = DriveAt(kyoku);
        if (d == null)
        {
            throw new Exception(ERR_NO_RESPONSE.ToString(CultureInfo.InvariantCulture));
        }
        ushort v;
        DriveAccessResult r = d.Read(code, out v);
        if (r == DriveAccessResult.AddressError)
        {
            throw new SEHException("function code not defined: " + code);
        }
        if (r != DriveAccessResult.Ok)
        {
            throw new Exception(ErrorNumber(r).ToString(CultureInfo.InvariantCulture));
        }
        return v;
    }

    /// <summary>形式・シリアル番号: [0] the model text, [1] the serial number.</summary>
    public static string[] GetModelSerialCode(short kyoku)
    {
        SimulatedDrive d = DriveAt(kyoku);
        if (d == null)
        {
            throw new Exception(ERR_NO_RESPONSE.ToString(CultureInfo.InvariantCulture));
        }
        string model = CreateInverterTypeName(d.ModelWord, d.CapacityCode, 0, 0, 0);
        return new string[] { model, d.Serial ?? "" };
    }

    /// <summary>
    /// 機能コード値から形式名を組み立てる: model name, capacity text and voltage text of the model
    /// word (format 17) and capacity code; the other words are appended when not zero.
    /// </summary>
    public static string CreateInverterTypeName(ushort model, ushort capacity, ushort initSetting, ushort optional, ushort usDrive)
    {
        ushort kisyuIndex = ConvertInverterKisyuCodeToApply(model, optional, 0);
        string name = ALRIRIO.API.GetKisyuName(kisyuIndex);
        if (name.Length == 0)
        {
            name = "Model " + ((model >> 12) & 0xF).ToString("X", CultureInfo.InvariantCulture);
        }
        string capa = "";
        string volt = "";
        try
        {
            int listIndex = ALRIRIO.API.ToModelIndex(kisyuIndex);
            int region = ALRIRIO.API.ToRegionIndex((model >> 4) & 0xF);
            int v = ALRIRIO.API.ToVoltageIndex((ushort)(model & 0xF), region, listIndex);
            volt = ALRIRIO.API.ToVoltageString(v, region, listIndex);
            capa = ALRIRIO.API.ToCapacityString(ALRIRIO.API.ToCapacityIndex(capacity, region, listIndex, v), region, listIndex, v);
        }
        catch (Exception)
        {
            capa = capacity.ToString(CultureInfo.InvariantCulture);
        }
        string text = name + " " + capa + (volt.Length > 0 ? " " + volt : "");
        if (initSetting != 0)
        {
            text += " -" + initSetting.ToString(CultureInfo.InvariantCulture);
        }
        if (usDrive != 0)
        {
            text += " (" + usDrive.ToString(CultureInfo.InvariantCulture) + ")";
        }
        return text.Trim();
    }

    /// <summary>
    /// キーパッド情報要求（拡張コマンド 11）: the answer of the drive's keypad into buf: 2 header
    /// bytes, then type, ROM and build words (big-endian) and a 12-byte name. The simulated drives
    /// carry the standard keypad (type 1, KP1) with the drive's ROM version. 0 = ok, else the result.
    /// </summary>
    public static unsafe short ExtRtuCommand11(int kyoku, byte* buf, int length)
    {
        if (buf == null)
        {
            return (short)DriveAccessResult.FormatError;
        }
        for (int i = 0; i < length; i++)
        {
            buf[i] = 0;
        }
        SimulatedDrive d = DriveAt((short)kyoku);
        if (d == null || !d.Online)
        {
            return (short)ERR_NO_RESPONSE;
        }
        byte[] reply = new byte[2 + 6 + 12];
        reply[0] = 0x11;
        reply[3] = 1;                                   // KeypadInfo.TYPE_ENUM.KP1
        reply[4] = (byte)(d.RomVersion >> 8);
        reply[5] = (byte)(d.RomVersion & 0xFF);
        byte[] name = System.Text.Encoding.ASCII.GetBytes("KEYPAD");
        Array.Copy(name, 0, reply, 8, name.Length);
        for (int i = 0; i < reply.Length && i < length; i++)
        {
            buf[i] = reply[i];
        }
        return 0;
    }
    #endregion

    #region model names
    public static string GetKisyuName(ushort kisyu, ushort generation, ushort optional, ushort kisyuId)
    {
        return ALRIRIO.API.GetKisyuName(ConvertInverterKisyuCodeToApply(kisyu, generation, optional, kisyuId));
    }

    public static string GetOptionalFuncCode(ushort kisyu, ushort generation)
    {
        return ALRIRIO.API.GetOptionalFuncCodeType(kisyu, generation);
    }

    public static string GetKisyuIdFuncCode(ushort kisyu, ushort generation)
    {
        return ALRIRIO.API.GetKisyuIdFuncCode(kisyu, generation);
    }
    #endregion

    #region data formats
    /// <summary>Step of a data format (as the function-code sheet uses it).</summary>
    private static double FormatStep(int format)
    {
        return WrapFuncCodeModule.GetCommFormatStep((ushort)format);
    }

    /// <summary>小数点以下の桁数</summary>
    public static int GetDecimalPoint(int kisyu, ushort dataFormat)
    {
        double step = FormatStep(dataFormat);
        int n = 0;
        while (step < 1.0 && n < 6)
        {
            step *= 10.0;
            n++;
        }
        return n;
    }

    /// <summary>通信データ → 値</summary>
    public static double ToDouble(ushort value, int dataFormat)
    {
        return WrapFuncCodeCollection.RawToValue(value, (ushort)dataFormat, FormatStep(dataFormat));
    }

    /// <summary>値 → 通信データ</summary>
    public static ushort ToUInt16(double value, int dataFormat)
    {
        return WrapFuncCodeCollection.ValueToRaw(value, (ushort)dataFormat, FormatStep(dataFormat));
    }

    /// <summary>値 → 通信データ（機種指定; the format alone decides the word）</summary>
    public static ushort ToUInt16(int kisyu, double value, int dataFormat)
    {
        return ToUInt16(value, dataFormat);
    }

    /// <summary>通信データ → 表示文字列（hex formats as 4 hex digits）</summary>
    public static string ToMegaDataFormatString(ushort value, int dataFormat, int region, int capacity, int maxFrequency)
    {
        if (dataFormat == 17)
        {
            return value.ToString("X4", CultureInfo.InvariantCulture);
        }
        int dp = GetDecimalPoint(0, (ushort)dataFormat);
        return ToDouble(value, dataFormat).ToString("F" + dp.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
    }

    /// <summary>通信データ → 表示文字列（小数点以下の 0 を省く）</summary>
    public static string ToMegaFloatDataFormatString(ushort value, int dataFormat)
    {
        if (dataFormat == 17)
        {
            return value.ToString("X4", CultureInfo.InvariantCulture);
        }
        return ToDouble(value, dataFormat).ToString("0.######", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 属性読出し: raw → value (dTransferData), value → raw (wTransferData, limited to
    /// minimum..maximum when the maximum is above 0), the step and the decimal places of the
    /// data format.
    /// </summary>
    public static SZokusei ReadZokusei(int kisyu, ushort dataFormat, ushort rawValue, double value, double maxValue,
        int reserve1, double reserve2, int reserve3, int reserve4)
    {
        SZokusei z = new SZokusei();
        z.wZokuse = dataFormat;
        z.dStep = FormatStep(dataFormat);
        z.nDecimalPoint = GetDecimalPoint(kisyu, dataFormat);
        z.dTransferData = ToDouble(rawValue, dataFormat);
        double v = value;
        if (maxValue > 0 && v > maxValue)
        {
            v = maxValue;
        }
        z.wTransferData = ToUInt16(v, dataFormat);
        return z;
    }
    #endregion
}
