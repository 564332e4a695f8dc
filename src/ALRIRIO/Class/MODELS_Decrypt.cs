/*
 * Turns the model-data file named by [CIPFILE] CIPFILENAME into files in the temp folder and
 * records its version and state in MODELS_Data.BaseInfo. The file holds a 4-byte length read with
 * BitConverter, then 1 to 128 bytes of UTF-8 version text, then AES-CBC encrypted Deflate data.
 * mDecrypt drives the steps: it resets the base info, reads the version, and reuses the temp
 * folder when IsTempDirOK allows. Otherwise it recreates the folder, has FileDecrypt write a zip
 * there, and has vExist extract that zip beside itself.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Security.AccessControl;
using System.Management;

using System.IO.Compression;

using ALRIRIO.FormSource;

using ALRIRIO.FormSource.CustomizedLogic.InverterWrite;

namespace ALRIRIO.Class
{
	/// <summary>
	/// 機種データ復号クラス
	/// </summary>
	class MODELS_Decrypt
	{
        #region ini file set.
        private const string INI_XLOADER_PATH = "XLoader.ini";
        private const string INI_CIPFILE = "CIPFILE";
        private const string INI_CIPFILENAME = "CIPFILENAME";


        /// <summary>
        /// The decrypted zip is written under this name in the temp folder and extracted into the
        /// same folder.
        /// </summary>
        private const string TMP_Zip = "work_out.zip";
        /// <summary>
        /// Only the first 16 UTF-8 bytes are used, zero-padded when shorter, and FileDecrypt uses
        /// them as both the AES key and the IV.
        /// </summary>
        internal const string PASSWORD = "<DECRYPT_PASSWORD>";
        #endregion

        #region file header data

        /// <summary>
        /// Set by mDecrypt; it stays empty when the header length is out of range or the file
        /// cannot be read.
        /// </summary>
        static private string _VersionStr = "";
        public static string Version
        {
            get { return _VersionStr; }
        }

        /// <summary>
        /// A header length that is not positive or exceeds this bound is treated as having no
        /// version.
        /// </summary>
        private const long MAX_VERINFO_LEN = 128;

        internal const string FILEVER_ERRINFO = "Security error";
        #endregion

        /// <summary>
        /// The configured file name is joined to the folder of the running assembly, not to the
        /// folder the ini was read from.
        /// </summary>
        public static string GetDecryptFileName()
        {
            string str;
            CIniReadCustom _INIread = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));

            str = _INIread.GetIniString(INI_CIPFILE, INI_CIPFILENAME);

            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), str);
        }
        
        /// <summary>
        /// Returns true only when Common.IsSysDecryptCancel() is true, the folder exists and
        /// Common.getModelsIniPath() names an existing file. A true result lets mDecrypt skip
        /// decryption and reuse the folder's contents.
        /// </summary>
        public static bool IsTempDirOK( string inTempPath )
        {
            bool flag = true;

            if ( !Common.IsSysDecryptCancel() )
            {
                return false;
            }

            if ( !Directory.Exists( inTempPath ) )
            {
                return false;
            }

            if ( !File.Exists( Common.getModelsIniPath() ) )
            {
                return false;
            }

            return flag;
        }

        public static bool mDecrypt()
        {
            string tmpPath = Common.getTmpDirPath();
            
            // The reset runs first, so an early false return leaves base info as BaseReset set it.
            MODELS_Data.BaseReset();
            
            string inpFilePath = GetDecryptFileName();
            if ( !File.Exists( inpFilePath ) )
            {
                return false;
            }
            _VersionStr = FileVerInfo( inpFilePath );
            // A bad header still lets the method go on; FileDecrypt then rejects the same header
            // by throwing IOException, which is not caught here.
            if ( string.IsNullOrWhiteSpace( _VersionStr ) )
            {
                MODELS_Data.BaseInfo.Version = FILEVER_ERRINFO;
                MODELS_Data.BaseInfo.State = AddINState.IsRead | AddINState.IsError;
            }
            else
            {
                MODELS_Data.BaseInfo.Version = _VersionStr;
                MODELS_Data.BaseInfo.State = AddINState.IsRead;
            }
            if ( IsTempDirOK( tmpPath ) )
            {    // works in temp dir.
                MODELS_Data.BaseInfo.State |= AddINState.Enable;
                return true;
            }

            // decrypt and make_files in temp.
            if ( Directory.Exists( tmpPath ) )
            {
                // Old contents are removed first because ZipFile.ExtractToDirectory throws when a
                // target file already exists.
                Directory.Delete( tmpPath, true );
            }
            Directory.CreateDirectory( tmpPath );

            string outPathZip = Path.Combine(Common.getTmpDirPath(), TMP_Zip);
            if ( !FileDecrypt( inpFilePath, outPathZip, PASSWORD ) )
            {
                return false;
            }
            

            if ( !vExist( outPathZip ) )
            {
                return false;
            }



            // Enable is added only after decryption and extraction both succeed.
            MODELS_Data.BaseInfo.State |= AddINState.Enable;

            return true;
        }

        #region ファイルアクセス

        /// <summary>
        /// Any exception, such as a missing or locked file, gives "".
        /// </summary>
        public static string FileVerInfo( string FilePath )
        {
            try
            {
                string verStr;
                using ( System.IO.FileStream _inStream = new System.IO.FileStream(FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    verStr = ReadFileVerInfo( _inStream );
                }
                return verStr;
            }
            catch 
            {
                return "";
            }
        }

        /// <summary>
        /// Reads from the stream's current position and leaves the stream just past the header. For
        /// example, a length of 5 followed by five ASCII bytes yields a five-character version.
        /// </summary>
        internal static string ReadFileVerInfo( System.IO.FileStream inStream )
        {
            string verStr;
            int _VersionLen;
            byte[] cxBuffer = new byte[4];
            inStream.Read(cxBuffer, 0, 4);
            _VersionLen = BitConverter.ToInt32( cxBuffer, 0 );
            if ( (_VersionLen <= 0)||(MAX_VERINFO_LEN < _VersionLen) )
            {
                verStr = "";
            }
            else
            {
                byte[] _VersionByte = new byte[_VersionLen];
                inStream.Read( _VersionByte, 0, _VersionLen );
                verStr = System.Text.Encoding.UTF8.GetString( _VersionByte );
            }
            return verStr;
        }


        /// <summary>
        /// Data flows from the input file through a CryptoStream that decrypts AES, then a
        /// DeflateStream that decompresses, into the output file. The output file is created or
        /// truncated first. The method returns true or throws; it never returns false.
        /// </summary>
        internal static bool FileDecrypt( string FilePath, string OutFilePath, string Password )
        {
            int readsize;
            byte[] buf = new byte[4096];

            using (System.IO.FileStream outStream = new System.IO.FileStream( OutFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                using (System.IO.FileStream inStream = new System.IO.FileStream( FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    using ( AesManaged aes = new AesManaged())
                    {
                        aes.BlockSize = 128;
                        aes.KeySize = 128;
                        aes.Mode = CipherMode.CBC;
                        aes.Padding = PaddingMode.PKCS7;
                        
                        /// remove FileVersionInfo
                        if ( ReadFileVerInfo( inStream ) == "" )
                        {
                            throw new IOException("<VERSION INFO> length is not correct.");
                        }

                        byte[] keyiv = new byte[16];
                        byte[] pass = System.Text.Encoding.UTF8.GetBytes(Password);
                        
                        // Example: a 10-byte password fills bytes 0 to 9 and leaves bytes 10 to 15
                        // as 0, while bytes past 16 are dropped.
                        for (int iix = 0; iix < keyiv.Length; iix++)
                        {
                            if (iix < pass.Length)
                            {
                                keyiv[iix] = pass[iix];
                            }
                            else
                            {
                                keyiv[iix] = 0;
                            }
                        }
                        
                        aes.Key = keyiv;
                        aes.IV = keyiv;

                        // 複合化
                        using ( ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV))
                        {
                            using (CryptoStream AddInCryptoSteam = new CryptoStream(inStream, decryptor, CryptoStreamMode.Read))
                            {
                                using (DeflateStream dStream = new DeflateStream(AddInCryptoSteam, CompressionMode.Decompress))
                                {
                                    // Copies in 4096-byte chunks until the decompressing stream
                                    // returns 0 at its end.
                                    while ((readsize = dStream.Read(buf, 0, 4096)) > 0)
                                    {
                                        outStream.Write(buf, 0, readsize);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Zip ファイルを同じフォルダに展開する
        /// </summary>
        /// <param name="filepath">Zip ファイルパス</param>
        /// <returns>true:展開成功。false:展開失敗</returns>
        internal static bool vExist( string filepath )
        {
            try
            {
                string _dirpath = Path.GetDirectoryName( filepath );

                // Files go into the zip's own folder and the zip stays in place; any exception is
                // logged through WriteTrapMessage and gives false.
                ZipFile.ExtractToDirectory( filepath, _dirpath );
                return true;
            }
            catch ( Exception _e )
            {
                Common.WriteTrapMessage( "DECRYPT:" + _e.Message );
                return false;
            }
        }
        #endregion
    }
}
