/*
 * Each getter passes a key and a default to Read, which opens the INI file in the startup folder
 * anew on every call, so nothing is cached and a changed file is seen on the next call.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ALRIRIO.Class;

/// <summary>
/// 形式表示（機種名の組み立て）に使うファンクションコードの名前を返す。
/// コードは XLoader.ini の [InvTypeDisplay] で変えられ、無ければ既定のコードを使う。
/// </summary>
public static class WrapInvTypeDisplay
{
    private const string INI_FILE = "XLoader.ini";
    private const string SECTION = "InvTypeDisplay";

    private static string Read(string key, string defaultValue)
    {
        try
        {
            CINIread.cIni ini = new CINIread.cIni(Path.Combine(Application.StartupPath, INI_FILE));
            string value = ini.GetIniString(SECTION, key);
            // A missing entry and an entry with an empty value both give the default.
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }
        catch
        {
            // Any exception while opening or reading the file also gives the default, so Read does
            // not throw.
            return defaultValue;
        }
    }

    /// <summary>機種コード（上位4ビット:機種、次の4ビット:世代）のファンクションコード</summary>
    public static string GetModelFuncCode() { return Read("ModelFuncCode", "u96"); }

    /// <summary>EEPROMに記憶された機種コードのファンクションコード</summary>
    public static string GetModelFuncCode_EEPROM() { return Read("ModelFuncCodeEEPROM", "u96"); }

    /// <summary>容量コードのファンクションコード</summary>
    public static string GetCapacityFuncCode() { return Read("CapacityFuncCode", "u98"); }

    /// <summary>初期設定値（仕向け）のファンクションコード</summary>
    public static string GetInitSetValFuncCode() { return Read("InitSetValFuncCode", "u97"); }

    /// <summary>単位切替の有効(1)/無効(0)</summary>
    public static int GetUnitChangeEnable()
    {
        int value;
        // Text that is not an integer gives 0, while any integer, not only 0 or 1, is returned as
        // written.
        return int.TryParse(Read("UnitChangeEnable", "0"), out value) ? value : 0;
    }

    public static string GetFuncCodeC21() { return Read("FuncCodeC21", "C21"); }
    public static string GetFuncCodeF03() { return Read("FuncCodeF03", "F03"); }
    public static string GetFuncCodeP01() { return Read("FuncCodeP01", "P01"); }
    public static string GetFuncCodeL31() { return Read("FuncCodeL31", "L31"); }
}
