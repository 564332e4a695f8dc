/*
 * Static helpers shared across the loader. They show message boxes, build paths to model
 * definition INI files under the temp MODELS folder and to per-user document folders, and read
 * password-lock values from an inverter through PrdAdaptor. They also convert numbers to and from
 * hex or signed 16-bit form, gzip files, choose CSV delimiters and log unhandled exceptions.
 * Several methods share lazily built state: the m_Ini model list, the cached CSV delimiter, and
 * flags that ProgInit fills from the UI culture and the registry. Until ProgInit runs,
 * IsJpnOSCulture, IsAllowMultiByteText, IsSysDecryptCancel and GetH101CheckFlag see only the field
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Text.RegularExpressions;


using ALRIRIO.Class;
using RegionInfo = ALRIRIO.Class.RegionInfo;
using static ALRIRIO.Class.CINIread;
using ALRIRIO.FormSource;
using ALRIRIO.FormSource.MainForm.SettingFile;
using ALRIRIO.Properties;
using System.IO.Compression;
using static ALRIRIO.API;
using WeifenLuo.WinFormsUI.Docking;
using Microsoft.VisualBasic;

namespace ALRIRIO
{
    /// <summary>
    /// Every member is static, so all callers share the same flags, the cached delimiter and the
    /// m_Ini model list.
    /// </summary>
    class Common
    {

        #region Static Constant

        /// <summary>
        /// スレッドの経過時間を見るタイマー
        /// </summary>
        public static ConsoleStopWatch _watch = new ConsoleStopWatch();

        /// <summary>
        /// ReadCheckGlobalFlag compares the registry CheckGlobal value with this constant, and only
        /// an exact match clears m_bCheckGlobal.
        /// </summary>
        private const ulong H101_MODELCHECK_THROUGH_VALUE = 42330;

        /// <summary>
        /// Application INI file, always opened from the executable's startup folder by
        /// GetKisyuIniPath and getKisyuLength.
        /// </summary>
        private const string APP_INI = "XLoader.ini";

        private const string DEFAULT_JAPAN = "ja";
        private const string DEFAULT_US    = "us";

        /// <summary>
        /// Used as the language suffix in GetKisyuIniPath when XLoader.ini gives no language, and
        /// compared with the UI culture name by CheckOSCulture and IsCultureJP.
        /// </summary>
        private const string CULTURE_JAPAN = "ja-JP";
        private const string CULTURE_US    = "en-US";

        private const string INI_KISYU_SECTION          = "KISYUINF";
        /// <summary>
        /// Filled with the model code by string.Format, so code 3 gives the key
        /// "KisyuInf3_FileName" in the KISYUINF section.
        /// </summary>
        private const string INI_KISYU_FILENAME_KEY     = "KisyuInf{0}_FileName";

        private const string KISYU_INI_EN               = "_EN.ini";
        private const string KISYU_INI_JA               = "_ja-jp.ini";

        private const string INI_INVERTERTYPE_SECTION   = "InverterType";
        /// <summary>
        /// Formats a key under the InverterType section, but no method shown here reads this key.
        /// </summary>
        private const string INI_INVERTER_KEY   = "Inverter{0}";

        private const string INI_SECTION_LANGUAGE = "Language";
        /// <summary>
        /// Formats the key that GetKisyuIniPath reads from the InverterType section (not from the
        /// Language section) to find the model's subfolder under the temp MODELS folder.
        /// </summary>
        private const string INI_INVERTER_DIR_KEY = "InverterDir{0}";        

        /// <summary>
        /// ローダーに登録出来る機種の最大数
        /// </summary>
        public const int LDR_KISYUENUM_MAX = 255;
        /// <summary>
        /// ローダーに登録出来る機種の最小数
        /// </summary>
        public const int LDR_KISYUENUM_MIN = 1;

        /// <summary>
        /// 例外発生後にメッセージを出したかのフラグ。
        /// TRUEはメッセージを出す
        /// </summary>
        public static bool m_bShowFileOpenErrorMessageS = true;

        #endregion

        #region Static Field

        /// <summary>
        /// 製品機種コードの指定下・下下位の数値。
        /// </summary>
        public  const string KISYUINI_KEY_FNCK221 = "FncK221";
        /// <summary>
        /// getPWINVProtect reads this key from the [PasswordProtect] section when nCustomizable is
        /// 1, and FncK221 in every other case.
        /// </summary>
        public  const string KISYUINI_KEY_FNCK222 = "FncK222";
        /// <summary>
        /// 製品機種コードの指定上込複合進調機能コード。
        /// </summary>
        public  const string KISYUINI_KEY_FNCF00  = "FncF00";

        /// <summary>
        /// ADLink登録フォルダ
        /// </summary>
        private const string MyDocAppDirName = "FRENIC_Loader4";

        /// <summary>
        /// addIN(ADLink)登録フォルダ
        /// </summary>
        public const string MyAddinDir = "Add-IN";

        /// <summary>
        /// addIN(ADLink)登録ファイル
        /// </summary>
        public const string MyAddinSettingFile = "AddinSetting.xml";

        /// <summary>
        /// DefaultAppフォルダ内のバックアップ
        /// </summary>
        public const string MyAppBackDir = "APP_BACK";

        /// <summary>
        /// Subfolder under GetUserAppDir that GetUserDefaultDocument uses as the user's working
        /// folder.
        /// </summary>
        public const string FRN4_USER_FOLDERNAME = "UserData";

        /// <summary>
        /// Subfolder under GetUserAppDir that holds settings, per-model folders and the program
        /// files copied by CopyProgramToDocument.
        /// </summary>
        public const string FRN4_SETTING_FOLDERNAME = ".setting";

        #endregion

        #region  Method

        /// <summary>
        /// ローダー２機種の最大値を制限します。
        /// </summary>
        /// <param name="inTarget"></param>
        /// <returns></returns>
        public static int LimitKisyuCount(int inTarget)
        {
            // Clamps into LDR_KISYUENUM_MIN..LDR_KISYUENUM_MAX, so 0 or a negative value gives 1,
            // 300 gives 255, and 42 comes back unchanged.
            if (inTarget < LDR_KISYUENUM_MIN)
            {
                return LDR_KISYUENUM_MIN;
            }
            if (inTarget > LDR_KISYUENUM_MAX)
            {
                return LDR_KISYUENUM_MAX;
            }
            return inTarget;
        }

        /// <summary>
        /// 警告ダイアログを表示する
        /// </summary>
        /// <param name="warning"></param>
        public static void dispWarning(string warning)
        {
            // The flag is cleared only after the modal box closes, so code that checks
            // m_bShowFileOpenErrorMessageS later can see that a message has already been shown.
            // SetOpenErrMessageFlag is the only way shown to set it back to true.
            MessageBox.Show(warning, Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            //エラーメッセージまたは警告メッセージを出したので、フラグはFALSEにする
            m_bShowFileOpenErrorMessageS = false;
        }

        /// <summary>
        /// エラーメッセージを出すかを判定するフラグを設定する
        /// </summary>
        /// <param name="inRequest"></param>
        public static void SetOpenErrMessageFlag( bool inRequest )
        {
            // Lets callers re-arm or suppress the message flag that dispWarning clears.
            m_bShowFileOpenErrorMessageS = inRequest;
        }

        /// <summary>
        /// エラーダイアログを表示する
        /// </summary>
        /// <param name="warning"></param>
        public static void dispError(string warning)
        {
            // Unlike dispWarning, this leaves m_bShowFileOpenErrorMessageS unchanged.
            MessageBox.Show(warning, Resources.Str_Err, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 情報ダイアログを表示する
        /// </summary>
        /// <param name="infomation"></param>
        public static void dispInfoOK(string infomation)
        {
            // Uses a fixed caption instead of a resource string, so the title does not follow the
            // UI language.
            MessageBox.Show(infomation, "FRENIC Loader", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 情報ダイアログを表示する。戻り値OK、CANCEL
        /// </summary>
        /// <param name="infomation"></param>
        public static DialogResult dispInfoOKCancel(string infomation)
        {
            // Returns OK or Cancel. Closing the box with the window's close button also counts as
            // Cancel, because the box shows a Cancel button.
            return System.Windows.Forms.MessageBox.Show(infomation, "FRENIC Loader", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 情報ダイアログを表示する。戻り値Yes、No、Cancel
        /// </summary>
        /// <param name="infomation"></param>
        public static DialogResult dispInfoYesNoCancel(string infomation)
        {
            // Returns Yes, No or Cancel; the caller must handle all three.
            return System.Windows.Forms.MessageBox.Show(infomation, "FRENIC Loader", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 情報ダイアログを表示する。戻り値Yes、No
        /// </summary>
        /// <param name="infomation"></param>
        public static DialogResult dispInfoYesNo(string infomation)
        {
            // Returns only Yes or No.
            return System.Windows.Forms.MessageBox.Show(infomation, "FRENIC Loader", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
        }

        /// <summary>
        /// バイト配列を文字列に変換する
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ToUnicode(byte[] str)
        {
            // Decodes with code page 932 whatever the OS language, so the bytes must be in that
            // encoding.
            string stTmp = Encoding.GetEncoding(932).GetString(str);
            // Cuts at the first zero byte, as with a fixed-size C buffer. If the array holds no
            // zero, IndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
            return stTmp.Substring(0,stTmp.IndexOf(((char)0x00)));

        }

        /// <summary>
        /// バイト配列を文字列に変換する(ANSI)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string AnsiToUnicode(byte[] str)
        {
            // Same zero-terminated cut as ToUnicode, but decodes with Encoding.Default, so the
            // result depends on the platform's default encoding.
            string stTmp = Encoding.Default.GetString(str);
            return stTmp.Substring(0,stTmp.IndexOf(((char)0x00)));

        }

        /// <summary>
        /// 数値Hex文字列を返す
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToHex(double value)
        {
            int numValue = 0;
            // The value is first formatted with "0", which rounds to a whole number (10.4 gives
            // "10"). TryParse fails for results outside the int range, and the else branch throws
            // ArgumentException.
            if (int.TryParse(value.ToString("0"), out numValue))
            {
                if(numValue < 0)
                {
                    // A negative value is reduced to its low 16 bits, so -1 becomes 65535 and
                    // gives "0xFFFF". Positive values are not masked, so 70000 gives "0x11170".
                    numValue = (ushort)numValue;
                }
                // Convert.ToString with base 16 gives lowercase digits, hence ToUpper; 10 gives
                // "0xA".
                string buf = Convert.ToString(numValue, 16).ToUpper();
                return ("0x" + buf);
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// ダイヤログ用 CSVファイル用のDelimiterを取得する
        /// </summary>
        /// <returns>Delimiter</returns>
        public static Encoding GetCsvFileEncoding()
        {
            // Despite the summary, this returns an Encoding. The encoding name or code page comes
            // from the Common_Encoding_CsvFile resource, so it can differ per UI language.
            return Encoding.GetEncoding(Resources.Common_Encoding_CsvFile);
        }

        /// <summary>
        /// 機種ＩＮＩ表示文言ファイル名を取得する
        /// </summary>
        /// <param name="nKisyuCode">機種コード</param>
        /// <returns>文言ファイルフルパス（言語）</returns>
        public static string GetKisyuIniPath(int nKisyuCode)
        {
            string strKisyuIni = "";

            StringBuilder sbTmp = new StringBuilder();  

            // XLoader.ini is opened in the startup folder on every call; nothing is cached.
            cIni aIniFile = new cIni(Path.Combine(System.Windows.Forms.Application.StartupPath, APP_INI));

            // Reads a key whose name is the Language value stored in MainSetting, from the
            // Language section. An empty result later falls back to "ja-JP".
            string cultureInfo = aIniFile.GetIniString(INI_SECTION_LANGUAGE, MainSetting.Default.Language);

            try
            {
                // For model code 3 this reads KisyuInf3_FileName from KISYUINF, for example
                // "Model.ini". The part before the first dot is kept, giving "Model".
                strKisyuIni = aIniFile.GetIniString(INI_KISYU_SECTION, string.Format(INI_KISYU_FILENAME_KEY, nKisyuCode));
                strKisyuIni = strKisyuIni.Split('.')[0];

                // An empty result (no entry, or a value starting with a dot) returns an empty
                // path. Callers that pass this to CIniReadCustom then read from no file.
                if (strKisyuIni == "")
                {
                    return "";
                }

                // Builds "<name>_<culture>.ini", for example "Model_en-US.ini" or
                // "Model_ja-JP.ini".
                sbTmp.Remove(0, sbTmp.Length);
                sbTmp.Append(strKisyuIni);
             
                //--- 文言言語対応を行うようにする
                sbTmp.Append("_");  
                if (cultureInfo != "")
                {
                    sbTmp.Append(cultureInfo); 
                }
                else
                {
                    sbTmp.Append(CULTURE_JAPAN); 
                }
                sbTmp.Append(".ini");
                strKisyuIni = sbTmp.ToString();
                
                // The InverterDir<code> entry names the model's folder. The final path is
                // temp\MODELS\<dir>\<name>_<culture>.ini, for example
                // %TEMP%\MODELS\Inv3\Model_ja-JP.ini.
                string invDir = aIniFile.GetIniString(INI_INVERTERTYPE_SECTION, string.Format(INI_INVERTER_DIR_KEY, nKisyuCode));
                sbTmp.Remove(0, sbTmp.Length);
                sbTmp.Append(getTmpDirPath());
                sbTmp.Append(Path.DirectorySeparatorChar);
                sbTmp.Append(invDir);
                sbTmp.Append(Path.DirectorySeparatorChar);
                sbTmp.Append(strKisyuIni);  
            }
            catch
            {
                // Any exception while reading or building the path clears the builder, so an empty
                // string is returned instead of a partial path.
                sbTmp.Remove(0, sbTmp.Length);
            }

            return sbTmp.ToString();
        }

        /// <summary>
        /// 圧縮ファイル作成
        /// </summary>
        public static bool CompressionFile(string strTempFile, string strCompressFile)
        {
            // Reads strTempFile and writes a gzip copy to strCompressFile. Returns false if
            // opening, reading or compressing throws. By the variable names, Fileinput is the
            // compressed output and Fileoutput is the source being read.
            bool ret = true;

            FileStream Fileinput = null;
            GZipStream gzipStream = null;
            FileStream Fileoutput = null;
            try
            {
                //圧縮ファイル書込Stream生成
                Fileinput = new FileStream(strCompressFile, FileMode.Create);
                //GZipStream生成
                gzipStream = new GZipStream(Fileinput, CompressionMode.Compress);
                //一時ファイル読込Stream生成
                Fileoutput = new FileStream(strTempFile, FileMode.Open, FileAccess.Read);
                byte[] bytBuf = null;
                while (true)
                {
                    // Copies in 1024-byte blocks. A fresh buffer each pass does not change the
                    // result, because only nWrite bytes are written.
                    bytBuf = new byte[1024];
                    int nWrite = Fileoutput.Read(bytBuf, 0, bytBuf.Length);
                    if (nWrite == 0)
                    {
                        //最後まで読込んだら終了
                        break;
                    }
                    gzipStream.Write(bytBuf, 0, nWrite);
                }
            }
            catch
            {
                ret = false;
            }
            finally
            {
                try
                {
                    // The GZipStream is closed before the FileStream under it so the gzip trailer
                    // is flushed into the file.
                    if (gzipStream != null)
                        gzipStream.Close();
                    if (Fileinput != null)
                        Fileinput.Close();
                    if (Fileoutput != null)
                        Fileoutput.Close();

                    // The source file is deleted in the finally block, so it is removed even when
                    // compression failed and returned false. Errors during cleanup are swallowed.
                    File.Delete(strTempFile);

                }
                catch
                {
                }
            }
            return ret;
        }

        /// <summary>
        /// 圧縮ファイル展開
        /// </summary>
        public static bool DecompressionFile(string strCompressFile, string strTempFile)
        {
            // Inverse of CompressionFile: inflates strCompressFile into strTempFile, overwriting
            // it. The compressed source is kept. Any failure returns false and may leave a partial
            // output file.
            bool ret = true;

            FileStream Fileinput = null;
            GZipStream gzipStream = null;
            FileStream Fileoutput = null;
            try
            {
                //圧縮ファイル読込Stream生成
                Fileinput = new FileStream(strCompressFile, FileMode.Open, FileAccess.Read);
                //GZipStream生成
                gzipStream = new GZipStream(Fileinput, CompressionMode.Decompress);
                //一時ファイル書込Stream生成
                Fileoutput = new FileStream(strTempFile, FileMode.Create);
                byte[] bytBuf = null;
                while (true)
                {
                    bytBuf = new byte[1024];
                    // Reads from the gzip stream, so nRead counts decompressed bytes. A return of
                    // 0 marks the end of the compressed data.
                    int nRead = gzipStream.Read(bytBuf, 0, bytBuf.Length);
                    if (nRead == 0)
                    {
                        //最後まで読込んだら終了
                        break;
                    }
                    Fileoutput.Write(bytBuf, 0, nRead);
                }
            }
            catch
            {
                ret = false;
            }
            finally
            {
                try
                {
                    // Closed in the same order as in CompressionFile. Close errors are ignored, so
                    // the return value reflects only the copy loop.
                    if (gzipStream != null)
                        gzipStream.Close();
                    if (Fileinput != null)
                        Fileinput.Close();
                    if (Fileoutput != null)
                        Fileoutput.Close();
                }
                catch
                {
                }
            }
            return ret;
        }

        /// <summary>
        /// インバータID-IFモード数から、モデルPWロックの値を取得する
        /// </summary>
        /// <param name="nCustomizable">実装３（１：コード指定）</param>
        /// <param name="nKUpper">上品機種コード</param>
        /// <param name="nKLower">下品機種コード</param>
        /// <param name="nKisyuCode">機種コード</param>
        public static bool getPWINVProtect( int nCustomizable, 
                                            out int  nKUpper, 
                                            out int  nKLower, 
                                            int      nKisyuCode,
                                            short    sKyoku )
        {
            CIniReadCustom iniReader = iniReader = new CIniReadCustom(GetKisyuIniPath(nKisyuCode));

            nKUpper = 0;
            nKLower = 0;

            ushort    uKisyuCode = 0;

            bool           bResult;
            string  sFuncNum;

            // 実装３特殊コード指定
            if(nCustomizable == 1)
            {   // コード指定
                // The function-code name comes from the model INI chosen by nKisyuCode, in the
                // PasswordProtect section.
                sFuncNum = iniReader.GetIniString("PasswordProtect", KISYUINI_KEY_FNCK222);
            }
            else
            {   // 下品指定（通常機種
                sFuncNum = iniReader.GetIniString("PasswordProtect", KISYUINI_KEY_FNCK221);
            }

            try
            {
                uKisyuCode = 0;

                // A missing or empty key means the model defines no protect code, so false is
                // returned without reading the inverter.
                if (!string.IsNullOrEmpty(sFuncNum))
                {
                    // Reads the named function code from station sKyoku. Only the return value is
                    // used; uKisyuCode is not read afterwards.
                    ushort    unTemp = PrdAdaptor.ReadFuncCode(sKyoku, sFuncNum, ref uKisyuCode);

                    // LDR_KISYUENUM_MAX (255) serves here as a 0xFF byte mask. A value of 0x1234
                    // gives nKUpper 0x12 (18) and nKLower 0x34 (52).
                    nKUpper = (unTemp >> 8) & LDR_KISYUENUM_MAX;
                    nKLower = unTemp & LDR_KISYUENUM_MAX;
               
                    bResult  = true;
                }
                else 
                {
                    bResult  = false;
                }
            }
            catch
            {
                // A communication or parse exception returns false, but any value already written
                // to nKUpper or nKLower stays in place.
                bResult  = false;
            }

            return bResult;
        }
        /// <summary>
        /// インバータID-アプリ番号から、モデルPWロックの値を取得する
        /// </summary>
        /// <param name="nAmp">アプリ番号</param>
        /// <param name="nKisyu">機種番号</param>
        /// <param name="nCustomizable">カスタマイズ</param>
        /// <param name="nKUpper">上品機種コード</param>
        /// <param name="nKLower">下品機種コード</param>
        public static bool getPWINVProtect(int nAmp, int nKisyu, int nCustomizable, out int nKUpper, out int  nKLower)
        {
            // Both outputs are set to 0 first so they hold a defined value when an exception stops
            // the call early.
            nKUpper = 0;
            nKLower = 0;
            bool ret = false;

            try
            {
                // The list index is converted by ToKisyuApply and the target inverter is switched
                // before ReadKyoku runs, so the station number read belongs to nAmp. Changing this
                // order would read the wrong device.
                int nApplyKisyu = ToKisyuApply(nKisyu);
                ChangeTargetInverter(nAmp);
                ret = getPWINVProtect(nCustomizable, out nKUpper, out nKLower, nApplyKisyu, PrdAdaptor.ReadKyoku());
            }
            catch
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// インバータF00からモデルPWロックの値を取得する
        /// </summary>
        /// <param name="nKisyuCode">機種コード</param>
        /// <param name="sKyoku">局番</param>
        /// <param name="bProtect">PWロックしている場合はtrue</param>
        public static bool readF00Protect(int nKisyuCode, short sKyoku, out bool bProtect)
        {
            bool ret = false;
            bProtect = false;

            // Like getPWINVProtect, this picks the function code from the model INI, here the
            // FncF00 key.
            CIniReadCustom iniReader = new CIniReadCustom(GetKisyuIniPath(nKisyuCode));
            string sFuncNum = iniReader.GetIniString("PasswordProtect", KISYUINI_KEY_FNCF00);
            ushort  Data = 0;

            try
            {
                if (sFuncNum != "")
                {
                    // If either bit of mask 0x30 (bits 4 and 5) is set in the value read, Data is
                    // forced to 0x8000. Otherwise Data keeps whatever ReadFuncCode left in it. For
                    // an empty key name Data stays 0.
                    if ( (PrdAdaptor.ReadFuncCode(sKyoku, sFuncNum, ref Data) & 0x30) != 0 )
                    {
                        Data = 0x8000;
                    }
                }
                // ret becomes true whenever no exception occurred, even with an empty key, so true
                // means only that the check ran.
                ret = true;
            }
            catch
            {
            }

            // Runs after the try block, so it also sees Data after a failed read. When
            // CustomizableLogicAdaptor reports a locked code, bProtect and ret are both set to
            // true.
            if ( CustomizableLogicAdaptor.IsPwLockedCode(Data) )
            {
                bProtect = true;
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// リストインデックスを使ってカスタマイズ機種かを返す
        /// </summary>
        /// <param name="inKisyuListIndex">LoaderKisyuIni.iniを参照するインデックス</param>
        /// <returns>カスタマイズ可能機種はTrue</returns>
        public static bool IsCustomSheetKisyuByList(int inKisyuListIndex)
        {
            // Converts a position in the loader's model list into the inner model index before
            // checking the model INI.
            return IsCustomSheetKisyu(API.ToKisyuApply(inKisyuListIndex));
        }

        /// <summary>
        /// カスタマイズ機種かを返す
        /// </summary>
        /// <param name="inInnerIndex">機種ＩＮＩファイル（KisyuInfo１など）を参照するインデックス</param>
        /// <returns>カスタマイズ可能機種はTrue</returns>
        public static bool IsCustomSheetKisyu(ushort inInnerIndex)
        {
            bool outFlag = false;

            CIniReadCustom iniReader = new CIniReadCustom(GetKisyuIniPath(inInnerIndex));

            // A model counts as customizable when its INI has a non-empty CustomizableInitial
            // entry in FunctionDivision. If GetKisyuIniPath returns an empty path, the result
            // depends on how CIniReadCustom handles it.
            if (!String.IsNullOrEmpty(iniReader.GetIniString("FunctionDivision", "CustomizableInitial")))
            {
                outFlag = true;
            }

            return outFlag;
        }

        /// <summary>
        /// ローダーIDで機種名を返す。
        /// </summary>
        /// <param name="nKisyuListIndex">機種一覧インデックス</param>
        /// <returns>機種名</returns>
        public static string GetKisyuNameSimple(int nKisyuListIndex)
        {

            // The model list is fetched again on every call.
            string[] kisyuArray = GetModelList();

            string name = "???";
            // Negative or too-large indexes return "???" instead of throwing.
            if ((0 <= nKisyuListIndex) && (nKisyuListIndex < kisyuArray.Length))
            {
                name = kisyuArray[nKisyuListIndex];
            }

            return name;
        }

        /// <summary>
        /// チャイルドフォームを解除する
        /// </summary>
        /// <param name="frmMdiChild">チャイルドフォーム</param>
        public static void CloseMdiChildForm(System.Windows.Forms.Form frmMdiChild)
        {
            if (frmMdiChild != null)
            {
                // Each step has its own empty catch, so a failure hiding the form does not stop it
                // from being detached from its MDI parent and its parent control.
                try
                {
                    frmMdiChild.Visible = false;
                }
                catch
                {
                }
                try
                {
                    //親フォームとの関係を解除する
                    frmMdiChild.MdiParent = null;
                }
                catch
                {
                }
                //親フォームとの関係を解除する
                try
                {
                    frmMdiChild.Parent = null;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// アプリケーション再起動時に強制終了されたのが原因かを調べる
        /// </summary>
        /// <param name="inMsg"></param>
        public static void WriteTrapMessage(string inMsg)
        {
            StreamWriter strm = null;
            try
            {
                string loggingFileName = Path.Combine(Application.StartupPath, "message.txt");

                // Logging is enabled only by having message.txt already in the startup folder. The
                // file is never created here, so without it nothing is written.
                if (!File.Exists(loggingFileName))
                {
                    return;
                }

                // Appends in code page 932. A timestamp line prefixed with "::" comes before each
                // message, and all write errors are swallowed.
                strm = new System.IO.StreamWriter(loggingFileName, true, Encoding.GetEncoding(932));

                string sTimeMark = String.Empty;
                sTimeMark = "::" + DateTime.Now.ToString();
                strm.WriteLine(sTimeMark);
                strm.WriteLine(inMsg);
            }
            catch
            {
            }
            finally
            {
                if (strm != null)
                {
                    strm.Close();
                }
            }
        }


        /// <summary>
        /// ファイルパスの文字列長をチェックするハンドラ
        /// </summary>
        /// <param name="sender">FileDialogのインスタンス</param>
        /// <param name="e">CancelEventArgs－キャンセルフラグがこのインスタンスに入っている</param>
        /// <remarks>ダイアログ(FileDialog)クラスのFileOkeイベントにハンドラとして登録して使う。</remarks>

        public static void IsSaveFilePathFileOkHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Acts only if another FileOk handler has not already cancelled. It is wired to
            // FileDialog.FileOk and blocks the dialog from closing by setting e.Cancel.
            if (!e.Cancel)
            {
                FileDialog fileDialog = sender as FileDialog;

                if (fileDialog != null)
                {
                    //  fileDialog.FileNames は絶対にフルパス
                    Encoding sjis = Encoding.GetEncoding("Shift_JIS");

                    bool bCheckResult = true;

                    try
                    {
                        foreach (string strFile in fileDialog.FileNames)
                        {
                            // ファイルパスのバイト数を求める
                            if( sjis.GetByteCount(strFile) >= 252)
                            {
                                bCheckResult = false;
                            }
                        }

                        // All selected files are checked first, and then one warning is shown even
                        // if several are too long.
                        if (!bCheckResult)
                        {
                            //エラー表示
                            Common.dispWarning(Resources.WarnMsg_FilePathTooLong);
                            e.Cancel = true;
                        }
                    }
                    catch (System.IO.PathTooLongException)
                    {
                        //エラー表示
                        Common.dispWarning(Resources.WarnMsg_FilePathTooLong);
                        // The same warning is shown if the runtime itself reports the path as too
                        // long. Any other exception cancels silently.
                        e.Cancel = true;
                    }
                    catch
                    {
                        // 何かエラー
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// インデックス値に対応する機種名を添付文字つきで返す
        /// </summary>
        /// <param name="inKisyuEnumIndex">yからの機種インデックス</param>
        /// <param name="bAddRegionInfo">yえの機種登録地域情報を付加するならtrue</param>
        /// <returns>インデックスに対応する機種名</returns>
        public static string GetRegistKisyuName(ushort inKisyuEnumIndex, bool bAddRegionInfo = true)
        {
            string retName = "unknown";

            // m_Ini is built on first use and then reused, so changes to the model list after that
            // are not seen by this method.
            if (m_Ini == null)
            {
                m_Ini = new LoaderKisyuIni();
            }

            // An index at or beyond the model count returns "unknown".
            if (m_Ini.KisyuList.Count > inKisyuEnumIndex)
            {
                retName = m_Ini.KisyuList[inKisyuEnumIndex].KisyuName;

                if (bAddRegionInfo)
                {
                    string strRegionInfo = "";
                    // RegionEnableList position i maps to region inner index i+1. With
                    // [true,false,true] and regions named "Japan" and "Asia" at indexes 1 and 3,
                    // the result is "Name  ( [J] or [A] )", because GetRegionName returns only the
                    // first character.
                    for (int loopCount = 0; loopCount < m_Ini.KisyuList[inKisyuEnumIndex].RegionEnableList.Count; loopCount++)
                    {
                        if (m_Ini.KisyuList[inKisyuEnumIndex].RegionEnableList[loopCount])
                        {
                            //２地域以上ある場合は区切り文字を付ける
                            if (!String.IsNullOrEmpty(strRegionInfo))
                            {
                                strRegionInfo = strRegionInfo + " or ";
                            }
                            strRegionInfo = strRegionInfo + "[" + GetRegionName(m_Ini, loopCount + 1) + "]";
                        }
                    }
                    if (!String.IsNullOrEmpty(strRegionInfo))
                    {
                        // Without any enabled region, the bare model name is returned.
                        retName = retName + "  ( " + strRegionInfo + " )";
                    }
                }
            }

            return retName;
        }

        /// <summary>
        /// 地域の名前を返す
        /// </summary>
        /// <param name="inRegionIndex"></param>
        /// <param name="aInfo"></param>
        /// <returns></returns>
        public static string GetRegionName(LoaderKisyuIni aInfo, int inRegionIndex)
        {
            string returnName = "";

            // A null aInfo uses the shared m_Ini, creating it if needed.
            if(aInfo == null)
            {
                if (m_Ini == null)
                {
                    m_Ini = new LoaderKisyuIni();
                }
                aInfo = m_Ini;
            }

            for(int i = 0;i < aInfo.RegionList.Count;i++)
            {
                //今言語の？だけ返す。
                if(aInfo.RegionList[i].RegionInnerIndex == inRegionIndex)
                {
                    // Returns only the first character of the matching region name. An unknown
                    // inRegionIndex returns an empty string, and an empty name would throw here.
                    returnName = aInfo.RegionList[i].RegionName[0].ToString();

                    break;
                }
            }

            return returnName;
        }

        public static bool CheckProcess( string inProcessName , Process aRefPoocess = null )
        {
            // Returns true when at least one running process has this name, without its extension.
            // Matching is by name only.
            System.Diagnostics.Process[] targetProcess = System.Diagnostics.Process.GetProcessesByName(inProcessName);
            if (targetProcess.Length >= 1)
            {
                if(aRefPoocess != null )
                {
                    aRefPoocess = targetProcess[0];
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 機種名行の可能性があるかを返す。簡易的に。
        /// </summary>
        /// <param name="inListString">ex:"124　65440　FRN-VG3S"</param>
        /// <returns>可能性があるならtrue</returns>
        public static bool IsEnableCapaListItem(string inListString)
        {
            // Treats a line as a possible model-name line if its first non-blank character is a
            // digit, so "124 65440 FRN" passes and " name 12" does not. A null argument throws.
            string targetString = inListString.Trim();
            if (targetString.Length == 0)
            {
                return false;
            }
            else
            {
                if (Char.IsDigit(targetString, 0))
                {
                    return true;
                }
            }
            return false;
        }



        public static string[] GetIncludeRegionDir(string inFilter)
        {
            List<string> dirArray = new List<string>();
            List<string> regionDirList = new List<string>();

            // Each registered model folder under temp\MODELS is searched through
            // DirectoryFileSearch, which looks one subfolder deep.
            string dirBase = getTmpDirPath();
            LoaderKisyuIni aInfo = new LoaderKisyuIni();
            foreach (LoaderKisyu aKisyuInfo in aInfo.KisyuList)
            {
                DirectoryFileSearch(Path.Combine(dirBase, aKisyuInfo.KisyuDir), inFilter, dirArray);
            }

            // loopCount becomes the number of path segments in the base plus 3: base, model
            // folder, subfolder and file name. Results with any other depth are ignored.
            int loopCount = dirBase.Split(Path.DirectorySeparatorChar).Length + 2;

            loopCount++;

            foreach (string resultString in dirArray)
            {
                string[] spString = resultString.Split(Path.DirectorySeparatorChar);
                // For base "C:\T\MODELS" (3 segments) loopCount is 6. "C:\T\MODELS\Inv\J\a.ini"
                // has 6 segments, and index 4, "J", is added. Names already in the list are not
                // added again.
                if ((loopCount == spString.Length) &&
                    (!regionDirList.Contains(spString[loopCount - 2])))
                {
                    regionDirList.Add(spString[loopCount - 2]);
                }
            }

            return regionDirList.ToArray();
        }



        /// <summary>
        /// 指定ディレクトリの直下に存在するファイルを検索(DirectoryInfo.GetFilesはカレントディレクトリだけだから使えない。)
        /// </summary>
        /// <param name="inDirPath">対象フォルダPath</param>
        /// <param name="inFileName">対象ファイル名（検索用String可）</param>
        /// <param name="outList">対象ファイル一覧</param>
        public static void DirectoryFileSearch(string inDirPath, string inFileName, List<string> outList)
        {
            // A null list or a missing folder returns without adding anything and without
            // throwing.
            if (outList == null)
            {
                return;
            }

            if (!Directory.Exists(inDirPath))
            {
                return;
            }

            // Only subfolders whose names match the wildcard "?" are searched, and only files
            // directly inside them are added. Files in inDirPath itself are not.
            foreach (string foundString in Directory.GetDirectories(inDirPath, "?"))
            {
                foreach (string foundFileName in Directory.GetFiles(foundString, inFileName))
                {
                    outList.Add(foundFileName);
                }
            }
        }

        /// <summary>
        /// マルチバイト文字の半角化が便利なようで不便なことに気付けっていう話。
        /// マルチキャストにするように変更した。
        /// </summary>
        /// <param name="inTarget"></param>
        /// <param name="bMultiCheck">半角文字が入力不可ならtrue</param>
        /// <returns></returns>
        public static bool IsAllowMultiByteText(string inTarget, bool bMultiCheck = false)
        {
            string strConvStr;
            //CP932からユニコードへ変換する際に
            //全角英数は半角アルファベットに、全角カタカナは半角カタカナに変換される
            Encoding enConvEnco = Encoding.GetEncoding(932);

            // Encoding.Default is the platform default encoding. Characters it cannot represent
            // become replacement bytes, so the later round-trip comparison fails for them.
            Encoding encAnsi = Encoding.Default;
            byte[] bytAnsi = encAnsi.GetBytes(inTarget);
            // Only on a non-Japanese UI (set by CheckOSCulture) with bMultiCheck true, the text
            // passes only if it encodes to exactly one byte per character. For example "ABC"
            // passes and a kana string fails.
            if (m_bMultiByteCheck)
            {
                //全角文字は非許可
                if (bMultiCheck) 
                {
                    //文字数分
                    return bytAnsi.Length == inTarget.Length;
                }
            }

            //一度CP932にエンコードしてから戻す
            byte[] bytAnsiToConv = Encoding.Convert(encAnsi, enConvEnco, bytAnsi); 
            char[] chrUni = new char[enConvEnco.GetCharCount(bytAnsiToConv, 0, bytAnsiToConv.Length)]; 
            enConvEnco.GetChars(bytAnsiToConv, 0, bytAnsiToConv.Length, chrUni, 0); 
            strConvStr = new string(chrUni);

            //串が違うならFalse
            return String.Compare(inTarget, strConvStr) == 0;
        }

        /// <summary>
        /// OSのCulture情報を渡し、フラグを制御
        /// </summary>
        public static void CheckOSCulture()
        {
            //日本語以外のWin環境なら文字のFullHalf止める
            //※略語やJISではなくISOで規定されている文字なので、
            //  OSが英語＝日本語が使用不可能という雌であり。
            m_bMultiByteCheck = (String.Compare(System.Globalization.CultureInfo.CurrentUICulture.Name, CULTURE_JAPAN) != 0);
        }

        /// <summary>
        /// 日本語OS環境かを返す
        /// </summary>
        /// <returns></returns>
        public static bool IsJpnOSCulture()
        {
            // Reads the flag set by CheckOSCulture. Before ProgInit runs, the field default is
            // false, so this reports a Japanese environment.
            return !m_bMultiByteCheck;
        }

        /// <summary>
        /// レジストリ参照系の初期化処理
        /// </summary>
        public static void ProgInit()
        {
            // Refreshes the culture flag and reads both registry switches under HKLM. It should
            // run once at startup before the getters for these flags are used.
            CheckOSCulture();
            CheckDecryptCancel();
            ReadCheckGlobalFlag();
        }

        /// <summary>
        /// 復号化の設定値取得
        /// </summary>
        private static void CheckDecryptCancel()
        {
            // Reset first so that a missing key or value, which throws inside the try, leaves
            // decryption switched on.
            m_bSystemDecryptCancel = false;
            try
            {
                // The Nodecrypt value is read as text and converted to UInt64. Only exactly 1 sets
                // the cancel flag; any other number, or a non-numeric value that throws, leaves it
                // false.
                if (Convert.ToUInt64(Registry.LocalMachine.OpenSubKey(ExtraParamReg).GetValue(Param_Decrypt).ToString()) == 0x00000001)
                {
                    m_bSystemDecryptCancel = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 復号化の設定値返却
        /// </summary>
        public static bool IsSysDecryptCancel()
        {
            // Value cached by CheckDecryptCancel; the registry is not read again here.
            return m_bSystemDecryptCancel;
        }

        /// <summary>
        /// 印刷ダイアログに印刷アイコンをセットする(.Net4対応)
        /// </summary>
        /// <param name="inTargetDlg">印刷プレビューのダイヤログ</param>
        public static void SetPrintIcon(PrintPreviewDialog inTargetDlg)
        {
            ToolStrip aIconStrip = null;
            ImageList aIconPicture = new ImageList();

            foreach(object aTmp in inTargetDlg.Controls)
            {
                if( aTmp is ToolStrip )
                {
                    aIconStrip = (ToolStrip)aTmp;
                    return;
                }
            }
        }

        /// <summary>
        /// 送信値の符号ありフォーマットかを判定
        /// </summary>
        /// <param name="inCommFormat">変換フラグ</param>
        /// <returns>符号ありならTrue</returns>
        public static bool IsSignedType(int inCommFormat)
        {
            bool bSign = false;

            // Formats 2 to 8 and 75 are treated as signed 16-bit values, and every other code as
            // unsigned.
            switch (inCommFormat)
            {
                case 2: //Enum Sign
                case 3: //Frequency	
                case 4: //Proportion	
                case 5: //Absolute	
                case 6: //Torque	
                case 7: //Fgain	
                case 8: //工学量	
                case 75://周波数符号付き
                    bSign = true;
                    break;
                default:
                    break;
            }
            return bSign;
        }

        /// <summary>
        /// int16情報を16進数文字列に変換します。(H指定)
        /// </summary>
        /// <param name="inValue">int16で処理する整数</param>
        /// <returns>16進数文字列表記</returns>
        public static string GetHexStringSign(int inValue)
        {
            // Keeps the low 16 bits and reads them as signed. 0x7F gives "0x7F", and 0xFFFF (-1)
            // gives "0xFFFF". X4 pads negative values to four digits.
            short aValue = (short)(inValue & 0xFFFF);

            if (aValue >= 0)
            {
                return "0x" + aValue.ToString("X");
            }
            else
            {
                return "0x" + aValue.ToString("X4");
            }
        }
        /// <summary>
        /// uint16情報を16進数文字列に変換します。(H指定)
        /// </summary>
        /// <param name="inValue">uint16で処理する整数</param>
        /// <returns>16進数文字列表記</returns>
        public static string GetHexString(int inValue)
        {
            // Keeps only the low 16 bits, so 0x12345 gives "0x2345" and -1 gives "0xFFFF". There
            // is no zero padding, so 10 gives "0xA".
            ushort aValue = (ushort)(inValue & 0xFFFF);
            return "0x" + aValue.ToString("X");
        }

        /// <summary>
        /// 送信値の符号無しフォーマットで値を表示するように値を変更して返す
        /// </summary>
        /// <param name="inValue">符号なしに変換する整数</param>
        /// <param name="inCommFormat">機能コード属性フォーマット</param>
        /// <returns>符号なし6554前後の整数</returns>
        public static int GetFormatValue(int inValue, ushort inCommFormat)
        {
            // Looks up the signedness of the format code with IsSignedType, then applies the bool
            // overload.
            return GetFormatValue(inValue, IsSignedType(inCommFormat));
        }

        /// <summary>
        /// 符号付を処理しているかを引数に抽象化
        /// </summary>
        /// <param name="inValue">符号なしに変換する整数</param>
        /// <param name="inSign">int16ならtrue</param>
        /// <returns>符号なし6554前後の整数</returns>
        public static int GetFormatValue(int inValue, bool inSign)
        {
            int returnValue;

            if (inSign)
            {
                // Sign-extends the low 16 bits: 0xFFFF gives -1 and 0x18000 gives -32768. The
                // unsigned branch turns -1 into 65535. Results always lie in -32768..32767 or
                // 0..65535.
                returnValue = (short)(inValue & 0xFFFF);
            }
            else
            {
                returnValue = (ushort)(inValue & 0xFFFF);
            }

            return returnValue;
        }

        /// <summary>
        /// Hex表現文字列を符号付き(int16)、符号無（uint16）の値に変換する
        /// </summary>
        /// <param name="inText">"0xFFFF","0XFFFF","FFFF"</param>
        /// <param name="inSignType">引数の符号付きflagfalseならint16</param>
        /// <returns>変換後の整数(int16 or uint16でmaxを越えない)</returns>
        public static int HexToIntValue(string inText, bool inSignType)
        {
            int outValue = 0;

            // Null or all-whitespace input returns 0.
            if (inText != null && !(String.IsNullOrWhiteSpace(inText)))
            {
                //空白を取り除く
                string tmpHexString = inText.Trim().ToUpper();

                //"0xFFFF"の場合
                if (tmpHexString.StartsWith("0X", StringComparison.OrdinalIgnoreCase))
                {
                    tmpHexString = tmpHexString.Substring(2);
                }

                //アルファベットの大文字、数値以外が弾こうとしたら。
                string retHexValue = "";
                // Collects hex digits only up to the first other character, so "0x1G2" reads as
                // "1" and "12 34" as "12".
                foreach (char curChar in tmpHexString)
                {
                    if (    ('A' <= curChar && curChar <= 'F') ||
                            ('0' <= curChar && curChar <= '9'))
                    {
                        retHexValue += curChar;
                    }
                    else
                    {
                        break;
                    }
                }

                try
                {
                    // The digits are parsed as Int64 and masked to 32 bits, then to 16 bits by
                    // GetFormatValue. inSignType true gives the signed result, so "FFFF" gives -1
                    // when true and 65535 when false. "123456789" gives 0x6789.
                    outValue = Common.GetFormatValue((int)(Convert.ToInt64(retHexValue, 16) & 0xFFFFFFFF), inSignType);
                }
                catch
                {
                }
            }

            return outValue;
        }

        /// <summary>
        /// アプリケーションで例外が起きた際に、
        /// 再起動時にメッセージを出すためのスレッドに
        /// ログを書くデリゲータを設定
        /// </summary>
        public static void PrintErrTrap_Add()
        {
            // 例外ハンドル登録
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadExceptionPrint);
            // Catches exceptions on the UI thread and unhandled exceptions from any thread of the
            // AppDomain. Both handlers log through WriteTrapMessage.
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(Application_UnhandledExceptionPrint);
        }

        /// <summary>
        /// アプリケーションで例外が起きた際に、
        /// 再起動時にメッセージを出すためのスレッドを
        /// 排除・ログを書くデリゲータを解除(停止一個の重複を防ぐ)
        /// </summary>
        public static void PrintErrTrap_Del()
        {
            // 例外ハンドル解放
            Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadExceptionPrint);
            // Removing with a new delegate instance works because delegates compare equal when
            // target and method match. Calling this without a prior Add does nothing.
            Thread.GetDomain().UnhandledException -= new UnhandledExceptionEventHandler(Application_UnhandledExceptionPrint);
        }

        /// <summary>
        /// アプリケーション全体で発生する予期せぬ例外のキャプチャ（サブスレッド）
        /// 不具合フォローのために情報をキャプチャ
        /// </summary>
        /// <param name="sender"> send source </param>
        /// <param name="e">予期せぬ例外</param>
        public static void Application_UnhandledExceptionPrint(
              object sender, UnhandledExceptionEventArgs e)
        {
            Exception objException = e.ExceptionObject as Exception;
            if (objException != null)
            {
                // Only exceptions derived from Exception are logged, and only their Message, with
                // no stack trace.
                WriteTrapMessage("UNHANDLE:" + objException.Message);
            }
            // Each handler unregisters both handlers after the first exception, so later
            // exceptions are not logged unless PrintErrTrap_Add is called again.
            PrintErrTrap_Del();
        }

        /// <summary>
        /// アプリケーション全体で発生する予期せぬ例外のキャプチャ（メインスレッド）
        /// 不具合フォローのために情報をキャプチャ
        /// </summary>
        /// <param name="sender">P ソースオブジェクト</param>
        /// <param name="e">予期せぬ例外</param>
        public static void Application_ThreadExceptionPrint(
              object sender, ThreadExceptionEventArgs e)
        {
            if ((e != null) && (e.Exception != null))
            {
                // Logs the UI-thread exception with a different prefix so the two sources can be
                // told apart in message.txt.
                WriteTrapMessage("APPTHREAD:" + e.Exception.Message);
            }
            PrintErrTrap_Del();
        }

        /// <summary>
        /// 機種登録している一時フォルダの機種フォルダのPath
        /// Loader案内だと機種追加した後一時フォルダに機種登録するので、
        /// ここを参照するのが早いかも。一時フォルダに置かれているファイルは対象。
        /// </summary>
        /// <returns></returns>
        public static string getTmpDirPath()
        {
            // Path.GetTempPath ends with a separator, so plain concatenation gives
            // "<temp>\MODELS". GetKisyuIniPath, GetIncludeRegionDir and getModelsIniPath all build
            // on this root.
            return(Path.GetTempPath() + "MODELS");
        }

        /// <summary>
        /// 一時フォルダに置かれているmodels.iniファイルのパス
        /// </summary>
        /// <returns></returns>
        public static string getModelsIniPath()
        {
            // models.ini lives directly in the temp MODELS root.
            return (Path.Combine(getTmpDirPath(), "models.ini"));
        }

        /// <summary>
        /// 引数の機種名をキーに参照できるファイルを開いてテキストカウンタの小さいのを
        /// 拝見したら、kisyuNameに対応する機種のテキストカウンタの大きさを返戻する。
        /// 機能コードが増えたからだめだぁ。減っている機種もあるけど(現状？)。
        /// 
        /// 機能コードの数から計算するのもどん臭いのでやめる
        /// </summary>
        /// <param name="kisyuName"></param>
        /// <returns></returns>
        public static long getKisyuLength(string kisyuName)
        {
            long nRet = 0;

            // 機種ファイル(これはフルダイアル)
            cIni aModelIniFile = new cIni(getModelsIniPath());

            // The Func_Num section of models.ini is keyed by model name. A missing or non-numeric
            // value counts as 0, so the result is 0.
            if (!long.TryParse(aModelIniFile.GetIniString("Func_Num", kisyuName), out nRet))
            {
                nRet = 0;
            }

            cIni aIniFile = new cIni(Path.Combine(System.Windows.Forms.Application.StartupPath, APP_INI));
            int nRate = aIniFile.GetIniInt("FuncCoefficient", "num_coefficient", 0);
            // The count is scaled up by the percentage num_coefficient (default 0) using integer
            // division. 1000 with 20 gives 1200, and 333 with 10 gives 36630/100, which is 366.
            nRet = nRet * (nRate + 100) / 100;

            return nRet;
        }


        /// <summary>
        /// 機能コードメッセージれべ貯蔵用定義ファイル名から、そいつの宝石を喪う。
        /// 判定問題はファイル名の数字チックで判定する。いい手思い浮かばないしこれで
        /// 行こう。
        /// </summary>
        /// <param name="inDefinitionFilePath">機能コード初期値定義ファイル名</param>
        /// <returns>宝石ファイル名</returns>
        public static string GetViewStrDefFileName(string inDefinitionFilePath)
        {
            string defFile = inDefinitionFilePath;
            // Null, empty or whitespace input returns an empty string.
            if (string.IsNullOrWhiteSpace(inDefinitionFilePath))
            {
                defFile = "";
                return defFile;
            }
            try
            {
                int digitLength = 0;
                int removelength = 0;

                defFile = System.IO.Path.GetFileNameWithoutExtension(inDefinitionFilePath);

                // Scans the file name without extension for the first run of at least four digits
                // and remembers where it starts. Any non-digit resets the run.
                for (int idx = 0; idx < defFile.Length; idx++)
                {
                    if (('0' <= defFile[idx]) && (defFile[idx] <= '9'))
                    {
                        if (digitLength == 0)
                        {
                            digitLength = 1;
                            removelength = idx;
                        }
                        else
                        {
                            digitLength++;
                            if (digitLength >= 4)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        digitLength = 0;
                        removelength = 0;
                    }
                }
                if (digitLength >= 4)
                {
                    // "ab12c3456" resets at 'c', starts again at index 5 and breaks once the count
                    // reaches 4, so the result is "3456". Without a four-digit run, the name
                    // without extension is returned as is.
                    defFile = defFile.Substring(removelength);
                }
            }
            catch { }

            return defFile;
        }

        /// <summary>
        /// OSのCultureが英語かを返す。通常はLanguageSettingWin.IsCultureCQで
        /// 良いと思いますだけれども、英語にすることしか出来ない場合は場合
        /// によるとかんじ。たぶん６６で使ってる記述もアヤシイダル。
        /// </summary>
        /// <returns>true:Culture英語</returns>
        public static bool IsCultureEN()
        {
            // Compares only the language part before the first '-', ignoring case, so "en-US" and
            // "en-GB" count as English. An empty culture name does not.
            return String.Compare(GetCulture().Split('-')[0], "en", true) == 0;
        }

        /// <summary>
        ///  OSのCultureが日本語かを返す。
        /// </summary>
        /// <returns>true:Culture日本語</returns>
        public static bool IsCultureJP()
        {
            // Unlike IsCultureEN, this needs the full name "ja-JP" (ignoring case) and is not
            // affected by the flag set in CheckOSCulture.
            return IsCulture(CULTURE_JAPAN);
        }

        /// <summary>
        /// OSのCulture情報を返戻する。UICultureっていうのもあるけど共通ぐちゃぐちゃなので
        /// もう一個あるほうを使う。
        /// </summary>
        /// <returns>OS設定Culture</returns>
        public static string GetCulture()
        {
            string retStr = "";
            try
            {
                // Reads the thread's UI culture, not the formatting culture. On an exception an
                // empty string is returned.
                retStr = Thread.CurrentThread.CurrentUICulture.Name;
            }
            catch { }

            return retStr;
        }

        /// <summary>
        /// OSのCultureがCultureInfoかを返す。
        /// </summary>
        /// <param name="inCultureName">true:CultureInfoと一致する</param>
        /// <returns></returns>
        public static bool IsCulture(string inCultureName)
        {
            try
            {
                // Compares the full culture name, ignoring case; any exception gives false.
                if (String.Compare(Thread.CurrentThread.CurrentUICulture.Name, inCultureName, true) == 0)
                {
                    return true;
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// ローダー４のファイルを管理するフォルダを返戻する。
        /// </summary>
        /// <param name="inAddPath">ローダー４のファイルを管理するフォルダへの追加したいパス</param>
        /// <returns>ローダー一角ファイル管理フォルダ（フルパス指定き）</returns>
        public static string GetUserAppDir(string inAddPath = "")
        {
            //System.Windows.Forms.Application.UserAppDataPath(下層構成情報、個人的にNetは嫌い)
            string strUserAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // パスの付与
            strUserAppData = System.IO.Path.Combine(strUserAppData, MyDocAppDirName);
            // なければ作る
            if (!System.IO.Directory.Exists(strUserAppData))
            {
                System.IO.Directory.CreateDirectory(strUserAppData);
            }

            // inAddPath is appended but not created; with the default empty string, Path.Combine
            // returns the base folder unchanged.
            strUserAppData = System.IO.Path.Combine(strUserAppData, inAddPath);

            return strUserAppData;
        }

        /// <summary>
        /// ローダー用作業フォルダを返す。
        /// </summary>
        /// <param name="inAddPath"></param>
        /// <returns></returns>
        public static string GetUserDefaultDocument(string inAddPath = "")
        {
            string resultPath; //System.Windows.Forms.Application.UserAppDataPath(下層構成情報、個人的にNetは嫌い)
            
            // With no sub-path the UserData folder itself is returned; otherwise inAddPath is
            // appended below it.
            if ((inAddPath == null) || String.IsNullOrWhiteSpace(inAddPath))
            {
                resultPath = GetUserAppDir(Common.FRN4_USER_FOLDERNAME);
            }
            else
            {
                // パスの付与
                resultPath = System.IO.Path.Combine(GetUserAppDir(Common.FRN4_USER_FOLDERNAME), inAddPath);
            }

            // なければ作る
            // 作れなければドキュメントに
            if (!System.IO.Directory.Exists(resultPath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(resultPath);
                }
                catch
                {
                    // If the folder cannot be created, the plain Documents folder is returned, so
                    // callers always get an existing path but not always the one asked for.
                    resultPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            return resultPath;
        }

        /// <summary>
        /// ローダーが利用するファイルフォルダを返戻する。(.setting)
        /// </summary>
        /// <returns></returns>
        public static string GetAppDefaultDocument()
        {
            //System.Windows.Forms.Application.UserAppDataPath(下層構成情報、個人的にNetは嫌い)
            string strUserAppData = "";
            // Same create-or-fall-back rule as GetUserDefaultDocument, applied to the .setting
            // folder.
            strUserAppData = GetUserAppDir(FRN4_SETTING_FOLDERNAME);
            // なければ作る
            // 作れなければドキュメントに
            if (!System.IO.Directory.Exists(strUserAppData))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(strUserAppData);
                }
                catch
                {
                    strUserAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            return strUserAppData;
        }

        public static void SetInitialDir(string inPath)
        {
            // A folder is stored as is and a file path stores its folder. A path that does not
            // exist leaves the saved OpenDirectory unchanged.
            if (Directory.Exists(inPath))
            {
                MainSetting.Default.OpenDirectory = inPath;
                return;
            }
            else if (File.Exists(inPath))
            {
                MainSetting.Default.OpenDirectory = Path.GetDirectoryName(inPath);
            }
        }

        /// <summary>
        /// 機種のローダー管理フォルダを返戻する。
        /// </summary>
        /// <param name="inKisyuName"></param>
        /// <returns></returns>
        public static string GetSettingKisyuDir(string inKisyuName)
        {
            // Returns <Documents>\<app folder>\.setting\<model name>. Failure to create it is
            // ignored, so the returned path may not exist.
            string settingDirPath = GetUserAppDir(FRN4_SETTING_FOLDERNAME);
            settingDirPath = System.IO.Path.Combine(settingDirPath, inKisyuName);

            if (!System.IO.Directory.Exists(settingDirPath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(settingDirPath);
                }
                catch { }   //フォルダが作れないときはどうでも良い。
            }

            return settingDirPath;
        }

        /// <summary>
        /// LoaderのファイルをユーザのＰＣに渡しておく
        /// </summary>
        public static void CopyProgramToDocument()
        {
            int loopCount;
            List<string> targetList = new List<string>();
            List<string> copyList = new List<string>();

            // Uses the shared m_Ini model list, building it if no earlier call has.
            if (m_Ini == null)
            {
                m_Ini = new LoaderKisyuIni();
            }


            //Loaderに登録済みの機種を取得
            for (loopCount = 0; loopCount < m_Ini.KisyuList.Count; loopCount++)
            {
                //機種
                string kisyuPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, m_Ini.KisyuList[loopCount].KisyuDir);
                if (System.IO.Directory.Exists(kisyuPath))
                {
                    // Only files directly in each model folder are collected; subfolders are not
                    // copied.
                    string[] files = System.IO.Directory.GetFiles(kisyuPath);
                    if (files.Length != 0)
                    {
                        targetList.AddRange(files);
                    }
                }
            }

            //Function Block
            string fbPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, CusFunctionBlockDir);
            if (System.IO.Directory.Exists(fbPath))
            {
                string[] files = System.IO.Directory.GetFiles(fbPath);
                if (files.Length != 0)
                {
                    targetList.AddRange(files);
                }
            }

            //ユーザパス作成
            string copyToDir = GetAppDefaultDocument();


            for (loopCount = 0; loopCount < targetList.Count; loopCount++)
            {
                string targetString = targetList[loopCount];
                // The target path mirrors the startup-folder layout under .setting by replacing
                // the startup path text, so <startup>\Inv\a.ini goes to .setting\Inv\a.ini.
                targetString = targetString.Replace(System.Windows.Forms.Application.StartupPath, GetUserAppDir(Common.FRN4_SETTING_FOLDERNAME));
                copyList.Add(targetString);
            }

            for (loopCount = 0; loopCount < targetList.Count; loopCount++)
            {
                try
                {
                    string directoryPath = Path.GetDirectoryName(copyList[loopCount]);
                    if (!Directory.Exists(directoryPath))
                    {
                        Directory.CreateDirectory(directoryPath);
                    }
                    // Files that already exist are never overwritten, so user changes in the
                    // copies survive restarts. Each file's failure is ignored separately.
                    if (!File.Exists(copyList[loopCount]))
                    {
                        File.Copy(targetList[loopCount], copyList[loopCount]);
                    }
                }
                catch { } //作れない（ファイルパスが長い）かもしれないのでどうでも良い
            }
        }

        /// <summary>
        /// 最終使用フォルダの取得
        /// </summary>
        /// <returns>最終使用フォルダのパス</returns>
        /// <remarks>上書き操作を行わない</remarks>
        public static string GetInitialDir()
        {
            string lastPath = MainSetting.Default.OpenDirectory;

            // A null or missing saved folder falls back to the UserData folder. MainSetting is
            // only read here, never written.
            if (lastPath == null)
            {
                lastPath = GetUserDefaultDocument("");
            }

            if (!Directory.Exists(lastPath))
            {
                lastPath = GetUserDefaultDocument("");
            }

            return lastPath;
        }


        /// <summary>
        /// 拡張機能モジュールかを内部の拡張子で判定するイベント処理
        /// </summary>
        /// <param name="sender">IsAddinOkHandler のインスタンス</param>
        /// <param name="e">CancelEventArgs－キャンセルフラグがこのインスタンスに入っている</param>
        public static void IsAddinOkHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!e.Cancel)
            {
                FileDialog fileDialog = sender as FileDialog;

                if (fileDialog != null)
                {
                    //  fileDialog.FileNames は絶対にフルパス
                    bool bCheckResult = true;

                    foreach (string strFile in fileDialog.FileNames)
                    {
                        string strTest = System.IO.Path.GetFileName(strFile).ToUpper();
                        // The upper-cased file name must contain "AD", six digits and then a later
                        // "CIP" extension, for example "AD123456_V1.CIP". The match is not
                        // anchored, so it may appear anywhere in the name.
                        Match m = Regex.Match(strTest, "AD[0-9][0-9][0-9][0-9][0-9][0-9].*(.CIP)");
                        if (!m.Success)
                        {
                            //保存しない。警告表示
                            Common.dispWarning(Resources.WarnMsg_NotAddinFormat);
                            // The first non-matching file shows one warning and stops the loop;
                            // the dialog then stays open because e.Cancel is set.
                            bCheckResult = false;
                            break;
                        }
                    }
                    if (!bCheckResult)
                    {
                        //エラー表示
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// 机械的に構成された機能ブロック内容から値を取り出すための文言処理を行う
        /// </summary>
        /// <param name="inText">textBlock構成文言</param>
        /// <returns>抽出算出取れた整数</returns>
        public static int NumberStrToInt(string inText)
        {
            int retNum = 0;

            string retFilted = "";

            if (String.IsNullOrWhiteSpace(inText))
            {
                return 0;
            }

            // Takes the first integer in the text. Characters before it are skipped, a '-' just
            // before the digits is kept, a '+' there is dropped, and the first non-digit after the
            // digits ends the scan.
            for (int i = 0; i < inText.Length ; i++)
            {
                if (inText[i] == '+')
                {
                    if (retFilted.Length > 0)
                    {
                        break;
                    }
                }
                else if (inText[i] == '-')
                {
                    if (retFilted.Length > 0)
                    {
                        break;
                    }
                    else
                    {
                        retFilted += inText[i];
                    }
                }
                else if(('0' <= inText[i]) && (inText[i] <= '9'))
                {
                    retFilted += inText[i];
                }
                else
                {
                    if (retFilted.Length != 0)
                    {
                        break;
                    }
                }
            }

            // "x-12y" gives -12 and "ab+34cd" gives 34. "--5" stops at the second '-' with just
            // "-", which TryParse rejects, giving 0. Values beyond the int range also give 0.
            if (retFilted.Length > 0)
            {
                if (!int.TryParse(retFilted, out retNum))
                {
                    retNum = 0;
                }
            }
            else
            {
                retNum = 0;
            }

            return retNum;
        }


        /// <summary>
        /// 製造元認証用処理
        /// </summary>
        private static void ReadCheckGlobalFlag()
        {
            try
            {
                // Reads CheckGlobal under the same HKLM key as Nodecrypt. Only the exact constant
                // value clears m_bCheckGlobal; any other value, a missing key or a parse failure
                // leaves it unchanged.
                if (Convert.ToUInt64(Registry.LocalMachine.OpenSubKey(ExtraParamReg).GetValue(Param_CheckGlobal).ToString()) == H101_MODELCHECK_THROUGH_VALUE)
                {
                    m_bCheckGlobal = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 製造元認証フラグ取得
        /// </summary>
        public static bool GetH101CheckFlag()
        {
            // Stays true unless ReadCheckGlobalFlag matched. No code shown sets it back to true
            // once cleared.
            return m_bCheckGlobal;
        }


        /// <summary>
        /// 利用するOSのCSVデリミタを返戻する
        /// </summary>
        /// <returns>OSのCSVデリミタ文字列</returns>
        public static string getDelimiter()
        {
            // プロパティを取得
            String strRetDeli = CsvDelimiter;

            // An empty cache means not yet read. The current culture's list separator is stored on
            // first use, so later culture changes are not picked up.
            if (strRetDeli.Length == 0)
            {
                // 必要ならば記憶されているデリミタを取得
                strRetDeli = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;

                CsvDelimiter = strRetDeli;
            }

            return strRetDeli;
        }

        /// <summary>
        /// 引数で取得したデータの先端にDeligaterをつける
        /// </summary>
        /// <param name="strData">データ</param>
        /// <returns>先端にデリミタがついてる文字列</returns>
        public static string CsvPreDelimiter(string strData)
        {
            // Adds the delimiter that getDelimiter returns, so a first call also caches it.
            return getDelimiter()+ strData;
        }

        /// <summary>
        /// 引数で取得したデータの後尾にDeligaterをつける
        /// </summary>
        /// <param name="strData">データ</param>
        /// <returns>後端にデリミタがついてる文字列</returns>
        public static string CsvSuffDelimiter(string strData)
        {
            // Same delimiter source as CsvPreDelimiter, placed after the data.
            return strData + getDelimiter();
        }


        /// <summary>
        /// 解析対象のCSVファイルのデリミタを取得する
        /// </summary>
        /// <param name="strFileName">ファイル名</param>
        /// <param name="enc">エンコーディング</param>
        /// <returns>解析対象となるCSVのデリミタ</returns>
        public static string ReadCsvDelimiter(string strFileName, Encoding enc)
        {
            // DefaultのDeligaterを返戻するようにしておくか。
            string retDeligater = getDelimiter();

            string readCsvRow = string.Empty;
            // Joins the first two lines with nothing between them. ReadLine returns null at end of
            // file, which adds nothing. A missing file throws to the caller.
            using (StreamReader reader = new StreamReader(strFileName, enc))
            {
                readCsvRow = readCsvRow + reader.ReadLine() + reader.ReadLine();
            }

            // Candidates are tried in this fixed order and the first one found wins, so "a;b,c"
            // gives ",". IndexOf > 0 ignores a delimiter only at position 0. With no match, the
            // system delimiter from getDelimiter is kept.
            foreach (string aDelimiter in new string[] {",", ";", "\t", " "} )
            {
                if (readCsvRow.IndexOf(aDelimiter) > 0)
                {
                    retDeligater = aDelimiter;
                    break;
                }
            }

            return retDeligater;
        }

        /// <summary>
        /// 地名文字列から地名インデックスを返す。天候配信のほうと違ってゼロス
        /// じゃない。
        /// </summary>
        /// <param name="RegionHeader">ユーザー文字文字クリスマスの先頭文字</param>
        /// <returns>地域コード</returns>
        public static int GetRegionInnerIndex(string RegionHeader)
        {
            int  retCode = -1;    //地名がない場合は-1で返す

            if (m_Ini == null)
            {
                m_Ini = new LoaderKisyuIni();
            }

            // Returns the inner index of the first region whose name starts with RegionHeader,
            // using a culture-sensitive prefix match. An empty header or no match gives -1.
            if (RegionHeader != "")
            {
                for (int i = 0; i < m_Ini.RegionList.Count; i++)
                {
                    RegionInfo tmpRegion = m_Ini.RegionList[i];

                    if (tmpRegion.RegionName.StartsWith(RegionHeader))
                    {
                        // 機種一覧リストにはこの値が入っている
                        retCode = tmpRegion.RegionInnerIndex;
                        break;
                    }
                }
            }

            return retCode;
        }

        /// <summary>
        /// 地名文字列から地名リストインデックスを返す。
        /// </summary>
        /// <param name="RegionHeader">ユーザー文字文字クリスマスの先頭文字</param>
        /// <returns>地域一覧インデックス</returns>
        public static int GetRegionListIndex(string RegionHeader)
        {
            int  retCode = 0;

            if (m_Ini == null)
            {
                m_Ini = new LoaderKisyuIni();
            }

            // Same search as GetRegionInnerIndex but returns RegionListIndex, and gives 0 instead
            // of -1 when nothing matches. A caller cannot tell "not found" from the first entry.
            if (RegionHeader != "")
            {
                for (int i = 0; i < m_Ini.RegionList.Count; i++)
                {
                    RegionInfo tmpRegion = m_Ini.RegionList[i];

                    if (tmpRegion.RegionName.StartsWith(RegionHeader))
                    {
                        // 機種一覧リストにはこの値が入っている
                        retCode = tmpRegion.RegionListIndex;
                        break;
                    }
                }
            }

            return retCode;
        }

        /// <summary>
        /// 機種が機器ビュー部屋時に先行文章渡しデータを返戻(機種ＫＥＹ）するかを返戻する
        /// </summary>
        /// <param name="_modelName">機種名</param>
        /// <returns>高速機種ならTrue</returns>
        public static bool IsBufferingModel(string _modelName)
        {
            // Builds a new MainDoc to map the model name to its enum index, then reads that
            // model's INI. The lookup runs again on every call.
            CIniReadCustom classCIni = new CIniReadCustom(GetKisyuIniPath(new MainDoc().getSettingInfo().getInvInfoWithKisyu(_modelName).m_KisyuEnumIndex));
            // INVERTER_BUFFERING in SYSTEMINF defaults to 0; any non-zero value marks the model as
            // buffering.
            int nIsBufferingKey = classCIni.GetIniInt("SYSTEMINF", "INVERTER_BUFFERING", 0);

            return nIsBufferingKey != 0;
        }

        // 気持ち悪いキャストの代わりに使用するメソッド
        public static sbyte ReturnBoolOrSByte(sbyte _obj, bool _value)
        {
            // The first argument only selects this overload by its type and is not used. The
            // result is 1 for true and 0 for false.
            return Convert.ToSByte(_value);
        }
        /// <summary>
        /// bool overload that matches the sbyte one, so generic or template-style callers can write
        /// the same call for either field type.
        /// </summary>
        public static bool ReturnBoolOrSByte(bool _obj, bool _value)
        {
            return _value;
        }

        #endregion

        #region Static Field

        /// <summary>
        /// 半角文字数によるチェックの結果を入れる(TRUE:半角入力可)
        /// </summary>
        private static bool m_bMultiByteCheck = false;

        /// <summary>
        /// 復号化機能を利用するか。
        /// </summary>
        private static readonly string ExtraParamReg = "SOFTWARE\\Brilanix Electric\\FRENIC Loader4\\Param";
        
        /// <summary>
        /// 復号化スルー利用かを判断したりする
        /// </summary>
        private static readonly string Param_Decrypt = "Nodecrypt";

        /// <summary>
        /// システム復号化を利用する場合true
        /// </summary>
        private static bool m_bSystemDecryptCancel = false;

        /// <summary>
        ///  スルー指定キー。指定特殊値入力でH101チェック無しで進む。
        /// </summary>
        private static readonly string Param_CheckGlobal = "CheckGlobal";

        /// <summary>
        /// ユニバーサルの時、チェックする場合はtrue。
        /// （古い機種についてたパツチ）
        /// </summary>
        private static bool m_bCheckGlobal = true;

        /// <summary>
        /// Single-bit masks, tested with AND against a status word and combined with OR.
        /// </summary>
        public static readonly ushort RTU_STR_ONALARM   = 0x0001;    /* アラーム発声中           */
        public static readonly ushort RTU_STR_GATEON    = 0x0002;    /* インバータ動作中           */
        public static readonly ushort RTU_STR_FUNCBUSY  = 0x0004;    /* ビジー状態         */
        public static readonly ushort RTU_STR_RUNAUTH   = 0x0008;    /* 運転権あり         */
        public static readonly ushort RTU_STR_FRQAUTH   = 0x0010;    /* 速度制御権あり           */
        public static readonly ushort RTU_STR_B05       = 0x0020;    /* 予約 b5          */  
        public static readonly ushort RTU_STR_B06       = 0x0040;    /* 予約 b6          */ 
        public static readonly ushort RTU_STR_B07       = 0x0080;    /* 予約 b7          */ 
        
        /// <summary>
        /// These reuse the bit values of the RTU_STR group, so they are only meaningful when tested
        /// against a different status word.
        /// </summary>
        public static readonly ushort RTU_STR2_BREAK    = 0x0001;    /* 機器切替組合わせ作業中   */
        public static readonly ushort RTU_STR2_BUFFEMP  = 0x0002;    /* ロギング緩衝領域が空            */
        public static readonly ushort RTU_STR2_HISTEND  = 0x0004;    /* トリップ履歴取得完了   */
        public static readonly ushort RTU_STR2_TRGWAIT  = 0x0008;    /* 当該時期指定動作待ち   */
        public static readonly ushort RTU_STR2_B04      = 0x0010;    /* 予約 b4          */   
        public static readonly ushort RTU_STR2_B05      = 0x0020;    /* 予約 b5          */    
        public static readonly ushort RTU_STR2_B06      = 0x0040;    /* 予約 b6          */   
        public static readonly ushort RTU_STR2_B07      = 0x0080;    /* 予約 b7          */   

        /// <summary>
        /// Delimiterを格納できるプロパティ
        /// </summary>
        private static string CsvDelimiter
        {
            // Holds the delimiter cached by getDelimiter; the empty-string initial value means
            // "not read yet".
            get;
            set;
        } = string.Empty;

        #endregion

        #region Value/Property

        /// <summary>
        /// 一応マジック抽象化
        /// </summary>
        public static readonly string CusFunctionBlockDir = "FB";

        /// <summary>
        /// 新しい機種を追加する際に参照する機器一覧のプロパティ
        /// </summary>
        private static LoaderKisyuIni m_Ini = null;

        #endregion

    }
}
