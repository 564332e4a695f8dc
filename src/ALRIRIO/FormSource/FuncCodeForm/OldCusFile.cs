/*
 * Reads a binary file of 16-bit little-endian units, each shifted by a rolling key, and turns it
 * back into Unicode text lines. It then exposes the setting values of the data lines by index or
 * by function name. Open decodes the whole file and parses the first line as a header, which fills
 * the base model, voltage, capacity and file fields. It skips the second line, collects data lines
 * until "[GRP_START]" and checks their numbering with DataLineCheck. RegistFuncCodeList must then
 * attach a name list whose length fits the data line count before GetSettingData(string) can find
 * anything. ToFile writes lines back out in code page 932.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace ALRIRIO.FormSource.FuncCodeForm
{
    class OldCusFile
    {
        public static readonly string CustomFuncBase = "U,U1";
        public static readonly string CustomFuncLogic = "UA,UB,UC,UD,UE,UF,UG,UH,UI,UJ";
        public static readonly string CustomFuncMoni = "WA,WB,WC,WD,WE,WF,WG,WH,WI,WJ";


        /// <summary>
        /// Decode state: Open resets it to zero, and each decoded non-newline unit advances it by
        /// two, wrapping as a byte.
        /// </summary>
        private byte mKey;
        private string m_OrgBaseName;
        private string[] m_FuncList;

        public string m_BaseFile;
        public string m_BaseKisyu;
        public string m_BaseVoltage;
        public string m_BaseCapacity;
        public List<string> m_DataLines;
        public string m_LastError;

        //********************************************************************
        //toShort
        //********************************************************************
        private UInt16 ToShort(int inHiByte,int inLoByte)
        {
            // Masks both inputs to one byte and puts the first argument in the high byte:
            // ToShort(0x12, 0x34) gives 0x1234.
            UInt16 retVal = (UInt16)(((inHiByte & 0xff)<<8)+(inLoByte & 0xff));
            return retVal;
        }

        //********************************************************************
        //Decode
        //********************************************************************
        private UInt16 Decode(UInt16 inMultiByte)
        {
            UInt16 retUniCode;

            // Newline units pass through untouched and do not advance the key, so line breaks
            // survive decoding.
            if (inMultiByte == '\n')
            {
                retUniCode = inMultiByte;
            }
            else
            {
                // The key has mKey+1 in the high byte and mKey in the low byte. The first unit
                // subtracts 0x0100, the second 0x0302 and the third 0x0504, with the subtraction
                // wrapping modulo 65536.
                UInt16 key      = ToShort(mKey+1,mKey);
                retUniCode      = (UInt16)(inMultiByte - key);
                mKey += 2;
            }
            return retUniCode;
        }

        //********************************************************************
        //Unicode文字列をロード
        //********************************************************************
        private string ToUnicodeStr(byte[] inAry, long stPos, long edPos)
        {
            // Reads the byte range as UTF-16 little-endian; edPos is exclusive.
            return Encoding.Unicode.GetString(inAry, (int)stPos, (int)(edPos - stPos) );
        }

        private bool IsHeader(string inLine)
        {
            string[] tmpStr = inLine.Split(',');
            // Needs at least 25 columns with "INVERTER" first. The model is taken raw from column
            // 21, unlike the column 1 lookup in OldDataFile.
            if (tmpStr.Count() < 25)  
            {
                return false;
            }
            if (!tmpStr[0].Equals("INVERTER"))
            {
                return false;
            }
            m_BaseKisyu    = tmpStr[21];
            m_BaseVoltage  = tmpStr[22];
            m_BaseCapacity = tmpStr[23];
            m_OrgBaseName = tmpStr[24];
            m_BaseFile = tmpStr[24];

            return true;
        }

        //********************************************************************
        //ゆるーいデータ行チェック
        //********************************************************************
        private bool DataLineCheck()
        {
            try
            {
                for (int i = 0; i < m_DataLines.Count; i++)
                {
                    string[] tmpStr = m_DataLines[i].Split(',');
                    // Each line needs at least 13 columns, and column 0 must equal its 1-based
                    // position ("1", then "2"). Column 1 must parse as a double. Any parse
                    // exception fails and puts its message in m_LastError.
                    if (tmpStr.Count() < 13)
                    {
                        m_LastError = "Data count too short";
                        return false;
                    }
                    int line = int.Parse(tmpStr[0]);
                    line = line - (i + 1);
                    if (line != 0)
                    {
                        m_LastError = "Numbering mismatch";
                        return false;
                    }

                    double tmp = double.Parse(tmpStr[1]);
                }
            }
            catch (Exception e)
            {
                m_LastError = e.Message;
                return false;
            }
            return true;

        }

        //********************************************************************
        //機能一覧設定(規定一覧から取得)
        //********************************************************************
        public int RegistFuncCodeList(string[] inAry, int RegistCnt, int UseCnt)
        {
            int retValue = -1;

            if (inAry == null)
            {
                return retValue;
            }
            // -1 when m_DataLines is null and 0 when nothing was read; both fail.
            int funcCount = GetDataCount();
            if (funcCount <= 0)
            {
                return retValue;
            }

            //全機能が一致したら問題なしで返す
            if (funcCount == inAry.Length)
            {
                // An exact count match takes the list as is, so entry i names data line i.
                m_FuncList = inAry;
                retValue = 0;
                return retValue;
            }

            //全機能が一致せず、カスタム以外で不一致＝問題ありで返す
            if (RegistCnt == UseCnt)
            {
                return retValue;
            }

            //武力派最終手段に移行する
            //New規定から取得
            List<string> cstmLogic = new List<string>();
            List<string> cstmTmpRL = new List<string>();
            List<string> cstmTmpMT = new List<string>();
            List<string> cusEtcLines = new List<string>();

            string[] tmpBase  = CustomFuncBase.Split(',');
            string[] tmpLogic = CustomFuncLogic.Split(',');
            string[] tmpMoni  = CustomFuncMoni.Split(',');

            string tmpLine;
            bool dataLine;
            foreach (string newLine in inAry)
            {
                // The group prefix works as in NewFuncList.IsFuncInGroup: one character for
                // 3-character names, two for 4-character ones. Names of other lengths are left out
                // of the rebuilt list.
                if (newLine.Length == 3)
                {
                    tmpLine = newLine.Substring(0, 1);
                    dataLine = true;
                }
                else if (newLine.Length == 4)
                {
                    tmpLine = newLine.Substring(0, 2);
                    dataLine = true;
                }
                else
                {
                    tmpLine = "";
                    dataLine = false;
                }


                //比較
                if (dataLine)
                {
                    if (Array.IndexOf(tmpBase, tmpLine) != -1)
                    {
                        //カスタムロジック
                        cstmLogic.Add(newLine);
                    }
                    else if (Array.IndexOf(tmpLogic, tmpLine) != -1)
                    {
                        ////カスタムロジックＲＬ
                        cstmTmpRL.Add(newLine);
                    }
                    else if (Array.IndexOf(tmpMoni, tmpLine) != -1)
                    {
                        ////カスタム監視
                        cstmTmpMT.Add(newLine);
                    }
                    else
                    {
                        cusEtcLines.Add(newLine);
                    }
                }
            }

            //増設分カスタムロジック埋め(ロジックRL監視MTは5行ずつ増設。)
            string dammylogic = "";
            // Each extra step unit adds five empty placeholder names to both the logic and monitor
            // lists. With RegistCnt 3 and UseCnt 2 that is five each, ten in all.
            for (int i = 0; i < (RegistCnt - UseCnt) * 5; i++)
            {
                cstmTmpRL.Add(dammylogic);
                cstmTmpMT.Add(dammylogic);
            }

            // The final order is base custom names, then logic names plus placeholders, then
            // monitor names plus placeholders, then every other name. This order sets the index
            // each name maps to.
            cstmLogic.AddRange(cstmTmpRL);
            cstmLogic.AddRange(cstmTmpMT);
            cstmLogic.AddRange(cusEtcLines);

            //過去データ配置番地は変わっていないはずなので、個数を合わせて置けば
            //カスタムロジックを一番後に回して置けば、正しく読み込めるはず。。。。
            if (funcCount == cstmLogic.Count())
            {
                m_FuncList = cstmLogic.ToArray();
                retValue = 0;
            }


            return retValue;
        }

        //********************************************************************
        //データ行数（Index方式）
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

        public int ToFile(string inPath)
        {
            StreamWriter sw = null;
            try
            {
                // Overwrites the target file. Any exception returns -1, and the writer is still
                // closed in finally.
                sw = new StreamWriter(inPath, false, System.Text.Encoding.GetEncoding(932));
                string str = string.Empty;
                foreach (string tmp in m_DataLines)
                {
                    sw.WriteLine(tmp);
                }
            }
            catch
            {
                return -1;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
            return 0;
        }

        public int ToFile(string inPath, string[] inStrAry)
        {
            StreamWriter sw = null;
            try
            {
                // Same as the other ToFile but writes the given lines; a null array throws inside
                // the try and returns -1.
                sw = new StreamWriter(inPath, false, System.Text.Encoding.GetEncoding(932));
                string str = string.Empty;
                foreach (string tmp in inStrAry)
                {
                    sw.WriteLine(tmp);
                }
            }
            catch
            {
                return -1;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
            return 0;
        }

        //********************************************************************
        //データ列挙からデータ取り出し(列挙値指定)
        //********************************************************************
        public string GetSettingData(int index)
        {
            string retStr = string.Empty;

            // Returns column 1 only when column 0 equals index+1. An out-of-range index,
            // mismatched numbering, non-numeric column 0 or missing second column all yield an
            // empty string.
            if ((0 <= index) && (index < m_DataLines.Count))
            {
                string[] datas = m_DataLines[index].Split(',');
                if (datas.Count() >= 1)
                {
                    try
                    {
                        if (int.Parse(datas[0]) == (index + 1))
                        {
                            retStr = datas[1];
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

            if (m_FuncList != null)
            {
                for (int i = 0; i < m_FuncList.Length; i++)
                {
                    // Case-sensitive; the first matching name's position is used as the data line
                    // index.
                    if (String.Compare(m_FuncList[i], inFuncName, false) == 0)
                    {
                        retStr = GetSettingData(i);
                        break;
                    }
                }
            }
            return retStr;
        }


        //********************************************************
        //ロム番号(標準ロジックに限る)
        //********************************************************
        public int GetRomNumber()
        {
            int retValue = -1;
            if (!string.IsNullOrEmpty(m_BaseFile))
            {
                //「_」と「.」で分割するとロム番号が取れる
                char[] delimiterChars = { '_', '.' };
                // Only the first piece of four or more characters is examined: "K1_5678X.bin"
                // gives 5678. If the first four characters of that piece are not digits, the
                // result is -1 and no further piece is tried.
                string[] strAry = m_BaseFile.Split(delimiterChars);

                //冒頭の4文字が数字ならロム番号として取る
                for (int i = 0; i < strAry.Count(); i++)
                {
                    if (strAry[i].Length >= 4)
                    {
                        try
                        {
                            retValue = int.Parse(strAry[i].Substring(0, 4));
                        }
                        catch (Exception)
                        {
                            retValue = -1;
                        }
                        break;
                    }
                }
            }
            return retValue;
        }

        //********************************************************************
        //ファイルを読んで自分自身を初期化する
        //********************************************************************
        public bool Open(string inReadPath)
        {
            byte[] funcBuf;
            List<UInt16> funcCodeList = new List<ushort>();

            if (!File.Exists(inReadPath))
            {
                m_LastError = "File not found";
                return false;
            }


            FileStream fs = File.OpenRead(inReadPath);
            try
            {
                mKey = 0;
                try
                {
                    long length = fs.Length;
                    // The length must be non-zero and even because units are read in byte pairs.
                    // These early returns set no m_LastError, but finally still disposes the
                    // stream.
                    if (length == 0)
                    {
                        return false;
                    }
                    if ((length & 0x01) == 0x01)
                    {
                        return false;
                    }


                    // Sized to the file length, which exactly fits the decoded units since each
                    // one is stored back as two bytes.
                    funcBuf = new byte[length];
                    while (length > 0)
                    {
                        int ch0 = fs.ReadByte();
                        length--;

                        int ch1 = fs.ReadByte();
                        length--;

                        // The first byte read is the low byte and the second the high byte.
                        UInt16 ch2 = ToShort(ch1, ch0);
                        UInt16 ch = Decode(ch2);


                        funcCodeList.Add(ch);
                    }
                }
                catch (Exception e)
                {
                    string errorMessage = e.Message;
                    return false;
                }
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                }
            }

            long start = 0;
            long lineNo = 0;
            long funcIdx = 0;
            for (int i = 0; i < funcCodeList.Count; i++)
            {
                // Each decoded unit is stored back little-endian so that ToUnicodeStr can read
                // whole lines from the buffer.
                funcBuf[funcIdx] = (byte)(funcCodeList[i] & 0xff);
                funcIdx++;
                funcBuf[funcIdx] = (byte)((funcCodeList[i] >> 8) & 0xff);
                funcIdx++;
                // At each newline unit, the text since the previous line end is converted without
                // the two newline bytes. Text after the final newline never becomes a line.
                if (funcCodeList[i] == '\n')
                {
                    try
                    {
                        string lineBuf = ToUnicodeStr(funcBuf, start, funcIdx - 2);
                        if (lineNo == 0)
                        {
                            //ヘッダー情報から機種関する必要情報は取得できているはず。。
                            if (!IsHeader(lineBuf))
                            {
                                m_LastError = "Header mismatch";
                                return false;
                            }
                        }
                        else if (lineNo != 1)
                        {
                            if (lineBuf.Equals("[GRP_START]"))
                            {
                                break;
                            }
                            m_DataLines.Add(lineBuf);
                        }
                        // The next line starts right after the newline bytes.
                        start = funcIdx;
                        lineNo++;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }


            // Runs even when no marker was found; with zero data lines the check passes.
            if (!DataLineCheck())
            {
                return false;
            }
            return true;
        }

        public OldCusFile()
        {
            // Open never clears m_DataLines, so a second Open on the same instance appends to the
            // earlier lines.
            m_DataLines = new List<string>();
        }
    }
}
