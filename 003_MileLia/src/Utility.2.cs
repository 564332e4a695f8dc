using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public partial class Utility
{
    private class IniCache
    {
        public DateTime Stamp;
        public Dictionary<string, Dictionary<string, string>> Sections;
    }
    private static readonly Dictionary<string, IniCache> iniCache = new Dictionary<string, IniCache>();

    /// <summary>
    /// The path as given, or the file of the same name in another letter case (Linux file names
    /// are case-sensitive; the INI names are not written consistently).
    /// </summary>
    public static string ResolvePath(string path)
    {
        if (string.IsNullOrEmpty(path) || File.Exists(path)) return path;
        try
        {
            string dir = Path.GetDirectoryName(path);
            string name = Path.GetFileName(path);
            if (string.IsNullOrEmpty(dir)) dir = ".";
            if (!Directory.Exists(dir)) return path;
            foreach (string f in Directory.GetFiles(dir))
            {
                if (string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase)) return f;
            }
        }
        catch (Exception) { }
        return path;
    }

    private static Dictionary<string, Dictionary<string, string>> LoadIni(string path)
    {
        path = ResolvePath(path);
        if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
        DateTime stamp = File.GetLastWriteTimeUtc(path);
        lock (iniCache)
        {
            IniCache c;
            if (iniCache.TryGetValue(path, out c) && c.Stamp == stamp) return c.Sections;
            var sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> cur = null;
            Encoding enc;
            try { enc = Encoding.GetEncoding(932); } catch (Exception) { enc = Encoding.UTF8; }
            foreach (string raw in File.ReadAllLines(path, enc))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';') continue;
                if (line[0] == '[')
                {
                    int e = line.IndexOf(']');
                    string name = (e > 0 ? line.Substring(1, e - 1) : line.Substring(1)).Trim();
                    if (!sections.TryGetValue(name, out cur))
                    {
                        cur = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        sections[name] = cur;
                    }
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq <= 0 || cur == null) continue;
                string key = line.Substring(0, eq).Trim();
                string val = line.Substring(eq + 1).Trim();
                if (val.Length >= 2 && val[0] == '"' && val[val.Length - 1] == '"') val = val.Substring(1, val.Length - 2);
                if (!cur.ContainsKey(key)) cur[key] = val;
            }
            iniCache[path] = new IniCache { Stamp = stamp, Sections = sections };
            return sections;
        }
    }

    /// <summary>
    /// INI ファイルから文字列を読む(GetPrivateProfileString 相当、無い時は "")
    /// </summary>
    public static string ReadStringFromIniFile(string path, string section, string key)
    {
        return ReadStringFromIniFile(path, section, key, "");
    }

    public static string ReadStringFromIniFile(string path, string section, string key, string defaultValue)
    {
        var ini = LoadIni(path);
        Dictionary<string, string> sec;
        string val;
        if (ini != null && section != null && key != null && ini.TryGetValue(section, out sec) && sec.TryGetValue(key, out val))
        {
            return val;
        }
        return defaultValue ?? "";
    }

    /// <summary>
    /// 年月日時分秒(ローカル時刻)を 1970/1/1 UTC からの秒数にする
    /// </summary>
    public static long GetTime(int year, int month, int day, int hour, int minute, int second)
    {
        DateTime t = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Local);
        return new DateTimeOffset(t).ToUnixTimeSeconds();
    }

    #region settings file encryption (our own reversible scheme)
    // File = "XLE1" + int32 length + data XOR keystream (xorshift32 from a fixed seed mixed with
    // the length). Files that do not start with the magic are read as they are.
    private static readonly byte[] CryptoMagic = { (byte)'X', (byte)'L', (byte)'E', (byte)'1' };

    private static void CryptoXor(byte[] buf, int offset, int count, int length)
    {
        uint x = 0x6D2B79F5u ^ (uint)length;
        if (x == 0) x = 1;
        for (int i = 0; i < count; i++)
        {
            x ^= x << 13; x ^= x >> 17; x ^= x << 5;
            buf[offset + i] ^= (byte)(x >> 11);
        }
    }

    /// <summary>
    /// 暗号化ファイルを読み、復号したバイト列を返す(無い・読めない時は空配列)
    /// </summary>
    public static byte[] FileToEncryptoArray(string path)
    {
        try
        {
            path = ResolvePath(path);
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return new byte[0];
            byte[] all = File.ReadAllBytes(path);
            if (all.Length < 8 || all[0] != CryptoMagic[0] || all[1] != CryptoMagic[1] ||
                all[2] != CryptoMagic[2] || all[3] != CryptoMagic[3])
            {
                return all;
            }
            int len = BitConverter.ToInt32(all, 4);
            if (len < 0 || len > all.Length - 8) return new byte[0];
            byte[] data = new byte[len];
            Array.Copy(all, 8, data, 0, len);
            CryptoXor(data, 0, len, len);
            return data;
        }
        catch (Exception)
        {
            return new byte[0];
        }
    }

    /// <summary>
    /// バイト列を暗号化してファイルに書く。書いたバイト数を返す(失敗時 0 以下)
    /// </summary>
    public static int ArrayToDecryptoFile(byte[] data, string path)
    {
        try
        {
            if (data == null) return 0;
            byte[] all = new byte[data.Length + 8];
            Array.Copy(CryptoMagic, all, 4);
            Array.Copy(BitConverter.GetBytes(data.Length), 0, all, 4, 4);
            Array.Copy(data, 0, all, 8, data.Length);
            CryptoXor(all, 8, data.Length, data.Length);
            File.WriteAllBytes(path, all);
            return all.Length;
        }
        catch (Exception)
        {
            return -1;
        }
    }
    #endregion
}
