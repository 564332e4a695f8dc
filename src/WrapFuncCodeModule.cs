using System;

/// <summary>
/// Helper functions of the function-code wrappers (the part of the former native module that
/// WrapFuncCode calls as Module1): hex text, step by data format, and the kW/HP unit switch of
/// motor-capacity codes.
/// </summary>
public static class WrapFuncCodeModule
{
    /// <summary>Code whose value selects kW (0) or HP (1) for the motor-capacity codes.</summary>
    public const string KWHP_TRIGGER_CODE = "P99";
    /// <summary>Codes whose unit follows the kW/HP trigger code.</summary>
    public static readonly string[] KWHP_SWITCH_CODES = { "P02", "A16" };

    /// <summary>"0x1F" / "0X1F" gives "1F"; other text is returned as it is.</summary>
    public static string removeHexHead(string value)
    {
        if (value == null)
        {
            return "";
        }
        if (value.StartsWith("0x", StringComparison.Ordinal) || value.StartsWith("0X", StringComparison.Ordinal))
        {
            return value.Substring(2);
        }
        return value;
    }

    /// <summary>Step derived from the data format when the definition gives none.</summary>
    public static double GetCommFormatStep(ushort dataFormat)
    {
        // The steps follow the display formats of the sheet (FuncCodeForm.ToDispString_MEGA):
        // 3/4 one decimal, 5/6/22/23 two, 7/8 three, the others whole numbers.
        switch (dataFormat)
        {
            case 3: case 4:
                return 0.1;
            case 5: case 6: case 22: case 23:
                return 0.01;
            case 7: case 8:
                return 0.001;
            default:
                return 1.0;
        }
    }

    public static void releaseKwHpTable()
    {
        // The table is static and small; nothing to free.
    }

    /// <summary>1 when the code (ANSI, NUL-terminated) is the kW/HP trigger code.</summary>
    public static unsafe int isKwHpTriggerCode(ushort passageMode, sbyte* code)
    {
        if (code == null)
        {
            return 0;
        }
        string s = new string(code);
        return s == KWHP_TRIGGER_CODE ? 1 : 0;
    }

    /// <summary>
    /// Switches the unit text of the motor-capacity codes after the trigger code changed; the unit
    /// is computed when it is read (WrapFuncCode.getUnit), so the record needs no change here.
    /// </summary>
    public static unsafe void changeUnit(SPrdSdSy* sheet)
    {
    }

    public static bool IsKwHpSwitchCode(string code)
    {
        return Array.IndexOf(KWHP_SWITCH_CODES, code) >= 0;
    }
}
