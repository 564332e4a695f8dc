/*
 * ModelsInfo holds one package's path, version, state flags and priority, with a copy constructor
 * and a field-by-field comparison. MODELS_Data keeps a static base entry and a list of add-in
 * entries that it can save to and load from an XML file through XmlSerializer. The list is created
 * on demand by checkList inside ClearList and AddList, FromFile replaces it, and SetState changes
 * one entry by index.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;


namespace ALRIRIO.Class
{
    /// <summary>
    /// MODELS 情報のベース（素データ）の保存クラス
    /// </summary>
    public class ModelsInfo
    {
        /// <summary>
        /// 保存パス
        /// </summary>
        public string Path;
        /// <summary>
        /// バージョン
        /// </summary>
        public string Version;
        /// <summary>
        /// 状態
        /// </summary>
        public AddINState State;
        /// <summary>
        /// MODELSファイルの優先度
        /// </summary>
        public int Priority;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ModelsInfo()
        {
            // XmlSerializer needs this public parameterless constructor to rebuild entries in
            // FromFile; every constructor except the copy one sets Priority to -1.
            Path = "";
            Version = "";
            State = AddINState.None;
            Priority = -1;
        }
        public ModelsInfo(string inPath)
        {
            this.Path = inPath;
            this.Version = "";
            this.State = AddINState.None;
            Priority = -1;
        }
        public ModelsInfo(string inPath, string inVersion)
        {
            this.Path = inPath;
            this.Version = inVersion;
            this.State = AddINState.None;
            Priority = -1;
        }
        public ModelsInfo(string inPath, string inVersion, AddINState inState)
        {
            this.Path = inPath;
            this.Version = inVersion;
            this.State = inState;
            Priority = -1;
        }
        /// <summary>
        /// クラスコピー
        /// </summary>
        /// <param name="inOrg"></param>
        public ModelsInfo(ModelsInfo inOrg)
        {
            Path = inOrg.Path;
            Version = inOrg.Version;
            State = inOrg.State;
            Priority = inOrg.Priority;
        }
        /// <summary>
        /// 値すべてが等しいかどうかを返す
        /// </summary>
        /// <param name="aOther"></param>
        /// <returns></returns>
        public bool IsSameValue(ModelsInfo aOther)
        {
            if (aOther == null)
            {
                return false;
            }
            // String comparison is ordinal, so paths differing only in letter case count as
            // different.
            if (this.Path != aOther.Path)
            {
                return false;
            }
            if (this.Version != aOther.Version)
            {
                return false;
            }
            if (this.State != aOther.State)
            {
                return false;
            }
            if (Priority != aOther.Priority)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// MODELSデータ クラス
    /// </summary>
    /// <remarks>
    /// 指定時だけ追加INされているデータを対象とする
    /// 普段は、ベースINのみとする。
    /// </remarks>
    public static class MODELS_Data
    {
        public static ModelsInfo BaseInfo { get; set; }

        private static List<ModelsInfo> AddINList;

        /// <summary>
        /// ベース情報のクリア
        /// </summary>
        public static void BaseReset()
        {
            // The add-in list is emptied too, so afterwards only the base entry remains, with
            // empty texts and state None.
            ClearList();
            if( BaseInfo == null )
            {
                BaseInfo = new ModelsInfo();
            }
            BaseInfo.Path = "";
            BaseInfo.Version = "";
            BaseInfo.State = AddINState.None;
            BaseInfo.Priority = -1;         // Reset時は -1 に初期化する
        }

        /// <summary>
        /// List構造変数の初期化が未チェックの時の初期化
        /// </summary>
        static void checkList()
        {
            if (AddINList == null)
            {
                AddINList = new List<ModelsInfo>();
            }
        }

        /// <summary>
        /// 方言配列のクリア
        /// </summary>
        public static void ClearList()
        {
            checkList();
            AddINList.Clear();
        }
        /// <summary>
        /// 方言リストの追加
        /// </summary>
        /// <param name="inAddData"></param>
        public static void AddList(ModelsInfo inAddData)
        {
            checkList();
            AddINList.Add(inAddData);
        }
        /// <summary>
        /// リストデータの取得
        /// </summary>
        /// <returns></returns>
        public static IReadOnlyList<ModelsInfo> GetList()
        {
            // Returns the live list, not a copy, and null when no method has created it yet;
            // callers see later changes.
            return AddINList;
        }

        /// <summary>
        /// ファイルへの出力
        /// </summary>
        /// <param name="inSavepath"></param>
        /// <param name="inAddin"></param>
        /// <returns></returns>
        public static int ToFile(string inSavepath, IReadOnlyList<ModelsInfo> inAddin )
        {
            int nRet = -1;
            try
            {
                // A failure to create the folder is swallowed and writing is still tried; the
                // StreamWriter is created outside the try, so an error opening the file reaches
                // the caller.
                if( !Directory.Exists( Path.GetDirectoryName( inSavepath )))
                {
                    Directory.CreateDirectory( Path.GetDirectoryName(inSavepath));
                }
            }
            catch
            {
                nRet = -1;
            }
            // XMLファイル書き出し
            using (var sw = new StreamWriter(inSavepath, false, new UTF8Encoding(false)))
            {
                try
                {
                    // The file is overwritten as UTF-8 without a byte-order mark; inAddin must
                    // really be a List<ModelsInfo>, as GetList returns, since another list type
                    // makes Serialize fail and the method returns -1.
                    var xnss = new XmlSerializer(typeof(List<ModelsInfo>));
                    xnss.Serialize(sw, inAddin);
                    nRet = 0;
                }
                catch
                {
                    nRet = -1;
                }
            }
            return nRet;
        }

        /// <summary>
        /// 状態情報の書き込み
        /// </summary>
        /// <remarks>
        /// Indexは、ListIndex=AddIN_Typ GUI表示のIndex
        /// </remarks>
        /// <param name="inListIndex"></param>
        /// <param name="inState"></param>
        public static void SetState(int inListIndex, AddINState inState)
        {
            // Indices outside 0 to Count-1 are ignored, so index 3 in a three-entry list changes
            // nothing; the list must already exist.
            if (0 <= inListIndex && inListIndex < AddINList.Count)
            {
                AddINList[inListIndex].State = inState;
            }
        }


        public static int FromFile(string inSavepath)
        {
            int nRet = -1;
            if (!File.Exists(inSavepath))
            {
                // 保存がされていない場合は、リストを空にして正常終了する
                ClearList();
                nRet = 0;
                return nRet;
            }
            using (var sr = new StreamReader(inSavepath, new UTF8Encoding(false)))
            {
                try
                {
                    var xnss = new XmlSerializer(typeof(List<ModelsInfo>));
                    List<ModelsInfo> lstIn = (List<ModelsInfo>)xnss.Deserialize(sr);
                    // ClearList empties the old list before the reference is swapped, so a list
                    // obtained earlier through GetList ends up empty rather than holding the
                    // loaded entries; on a read or format error the list is left as it was and -1
                    // is returned.
                    ClearList();
                    AddINList = lstIn;
                    nRet = 0;
                }
                catch
                {
                    nRet = -1;
                }
            }
            return nRet;
        }
    }
}
