/*
 * Reads and writes values in one INI file through the nested cIni class, which keeps the file path
 * and sends every call through two private helpers shaped like the Windows profile-string
 * functions. The read helper creates a new CIniReadCustom for the path on each call, cuts the
 * result to the buffer size minus one and puts it in the caller's StringBuilder. The write helper
 * turns the boolean from CIniReadCustom.SetIniString into 1 or 0. The typed readers and the writer
 * build on these helpers, so a cIni needs nothing beyond its constructor.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ALRIRIO.Class
{
    class CINIread
    {
        public CINIread()
        {
        }

        /// <summary>
        /// iniファイルを読み書きするクラス
        /// </summary>
        public class cIni
        {
            /// <summary>
            /// Managed stand-in for kernel32's GetPrivateProfileString/WritePrivateProfileString
            /// (absent under Mono): the same reader as CIniReadCustom.
            /// </summary>
            private static uint GetPrivateProfileString(string lpApplicationName, string lpKeyName, string lpDefault, StringBuilder StringBuilder, uint nSize, string lpFileName)
            {
                // A null default becomes an empty string here, so null is never passed on to
                // CIniReadCustom as the default.
                string value = new CIniReadCustom(lpFileName).GetIniString(lpApplicationName, lpKeyName, lpDefault ?? "");
                // With nSize 256, which every caller here passes, a 300-character value keeps only
                // its first 255 characters.
                if (value.Length > nSize - 1)
                {
                    value = value.Substring(0, (int)nSize - 1);
                }
                // Emptying the builder first makes the result replace whatever it held instead of
                // being appended to it.
                StringBuilder.Length = 0;
                StringBuilder.Append(value);
                // The length after cutting is returned, so 0 means an empty result; GetIniInt
                // relies on this.
                return (uint)value.Length;
            }

            private static uint WritePrivateProfileString(string lpApplicationName, string lpEntryName, string lpEntryString, string lpFileName)
            {
                // Each write opens the file anew through a fresh CIniReadCustom.
                return new CIniReadCustom(lpFileName).SetIniString(lpApplicationName, lpEntryName, lpEntryString) ? 1u : 0u;
            }

            /// <summary>
            /// Reads return at most this many characters, so longer values come back cut short.
            /// </summary>
            private const int BUFF_LEN = 256;
            /// <summary>
            /// Path given to the constructor; every read and write goes to this one file.
            /// </summary>
            private string m_strIniFileName;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="strIniFileName">iniファイルのパス</param>
            public cIni(string strIniFileName)
            {
                m_strIniFileName = strIniFileName;
            }

            /// <summary>
            /// デストラクタ
            /// </summary>
            ~cIni()
            {
            }

            /// <summary>
            /// iniファイルの値をString型で読み込む
            /// </summary>
            /// <param name="lpszSection">セクション名</param>
            /// <param name="lpszEntry">キー名</param>
            /// <param name="lpszDefault">対象パラメータが無い時の初期値</param>
            /// <returns>読み込んだ値</returns>
            public String GetIniString(String lpszSection, String lpszEntry, String lpszDefault)
            {

                StringBuilder RetVal = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(lpszSection, lpszEntry, lpszDefault, RetVal, Convert.ToUInt32(RetVal.Capacity), m_strIniFileName);
                return (RetVal.ToString());
            }

            /// <summary>
            /// iniファイルの値をString型で読み込む
            /// </summary>
            /// <param name="lpszSection">セクション名</param>
            /// <param name="lpszEntry">キー名</param>
            /// <returns>読み込んだ値</returns>
            public String GetIniString(String lpszSection, String lpszEntry)
            {
                String RetStr;
                StringBuilder RetVal = new StringBuilder(BUFF_LEN);
                RetStr = null;
                // RetStr is null here, which the helper turns into an empty default.
                GetPrivateProfileString(lpszSection, lpszEntry, RetStr, RetVal, Convert.ToUInt32(RetVal.Capacity), m_strIniFileName);
                return (RetVal.ToString());
            }

            /// <summary>
            /// iniファイルの値をInt型で読み込む
            /// </summary>
            /// <param name="lpszSection">セクション名</param>
            /// <param name="lpszEntry">キー名</param>
            /// <param name="inDefault">対象パラメータが無い時の初期値</param>
            /// <returns>読み込んだ値</returns>
            public int GetIniInt(string lpszSection, string lpszEntry, int inDefault)
            {
                StringBuilder RetVal = new StringBuilder(BUFF_LEN);
                // "__" is a sentinel default: if it comes back, the key is treated as absent, and
                // a stored value that is literally "__" is treated the same way.
                string lpszDefault = "__";
                string strWork;
                // retDef starts at inDefault, so an empty stored value, for which the helper
                // returns 0 and the parse is skipped, also yields inDefault.
                int retDef = inDefault;

                // 読込んだ文字数が0でない場合
                if (GetPrivateProfileString(lpszSection, lpszEntry, lpszDefault, RetVal, Convert.ToUInt32(RetVal.Capacity), m_strIniFileName) != 0)
                {
                    strWork = RetVal.ToString();
                    // A missing key returns inDefault, as does stored text that fails to parse.
                    if (lpszDefault == strWork)
                    {
                        retDef = inDefault;
                    }
                    else
                    {
                        try
                        {
                            // int.Parse accepts surrounding whitespace and a leading sign, so " -5
                            // " gives -5; "5x" or a number beyond the int range throws and falls
                            // back to inDefault.
                            retDef = int.Parse(strWork);
                        }
                        catch
                        {
                            retDef = inDefault;
                        }
                    }
                }
                return (retDef);
            }

            /// <summary>
            /// iniファイルの値を書込む
            /// </summary>
            /// <param name="lpszSection">セクション名</param>
            /// <param name="lpszEntry">キー名</param>
            /// <param name="lpszString">書込む値</param>
            /// <returns>成功した場合はtrue</returns>
            public bool SetIniString(String lpszSection, String lpszEntry, String lpszString)
            {
                // True only when the helper returned 1, that is when CIniReadCustom.SetIniString
                // returned true.
                if (WritePrivateProfileString(lpszSection, lpszEntry, lpszString, m_strIniFileName) > 0)
                {
                    return (true);
                }
                return (false);
            }
        }
    }
}
