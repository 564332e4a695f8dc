/*
 * Loads drive bit-pattern display entries from an ini file into a list and exposes them by index
 * or as the whole list. The constructor reads the pattern count from the BitPattern section and
 * then reads 16 entries per pattern, each with a title, a mask bit and a value string. Callers
 * read the loaded entries through the indexer or GetAllList, and Dispose releases the handle and
 * drops the list.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ALRIRIO.FormSource.DriveMonitor
{
    /// <summary>
    /// iniファイルより、ドライブ情報を一時格納する子クラス
    /// dll側にも、同じ物がありますので、注意して下さい。
    /// </summary>
    class DriveInfomationDataCollection
    {
        /// <summary>
        /// セクション名
        /// </summary>
        const string SECTION_OPE_NAME = "BitPattern";
        /// <summary>
        /// キー：モードに入力されている項目数
        /// </summary>
        const string KEY_COUNT_OPE = "PATCOUNT";
        /// <summary>
        /// 範囲用キー識別子
        /// </summary>
        const string TILE_ID = "PAT{0}_TITLE{1}";

        /// <summary>
        /// 範囲用キー識別子：アクセスキー・最大ビット数
        /// </summary>
        const string MASKBIT_ID = "PAT{0}_MASK{1}";
        /// <summary>
        /// 数値用キー識別子
        /// </summary>
        const string VAL_ID = "PAT{0}_VAL{1}";

        /// <summary>
        /// 全部の取得範囲
        /// </summary>
        List<DriveInfomationData> allDataList;

        /// <summary>
        /// Set by Dispose(bool) so that a second Dispose call returns without touching the handle
        /// or the list again.
        /// </summary>
        bool gDisposed = false;// デストラクタが既に呼ばれたか

        public int DriveItemCount { get; set; }
        public int DriveItemAllCount { get; private set; }

        /// <summary>
        /// 全部データ
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public DriveInfomationData this[int idx]
        {
            get
            {
                return allDataList[idx];
            }
            set
            {
                // The setter ignores idx and always appends, so this[0] = x on a list of 5 adds a
                // sixth item instead of replacing the first.
                allDataList.Add(value);
            }
        }

        // Microsoftのコードスニペットで安全にハンドルを解放する下準備。
        // SafeHandleを派生したセーフ・ハンドル作成。
        /// <summary>
        /// 安全にハンドルを解放する下準備
        /// </summary>
        System.Runtime.InteropServices.SafeHandle gHandle
            = new Microsoft.Win32.SafeHandles.SafeFileHandle(System.IntPtr.Zero, true);

        //====================================================
        /// <summary>
        /// セットされたファイルパスから、設定を行う処理
        /// </summary>
        /// <param name="path"></param>
        public DriveInfomationDataCollection(string path)
        {
            allDataList = new List<DriveInfomationData>();

            //指定したファイルが存在しない場合
            if (!File.Exists(path))
            {
                DriveItemAllCount = 0;
                DriveItemCount = 0;

                // With no file, the list stays empty, so the indexer throws for any index.
                return;
            }

            //iniファイルとして取得。
            Class.CINIread.cIni cini = new Class.CINIread.cIni(path);

            //個数抽出
            DriveItemAllCount = cini.GetIniInt(SECTION_OPE_NAME, KEY_COUNT_OPE, 0);

            //リスト作成
            for (int i = 0; i < (DriveItemAllCount * 16); i++)
            {
                //モード情報作成
                DriveInfomationData dateTmp = new DriveInfomationData();

                //文字情報受け入れ
                string strTmp = cini.GetIniString(SECTION_OPE_NAME, String.Format(TILE_ID, (i / 16 + 1).ToString("00"), (i % 16).ToString("00")));
                // Key numbers come from i: the pattern number is i / 16 + 1 and the slot is i %
                // 16, both as two digits, so i = 17 reads PAT02_TITLE01.
                dateTmp.signal = strTmp;

                //int情報受け入れ
                strTmp = cini.GetIniString(SECTION_OPE_NAME, String.Format(MASKBIT_ID, (i / 16 + 1).ToString("00"), (i % 16).ToString("00")));
                int ret;
                // A missing or non-numeric mask value gives 0 instead of failing the load.
                if (int.TryParse(strTmp, out ret))
                { dateTmp.MaskBit = ret; }
                else
                { dateTmp.MaskBit = 0; }

                //文字情報受け入れ
                strTmp = cini.GetIniString(SECTION_OPE_NAME, String.Format(VAL_ID, (i / 16 + 1).ToString("00"), (i % 16).ToString("00")));
                dateTmp.lDisp = strTmp;

                //モードリストに追加
                allDataList.Add(dateTmp);
            }

            // Replaces the ini count with the number of entries actually built, so PATCOUNT = 3
            // gives 48.
            DriveItemAllCount = allDataList.Count;
        }

        /// <summary>
        /// リストの初期化
        /// </summary>
        public void RefreshDataList()
        {
            // DriveItemAllCount is not reset here, so it can still show the old count after the
            // list is emptied.
            allDataList = new List<DriveInfomationData>();
        }

        /// <summary>
        /// 全データの取得
        /// </summary>
        /// <returns></returns>
        public List<DriveInfomationData> GetAllList()
        {
            // Returns the live list, not a copy, so changes by the caller show up in the indexer
            // too.
            return allDataList;
        }


        /// <summary>
        /// 逆参照回避の実装
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// オーバーライドの実装
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (gDisposed)
            {
                return;
            }

            if (disposing)
            {
                gHandle.Dispose();

                allDataList.Clear();

                // After this, GetAllList returns null and the indexer throws, so the object must
                // not be used once disposed.
                allDataList = null;
            }

            gDisposed = true;
        }


    }
}
