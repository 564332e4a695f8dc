/*
 * Static helpers that locate the application's INI files, test and build bit masks, convert
 * strings between managed text and native ANSI buffers, and make a small random key.
 */
using LoaderDoc;
using LoaderAccess;
using MileLia.XLoader.DM_x;
using System;
using System.IO;
using System.Runtime.InteropServices;
public partial class Utility
{
	public enum DECRYPTO_MODE {
		DECRYPTO_MODE_SJIS = 0,//文字列暗号化 SJIS版
		DECRYPTO_MODE_UTF8,    //文字列暗号化 UTF8版
	}
	private string[] _arrDecryptoData;
	public string[] arrDecryptoData {
		get { return _arrDecryptoData; }
		set { _arrDecryptoData = value; }
	}

	public Utility() : base()
	{
		}
	//<SUMMARY>
	//アプリケーションソフトのフルパス名を返す
	//</SUMMARY>
	public static string GetApplicationDirectoryPath()
	{
		string curDir = System.Reflection.Assembly.GetEntryAssembly().Location; 
		return Path.GetDirectoryName(curDir);
	}

	//<SUMMARY>
	//判別済み機種からモジュールファイル名を決定する
	//</SUMMARY>
	public static string GetModelFilePath(int model)
	{
		// Looks up key "Inverter{model}" in section InverterType of XLoader.ini beside the
		// executable, then appends ".ini". For example, model 3 with value "Sample" gives "<app
		// dir>\Sample.ini".
		string fileName = "XLoader.ini";

		string path = Path.Combine(GetApplicationDirectoryPath(), fileName);

		string buf = "Inverter" + model.ToString();
		string iniName = ReadStringFromIniFile(path, "InverterType", buf);

		iniName += ".ini";
		string absolutePath = Path.Combine(GetApplicationDirectoryPath(), iniName);

		return absolutePath;
	}

	//<SUMMARY>
	//bit判定
	//</SUMMARY>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool IsBitUp(UInt16 value, UInt16 mask)
	{
		// True only when every bit of mask is set in value. For example, value 0x0B gives true
		// with mask 0x03 and false with mask 0x05.
		return ((UInt16)(value & mask)) == mask ? true : false;
	}

	//<SUMMARY>
	//2^pos の値を返す
	//</SUMMARY>
	public static UInt16 ToMask(int pos)
	{
		// ToMask(3) returns 8. The result is cut to 16 bits, so pos 16 gives 0.
		return((UInt16)(1 << pos));
	}

	public static unsafe string UnmanagedStringA2ManagedString(sbyte* pIn)
	{
		return Marshal.PtrToStringAnsi((IntPtr)pIn);
	}

	public static unsafe sbyte* ManagedString2UnmanagedStringA(string strIn, sbyte* pOut, int len)
	{
		// Returns null when pOut is null or len can't hold the characters plus a terminator. ANSI
		// encoding can need more bytes than characters, so the byte length is checked again after
		// conversion.
		if(pOut != null && len >= strIn.Length + 1){
			sbyte* ptr;
			IntPtr mem = Marshal.StringToHGlobalAnsi(strIn);
			
			ptr = (sbyte*)mem.ToPointer();
			int byteLen = 0;
			while (ptr[byteLen] != 0) byteLen++;
			if (len < byteLen + 1) {
				Marshal.FreeHGlobal(mem);
				return null;
			}
			
            Module1.strcpy_s(pOut, (uint)len, ptr); // string ⇔　sbyte 変換でMarshal必要

            // mem領域開放
            Marshal.FreeHGlobal(mem);
			return pOut;
		}
		else
		{
			return null;
		}
	}
    /// <summary>
    /// プロトコルを決めるための乱数を作る
    /// </summary>
    public static unsafe sbyte MakeKey()
    {
        // Reseeds the C runtime generator from the current time in seconds on every call, so calls
        // within the same second return the same value. The result is 0–9.
        Module1.srand((uint)Module1._time64(0));
        return (sbyte)((byte)Module1.rand() % 10);
    }

}
