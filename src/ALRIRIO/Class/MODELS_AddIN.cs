/*
 * Reads and installs update packages. ReadAddInInfo records the package path, its version header
 * from the inherited ReadFileVerInfo and state flags in static fields, which GetInformation copies
 * into a ModelsInfo. InstallAddIn runs a fixed sequence in a new random temp folder: it creates
 * the folder, decrypts the package into a zip there and checks the zip with MODELS_Decrypt.vExist.
 * It then merges the folder's APP subfolder into the application folder, backing up replaced
 * files, and its MODELS subfolder into the target path. The first failing step picks the error
 * result and skips the later steps, and the temp folder is deleted in every case.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace ALRIRIO.Class
{
    /// <summary>
    /// Result of executing MODELS UPDATE 
    /// Type_of_MODELS UPDATE file
    /// </summary>
    public class AddINResult
    {
        public enAddIN_Result Result = enAddIN_Result.INIT;
        public enAddIN_FileType Type = enAddIN_FileType.INIT;
        public string Message;
        public string Path;

        public AddINResult()
        {
            Message = "";
            Path = "";
        }
    }

    /// <summary>
    /// AddIN 情報の保存クラス
    /// </summary>
    class MODELS_AddIN : MODELS_Decrypt
    {
        /// <summary>
        /// ADDIN_TMP_ZIP is the decrypted file inside the temp folder; ADDIN_APP_DIR and
        /// ADDIN_PARAM_DIR name the two subfolders of it that MergeFiles reads.
        /// </summary>
        const string ADDIN_TMP_ZIP = @"add-in_temp.zip";
        const string ADDIN_APP_DIR = "APP";
        const string ADDIN_PARAM_DIR = "MODELS";
        const string ADDIN_APP_BACKDIR = @"MODELS";
        /// <summary>
        /// Recursive delete limit　　再帰呼び出しの回数
        /// </summary>
        public const int DELDIR_NEST_LIMIT = 5;

        /// <summary>
        /// These fields are static, so all instances share them and each new MODELS_AddIN resets
        /// them for every other instance.
        /// </summary>
        private static string _BasePath;    // UPDATEファイル名
        private static string _HeaderInfo;  // MODELS UPDATEのバージョン情報
        private static AddINState _State;   // 取得した状態

        private List<AddINResult> _AddINResult;    //Add-in反映結果のリスト

        /// <summary>
        /// UPDATEファイル名取得
        /// </summary>
        public string BasePath
        {
            get { return _BasePath; }
        }

        /// <summary>
        /// MODELS UPDATEのバージョン情報取得
        /// </summary>
        public string HeaderInfo
        {
            get { return _HeaderInfo; }
        }


        public MODELS_AddIN()
        {
            _BasePath = "";
            _HeaderInfo = "";
            _State = AddINState.None;
        }

        /// <summary>
        /// MODEL UPDATEデータからヘッダー情報のみ取得
        /// </summary>
        /// <param name="inAddinPath"></param>
        /// <returns></returns>
        public int ReadAddInInfo(string inAddinPath)
        {
            int nRet = 0;
            // The path is stored before the existence check, so BasePath reflects the last call
            // even for a missing file; the result is -1 for a missing file, 1 for a blank header
            // and 0 when a header was read.
            _BasePath = inAddinPath;
            //ファイルが存在しないときはエラーリターン
            if (!File.Exists(inAddinPath))
            {
                _State = AddINState.None;
                return -1;
            }

            // An error opening the file is not caught here and reaches the caller.
            using (FileStream fs = new FileStream(inAddinPath, FileMode.Open, FileAccess.Read))
            {
                string strHeader = ReadFileVerInfo(fs);
                if (string.IsNullOrWhiteSpace(strHeader))
                {
                    // A blank header still counts as read, with the error flag added, and it
                    // clears any earlier header.
                    _State = AddINState.IsRead | AddINState.IsError;
                    _HeaderInfo = "";
                    nRet = 1;
                }
                else
                {
                    _State = AddINState.IsRead;
                    _HeaderInfo = strHeader;
                }
            }
            return nRet;
        }

        /// <summary>
        /// MODELS UPDATEファイルのインストール
        /// </summary>
        /// <param name="inAddinFile"></param>
        /// <param name="inMargePath"></param>
        /// <returns></returns>
        public enAddIN_Result InstallAddIn(string inAddinFile, string inMargePath)
        {
            // Each step runs only while ret is 0, so the first failure fixes enRet: a failed
            // decrypt leaves ERR_DECODE, skips unzip and merge, and still deletes the temp folder
            // before returning.
            enAddIN_Result enRet = enAddIN_Result.INIT;
            int ret = 0;

            // テンポラリディレクトリ文字列（MODELS全解凍ファイル）
            string strTempDir = GetAddTempDir();

            // テンポラリファイル――――――――――ADDIN（復号化したZipファイル）
            string strTempZip = Path.Combine(strTempDir, ADDIN_TMP_ZIP);

            // テンポラリディレクトリの作成
            if (!MakeTempDir(strTempDir))
            {
                // Debug.Assert acts only in debug builds; release builds go straight on to return
                // the error code.
                System.Diagnostics.Debug.Assert(false);
                ret = -1;
                enRet = enAddIN_Result.ERR_PATH;        // パスエラー
            }

            if (ret == 0)
            {
                // ADD-INの復号化
                ret = AddinDecrypt(inAddinFile, strTempZip);
                if (ret != 0)
                {
                    System.Diagnostics.Debug.Assert(false);
                    enRet = enAddIN_Result.ERR_DECODE;
                }
            }

            if (ret == 0)
            {
                // テンポラリディレクトリへADD-INデータ解凍
                ret = AddinUnzip(strTempZip);
                if (ret != 0)
                {
                    System.Diagnostics.Debug.Assert(false);
                    enRet = enAddIN_Result.ERR_UNZIP;
                }
            }

            if (ret == 0)
            {
                // ADD-INフォルダ解凍した結果を結合先フォルダに結合
                ret = MergeFiles(strTempDir, inMargePath);
                if (ret != 0)
                {
                    System.Diagnostics.Debug.Assert(false);
                    enRet = enAddIN_Result.ERR_MERGE;
                }
            }

            // Runs after success and after failure; a failed delete does not change the returned
            // result.
            DeleteTempDir(strTempDir);

            if (ret == 0)
            {
                enRet = enAddIN_Result.SUCCESS;
            }

            return enRet;
        }

        /// <summary>
        /// テンポラリディレクトルの作成
        /// </summary>
        /// <remarks>
        /// 作成するテンポラリディレクトリ：
        ///     inMakeDir = "c:\users\xxxx\AppData\Local\Temp\xxxx.xxx"
        /// </remarks>
        /// <param name="inMakeDir">作成ディレクトリパス</param>
        /// <returns>作成済み、または作成できた場合はtrue</returns>
        bool MakeTempDir(string inMakeDir)
        {
            bool blRet = false;
            if (Directory.Exists(inMakeDir))
            {
                // A folder that already exists counts as success.
                return true;
            }
            try
            {
                Directory.CreateDirectory(inMakeDir);
                blRet = true;
            }
            catch
            {
                // 通常ディレクトリを作成するだけなので、失敗ありえない
                System.Diagnostics.Debug.Assert(false);
            }

            return blRet;
        }
        /// <summary>
        /// テンポラリの削除
        /// </summary>
        /// <param name="inDelPath"></param>
        /// <returns></returns>
        public bool DeleteTempDir(string inDelPath)
        {
            if (!Directory.Exists(inDelPath))
            {
                // なければ終了
                return true;
            }

            return DeleteDir(inDelPath);
        }

        /// <summary>
        /// テンポラリディレクトルの削除
        /// </summary>
        /// <param name="inDelDir"></param>
        /// <returns></returns>
        bool DeleteDir(string inDelDir)
        {
            bool blRet = false;
            try
            {
                // Deletion starts at depth 1, and any exception, including the depth limit, is
                // caught and turned into false.
                blRet = DeleteDirNest(inDelDir, 1);
            }
            catch
            {
                // 一時的なフォルダであるので、
                // 削除に失敗しても問題ない。
                System.Diagnostics.Debug.Assert(false);
            }
            return blRet;
        }

        /// <summary>
        /// ディレクトリ構造全体の情報を削除する
        /// </summary>
        /// <param name="inDelDir"></param>
        /// <param name="inNestLimit"></param>
        /// <returns></returns>
        bool DeleteDirNest(string inDelDir, int inNestLimit)
        {
            // With the limit 5 the folder itself is depth 1, and meeting a folder at depth 6
            // throws. Subfolders and files go first because Directory.Delete without the recursive
            // flag needs an empty folder, so folders removed before the throw stay deleted.
            if (inNestLimit > DELDIR_NEST_LIMIT)
            {
                throw new Exception("Limit of delete Folder");
            }
            // 先に、サブフォルダがあればサブフォルダを処理（再帰呼び出し）
            foreach (string enumFile in Directory.EnumerateDirectories(inDelDir))
            {
                DeleteDirNest(enumFile, inNestLimit + 1);
            }

            // 次にファイルを削除
            foreach (string enumFile in Directory.EnumerateFiles(inDelDir))
            {
                File.Delete(enumFile);
            }

            // 最後に削除対象のフォルダを削除
            Directory.Delete(inDelDir);

            return true;
        }

        /// <summary>
        /// ADDINファイルの暗号化を解く
        /// </summary>
        /// <remarks>
        /// 前提条件：
        ///     対象のADDINファイルは、存在していること
        /// </remarks>
        /// <param name="inAddinFile">ADDINファイルパス</param>
        /// <param name="inDecodeFile">暗号化を解くファイルパス</param>
        /// <returns></returns>
        int AddinDecrypt(string inAddinFile, string inDecodeFile)
        {
            // Returns 0 only when MODELS_Decrypt.FileDecrypt, given the inherited PASSWORD,
            // returns true; a false result or an exception gives -1.
            int nRet = -1;
            try
            {
                //　ADD-INの復号化
                if (MODELS_Decrypt.FileDecrypt(inAddinFile, inDecodeFile, PASSWORD))
                {
                    nRet = 0;
                }
            }
            catch
            {
                // ここに入ったら、ファイルが存在しないかファイルが開けないか
                // 中途で処理を失敗している。壊れたファイルかメモリ不足等
                // 安全制御のためにここにトラップしているのでできるだけ表示しない。
                System.Diagnostics.Debug.Assert(false);
            }
            return nRet;
        }

        /// <summary>
        /// ADDINファイルの解凍
        /// </summary>
        /// <remarks>
        /// 前提条件：
        ///     対象のADDINファイルの暗号化が解かれていること
        /// 　暗号化が解かれずＺｉｐファイルとしても正常に
        /// 　開けないファイルが指定された時は、エラーリターンされる。
        /// </remarks>
        /// <param name="inAddinUnzip"></param>
        /// <returns></returns>
        int AddinUnzip(string inAddinUnzip)
        {
            // Returns 0 only when MODELS_Decrypt.vExist returns true for the zip path; a false
            // result or an exception gives -1.
            int nRet = -1;
            try
            {
                if (MODELS_Decrypt.vExist(inAddinUnzip))
                {
                    nRet = 0;
                }
            }
            catch
            {
                System.Diagnostics.Debug.Assert(false);
            }
            return nRet;
        }

        /// <summary>
        /// ADD-INデータを一つのフォルダに結合する
        /// </summary>
        /// <param name="inAddinDir">ADD-INデータ一つのフォルダ</param>
        /// <param name="inMergeDir">ADD-INデータを結合先フォルダ</param>
        /// <returns></returns>
        public int MergeFiles(string inAddinDir, string inMergeDir)
        {
            // _AddINResult is emptied at the start of every merge.
            int nRet = 0;
            // 実行結果の初期化
            if (_AddINResult == null)
            {
                _AddINResult = new List<AddINResult>();
            }
            else
            {
                _AddINResult.Clear();
            }

            // APPフォルダのマージ
            if (nRet == 0)
            {
                // The backup folder comes from Common.GetUserAppDir("APP_BACK") and is created, if
                // needed, before any application file is replaced.
                string strBackdir = Common.GetUserAppDir("APP_BACK");
                if (!Directory.Exists(strBackdir))
                {
                    Directory.CreateDirectory(strBackdir);
                }

                string strAppdir = Path.Combine(inAddinDir, ADDIN_APP_DIR);
                nRet = MergeAppDir(strAppdir, strBackdir);
            }
            // MODELSフォルダのマージ
            if (nRet == 0)
            {
                string strParamdir = Path.Combine(inAddinDir, ADDIN_PARAM_DIR);
                // The MODELS merge runs only when no APP copy failed.
                nRet = MergeParamDir(strParamdir, inMergeDir);
            }
            return nRet;
        }

        /// <summary>
        /// ADD-INデータのAPPフォルダをアプリケーションフォルダに結合する
        /// </summary>
        /// <remarks>
        /// 既存のファイルはバックアップしてから上書きする。
        /// バックアップに失敗したファイルは上書きしない。
        /// </remarks>
        /// <param name="inAddinDir"></param>
        /// <param name="inBackDir"></param>
        /// <returns></returns>
        public int MergeAppDir(string inAddinDir, string inBackDir)
        {
            int nRet = 0;
            string strMergeDir = Application.StartupPath;
            string strSrc;
            string strBackName;

            List<string> lstAppFiles = new List<string>();
            // A package without an APP folder copies nothing and returns 0.
            if (Directory.Exists(inAddinDir))
            {
                ListupFiles(inAddinDir, lstAppFiles);
            }
            foreach (string strAddPath in lstAppFiles)
            {
                // Paths are mapped by replacing the package folder text: with inAddinDir "T\APP",
                // the file "T\APP\sub\a.dll" goes to "<startup>\sub\a.dll" and is backed up as
                // "<backup>\sub\a.dll"; strSrc holds that destination path.
                strSrc = strAddPath.Replace(inAddinDir, strMergeDir);
                strBackName = strAddPath.Replace(inAddinDir, inBackDir);
                // A file whose backup failed is skipped without changing nRet, so the method can
                // still return 0.
                if (BackAppFile(strSrc, strBackName) == 0)
                {
                    try
                    {
                        string strDirName = Path.GetDirectoryName(strSrc);
                        if (!Directory.Exists(strDirName))
                        {
                            Directory.CreateDirectory(strDirName);
                        }
                        // Overwrites the application file; a failed copy or folder creation sets
                        // -1, but the loop goes on with the remaining files.
                        File.Copy(strAddPath, strSrc, true);
                    }
                    catch
                    {
                        nRet = -1;
                    }
                }
            }
            // Returns -1 when any copy failed, otherwise 0.
            return nRet;
        }

        /// <summary>
        /// 指定フォルダのファイルリストを返す
        /// </summary>
        /// <remarks>
        /// 指定フォルダ配下の全ファイル（サブフォルダ含む）をリストアップする
        /// </remarks>
        /// <param name="inFindPath">検索するフォルダパス</param>
        /// <param name="ioPathList">フルパスファイルのリスト</param>
        public void ListupFiles(string inFindPath, List<string> ioPathList)
        {
            if (ioPathList == null)
            {
                ioPathList = new List<string>();
            }
            // 指定フォルダからファイルをリストアップ（フルパス）
            foreach (string enumFile in Directory.EnumerateFiles(inFindPath))
            {
                ioPathList.Add(enumFile);
            }
            // サブフォルダの中身もリストアップ
            foreach (string enumFile in Directory.EnumerateDirectories(inFindPath))
            {
                ListupFiles(enumFile, ioPathList);
            }
        }

        /// <summary>
        /// ファイルのバックアップ
        /// </summary>
        /// <param name="inAppPath"></param>
        /// <param name="inBackPath"></param>
        /// <returns></returns>
        public int BackAppFile(string inAppPath, string inBackPath)
        {
            int nRet = 0;
            // Returns 0 when there is nothing to back up, when a backup already exists, which
            // keeps the earliest backup across installs, or when the copy succeeds; it returns -1
            // only when the copy or the folder creation fails.
            if (File.Exists(inAppPath) && !File.Exists(inBackPath))
            {
                try
                {
                    nRet = -1;
                    string strBackDir = Path.GetDirectoryName(inBackPath);
                    if (!Directory.Exists(strBackDir))
                    {
                        Directory.CreateDirectory(strBackDir);
                    }
                    File.Copy(inAppPath, inBackPath);
                    nRet = 0;
                }
                catch
                {
                    // Do Nothing
                }
            }
            return nRet;
        }

        /// <summary>
        /// ADD-INファイルの結合
        /// </summary>
        /// <remarks>
        /// MODELSフォルダ配下の同一名称のファイルに対しては上書き。
        /// それ以外は、追加。
        /// </remarks>
        /// <param name="inModelsDir"></param>
        /// <param name="inTargetDir"></param>
        /// <returns></returns>
        public int MergeParamDir(string inModelsDir, string inTargetDir)
        {
            int ret = -1;
            List<string> lstParamFiles = new List<string>();
            try
            {
                // Unlike MergeAppDir, a missing MODELS folder makes the listing throw, so this
                // returns -1; any exception stops the copying, and files already copied stay in
                // place.
                ListupFiles(inModelsDir, lstParamFiles);
                foreach (string strAddPath in lstParamFiles)
                {
                    // 現在の状態の文字列のフォルダに対しての相対パスを取得する
                    string strDst = strAddPath.Replace(inModelsDir, inTargetDir);
                    // 相対パスの親までフォルダを構築する
                    string strDirName = Path.GetDirectoryName(strDst);
                    if (!Directory.Exists(strDirName))
                    {
                        Directory.CreateDirectory(strDirName);
                    }

                    File.Copy(strAddPath, strDst, true);
                }
                ret = 0;
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// ADDIN TEMPフォルダ文字列の取得
        /// </summary>
        /// <remarks>
        /// 保存フォルダ：
        ///     %temp%\random name
        ///     例：
        ///     "c:\users\xxxx\AppData\Local\Temp\cmjdxnw.hhd\"
        /// </remarks>
        /// <returns></returns>
        public string GetAddTempDir()
        {
            // Only builds the path, with a new random name on each call, so InstallAddIn calls it
            // once and reuses the result.
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }
        /// <summary>
        /// ADD-INファイルのバージョン文字列から、ADD-INファイルの判定を行う
        /// </summary>
        /// <remarks>
        /// “ADD-IN775099_XXXX”、“ADD IN 775099_XXXX”等の記述を検出する
        /// ([-_ ]ハイフン・アンダーバー・スペースは、何れにも1文字以内で対応)
        /// </remarks>
        /// <param name="inVersion"></param>
        /// <returns></returns>
        public static bool ISAddinComment(string inVersion)
        {
            bool blRet = false;
            // The text is uppercased and the pattern may match anywhere: "ADD", at most one of
            // "-", "_" or space, "IN", an optional space and six digits. "add-in 123456" and
            // "xADDIN123456" match; "ADD--IN123456" and "ADD-IN12345" do not. A null version
            // throws.
            if (Regex.Match(inVersion.ToUpper(), @"ADD(-|_| ?)IN ?[0-9][0-9][0-9][0-9][0-9][0-9].*").Success)
            {
                blRet = true;
            }
            return blRet;
        }
        /// <summary>
        /// ADD-IN情報Classのインスタンスの作成
        /// </summary>
        /// <returns></returns>
        public ModelsInfo GetInformation()
        {
            // Priority in the result is -1, set by the constructor.
            return new ModelsInfo(_BasePath, _HeaderInfo, _State);
        }
    }
}
