using System;
using System.Runtime.InteropServices;

/// <summary>
/// One function-code record as WrapFuncCode sees it through its pointer. The records live in
/// unmanaged memory owned by WrapFuncCodeCollection (one contiguous array), so the struct is
/// blittable. The code string (ANSI, NUL-terminated) sits at byte offset 8, which
/// WrapFuncCode.IsKwHpTriggerCode relies on.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public unsafe struct SPrdSdSy_Data
{
    public const int CODE_SIZE = 16;
    public const int UNLOCK_VALUE_SIZE = 8;

    public int no;                                  // 0: index in the definition file
    public int group;                               // 4: group number (sort key)
    public fixed sbyte code[CODE_SIZE];             // 8: function code, e.g. "F03"

    public double value;
    public double csvValue;
    public double readValue;
    public double comparisonValue;
    public double minValue;
    public double maxValue;
    public double step;
    public double newStandardValue;
    public double newStandardValue_JP;
    public double newStandardValue_JE;
    public double newStandardValue_CN;
    public double newStandardValue_EN;
    public double newStandardValue_UX;
    public double newStandardValue_Mitavik;
    public fixed double UnLockValue[UNLOCK_VALUE_SIZE];
    public int UnLockValueNum;

    public int changeFlg;
    public int errorCode;
    public int type;                                // 0: text, 1: list
    public int list_num;

    public ushort zokuseiFlg;
    public ushort dataFormat;
    public short wHiddenCodeFlg;

    public byte decimalPoint;
    public byte hexFlg;
    public byte hexDispFlg;
    public byte byteDataCopy;
    public byte byteCancelBitArray;
    public byte byteUserDefine;
    public byte byteErrFlg;
    public byte byteCommunication;
    public byte byteZokuseiReadFlg;
    public byte byteTuning;
    public byte byteLocked;
    public byte byteComparison;
    public byte operationCode;
    public byte byteUseCommon;
    public byte byteUseCommonComp;
    public byte byteExist;                          // 1: present in the compared sheet/drive

    public sbyte cDispFlg;
    public sbyte cNoChangableWhileDrivingFlg;
    public sbyte cSearchFlg;                        // read-only flag
    public sbyte cPrintFlg;
}

/// <summary>Sheet-wide definition header (model, region, ...) kept beside the records.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct SPrdDef
{
    public ushort wPassageMode;     // model code of the sheet (passage mode of the kW/HP table)
    public ushort wKisyu;
    public ushort wRegion;
    public ushort wVolt;
    public ushort wCapa;
    public ushort wMaxFrequency;
}

/// <summary>The collection's native-style header: definition header and the record array.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public unsafe struct SPrdSdSy
{
    public SPrdDef _s_PRDDef;
    public SPrdSdSy_Data* pData;
    public int nData;
}

/// <summary>
/// Data-format facade handed to each WrapFuncCode; the formats the sheet uses are handled in
/// managed code, so it carries no state.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct CDataFormatFacade
{
    public int reserved;
}
