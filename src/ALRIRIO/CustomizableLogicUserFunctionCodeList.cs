/*
 * Keeps an ordered list of user function codes and moves their current values between a CSV file
 * and an inverter. The CSV has a fixed marker line, then a model line (model word in hex, lift
 * type, function code set version), then code,value rows. Reading fills only codes already in the
 * list, matched through a dictionary built from it, so the list must be populated first. Inverter
 * reads go out in serial batches, with the two logic version codes read first into separate
 * strings; writes send each code with a value converted for the connected model. Exceptions are
 * caught and reported as false.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ALRIRIO {
    /// <summary>
    /// ユーザ定義機能コードのリスト
    /// </summary>
    public class CustomizableLogicUserFunctionCodeList : List<CustomizableLogicUserFunctionCode> {
        /// <summary>
        /// Lookup by code, built fresh from the list's items for each operation.
        /// </summary>
        private class UserFunctionCodeDictionary : Dictionary<string, CustomizableLogicUserFunctionCode> { }
        private const string CSV_HEADER = "[CustomizableLogicUserFunctionCodeList]";
        private const char CSV_SEPARATOR = ',';
        /// <summary>
        /// Bit flags for the private reader. ReadHeader (0) only checks the marker line, and
        /// ReadInvInfo parses the model line. ReadData is 0x03, which includes the ReadInvInfo bit,
        /// so reading data always parses the model line as well.
        /// </summary>
        enum CsvReadModes : byte {
            ReadHeader = 0x00,
            ReadInvInfo = 0x01,
            ReadData = 0x03,
        }
        /// <summary>
        /// Column positions in the model line; _Count (3) sizes the array on write.
        /// </summary>
        enum CsvHeaderColumns : byte {
            u96 = 0,
            LiftType = 1,
            Version = 2,
            _Count,
        }
        /// <summary>
        /// Column positions in each data row: the code, then the value.
        /// </summary>
        enum CsvDataColumns : byte {
            Code = 0,
            Value = 1,
            _Count,
        }
        /// <summary>
        /// Filled by ReadCsvHeader when model info is read, and written out by WriteCsvHeader.
        /// </summary>
        private CustomizableLogicInverterInfo m_csvInverterInfo = new CustomizableLogicInverterInfo();
        /// <summary>
        /// Null until the caller sets it; while a version code is null or disabled, it is left out
        /// of the version read.
        /// </summary>
        private CustomizableLogicFunctionCode m_funcLogicVersionH = null;
        private CustomizableLogicFunctionCode m_funcLogicVersionL = null;
        private string m_strLogicVersionH = string.Empty;
        private string m_strLogicVersionL = string.Empty;

        /// <summary>
        /// CSVヘッダの型式情報を取得します。
        /// </summary>
        public CustomizableLogicInverterInfo CsvInverterInfo {
            get { return m_csvInverterInfo; }
        }

        /// <summary>
        /// 編集状態
        /// </summary>
        /// <remarks>
        /// リスト内のどれか一つでも編集されていれば、Trueが返ります。
        /// </remarks>
        public bool IsModify {
            // Stops at the first modified item; an empty list reports false.
            get {
                foreach (CustomizableLogicUserFunctionCode item in this) {
                    if (item.IsModify) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// LOGIC_VERSION_H:論理バージョンHのファンクションコード情報
        /// </summary>
        public CustomizableLogicFunctionCode LogicVersionHFuncCode {
            get { return m_funcLogicVersionH; }
            set { m_funcLogicVersionH = value; }
        }

        /// <summary>
        /// LOGIC_VERSION_L:論理バージョンLのファンクションコード情報
        /// </summary>
        public CustomizableLogicFunctionCode LogicVersionLFuncCode {
            get { return m_funcLogicVersionL; }
            set { m_funcLogicVersionL = value; }
        }

        /// <summary>
        /// 論理バージョンHの現在値
        /// </summary>
        public string LogicVersionHValue {
            get { return m_strLogicVersionH; }
        }

        /// <summary>
        /// 論理バージョンLの現在値
        /// </summary>
        public string LogicVersionLValue {
            get { return m_strLogicVersionL; }
        }

        /// <summary>
        /// 編集フラグをリセットします。
        /// </summary>
        public void ResetModify() {
            foreach (CustomizableLogicUserFunctionCode item in this) {
                item.ResetModify();
            }
        }

        /// <summary>
        /// CSVファイルから情報読み出します。
        /// </summary>
        /// <param name="strFilePath">ファイルのパス</param>
        /// <returns>成否</returns>
        public bool ReadFromFile(string strFilePath) {
            // ReadInvInfo | ReadData equals 0x03, the same as ReadData alone, so the model line
            // must be present and must parse before any data row is read.
            return ReadFromFile(strFilePath, CsvReadModes.ReadInvInfo | CsvReadModes.ReadData);
        }

        /// <summary>
        /// CSVファイルへ情報を書き込みます。
        /// </summary>
        /// <param name="strFilePath">ファイルのパス</param>
        /// <returns>成否</returns>
        public bool WriteToCsv(string strFilePath) {
            bool ret = false;
            try {
                // The false argument opens the file for overwrite, replacing any existing file. An
                // exception during writing is swallowed and gives false, and a partly written file
                // can remain.
                using (StreamWriter writer = new StreamWriter(strFilePath, false, Common.GetCsvFileEncoding())) {
                    WriteCsvHeader(writer);
                    WriteCsvData(writer);
                    ret = true;
                }
            } catch {
            }
            return ret;
        }

        /// <summary>
        /// インバータからデータを読み込みます。
        /// </summary>
        /// <param name="online">インバータとのオンライン通信</param>
        /// <param name="bTPConnection">TP接続</param>
        public bool ReadFromInverter(CustomizableLogicOnline online, bool bTPConnection) {
            bool ret = false;
            try {
                // 現在値読み出し前に論理バージョンを別途読み出し
                try {
                    // 論理バージョン
                    ReadLogicVersionFromInverter(online, bTPConnection);
                } catch { }

                UserFunctionCodeDictionary dicUFC = CreateDictionary();
                // 現在値読み出し
                System.Collections.Generic.List<PrdParaFuncCodes> listsWriteFuncCodes = CreateSerialFuncList(false);
                foreach (PrdParaFuncCodes readFuncCodes in listsWriteFuncCodes) {
                    // A failed batch returns false at once, leaving values from earlier batches in
                    // place; returned codes that are not in the list are ignored.
                    if (ReadFromInverter(online, readFuncCodes, bTPConnection)) {
                        foreach (PrdParaFuncCode funcCode in readFuncCodes.GetFuncCodeList()) {
                            if (dicUFC.ContainsKey(funcCode.FuncCode)) {
                                // SetCommValue does not update the snapshot, so items read here
                                // count as modified until ResetModify is called.
                                dicUFC[funcCode.FuncCode].SetCommValue(funcCode.Value);
                            }
                        }
                    } else {
                        return false;
                    }
                }

                ret = true;
            } catch {
            }
            return ret;
        }

        /// <summary>
        /// インバータからデータを読み込みます。
        /// </summary>
        /// <param name="logger">インバータとの通信系ロガー</param>
        /// <param name="sKyoku">局番</param>
        public bool ReadFromInverter(ICustomizableLogicLogger logger, short sKyoku, bool bTPConnection) {
            // A new online session is created for each call from the logger and station number.
            CustomizableLogicOnline online = new CustomizableLogicOnline(logger, sKyoku);
            return ReadFromInverter(online, bTPConnection);
        }

        /// <summary>
        /// インバータから論理バージョンを読み込みます。
        /// </summary>
        /// <param name="online">インバータとのオンライン通信</param>
        /// <param name="bTPConnection">TP接続</param>
        public void ReadLogicVersionFromInverter(CustomizableLogicOnline online, bool bTPConnection) {
            // 現在値読み出しに失敗すると常に0xFFの状態なり、
            // ロジックバージョン未定義のインバータで完全一致+EO判定されるので、
            // 値を初期化する。
            m_strLogicVersionH = string.Empty;
            m_strLogicVersionL = string.Empty;

            // Only the version codes that are set and enabled are requested, so a missing code
            // leaves its string empty.
            PrdParaMonFuncList funcList = new PrdParaMonFuncList();
            if ((m_funcLogicVersionH != null) && m_funcLogicVersionH.Enabled) {
                funcList.Add(new PrdParaFuncCode(m_funcLogicVersionH.Code));
            }
            if ((m_funcLogicVersionL != null) && m_funcLogicVersionL.Enabled) {
                funcList.Add(new PrdParaFuncCode(m_funcLogicVersionL.Code));
            }
            System.Collections.Generic.List<PrdParaFuncCodes> listsReadFuncCodes = funcList.ToSerialList(1);
            // 現在値読み出し
            foreach (PrdParaFuncCodes readFuncCodes in listsReadFuncCodes) {
                // A batch that fails or throws leaves its version string empty, as it was cleared
                // above.
                try {
                    if (ReadFromInverter(online, readFuncCodes, bTPConnection)) {
                        // Each batch is identified by its first entry, compared with the H code
                        // first and then with the L code.
                        if (readFuncCodes[0].FuncCode.Equals(m_funcLogicVersionH.Code)) {
                            m_strLogicVersionH = PrdAdaptor.ToMegaDataFormatString(readFuncCodes[0].Value, m_funcLogicVersionH.Format, 0x0000, 0x0000, 0x0000);
                        } else if (readFuncCodes[0].FuncCode.Equals(m_funcLogicVersionL.Code)) {
                            m_strLogicVersionL = PrdAdaptor.ToMegaDataFormatString(readFuncCodes[0].Value, m_funcLogicVersionL.Format, 0x0000, 0x0000, 0x0000);
                        }
                    }
                } catch {
                }
            }
        }

        /// <summary>
        /// インバータから論理バージョンを読み込みます。
        /// </summary>
        /// <param name="logger">インバータとの通信系ロガー</param>
        /// <param name="sKyoku">局番</param>
        public void ReadLogicVersionFromInverter(ICustomizableLogicLogger logger, short sKyoku, bool bTPConnection) {
            CustomizableLogicOnline online = new CustomizableLogicOnline(logger, sKyoku);
            ReadLogicVersionFromInverter(online, bTPConnection);
        }

        /// <summary>
        /// インバータへデータを書き込みます。
        /// </summary>
        /// <param name="logger">インバータとの通信系ロガー</param>
        /// <param name="sKyoku">局番</param>
        public bool WriteToInverter(ICustomizableLogicLogger logger, short sKyoku) {
            bool ret = false;
            try {
                // Values are converted for the model that GetKisyuFromInverter reports and are
                // sent in sorted code order. The first rejected write returns false, and the codes
                // before it stay written.
                CustomizableLogicOnline online = new CustomizableLogicOnline(logger, sKyoku);
                // CSVファイルの情報をインバータに書きこみ
                foreach (PrdParaFuncCode funcCode in CreateFuncList(true)) {
                    if (!online.WriteFunctionCode(funcCode, true)) {
                        return false;
                    }
                }

                ret = true;
            } catch {
            }
            return ret;
        }

        /// <summary>
        /// CSVファイルであることを確認します。
        /// </summary>
        /// <param name="strFilePath">ファイルのパス</param>
        /// <returns>成否</returns>
        public static bool IsCsvFile(string strFilePath) {
            // A throwaway list reads only the first line; true means that line equals the marker
            // exactly.
            CustomizableLogicUserFunctionCodeList list = new CustomizableLogicUserFunctionCodeList();
            return list.ReadFromFile(strFilePath, CsvReadModes.ReadHeader);
        }

        /// <summary>
        /// ヘッダーであるかを判定します。
        /// </summary>
        /// <param name="strString">文字列(1行分)</param>
        public static bool IsCsvHeader(string strString) {
            // Exact, case-sensitive match. A null line from an empty file throws here, and the
            // caller's catch turns that into false.
            return strString.Equals(CSV_HEADER);
        }

        /// <summary>
        /// CSVファイルから型式情報を読み出します。
        /// </summary>
        /// <param name="strFilePath">ファイルのパス</param>
        /// <returns>型式情報</returns>
        public static CustomizableLogicInverterInfo ReadCsvInverterInfo(string strFilePath) {
            // Stays null when the marker or model line is missing or fails to parse.
            CustomizableLogicInverterInfo ret = null;
            CustomizableLogicUserFunctionCodeList list = new CustomizableLogicUserFunctionCodeList();
            if (list.ReadFromFile(strFilePath, CsvReadModes.ReadInvInfo)) {
                ret = list.m_csvInverterInfo;
            }
            return ret;
        }

        /// <summary>
        /// When codes are duplicated the first item wins, so CSV and inverter values reach only
        /// that item.
        /// </summary>
        private UserFunctionCodeDictionary CreateDictionary() {
            UserFunctionCodeDictionary dicRet = new UserFunctionCodeDictionary();
            foreach (CustomizableLogicUserFunctionCode item in this) {
                if (!dicRet.ContainsKey(item.Code)) {
                    dicRet[item.Code] = item;
                }
            }
            return dicRet;
        }

        private PrdParaMonFuncList CreateFuncList(bool bWrite) {
            // Model 0 is used for reads, where no values are converted.
            int kisyuEnum = 0;
            PrdParaMonFuncList funcList = new PrdParaMonFuncList();
            if (bWrite) {
                kisyuEnum = PrdAdaptor.GetKisyuFromInverter();
            }
            foreach (CustomizableLogicUserFunctionCode item in this) {
                if (bWrite) {
                    funcList.Add(new PrdParaFuncCode(item.Code, item.GetCommValue(kisyuEnum)));
                } else {
                    funcList.Add(new PrdParaFuncCode(item.Code));
                }
            }
            // Sorting makes requests go out in code order rather than list order.
            funcList.Sort();
            return funcList;
        }

        private System.Collections.Generic.List<PrdParaFuncCodes> CreateSerialFuncList(bool bWrite) {
            return CreateFuncList(bWrite).ToSerialList();
        }

        private bool ReadFromFile(string strFilePath, CsvReadModes eMode) {
            bool bRet = false;
            try {
                using (StreamReader reader = new StreamReader(strFilePath, Common.GetCsvFileEncoding())) {
                    // The mode bits decide how far to read. For example, ReadInvInfo (0x01) &
                    // ReadData (0x03) gives 0x01, not 0x03, so reading model info alone skips the
                    // data rows.
                    if (ReadCsvHeader(reader, (eMode & CsvReadModes.ReadInvInfo) == CsvReadModes.ReadInvInfo)) {
                        if ((eMode & CsvReadModes.ReadData) == CsvReadModes.ReadData) {
                            bRet = ReadCsvData(reader);
                        } else {
                            bRet = true;
                        }
                    }
                }
            } catch {
            }
            // A missing file, an encoding error or a parse exception all end as false.
            return bRet;
        }

        private bool ReadCsvHeader(StreamReader reader, bool bReadKisyu) {
            bool bRet = false;
            if (IsCsvHeader(reader.ReadLine())) {
                if (bReadKisyu) {
                    // 機種情報の読み出し
                    string[] items = reader.ReadLine().Split(CSV_SEPARATOR);
                    // Needs at least three fields; extra fields are ignored. The first field is
                    // parsed as hex ("1A2B" gives 0x1A2B) and the others as decimal. A value that
                    // is not a number or does not fit a ushort throws, and the read fails.
                    if ((items != null) && (items.Length >= 3)) {
                        m_csvInverterInfo.Kisyu.SetFormat17Value(Convert.ToUInt16(items[(int)CsvHeaderColumns.u96], 16));
                        m_csvInverterInfo.Kisyu.LiftType = Convert.ToUInt16(items[(int)CsvHeaderColumns.LiftType]);
                        m_csvInverterInfo.FuncCodeSetVersion = Convert.ToUInt16(items[(int)CsvHeaderColumns.Version]);
                        bRet = true;
                    }
                } else {
                    bRet = true;
                }
            }
            return bRet;
        }

        private bool ReadCsvData(StreamReader reader) {
            // Reads to the end of the stream. Rows with fewer than two fields or an unknown code
            // are skipped, and a repeated code keeps its last value.
            UserFunctionCodeDictionary dicUFC = CreateDictionary();
            string strCode = string.Empty;
            string strValue = string.Empty;
            while (!reader.EndOfStream) {
                if (TryParseCsvData(reader.ReadLine(), out strCode, out strValue) && dicUFC.ContainsKey(strCode)) {
                    // The value is stored as text, with no check of range or format.
                    dicUFC[strCode].Value = strValue;
                }
            }
            // Always true once the header has passed, even if no row matched.
            return true;
        }

        private void WriteCsvHeader(StreamWriter writer) {
            writer.WriteLine(CSV_HEADER);
            string[] items = new string[(int)CsvHeaderColumns._Count];
            // Written as hex without a prefix, matching the hex parse on read.
            items[(int)CsvHeaderColumns.u96] = m_csvInverterInfo.Kisyu.GetFormat17Value().ToString("X");
            items[(int)CsvHeaderColumns.LiftType] = m_csvInverterInfo.Kisyu.LiftType.ToString();
            items[(int)CsvHeaderColumns.Version] = m_csvInverterInfo.FuncCodeSetVersion.ToString();
            writer.WriteLine(string.Join(CSV_SEPARATOR.ToString(), items));
        }

        private void WriteCsvData(StreamWriter writer) {
            // A single array is reused for every row, with both fields overwritten each time.
            string[] items = new string[(int)CsvDataColumns._Count];
            foreach (CustomizableLogicUserFunctionCode item in this) {
                items[(int)CsvDataColumns.Code] = item.Code;
                items[(int)CsvDataColumns.Value] = item.Value;
                writer.WriteLine(string.Join(CSV_SEPARATOR.ToString(), items));
            }
        }

        private bool ReadFromInverter(CustomizableLogicOnline online, PrdParaFuncCodes readFuncCodes, bool bTPConnection) {
            bool ret = false;
            try {
                // The inverse of the TP flag is passed to the read call. Over TP, a failed read
                // still returns true, so callers store zeros instead of stopping.
                if (online.ReadFunctionCodes(readFuncCodes, !bTPConnection)) {
                    ret = true;
                } else if (bTPConnection) {
                    // TP接続時は0固定
                    foreach (PrdParaFuncCode funcCode in readFuncCodes.GetFuncCodeList()) {
                        funcCode.Value = 0x0000;
                    }
                    ret = true;
                }
            } catch {
            }
            return ret;
        }

        private static bool TryParseCsvData(string strLine, out string strCode, out string strValue) {
            bool ret = false;
            strCode = string.Empty;
            strValue = string.Empty;
            try {
                // カンマ区切りで内容を分割
                string[] items = strLine.Split(CSV_SEPARATOR);
                // Only the first two fields are used; for example, "F01,12.5,x" gives code "F01"
                // and value "12.5". A null line throws into the catch and gives false.
                if ((items != null) && (items.Length >= 2)) {
                    // コードと現在値を抽出
                    strCode = items[0];
                    strValue = items[1];
                    ret = true;
                }
            } catch {
            }
            return ret;
        }
    }
}
