/*
 * Loads a CSV table that maps a file name to an "exchange source" name, two step counts and a list
 * of function names, and lets callers look records up by either name. Each CusComplement instance
 * reads the table once, in its constructor. FindTarget and Find only scan the resulting m_CusInfo
 * list, so both return null when the file was missing or unreadable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace ALRIRIO.FormSource.FuncCodeForm
{
    //過去バージョン用エコプラカスタムコードのFile名と"入れ替え元"対比データのデータ構造
    class CusComplementData
    {
        public string KisyuName;        //対象機種コード　データ管理上は特に使っていないので文字列
        public string FileName;         //ファイル名
        public string ExchangeName;     //入れ替え元. 
        public int UseStep;             //対象足数  
        public int RegistStep;          //登録対象足数
        public string[] Funcs;          //対象機能名リスト
    }

    class CusComplement
    {
        /// <summary>
        /// Relative to the application startup folder; the constructor resolves it with
        /// Path.Combine.
        /// </summary>
        public static string ParamPath = @"CstmLogic\cuslog_V3.csv";

        /// <summary>
        /// Must equal the first comma-separated field of the first line, otherwise no records are
        /// loaded.
        /// </summary>
        public static string CusComplementKey = @"[CUSCOMPLEMENT]";

        public List<CusComplementData> m_CusInfo;

        public CusComplement()
        {
            m_CusInfo = new List<CusComplementData>();

            string paramName = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, ParamPath);
            // A missing file leaves m_CusInfo empty rather than null, so the lookups simply return
            // null.
            if( !File.Exists(paramName))
            {
                //パラメータ情報が存在しない
                return;
            }

            StreamReader sr = null;
            try
            {
                //tryにいれるとスコープ判定に支障が出ているのでここで初期化しておく。
                sr = new StreamReader(paramName, System.Text.Encoding.ASCII);
                string lineStr = string.Empty;

                //１行目取得(キー)
                string[] getLine = sr.ReadLine().Split(',');
                // Split always yields at least one element, so the key comparison decides. An
                // empty file makes ReadLine return null and Split throw, and the empty catch
                // absorbs that.
                if ((getLine.Length < 1) ||
                    (!getLine[0].Equals(CusComplementKey)))
                {
                    return;
                }

                //2行目取得　Header
                sr.ReadLine();

                while (sr.Peek() > -1)
                {
                    //３行目以降
                    getLine = sr.ReadLine().Split(',');
                    // Lines with fewer than six columns are skipped silently. Columns from index 5
                    // on are function names, so "A,f.txt,g.txt,100,200,F01,,F02" gives Funcs
                    // {"F01","F02"} once blank entries are dropped.
                    if (getLine.Length >= 6)
                    {
                        CusComplementData data = new CusComplementData();
                        List<string> funcLines = new List<string>();
                        data.KisyuName    = getLine[0].Trim();
                        data.FileName     = getLine[1].Trim();
                        data.ExchangeName = getLine[2].Trim();
                        // A non-numeric step ends the whole read through the catch, keeping only
                        // the records added before that line.
                        data.UseStep      = int.Parse(getLine[3].Trim());
                        data.RegistStep   = int.Parse(getLine[4].Trim());

                        foreach ( string tmpStr in (from tmp in (getLine.Skip(5)) select tmp.Trim()))
                        {
                            if (!string.IsNullOrWhiteSpace(tmpStr))
                            {
                                funcLines.Add(tmpStr);
                            }
                        }
                        data.Funcs = funcLines.ToArray();

                        m_CusInfo.Add(data);
                    }
                }

            }
            catch
            {
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        //********************************************************************
        //入れ替え元＝機番ロジックからスペシャルロジックを探す
        //本来なら(機番ロジックー＞スペシャルロジック)の方向があるべきなので検索
        //ヒットするのは本来と逆方向じゃないと出てこない。
        //********************************************************************
        public CusComplementData FindTarget(string inBaseFileName)
        {
            CusComplementData retData = null;

            if (m_CusInfo != null)
            {
                for (int i = 0; i < m_CusInfo.Count(); i++)
                {
                    // The comparison ignores case, and since the loop never breaks, the last
                    // matching record wins when names repeat.
                    if (String.Compare(m_CusInfo[i].ExchangeName, inBaseFileName, true) == 0)
                    {
                        retData = m_CusInfo[i];
                    }
                }
            }
            return retData;
        }

        public CusComplementData Find(string inBaseFileName)
        {
            CusComplementData retData = null;

            if (m_CusInfo != null)
            {
                for (int i = 0; i < m_CusInfo.Count(); i++)
                {
                    // Same search as FindTarget but on FileName, also case-insensitive, and the
                    // last match wins.
                    if (String.Compare(m_CusInfo[i].FileName, inBaseFileName, true) == 0)
                    {
                        retData = m_CusInfo[i];
                    }
                }
            }
            return retData;
        }
    }
}
