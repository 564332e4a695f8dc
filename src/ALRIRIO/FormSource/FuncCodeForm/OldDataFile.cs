/*
 * Parses a text function-data file in code page 932. It holds a header describing model, voltage,
 * capacity and base file, then a skipped line, data lines up to "[GRP_START]", group lines up to
 * "[GRP_END]" and a trailing free comment. Each section has a size limit. After Open,
 * RegistFuncCodeList attaches function names one-to-one with the data lines and builds FuncMap, so
 * GetSettingData can fetch a column by name or by index. Static helpers pull a number out of a
 * base file name and classify it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;

using System.Xml.Serialization;

namespace ALRIRIO.FormSource.FuncCodeForm
{
    public class OldDataFile
    {

        public static readonly string CustomFuncBase = "U,U1";
        public static readonly string CustomFuncLogic = "UA,UB,UC,UD,UE,UF,UG,UH,UI,UJ";
        public static readonly string CustomFuncMoni = "WA,WB,WC,WD,WE,WF,WG,WH,WI,WJ";

        /// <summary>
        /// Paired by position with Ldr3_KisyuCodeList. GetKisyuCode trims each entry, so the
        /// padding spaces do not matter, but both lists must keep the same number of entries.
        /// </summary>
        public static readonly string Ldr3_KisyuNameList = " X-0, X-1, X-2, X-3,LIFT, X-5,  HF,  C2, X-8, CUS,  F2, CF2";
        public static readonly string Ldr3_KisyuCodeList = "0053,00B3,0043,0023,00E3,0073,0093,0055,0045,0045,00B5,00B5";

        //過去ファイル形式設定直設定
        public static int OldFrnLdr_FuncMax = 5000;
        public static int OldFrnLdr_GroupMax = 10000;
        public static int OldFrnLdr_CommentMax = 1024;
        /// <summary>
        /// Files of this size or larger are refused before reading.
        /// </summary>
        public static int OldFrnLdr_DataSizeMax = 1024 * 130;

        //過去Frn_Ldr設定値行データ列挙
        //※１ コードではなくCsv位置で取ってくるため壊れにくい
        //　既存列挙の増加には対応する
        //　列数減数は元データ解析側で一致が取れず失敗となるので対応できない。
        public enum LDR3_DATAINDEX
        {
            /// <summary>
            /// Column positions within a data line; GetSettingData uses the enum value directly as
            /// the array index.
            /// </summary>
            LRD3_DATA_NO = 0,       //機能番号
            LRD3_DATA_SETTING,      //設定値
            LRD3_DATA_DEF,          //既定値
            LRD3_DATA_MAX,          //上限値
            LRD3_DATA_MIN,          //下限値
            LRD3_DATA_INFO,         //設定範囲情報
            LRD3_DATA_CHANGE,       //変更情報(運転中)
            LRD3_DATA_MARUM,        //仕様区分(丸1中)
            LRD3_DATA_SHOW,         //登録許可
            LRD3_DATA_RUNDISABLE,   //修正不可(機種名、グループコード等”)
            LRD3_DATA_READONLY,     //運転監視専用(判断不能”)
            LRD3_DATA_UNIT,         //単位(UnitAsStr)
            LRD3_DATA_CANCEL,       //クリア対象
        }

        //過去ファイル取り込みエラーコード
        public enum OldFuncResult : int
        {
            FUNC_OK = 0,                      //正常終了
            FUNC_ERR_OPEN,                    //過去ファイルオープンエラー
            FUNC_ERR_MISMATCH,                //データの整合性エラー
            FUNC_ERR_NO_TEIGI,                //機能定義一覧にない機能を参照した
        }

        private string[] m_FuncList;

        public string m_BaseFile;
        public string m_BaseKisyu;
        public string m_BaseVoltage;
        public string m_BaseCapacity;
        public List<string> m_DataLines;
        public List<string> m_GroupLines;
        public string m_FileComment;
        /// <summary>
        /// Null until RegistFuncCodeList succeeds; Open clears it but never creates it.
        /// </summary>
        public Dictionary<string, int> FuncMap;
        public string m_LastError;


        public OldDataFile()
        {
            m_DataLines = new List<string>();
            m_GroupLines = new List<string>();
        }

        //********************************************************************
        //データ列挙からデータ取り出し(列挙値指定)
        //********************************************************************
        public string GetSettingData(int index)
        {
            // Shortcut for the setting-value column, column 1.
            return GetSettingData(index, LDR3_DATAINDEX.LRD3_DATA_SETTING);
        }

        //********************************************************************
        //データ列挙からデータ取り出し(列挙値指定/DataIndex方式)
        //********************************************************************
        public string GetSettingData(int index, LDR3_DATAINDEX inDataType)
        {
            string retStr = string.Empty;

            if( (0 <= index) && (index < m_DataLines.Count) )
            {
                string[] datas = m_DataLines[index].Split(',');
                // Only a line whose column 0 equals index+1 returns a value, trimmed. A failed
                // parse or a column past the end yields an empty string through the catch.
                if ( datas.Count() >= (int)inDataType )
                {
                    try
                    {
                        if ( int.Parse(datas[0]) == (index + 1) )
                        {
                            retStr = datas[(int)inDataType].Trim();
                        }
                    }
                    catch
                    {
                        retStr = string.Empty;
                    }
                }
            }
            return retStr;

        }

        //********************************************************************
        //データ取り出し(機能指定)
        //　登録されている機能一覧から指定機能のインデックスを取り出し、インデックスからデータを取り出す
        //********************************************************************
        public string GetSettingData(string inFuncName)
        {
            string retStr = string.Empty;
            int funcIndex;
            // m_FuncList is non-null only after a successful RegistFuncCodeList, which also fills
            // FuncMap. The lookup is case-sensitive and returns empty for unknown names.
            if ((m_FuncList != null) && (inFuncName != null ) )
            {
                if (FuncMap.TryGetValue(inFuncName, out funcIndex))
                {
                    retStr = GetSettingData(funcIndex);
                }
            }
            return retStr;
        }

        //********************************************************************
        //機能データの数を返す
        //********************************************************************
        public int GetDataCount()
        {
            int retVal = -1;
            if (m_DataLines != null)
            {
                retVal = m_DataLines.Count;
            }
            return retVal;
        }

        //********************************************************************
        //過去機能ファイルを読む
        //＊形式
        //名称,機能番号、設定値,既定値,上限値,下限値,設定範囲情報,変更情報(運転中),仕様区分(丸1中),登録許可,修正不可(機種名、グループコード等”),運転監視専用(判断不能”),単位(UnitAsStr),クリア対象
        //********************************************************************
        public OldFuncResult Open(string inFileName)
        {
            if (!File.Exists(inFileName))
            {
                return OldFuncResult.FUNC_ERR_OPEN;
            }
            FileInfo fi = new FileInfo(inFileName);
            // An oversized file returns FUNC_ERR_OPEN, the same code as a missing one.
            if (fi.Length >= OldFrnLdr_DataSizeMax)
            {
                    return OldFuncResult.FUNC_ERR_OPEN;
                }

            using (StreamReader rd = new StreamReader(inFileName, System.Text.Encoding.GetEncoding(932)))
            {
                string str = string.Empty;

                //機能一覧クリア
                m_DataLines.Clear();
                m_FuncList = null;
                if (FuncMap != null)
                {
                    FuncMap.Clear();
                }


                // An empty file skips every section and still returns FUNC_OK with no data lines.
                if (rd.Peek() > -1)
                {
                    str = rd.ReadLine();
                    if (!IsHeader(str))
                    {
                        //ヘッダー行の仕様と合致しない
                        return OldFuncResult.FUNC_ERR_MISMATCH;
                    }
                    MakeFuncCodeInfo funcInfo = new MakeFuncCodeInfo();
                    // The upper bound on data lines comes from the model code read in the header,
                    // so the header must be parsed first.
                    long kisyuLength = Common.getKisyuLength(Common.GetKisyuNameSimple(funcInfo.GetViewIndex_Kisyu(m_BaseKisyu)));
                    long funcIndex = 0;

                    // The second line is read and ignored.
                    str = rd.ReadLine();
                    m_DataLines.Clear();
                    m_FuncList = null;
                    if (FuncMap != null)
                    {
                        FuncMap.Clear();
                    }
                    while (rd.Peek() > -1)
                    {
                        str = rd.ReadLine();

                        //データ取得完了(グループ群へ)
                        if (str.Equals("[GRP_START]", StringComparison.CurrentCultureIgnoreCase))
                        {
                            break;
                        }

                        // Only function lines count, so a file that fills the limit exactly and
                        // then holds the [GRP_START] marker is accepted.
                        funcIndex++;
                        if (funcIndex > kisyuLength)
                        {
                            return OldFuncResult.FUNC_ERR_MISMATCH;
                        }

                        m_DataLines.Add(str);
                        // This second cap, OldFrnLdr_FuncMax, applies on top of the model limit.
                        if (m_DataLines.Count() > OldFrnLdr_FuncMax)
                        {
                            return OldFuncResult.FUNC_ERR_MISMATCH;
                        }
                    }

                    //グループレベル取得
                    m_GroupLines.Clear();
                    // Group lines run from after the data marker to "[GRP_END]" and are capped at
                    // OldFrnLdr_GroupMax. On any mismatch return, the lists keep what was read so
                    // far.
                    while (rd.Peek() > -1)
                    {
                        str = rd.ReadLine();
                        if (str.Equals("[GRP_END]", StringComparison.CurrentCultureIgnoreCase))
                        {
                            break;
                        }
                        m_GroupLines.Add(str);
                        if (m_GroupLines.Count() > OldFrnLdr_GroupMax)
                        {
                            return OldFuncResult.FUNC_ERR_MISMATCH;
                        }

                    }

                    //コメント取得
                    m_FileComment = "";
                    // The flag turns true after the first line, so a newline goes between lines
                    // but not before the first. The comment is limited to OldFrnLdr_CommentMax
                    // characters, newlines included.
                    bool isfirst = false;
                    while (rd.Peek() > -1 )
                    {
                        str = rd.ReadLine();
                        if (isfirst)
                        {
                            m_FileComment += "\n";
                        }
                        m_FileComment += str;
                        isfirst = true;
                        if (m_FileComment.Length > OldFrnLdr_CommentMax)
                        {
                            return OldFuncResult.FUNC_ERR_MISMATCH;
                        }
                    }

                    rd.Close();
                }
            return OldFuncResult.FUNC_OK;
            }
        }


        //********************************************************************
        //名称からコードへの変換
        //********************************************************************
        public int RegistFuncCodeList(string[] inAry)
        {
            int retValue = -1;

            if (inAry == null)
            {
                return retValue;
            }
            int funcCount = GetDataCount();
            if (funcCount <= 0)
            {
                return retValue;
            }

            // Only an exact count match is accepted, giving name i to data line i. Otherwise -1 is
            // returned and the previous list stays.
            if (funcCount == inAry.Length)
            {
                m_FuncList = inAry;
                CreateDictionaly();
                retValue = 0;
            }
            return retValue;
        }



        //********************************************************************
        //ヘッダ行対応判定項目設定＋対応ボード判定
        //********************************************************************
        private bool IsHeader(string inLine)
        {
            string[] tmpStr = inLine.Split(',');
            if (tmpStr.Count() < 25)
            {
                return false;
            }
            if (!tmpStr[0].Equals("INVERTER"))
            {
                return false;
            }
            // Column 1 is mapped to a code through GetKisyuCode, which gives "0000" for an
            // unlisted name. Voltage, capacity and base file come from columns 22 to 24.
            m_BaseKisyu = GetKisyuCode(tmpStr[1]);
            m_BaseVoltage = tmpStr[22];
            m_BaseCapacity = tmpStr[23];
            m_BaseFile = tmpStr[24];

            return true;

        }

        //********************************************************************
        //過去機能ファイルの機種コードをエコプラ用機種コードへ強制変換
        //　過去機能が扱う機種は非常用エレベータロジックかエコプラが扱う機種がある
        //　そのため機能として非常用エレベータのコードが存在してしまう場合があり
        //　エコプラとして扱うためにこの処置を行う
        //********************************************************************
        public void ExchangeToEcoPlus()
        {
            // Overwrites the model code set by IsHeader; data already read by Open is not
            // affected.
            m_BaseKisyu = "00B4";
        }

        //********************************************************************
        //機能名リストの作成
        //********************************************************************
        private void CreateDictionaly()
        {
            if (FuncMap == null)
            {
                FuncMap = new Dictionary<string, int>();
            }

            FuncMap.Clear();
            // FuncMap is always emptied first, so an empty list or null data leaves an empty map.
            if ((m_FuncList == null ) || (m_FuncList.Count() == 0))
            {
                return;
            }
            if (GetDataCount() == -1)
            {
                return;
            }

            for ( int i = 0; i < m_FuncList.Count(); i++)
            {
                // Dictionary.Add throws on a duplicate name, and the exception propagates out of
                // RegistFuncCodeList.
                FuncMap.Add(m_FuncList[i], i);
            }
        }

        //********************************************************************
        //機種コード取得
        //********************************************************************
        private string GetKisyuCode(string inKisyuStr)
        {
            string[] kisyuName = Ldr3_KisyuNameList.Split(',');
            string[] kisyuCode = Ldr3_KisyuCodeList.Split(',');
            string retCode = "0000";


            for (int i = 0; i < kisyuName.Count(); i++)
            {
                // Case-insensitive, trimmed comparison; the first match wins.
                if (String.Compare(inKisyuStr.Trim(), kisyuName[i].Trim(), true) == 0)
                {
                    retCode = kisyuCode[i];
                    break;
                }
            }


            return retCode;
        }


        //********************************************************
        //ロム番号(標準ロジックに限る)
        //本来は一覧作成ツールの側で作るべき関数だが、過去バジョンファイル尾取り込む必要があるので
        //無理やり持ってきている。
        //********************************************************
        public static long GetRomNumber(string inBaseFileName)
        {

            long retValue = -1;
            if (string.IsNullOrEmpty(inBaseFileName))
            {
                return retValue;

            }


            

            //桁数不足分を除くため数字列を抜粋する
            string srcStr;
            string romStr = "";
            long romNumber;

            // The extension is removed first so that its digits are not scanned.
            srcStr = System.IO.Path.GetFileNameWithoutExtension(inBaseFileName);

            for (int i = 0; i < srcStr.Length; i++)
            {
                // Keeps the first run of four or more digits; a shorter run is reset at the next
                // non-digit. "AB12_34567C" drops "12" and returns 34567, and a run that reaches
                // the end of the name also counts.
                if ( ( ('0' <= srcStr[i]) && ( srcStr[i] <= '9') ))
                {
                    romStr += srcStr[i].ToString();
                }
                else
                {
                    if (romStr.Length >= 4)
                    {
                        break;
                    }
                    else
                    {
                        romStr = "";
                    }

                }
            }

            // TryParse also rejects runs too long for a long, giving -1.
            if ( (romStr.Length >= 4) && long.TryParse( romStr, out romNumber))
            {
                retValue = romNumber;
            }





            return retValue;
        }

        //********************************************************
        //　丸Ｍロジックかどうか判定
        //********************************************************
        public static bool IsMaruMBaseFile(string inBaseFileName)
        {
            long romNum = GetRomNumber(inBaseFileName);
            if (romNum != -1 )
            {

                // True when the number's last digit is non-zero: 34567 gives true and 34560 false.
                // A name with no number gives false.
                if ( (romNum % 10) != 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        
    }
}
