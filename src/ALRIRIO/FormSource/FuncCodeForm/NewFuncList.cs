/*
 * Reads a function list file in code page 932 and sorts its function names into custom-logic
 * groups and the rest. Open must run first: it checks a count header, then splits the body into
 * m_DataLines on a record separator. GetFuncCodeList builds a name from each record with
 * GetFuncName. It keeps or drops that name by testing its group prefix with IsFuncInGroup against
 * codes from GetCusGroupCode. Those codes depend on the step type (100 or 200) and on whether
 * custom logic is requested. GetFunctionIndex maps a name back to its record position.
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
    class NewFuncList
    {
        //********************************************************
        //双方コード変換
        //********************************************************
        //エコプラカスタムデータのグループコード
        //エコプラカスタムはローダーでiniファイルにて一覧を保持する
        public static readonly string CustomFuncGroupCodes200 = "UA,UB,UC,UD,UE,UF,UG,UH,UI,UJ,WA,WB,WC,WD,WE,WF,WG,WH,WI,WJ";
        public static readonly string CustomFuncGroupCodes100 = "UA,UB,UC,UD,UE,WA,WB,WC,WD,WE";
        /// <summary>
        /// Ends with a comma so that appending one of the lists above gives a single
        /// comma-separated string such as "U,U1,UA,...".
        /// </summary>
        public static readonly string CustomFuncGroupCodesDef = "U,U1,";

        //機能取得タイプ
        public enum FuncCodeType : int
        {
            FUNC_TYPE_NORMAL = 0,       //通常
            FUNC_TYPE_CUSLOG,           //エコプラカスタムロジック
        }

        //取り込みエラーコード
        public enum NewFuncResult : int
        {
            FUNC_OK = 0,                      //正常終了
            FUNC_ERR_OPEN,                    //過去ファイルオープンエラー
            FUNC_ERR_MISMATCH,                //データの整合性エラー
            FUNC_ERR_NO_TEIGI,                //機能定義一覧にない機能を参照した
        }

        public string m_BaseFile;
        public string m_BasePath;
        public string m_BaseKisyu;
        public string m_BaseVoltage;
        public string m_BaseCapacity;
        public string m_ReadFilePath;

        public List<string> m_DataLines;

        public int m_nAllCount;
        public int m_nOpenCount;
        public int m_nClosedCount;

        //******************************************************
        //指定された機能コード一覧の取得
        //******************************************************
        public string[] GetFuncCodeList(FuncCodeType inType, int inStepType, string[] inAddFunc)
        {
            List<string> retAry = new List<string>();
            string[] tmpAry;

            // Null when inStepType is neither 100 nor 200. IsFuncInGroup then rejects every name,
            // so the normal type returns all names and the custom type returns only inAddFunc.
            tmpAry = GetCusGroupCode(inStepType, inType);

            //カスタムロジックのカスタムコードがあるかどうかで切り分ける
            bool checkMode;
            if( inType == FuncCodeType.FUNC_TYPE_NORMAL)
            {
                checkMode = false;
            }
            else
            {
                checkMode = true;
            }

            for (int i = 0; i < m_DataLines.Count(); i++)
            {
                string tmpName = GetFuncName(m_DataLines[i]);
                // The normal type keeps names outside its group list and the custom type keeps
                // names inside its wider list. Names with prefix U or U1 therefore appear in both
                // results, and a record that yields an empty name lands only in the normal list.
                if (IsFuncInGroup(tmpName, tmpAry) == checkMode)
                {
                    retAry.Add(tmpName);
                }
            }

            // Extra names are appended only for the custom type, after the file's own names,
            // without any duplicate check.
            if ((inType == FuncCodeType.FUNC_TYPE_CUSLOG) && (inAddFunc != null))
            {
                List<string> tmpList = new List<string>();
                foreach (string str in inAddFunc)
                {
                    tmpList.Add(str);
                }
                retAry.AddRange(tmpList);
            }

            return retAry.ToArray();

        }

        //******************************************************
        //過去機能ファイルを読む
        //******************************************************
        public NewFuncResult Open(string inFileName)
        {
            if (!File.Exists(inFileName))
            {
                return NewFuncResult.FUNC_ERR_OPEN;
            }
            // Set before the header check, so it holds the path even when the header is rejected.
            m_ReadFilePath = inFileName;
            StreamReader rd = new StreamReader(inFileName, System.Text.Encoding.GetEncoding(932));
            string str = string.Empty;

            str = rd.ReadLine();
            if (!IsHeader(str))
            {
                //ヘッダー行の仕様と合致しない
                rd.Close();
                return NewFuncResult.FUNC_ERR_MISMATCH;
            }

            // The second line is read and discarded; the rest of the file is read as one string
            // and split below.
            str = rd.ReadLine();
            str = rd.ReadToEnd();
            rd.Close();

            // Cleared only after a valid header, so a rejected file leaves the previous records in
            // place.
            m_DataLines.Clear();
            //機能ごとの分割に使われるコードをここで指定。unix改行で良ければ@のままでＯＫ
            string separatestr = "@\\r\\n";
            //分割
            string[] dataAry = System.Text.RegularExpressions.Regex.Split(str, separatestr);
            foreach (string iterStr in dataAry)
            {
                //空白行が混入する場合がある。もしくは最後のデータが分割文字だった場合。
                //そういなつは無視の方向で進める。
                if (!string.IsNullOrEmpty(iterStr) &&
                    (!iterStr.Equals(separatestr)))
                {
                    m_DataLines.Add(iterStr);
                }
            }

            return NewFuncResult.FUNC_OK;
        }

        //******************************************************
        //名称取得
        //＊機能ファイルは万国変換したものになるので、変換した名前をここで指定する
        //******************************************************
        public string GetFuncName(string inLine)
        {
            string retStr = string.Empty;
            try
            {
                // Needs at least three columns. The name is column 0 trimmed plus column 1 as a
                // two-digit number, so "A,5,100" becomes "A05" and "UA,12,0" becomes "UA12". A
                // non-numeric column 1 yields an empty string.
                string[] strArry = inLine.Split(',');
                if (strArry.Count() > 2)
                {
                    retStr = strArry[0].Trim();
                        retStr += string.Format("{0:D2}", int.Parse(strArry[1]));
                }
            }
            catch (Exception)
            {
                retStr = string.Empty;
            }
            return retStr;
        }

        public int GetFunctionIndex(string inFunc)
        {
            int retValue = -1;
            if ((m_DataLines == null) || (m_DataLines.Count() < 1))
            {
                return retValue;
            }

            for( int i = 0; i < m_DataLines.Count(); i++)
            {
                string tmpFunc = GetFuncName(m_DataLines[i]);
                // Case-sensitive comparison. Returns the first matching record's position, or -1
                // when nothing matches or Open has loaded no records.
                if(String.Compare(inFunc, tmpFunc, false) == 0)
                {
                    retValue = i;
                    break;
                }
            }
            return retValue;
        }

        public bool IsFuncInGroup(string inFuncName, string[] inGroupAry)
        {
            string tmpCode;
            int funcLength = inFuncName.Length;
            // Only 3- or 4-character names are grouped: "A05" tests prefix "A" and "UA12" tests
            // "UA". A name of any other length is outside every group.
            if (funcLength == 3)
            {
                tmpCode = inFuncName.Substring(0, 1);
            }
            else if (funcLength == 4)
            {
                tmpCode = inFuncName.Substring(0, 2);
            }
            else
            {
                return false;
            }

            if (inGroupAry == null)
            {
                return false;
            }
            foreach (string tmpStr in inGroupAry)
            {
                if (tmpStr == tmpCode)
                {
                    return true;
                }
            }
            return false;
        }

        public string[] GetCusGroupCode(int Steptype,FuncCodeType inType)
        {
            string tmpAllCode = "";
            // The custom type prepends "U,U1,", so for step 100 the result is U, U1, then UA to UE
            // and WA to WE. The normal type gets the same list without U and U1.
            if(Steptype == 100)
            {
                if (inType == FuncCodeType.FUNC_TYPE_CUSLOG)
                {
                    tmpAllCode = CustomFuncGroupCodesDef;
                }
                tmpAllCode += CustomFuncGroupCodes100;
            }
            else if(Steptype == 200)
            {
                if (inType == FuncCodeType.FUNC_TYPE_CUSLOG)
                {
                    tmpAllCode = CustomFuncGroupCodesDef;
                }
                tmpAllCode += CustomFuncGroupCodes200;
            }

            // Any other step value leaves the string empty and returns null.
            if( string.IsNullOrEmpty(tmpAllCode))
            {
                return null;
            }

            return tmpAllCode.Split(',');
        }


        //********************************************************************
        //ヘッダ行対応判定項目設定＋対応ボード判定
        //********************************************************************
        private bool IsHeader(string inLine)
        {

            // The header must hold three integers: total, open and closed counts. A parse failure
            // zeroes all three, and a zero total rejects the file, so "0,3,4" and "x,1,2" both
            // fail.
            if(string.IsNullOrWhiteSpace( inLine ) )
            {
                return false;
            }

            string[] tmpStr = inLine.Split(',');
            if (tmpStr.Count() < 3)  
            {
                return false;
            }

            try
            {
                m_nAllCount = int.Parse(tmpStr[0]);
                m_nOpenCount = int.Parse(tmpStr[1]);
                m_nClosedCount = int.Parse(tmpStr[2]);
            }
            catch
            {
                m_nAllCount = 0;
                m_nOpenCount = 0;
                m_nClosedCount = 0;
            }
            if (m_nAllCount == 0)
            {
                return false;
            }

            return true;
        }

        //やっぱ初期化忘れがよろしくないのでコンストラクターで初期化。
        public NewFuncList()
        {
            // Every string field starts empty and m_DataLines starts non-null, so Open and
            // GetFunctionIndex can run on a fresh instance.
            m_DataLines = new List<string>();
            m_BaseFile = string.Empty;
            m_BasePath = string.Empty;
            m_BaseKisyu = string.Empty;
            m_BaseVoltage = string.Empty;
            m_BaseCapacity = string.Empty;
            m_ReadFilePath = string.Empty;
        }
    }
}
