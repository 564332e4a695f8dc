using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// One function code with the value and status word of its last read or write.
/// A code is its group letters ("F", "E", "M", "u", ...) followed by its number ("F03" = group F,
/// number 3). Its address is the group number in the high byte and the code number in the low byte.
/// </summary>
public class PrdParaFuncCode
{
    /// <summary>Group letters in address order (the group number is the position).</summary>
    private static readonly string[] GROUPS = {
        "F", "E", "C", "P", "H", "A", "o", "S", "M", "J", "y", "W", "X", "Z", "b", "r",
        "d", "U", "u", "K", "k", "L", "N", "T", "V", "G", "Q", "R", "O", "D", "I", "B", "WA" };

    public PrdParaFuncCode()
    {
        FuncCode = "";
    }

    public PrdParaFuncCode(string code)
    {
        FuncCode = code ?? "";
    }

    public PrdParaFuncCode(string code, ushort value)
    {
        FuncCode = code ?? "";
        Value = value;
    }

    /// <summary>機能コード名</summary>
    public string FuncCode { get; set; }

    /// <summary>値（通信データ）</summary>
    public ushort Value { get; set; }

    /// <summary>状態（PrdAdaptor の状態ワード）</summary>
    public ushort Status { get; set; }

    /// <summary>グループ番号（アドレス上位バイト; 0 for an unknown group）</summary>
    public byte AddressH
    {
        get
        {
            byte h = 0;
            GetAddressH(FuncCode, ref h);
            return h;
        }
    }

    /// <summary>コード番号（アドレス下位バイト）</summary>
    public byte FuncNo
    {
        get
        {
            string group;
            int number;
            return Split(FuncCode, out group, out number) ? (byte)Math.Min(number, 255) : (byte)0;
        }
    }

    /// <summary>Result of the last access (status bits 12-15, 0 = ok).</summary>
    public int Result
    {
        get { return (Status >> 12) & 0xF; }
    }

    public override string ToString()
    {
        return FuncCode;
    }

    #region code names
    /// <summary>Splits a code into its group letters and its number; false when it has no number.</summary>
    public static bool Split(string code, out string group, out int number)
    {
        group = "";
        number = 0;
        if (string.IsNullOrEmpty(code))
        {
            return false;
        }
        string c = code.Trim();
        int n = 0;
        while (n < c.Length && !char.IsDigit(c[n]))
        {
            n++;
        }
        if (n == 0 || n == c.Length)
        {
            return false;
        }
        group = c.Substring(0, n);
        return int.TryParse(c.Substring(n), NumberStyles.None, CultureInfo.InvariantCulture, out number);
    }

    /// <summary>Number of digits the code names of a group use (at least two).</summary>
    private static string Format(string group, int number, int digits)
    {
        return group + number.ToString(new string('0', Math.Max(2, digits)), CultureInfo.InvariantCulture);
    }

    /// <summary>The code i places after the given one in the same group ("S05", 2 → "S07").</summary>
    public static string Offset(string code, int i)
    {
        string group;
        int number;
        if (!Split(code, out group, out number))
        {
            return i == 0 ? code : null;
        }
        return Format(group, number + i, code.Trim().Length - group.Length);
    }

    /// <summary>
    /// 機能コードのグループ（アドレス上位バイト）を取得する。False for a code of no known group.
    /// </summary>
    public static bool GetAddressH(string code, ref byte high)
    {
        string group;
        int number;
        if (!Split(code, out group, out number))
        {
            return false;
        }
        int g = Array.IndexOf(GROUPS, group);
        if (g < 0)
        {
            return false;
        }
        high = (byte)g;
        return true;
    }

    /// <summary>Address of a code (group in the high byte, number in the low byte); false when unknown.</summary>
    public static bool GetAddress(string code, ref ushort address)
    {
        string group;
        int number;
        byte high = 0;
        if (!GetAddressH(code, ref high) || !Split(code, out group, out number) || number > 255)
        {
            return false;
        }
        address = (ushort)((high << 8) | number);
        return true;
    }

    /// <summary>The code of an address (null for an unknown group).</summary>
    public static string FromAddress(ushort address)
    {
        int g = address >> 8;
        if (g >= GROUPS.Length)
        {
            return null;
        }
        return Format(GROUPS[g], address & 0xFF, 2);
    }

    /// <summary>
    /// 特殊機能コードの種類（グループ文字）を取得する: the group letters of the code whose group
    /// number is given (the high address byte). False when there is none.
    /// </summary>
    public static bool GetInitial(byte groupNumber, int kisyu, ref string initial)
    {
        if (groupNumber >= GROUPS.Length)
        {
            return false;
        }
        initial = GROUPS[groupNumber];
        return true;
    }
    #endregion
}

/// <summary>
/// Function codes that are consecutive in one group (read or written in one access).
/// </summary>
public class PrdParaFuncCodes
{
    private readonly List<PrdParaFuncCode> m_list = new List<PrdParaFuncCode>();

    public PrdParaFuncCodes()
    {
    }

    public PrdParaFuncCodes(IEnumerable<PrdParaFuncCode> codes)
    {
        m_list.AddRange(codes);
    }

    public int Count
    {
        get { return m_list.Count; }
    }

    public PrdParaFuncCode this[int index]
    {
        get { return m_list[index]; }
    }

    public void Add(PrdParaFuncCode code)
    {
        m_list.Add(code);
    }

    /// <summary>First code of the run (the access starts there).</summary>
    public string FirstFuncCode
    {
        get { return m_list.Count > 0 ? m_list[0].FuncCode : ""; }
    }

    public List<PrdParaFuncCode> GetFuncCodeList()
    {
        return m_list;
    }
}

/// <summary>
/// A list of function codes to monitor (or read/write), which can be sorted by address and cut
/// into runs of consecutive codes.
/// </summary>
public class PrdParaMonFuncList : List<PrdParaFuncCode>
{
    public PrdParaMonFuncList()
    {
    }

    public PrdParaMonFuncList(IEnumerable<PrdParaFuncCode> codes)
        : base(codes)
    {
    }

    private static int Key(PrdParaFuncCode f)
    {
        ushort a = 0;
        return PrdParaFuncCode.GetAddress(f.FuncCode, ref a) ? a : int.MaxValue;
    }

    /// <summary>Sorts by address (codes of unknown group last, by name).</summary>
    public new void Sort()
    {
        base.Sort(delegate (PrdParaFuncCode a, PrdParaFuncCode b)
        {
            int c = Key(a).CompareTo(Key(b));
            return c != 0 ? c : string.CompareOrdinal(a.FuncCode, b.FuncCode);
        });
    }

    /// <summary>
    /// Cuts the list (in its order) into runs of codes whose addresses follow each other, each run
    /// at most maxCount codes long (maxCount 1: one code per run).
    /// </summary>
    public List<PrdParaFuncCodes> ToSerialList(int maxCount = 0)
    {
        List<PrdParaFuncCodes> result = new List<PrdParaFuncCodes>();
        PrdParaFuncCodes run = null;
        int last = -2;
        foreach (PrdParaFuncCode f in this)
        {
            int key = Key(f);
            bool follows = run != null && key != int.MaxValue && key == last + 1 && (maxCount <= 0 || run.Count < maxCount);
            if (!follows)
            {
                run = new PrdParaFuncCodes();
                result.Add(run);
            }
            run.Add(f);
            last = key;
        }
        return result;
    }
}
