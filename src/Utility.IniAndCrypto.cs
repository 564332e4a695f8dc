/*
 * Groups static helpers: INI lookups through a reader built on each call, conversion of local
 * clock fields to Unix seconds, and a reversible file transform. FileToEncryptoArray checks an
 * 8-byte header and XORs the payload back, while ArrayToDecryptoFile writes that header and XORs
 * the payload out. The keystream depends only on the payload length, so both directions share
 * CryptoXor.
 */
using System;
using System.IO;
using System.Text;

public partial class Utility
{
    /// <summary>
    /// INI ファイルから文字列を読む(GetPrivateProfileString 相当、無い時は "")
    /// </summary>
    public static string ReadStringFromIniFile(string path, string section, string key)
    {
        return ReadStringFromIniFile(path, section, key, "");
    }

    public static string ReadStringFromIniFile(string path, string section, string key, string defaultValue)
    {
        return new ALRIRIO.CIniReadCustom(path).GetIniString(section, key, defaultValue);
    }

    /// <summary>
    /// 年月日時分秒(ローカル時刻)を 1970/1/1 UTC からの秒数にする
    /// </summary>
    public static long GetTime(int year, int month, int day, int hour, int minute, int second)
    {
        // The fields are read as local time, so the local offset is applied: on a machine at UTC+9
        // the result is 32400 seconds smaller than for the same fields read as UTC, and invalid
        // fields throw.
        DateTime t = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Local);
        return new DateTimeOffset(t).ToUnixTimeSeconds();
    }

    #region settings file encryption (our own reversible scheme)
    // File = "XLE1" + int32 length + data XOR keystream (xorshift32 from a fixed seed mixed with
    // the length). Files that do not start with the magic are read as they are.
    private static readonly byte[] CryptoMagic = { (byte)'X', (byte)'L', (byte)'E', (byte)'1' };

    private static void CryptoXor(byte[] buf, int offset, int count, int length)
    {
        // A zero state would stay zero under xorshift and give a zero keystream, so it is set to
        // 1.
        uint x = 0x6D2B79F5u ^ (uint)length;
        if (x == 0)
        {
            x = 1;
        }
        for (int i = 0; i < count; i++)
        {
            x ^= x << 13; x ^= x >> 17; x ^= x << 5;
            // Each byte is XORed with bits 11 to 18 of the next state, so running the same call
            // twice restores the data.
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
            path = ALRIRIO.CIniReadCustom.ResolvePath(path);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return new byte[0];
            }
            byte[] all = File.ReadAllBytes(path);
            // Data shorter than the header, or without the magic, is returned unchanged.
            if (all.Length < 8 || all[0] != CryptoMagic[0] || all[1] != CryptoMagic[1] ||
                all[2] != CryptoMagic[2] || all[3] != CryptoMagic[3])
            {
                return all;
            }
            int len = BitConverter.ToInt32(all, 4);
            // A stored length that is negative or larger than the bytes after the header yields an
            // empty array, and any bytes beyond the length are ignored.
            if (len < 0 || len > all.Length - 8)
            {
                return new byte[0];
            }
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
            if (data == null)
            {
                return 0;
            }
            byte[] all = new byte[data.Length + 8];
            Array.Copy(CryptoMagic, all, 4);
            Array.Copy(BitConverter.GetBytes(data.Length), 0, all, 4, 4);
            Array.Copy(data, 0, all, 8, data.Length);
            // Only the payload is XORed; the magic and length stay plain so the reader can find
            // the length first.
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
