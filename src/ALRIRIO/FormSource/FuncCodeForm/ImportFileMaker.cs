/*
 * Collects lines of an import text file in memory and writes them to disk. The constructor sets a
 * comma separator and calls Clear, which seeds two header lines. AddData appends one
 * separator-joined row per function, and AddComment appends a "[comment]" marker followed by text
 * taken from another file. ToFile writes every line, in list order, in code page 932.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace ALRIRIO.FormSource.FuncCodeForm
{
    class ImportFileMaker
    {

        //ファイルの1行目
        private const string IMPORT_FILE_HEAD_KEY = "FRNLDR4";

        /// <summary>
        /// Output lines in write order; entries 0 and 1 are always the headers from Clear.
        /// </summary>
        private List<string> m_ImportList;
        private string        m_Seprate;
                
        /// <summary>
        /// セパレータを指定
        /// </summary>
        public void SetSeparator(string inChar) 
        {
            m_Seprate = inChar;
        }

        public void Clear() 
        {
            m_ImportList.Clear();

            // Header 0 is joined with the separator current at this call, so after SetSeparator
            // call Clear for it to apply; header 1 always uses commas.
            m_ImportList.Add(GetHeadStrings(0));
            m_ImportList.Add(GetHeadStrings(1));
        }

        /// <summary>
        /// 出力ファイルに設定文字列を埋める
        /// </summary>
        public void AddData(string inFuncName, string inValueStr)
        {
            // Example: AddData("F1", "5") with "," builds "F1,DummyTitle:F1,5,5", with the value
            // in both value columns.
            string        targetStr = inFuncName;
            targetStr += m_Seprate;

            targetStr += "DummyTitle:" + inFuncName;
            targetStr += m_Seprate;

            targetStr += inValueStr;
            targetStr += m_Seprate;

            targetStr += inValueStr;

            m_ImportList.Add(targetStr);
        }

        /// <summary>
        /// コメントを読み込んでいれます
        /// </summary>
        public bool AddComment(string inFileName)
        {
            m_ImportList.Add("[comment]");

            bool   commentInFlag = false;
            string outStr        = "";

            if (!File.Exists(inFileName))
            {
                return false;
            }

            StreamReader reader = new StreamReader(inFileName, System.Text.Encoding.GetEncoding("shift_jis"));
            string text = string.Empty;

            while(reader.Peek() > -1)
            {
                text = reader.ReadLine();

                // Checked before the marker test, so the "[GRP_END]" line itself is skipped and
                // only lines after it are kept, each ending in "\n".
                if (commentInFlag)
                {                   
                    outStr += text + "\n";
                }

                if (text.Equals("[GRP_END]"))
                {
                    commentInFlag = true;
                }

                if (reader.EndOfStream )
                {  
                    break;
                }
            }

            reader.Close();
            // The whole block becomes one quoted entry; with no "[GRP_END]" line it is just two
            // double quotes.
            m_ImportList.Add("\"" + outStr + "\"");

            return true;
        }


        /// <summary>
        /// ファイルを保存する
        /// </summary>
        public int ToFile(string inPath) 
        {
            StreamWriter    writer = null;

            // Fewer than three lines means only the two headers exist, so nothing is written.
            if (m_ImportList == null || m_ImportList.Count() < 3) {
                return -1;
            }

            try
            {
                // Overwrites any existing file at inPath instead of appending.
                writer = new StreamWriter(inPath, false, System.Text.Encoding.GetEncoding(932));

                foreach (string item in m_ImportList)
                {
                    writer.WriteLine(item);
                }
            }
            catch
            {
                // Any failure while opening or writing returns -1; finally still closes an opened
                // writer.
                return -1;
            }
            finally
            {
                if (writer != null) {
                    writer.Close();
                }
            }

            return 0;
        }

        public ImportFileMaker() 
        {
            m_ImportList            = new List<string>();

            m_Seprate       = ",";
            // Clear needs the list created and the separator set first.
            Clear();
        }

        /// <summary>
        /// ヘッダの各文字列を生成
        /// </summary>
        private string GetHeadStrings(int inType)
        {
            string  outStr;

            if (inType == 0)
            {
                //１行目
                string[] arrayStr = { IMPORT_FILE_HEAD_KEY, "AUTO", "0", "0", "3", "J", "4", "2017/06/20 - 00:00:00" };

                outStr = string.Join(m_Seprate, arrayStr);
            }
            else
            {
                //２行目
                outStr = "Func,Item Name, Setting value,Initial value";
            }

            return outStr;
        }

   }
}
