/*
 * Saves the form's function-code data to encrypted FNL or FBL files, exports it to CSV, and runs
 * motor auto-tuning on a connected inverter. Each save path writes through
 * funcCodeCollection.writeToFile into a timestamped .tmp file in the target folder, and
 * Common.CompressionFile then builds the final file from it only when the write returned 0. CSV
 * export writes either the collection's own export or, while the comparison node is selected, a
 * table built from the comparison grid rows. The auto-tuning methods use autoInfo, which
 * InitAoutTuningTub prepares, to choose which codes to read and write through PrdAdaptor.
 * ATT_StartAutoTuning checks the inverter state, starts tuning, waits in a modal dialog, and then
 * refreshes the settings and results grid.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using ALRIRIO.Class;
using ALRIRIO.Properties;
using System.Threading;

namespace ALRIRIO
{
    public partial class FuncCodeForm : Form
    {
        // H03ファンクションが準備中でないかをチェックする。
        private bool WaitH03Busy(uint inWaitMs)
        {
            // The start tick is taken as uint so the subtraction below still gives the elapsed
            // time after TickCount wraps past its maximum and turns negative.
            uint tickS = (uint)System.Environment.TickCount;
            bool waiting = true;
            bool res = false;
            // The station number is read once and reused for every poll in the loop.
            short kyoku = PrdAdaptor.ReadKyoku();
            ushort val = 0;
            // A nonzero value here means the last read failed, and the busy test is skipped for
            // that pass.
            ushort ret = 0xFFFF;
            while (waiting)
            {
                try
                {
                    // The value is the return (as at the other callers); a failed read throws, so
                    // a read that returns counts as successful (ret 0).
                    ushort sts = 0;
                    val = PrdAdaptor.ReadFuncCode(kyoku, "H03", ref sts);
                    ret = 0;
                }
                catch
                {
                    ret = 0xFFFF;
                }
                if (ret == 0)
                {
                    // The busy flag is tested in the upper byte of the read value. When it is
                    // clear, the function is ready and the method returns true at once without
                    // waiting out the timeout.
                    if ((val & (Common.RTU_STR_FUNCBUSY << 8)) == 0) // FUNC_BUSY OFFを確認
                    {
                        res = true;
                        break;
                    }
                }
                // リトライインターバル
                if (((uint)System.Environment.TickCount - tickS) >= inWaitMs)
                {
                    // リトライインターバル時間経過
                    waiting = false;
                }
                else
                {
                    // Polls every 100 ms. With inWaitMs of 500, about six reads happen before the
                    // method gives up and returns false. It also returns false when every read
                    // throws.
                    Thread.Sleep(100);
                }
            }
            return res;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///     インバータコードデータをファイルに保存します。</summary>
        /// <returns>
        ///     保存したかどうか
        ///     true:保存した false:保存しなかった</returns>
        /// <remarks>
        ///     ・上書き保存確認付き。</remarks>
        /// ------------------------------------------------------------------
        public bool FileSaveToName()
        {
            int add1 = 0;
            bool res = false;

            //		インバータコードデータをファイルに保存
            SaveFileDialog save_f_dialog = new SaveFileDialog();
            // The window title holds the current file name, so its extension picks both the
            // default name and the filter offered below.
            string ext = Path.GetExtension(this.Text).ToUpper();
            if (ext.Equals(".FN1") == false && ext.Equals(".CSV") == false
                && ext.Equals(".FNC") == false && ext.Equals(".FNL") == false && ext.Equals(".FBL") == false)
            {   // 拡張子がない
                save_f_dialog.FileName = this.Text;
            }
            else
            {   // 拡張子あり
                // Each recognised extension, dot included, is four characters long, so removing
                // the last four characters strips it. For example, "pump.FNC" becomes "pump".
                save_f_dialog.FileName = this.Text.Remove(this.Text.Length - 4, 4);
            }
            save_f_dialog.InitialDirectory = Common.GetUserDefaultDocument("");
            if (ext.Equals(".FN1"))
            {
                // A title ending in .FN1 is always saved as .FNL. The FBL filter is offered only
                // when m_nCustomizableOnly is 1 and the title is not .FN1.
                save_f_dialog.Filter = Properties.Resources.SaveDlg_Filter_EncryptedFuncCodeFile + "|*.FNL";
            }
            else if (m_nCustomizableOnly == 1)
            {
                save_f_dialog.Filter = Properties.Resources.SaveDlg_Filter_EncryptedCustomizableFile + "|*.FBL";
            }
            else
            {
                save_f_dialog.Filter = Properties.Resources.SaveDlg_Filter_EncryptedFuncCodeFile + "|*.FNL";
            }
            save_f_dialog.FilterIndex = 1;
            save_f_dialog.RestoreDirectory = true;
            save_f_dialog.OverwritePrompt = true;
            save_f_dialog.CheckPathExists = true;
            // The FileOk handler runs while the dialog is still open and can cancel the OK press
            // if the chosen path is rejected.
            save_f_dialog.FileOk += new System.ComponentModel.CancelEventHandler(ALRIRIO.Common.IsSaveFilePathFileOkHandler);
            if (save_f_dialog.ShowDialog() == DialogResult.OK)
            {
                // FIT_CommentSet and Set_UserDefineName run before every write branch below, so
                // each branch writes data that has passed through these two calls.
                FIT_CommentSet();
                Set_UserDefineName();

                // FNLファイルのパスを作成
                if (ext.Equals(".FN1"))
                {
                    string originalExt = Path.GetExtension(save_f_dialog.FileName).ToUpper();

                    string fileFNLPath = save_f_dialog.FileName;
                    if (originalExt != ".FNL")
                    {
                        // The name chosen in the dialog may lack .FNL. Its overwrite prompt only
                        // checked that name, so the check below covers the path that will really
                        // be written.
                        fileFNLPath += ".FNL";
                    }

                    // ファイルが存在するかどうか判断
                    string strIsExistFNL = "";
                    if (File.Exists(fileFNLPath))
                    {
                        strIsExistFNL = strIsExistFNL + System.Environment.NewLine + Path.GetFileName(fileFNLPath);
                    }

                    // ファイルが一つでも存在するならば、警告
                    if (strIsExistFNL != "")
                    {
                        // The message shows the existing file name on a new line. Cancel returns
                        // false without writing anything.
                        if (Common.dispInfoOKCancel(string.Format(Resources.WarnMsg_FN1Overwrite, strIsExistFNL)) == DialogResult.Cancel)
                        {
                            return false;
                        }
                    }

                    // データ保存先一時ファイルの作成。
                    string tempFile = Path.Combine(Path.GetDirectoryName(fileFNLPath), DateTime.Now.ToFileTime().ToString() + ".tmp");
                    // The data is written to the temporary file first. CompressionFile then
                    // produces the final file from it, only when the write succeeded.
                    if (funcCodeCollection.writeToFile(fileFNLPath, tempFile) == 0)
                    {
                        // ファイルを暗号化して保存。
                        res = Common.CompressionFile(tempFile, fileFNLPath);
                    }

                    // Points the dialog at the .FNL path, so the recent-file list, saveFilePath
                    // and the save folder below use the file that was actually written.
                    save_f_dialog.FileName = fileFNLPath;
                }
                else if (File.Exists(save_f_dialog.FileName))
                {
                    //存在していて
                    res = OverwriteSaveFuncCode(save_f_dialog.FileName);
                }
                else
                {
                    //存在していない
                    string OverwriteExt = Path.GetExtension(save_f_dialog.FileName).ToUpper();
                    // A new file is written only when its extension is .FNL or .FBL. With any
                    // other extension, res stays false and nothing is written.
                    if (OverwriteExt == ".FNL")
                    {
                        // データ保存先一時ファイルの作成。
                        string tempFile = Path.Combine(Path.GetDirectoryName(save_f_dialog.FileName), DateTime.Now.ToFileTime().ToString() + ".tmp");
                        if (funcCodeCollection.writeToFile(save_f_dialog.FileName, tempFile) == 0)
                        {
                            // ファイルを暗号化して保存。
                            res = Common.CompressionFile(tempFile, save_f_dialog.FileName);
                        }
                    }
                    else if (OverwriteExt == ".FBL")
                    {
                        // データ保存先一時ファイルの作成
                        string tempFile = Path.Combine(Path.GetDirectoryName(save_f_dialog.FileName), DateTime.Now.ToFileTime().ToString() + ".tmp");
                        if (funcCodeCollection.writeToFile(save_f_dialog.FileName, tempFile) == 0)
                        {
                            // ファイルを暗号化して保存。
                            res = Common.CompressionFile(tempFile, save_f_dialog.FileName);
                        }
                    }
                }

                if (res == true)  //上書きOK（ファイル名を変更する必要あり）
                {
                    //表示されているタイトルとLRUを操作
                    ((MainForm)this.ParentForm).LatestFileSet(save_f_dialog.FileName);
                    saveFilePath = save_f_dialog.FileName;
                    //defaultフォルダに保存し、次回、開くダイアログで、defaultのフォルダにいくようにする。
                    add1 = 0;
                    string targetPath = "";
                    // Joins every path segment except the last, each followed by the separator, to
                    // get the folder with a trailing separator. For example, "C:\Data\a.FNL" gives
                    // "C:\Data\".
                    string[] splitPass = save_f_dialog.FileName.ToString().Split(Path.DirectorySeparatorChar);
                    while (add1 < splitPass.Length - 1)
                    {
                        targetPath += splitPass[add1]; targetPath += Path.DirectorySeparatorChar;
                        add1++;
                    }
                    // Stores the folder in the main settings as SaveDirectory.
                    ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.SaveDirectory = targetPath;
                    if (IsTabSelected(FuncCode_TabType.TAB_FILE_INFORMATION))
                    {   // ファイル情報タブ表示中
                        // The file information tab is refreshed only when it is the tab shown, so
                        // it reflects the new file.
                        UpdateFileInfo();
                    }
                }
            }

            // A failed save returns false, so closing does not discard the changes.
            return res;
        }//end of FileSaveToName

        /// ------------------------------------------------------------------
        /// <summary>
        ///     エクスポート用のファイル名を作成します。</summary>
        /// <param name="inFileName">
        ///     元のファイル名</param>
        /// <param name="inExt">
        ///     付加する拡張子</param>
        /// <returns>
        ///     エクスポート用のファイル名</returns>
        /// ------------------------------------------------------------------
        public string GetExportFileName(string inFileName, string inExt)
        {
            string exportName;
            // A null, empty or whitespace-only name gives "FunctionExport" plus inExt.
            if (string.IsNullOrWhiteSpace(inFileName))
            {
                // ファイル名がない場合は既定の名前
                exportName = "FunctionExport";
            }
            else
            {
                string ext = Path.GetExtension(inFileName).ToUpper();
                // The extension test is case-insensitive because of ToUpper.
                // GetFileNameWithoutExtension also drops any folder part, so "C:\x\pump.FNL" with
                // ".csv" gives "pump.csv".
                if (ext == ".FN1" || ext == ".CSV" || ext == ".FNC" || ext == ".FNL" || ext == ".FBL")
                {
                    // 既知の拡張子は取り除く
                    exportName = Path.GetFileNameWithoutExtension(inFileName);
                }
                else
                {
                    // An unknown extension is kept, so "pump.dat" with ".csv" gives
                    // "pump.dat.csv".
                    exportName = inFileName;
                }
            }
            return exportName + inExt;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///     ファンクションコードデータをCSVファイルに出力します。</summary>
        /// <returns>
        ///     出力に失敗した場合は false</returns>
        /// <remarks>
        ///     ・比較ノード選択中は比較結果を出力する。</remarks>
        /// ------------------------------------------------------------------
        public bool CsvExport()
        {
            SaveFileDialog export_dialog = new SaveFileDialog();
            export_dialog.FileName = GetExportFileName(this.Text, ".csv");
            export_dialog.InitialDirectory = Common.GetUserDefaultDocument("");
            export_dialog.Filter = Properties.Resources.SaveDlg_Filter_FuncCodeFile_CSV + "|*.CSV";
            export_dialog.RestoreDirectory = true;
            export_dialog.OverwritePrompt = true;
            export_dialog.CheckPathExists = true;
            export_dialog.FileOk += new System.ComponentModel.CancelEventHandler(Common.IsSaveFilePathFileOkHandler);
            if (export_dialog.ShowDialog() != DialogResult.OK)
            {
                // A cancelled dialog returns true, so the caller treats it as no failure even
                // though nothing is written.
                return true;
            }

            // Unless the comparison node is selected, the collection's own CSV export is used. Its
            // return value of 0 means success.
            if (LET_GetSelectedTreeGroup() != "ComparisonNode")
            {
                // 出力先フォルダを記憶
                string exportDir = "";
                // Remembers the export folder with a trailing separator, built the same way as the
                // save folder in FileSaveToName.
                string[] splitPath = export_dialog.FileName.ToString().Split(Path.DirectorySeparatorChar);
                for (int index = 0; index < splitPath.Length - 1; index++)
                {
                    exportDir += splitPath[index] + Path.DirectorySeparatorChar;
                }
                ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.FuncImportExportDir = exportDir;

                FIT_CommentSet();
                Set_UserDefineName();
                return funcCodeCollection.exportToFile(export_dialog.FileName) == 0;
            }

            // 比較結果の出力
            StringBuilder csv = new StringBuilder();

            // 1行分の出力
            void AppendRow(DataGridViewRow gridRow, bool isListSetting)
            {
                if (gridRow.Cells[1].Value != null)
                {
                    csv.Append(gridRow.Cells[1].Value.ToString());
                }
                csv.Append(",");
                if (gridRow.Cells[2].Value != null)
                {
                    csv.Append(gridRow.Cells[2].Value.ToString());
                }
                csv.Append(",");
                if (gridRow.Cells[3].Value != null)
                {
                    // For list-setting codes, column 3 is turned into its list text by
                    // DefinitionFile.GetListSettingString. Otherwise the cell text is written as
                    // shown.
                    csv.Append(isListSetting
                        ? DefinitionFile.GetListSettingString(gridRow.Cells[3].Value.ToString(), false)
                        : gridRow.Cells[3].Value.ToString());
                }
                csv.Append(",");
                if (gridRow.Cells[4].Value != null)
                {
                    csv.Append(gridRow.Cells[4].Value.ToString());
                }
                csv.Append("\r\n");
            }

            // 片側にしかないコードを出力するか
            bool IsOutputNoExistCode(WrapFuncCode checkCode)
            {
                bool isNormal = checkCode.getDispFlg() == 1 && checkCode.getSecret() == 0 && checkCode.getPWZokuseiFlg() == 0;
                // The level-2 decode check comes first and also allows secret levels 1 and 2. The
                // level-1 check adds only secret level 1.
                if (isDecodeSecretCode2())
                {
                    return checkCode.getSecret() == 2 || checkCode.getSecret() == 1 || isNormal;
                }
                if (isDecodeSecretCode1())
                {
                    return checkCode.getSecret() == 1 || isNormal;
                }
                return isNormal;
            }

            funcCodeCollection.getSizeAllFuncCode();
            string inverterName = "";
            ALRIRIO.FormSource.DriveMonitor.DriveMonitorForm driveMonitor = new ALRIRIO.FormSource.DriveMonitor.DriveMonitorForm();
            driveMonitor.GetInverterName(ref inverterName);

            // ヘッダ
            csv.Append(LET_label_CompParam_Editing.Text).Append(",").Append(LET_Text_CompParam_EditingName.Text).Append("\r\n");
            csv.Append(LET_label_CompParam_Target.Text).Append(",").Append(LET_Text_CompParam_TargetName.Text).Append("\r\n");
            csv.Append(LET_dataGridView.Columns[1].HeaderText);
            for (int col = 2; col <= 4; col++)
            {
                csv.Append(",").Append(LET_dataGridView.Columns[col].HeaderText);
            }
            csv.Append("\r\n");

            // Grid rows are matched to collection entries by position. The first
            // getSizeAllFuncCode rows are taken to line up in order with codes 0, 1, 2 and so on.
            int codeIndex = 0;
            foreach (DataGridViewRow row in LET_dataGridView.Rows)
            {
                if (codeIndex < funcCodeCollection.getSizeAllFuncCode())
                {
                    WrapFuncCode editingCode = funcCodeCollection.getFuncCode(codeIndex);
                    codeIndex++;
                    // A matched row is written only when its comparison flag is 1 and both the
                    // comparison-result and secret display checks pass. A row that fails falls
                    // through to the one-sided lookups below.
                    bool isOutput = editingCode.getComparisonFlg() == 1;
                    if (!IsDispComparisonResult(editingCode))
                    {
                        isOutput = false;
                    }
                    if (!IsDispSecret(editingCode))
                    {
                        isOutput = false;
                    }
                    if (isOutput)
                    {
                        // Column 3 goes through list-setting conversion only when the code's edit
                        // type flag is 1.
                        AppendRow(row, editingCode.getEditTypeFlg() == 1);
                        continue;
                    }
                }

                // 比較対象にないコード
                WrapFuncCode[] targetNoExist = funcCodeCollection.getTargetNoExistFuncCode();
                // Rows past the collection size, or rows that were not written above, are looked
                // up by the code text in column 1. A row with no code is skipped.
                if (row.Cells[1].Value == null)
                {
                    continue;
                }
                foreach (WrapFuncCode targetCode in targetNoExist)
                {
                    if (targetCode.getCode() != row.Cells[1].Value.ToString())
                    {
                        continue;
                    }
                    // A target-only code is skipped when it has the password attribute but its
                    // comparison attribute flag is 0.
                    if (targetCode.getPWZokuseiFlg() == 1 && targetCode.getPWCompZokuseiFlag() == 0)
                    {
                        continue;
                    }
                    // Column 4 of the grid row itself is cleared before the row is written, so the
                    // CSV line and the grid both show an empty value there.
                    row.Cells[4].Value = "";
                    if (IsOutputNoExistCode(targetCode))
                    {
                        AppendRow(row, false);
                    }
                    // Stops at the first target-only entry with a matching code, whether or not
                    // the row was written.
                    break;
                }

                // 編集中データにないコード
                funcCodeCollection.getVGModel(CODE_VG_MODE);
                WrapFuncCode[] originNoExist = funcCodeCollection.getOriginNoExistFuncCode();
                foreach (WrapFuncCode originCode in originNoExist)
                {
                    if (originCode.getCode() != row.Cells[1].Value.ToString())
                    {
                        continue;
                    }
                    try
                    {
                        // getFuncCode by code may throw when the code is missing from the edited
                        // data. The empty catch then lets the origin-only check go on.
                        WrapFuncCode sameCode = funcCodeCollection.getFuncCode(originCode.getCode());
                        if (sameCode.getPWZokuseiFlg() == 1 && sameCode.getPWCompZokuseiFlag() == 1)
                        {
                            // Skips to the next origin-only entry when the edited data holds this
                            // code with both password attribute flags set to 1.
                            continue;
                        }
                    }
                    catch
                    {
                    }
                    if (IsOutputNoExistCode(originCode))
                    {
                        AppendRow(row, false);
                    }
                    // Only the first usable origin-only match is handled. A row can still be
                    // written twice if it matched both a target-only and an origin-only entry.
                    break;
                }
            }
            // The export always ends with a "[comment]" marker line after the table, with no line
            // break after it.
            csv.Append("[comment]");

            try
            {
                // Shift-JISで書込み
                using (StreamWriter writer = new StreamWriter(export_dialog.FileName, false, Encoding.GetEncoding(932)))
                {
                    writer.Write(csv.ToString());
                }
                // This folder is stored without a trailing separator, unlike the non-comparison
                // branch. It is stored only when the write succeeded.
                ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.FuncImportExportDir = Path.GetDirectoryName(export_dialog.FileName);
            }
            catch
            {
                // Any error while writing returns false, and the export folder setting is left
                // unchanged.
                return false;
            }
            return true;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///     上書き保存処理 </summary>
        /// <param name="filePath">
        ///     保存先ファイル</param>
        /// <returns>
        ///     正常終了なら true</returns>
        /// <remarks></remarks>
        /// ------------------------------------------------------------------
        public bool OverwriteSaveFuncCode(string filePath)
        {
            // インバータコードデータをファイルに保存
            bool res = false;
            // The same two calls as in FileSaveToName run before the write.
            FIT_CommentSet();
            Set_UserDefineName();

            // OKを押したら、確認しないで作成して上書き

            // データ保存先一時ファイルの作成。
            string tempFile = Path.Combine(Path.GetDirectoryName(filePath), DateTime.Now.ToFileTime().ToString() + ".tmp");
            // The target path and the temp file are both passed to writeToFile. Its return value
            // of 0 means success.
            int nixx = funcCodeCollection.writeToFile(filePath, tempFile);

            // 保存に失敗した場合は、一時ファイルを削除して戻る。
            if (nixx != 0)
            {
                // On a failed write, the temp file is deleted and the user is warned.
                File.Delete(tempFile);
                Common.dispWarning(Resources.WarnMsg_WriteOverFailure);
                res = false;
            }
            else
            {
                // ファイルを暗号化して保存。
                string ext = Path.GetExtension(filePath).ToUpper();
                // Only .FNL and .FBL targets are compressed into the final file. For any other
                // extension, res stays false even though the write succeeded.
                if (ext == ".FNL" || ext == ".FBL")
                {
                    res = Common.CompressionFile(tempFile, filePath);
                }
            }

            return res;
        }

        /// ------------------------------------------------------------------
        /// <summary>
        ///     ファイルを連番付きのバックアップファイル名に変更します。</summary>
        /// <param name="strFilePath">
        ///     変更するファイル</param>
        /// <returns>
        ///     0:正常終了 -1:変更失敗 -2:空き番号なし</returns>
        /// ------------------------------------------------------------------
        private int renameFile(string strFilePath)
        {
            // Tries backup names _001 to _999 in order and uses the first name not already taken.
            for (int number = 1; number < 1000; number++)
            {
                // For "C:\d\pump.FNL", the first try is "C:\d\pump_001.bak". The original
                // extension is dropped and the name is padded to three digits.
                string backupPath = Path.GetDirectoryName(strFilePath) + "\\"
                    + Path.GetFileNameWithoutExtension(strFilePath) + "_" + number.ToString("D3") + ".bak";
                if (File.Exists(backupPath))
                {
                    continue;
                }
                try
                {
                    File.Move(strFilePath, backupPath);
                }
                catch
                {
                    // When the move throws, for example because the source is missing or locked,
                    // the method returns -1 at once and tries no further numbers.
                    return -1;
                }
                return 0;
            }
            // Returns -2 when all 999 backup names already exist.
            return -2;
        }

        /// ------------------------------------------------------------------
        /// <remarks>
        /// 機能：自動チューニング画面追加
        /// 引数：
        /// 戻値：
        /// <para>機能詳細   ：</para>
        /// </remarks>
        /// ------------------------------------------------------------------
        private void InitAoutTuningTub()
        {
            // Prepares autoInfo for the model in nKisyu and the collection's file-switch target
            // status. Everything else in the tuning tab reads from autoInfo, so this must run
            // first.
            int nRet = autoInfo.InitData(nKisyu, funcCodeCollection.isFileSwitchTargetStatus());

            // Model, capacity, region and maximum frequency are copied from the collection even
            // when InitData failed, because the result is checked only after these lines.
            autoInfo.Model = (ushort)funcCodeCollection.getModelCode();
            autoInfo.Capacity = funcCodeCollection.getCapacity();
            autoInfo.Region = (ushort)funcCodeCollection.getRegion();
            autoInfo.MaxFrequency = (ushort)funcCodeCollection.getMaxFrequency();

            if (nRet != 0)
            {
                // On failure, the error is shown and the captions and operation list are left as
                // they were.
                Common.dispError(Resources.WarnMsg_AutoTuningFailedInit);
                return;
            }

            ATT_label_OperationSelect.Text = autoInfo.TuningModeCaption;
            ATT_comboBox_OperationSelect.Items.Clear();
            foreach (string strSelText in autoInfo.GetTuningSelectList())
            {
                ATT_comboBox_OperationSelect.Items.Add(strSelText);
            }
            if (ATT_comboBox_OperationSelect.Items.Count != 0)
            {
                // Selects the first operation when there is one. Its index later becomes the low
                // byte of the start command in ATT_StartAutoTuning.
                ATT_comboBox_OperationSelect.SelectedIndex = 0;
            }

            ATT_groupBox_MotorConstant.Text = autoInfo.TuningParamCaption;
        }

        private void ATT_ShowAutoTuningItem(AutoTuningSettingItem[] tuningItem)
        {
            // Entries 0 to 4 fill the number, capacity, current, frequency and voltage boxes in
            // that order. A null or shorter array leaves the later boxes unchanged, and an empty
            // function code shows "---".
            if (tuningItem != null && tuningItem.Length >= 1)
            {
                if (string.IsNullOrEmpty(tuningItem[0].FunctionCode))
                {
                    ATT_textBox_Number.Text = "---";
                }
                else
                {
                    // The value is read from the inverter and formatted by the entry's data
                    // format. A failed read gives null from ATT_GetInvFuncCodeValue.
                    ATT_textBox_Number.Text = ATT_GetInvFuncCodeValue(tuningItem[0].FunctionCode, tuningItem[0].DataFormat);
                }
            }
            if (tuningItem != null && tuningItem.Length >= 2)
            {
                if (string.IsNullOrEmpty(tuningItem[1].FunctionCode))
                {
                    ATT_textBox_Capacity.Text = "---";
                }
                else
                {
                    ATT_textBox_Capacity.Text = ATT_GetInvFuncCodeValue(tuningItem[1].FunctionCode, tuningItem[1].DataFormat);
                }
            }
            if (tuningItem != null && tuningItem.Length >= 3)
            {
                if (string.IsNullOrEmpty(tuningItem[2].FunctionCode))
                {
                    ATT_textBox_Current.Text = "---";
                }
                else
                {
                    ATT_textBox_Current.Text = ATT_GetInvFuncCodeValue(tuningItem[2].FunctionCode, tuningItem[2].DataFormat);
                }
            }
            if (tuningItem != null && tuningItem.Length >= 4)
            {
                if (string.IsNullOrEmpty(tuningItem[3].FunctionCode))
                {
                    ATT_textBox_Frequency.Text = "---";
                }
                else
                {
                    ATT_textBox_Frequency.Text = ATT_GetInvFuncCodeValue(tuningItem[3].FunctionCode, tuningItem[3].DataFormat);
                }
            }
            if (tuningItem != null && tuningItem.Length >= 5)
            {
                if (string.IsNullOrEmpty(tuningItem[4].FunctionCode))
                {
                    ATT_textBox_Voltage.Text = "---";
                }
                else
                {
                    ATT_textBox_Voltage.Text = ATT_GetInvFuncCodeValue(tuningItem[4].FunctionCode, tuningItem[4].DataFormat);
                }
            }
        }

        private void ATT_UpdateMotorCapacityUnit(short sKyoku, AutoTuningSettingItem[] tuningItem)
        {
            // モータ容量の切替スイッチ(b-13)の切替スイッチ前のトリガーコードが、その他のファンクション(b-15～b-19)に設定されてるか
            List<Label> controls = new List<Label>();
            controls.Add(ATT_label2_Number);
            controls.Add(ATT_label2_Capacity);
            controls.Add(ATT_label2_Current);
            controls.Add(ATT_label2_Frequency);
            Dictionary<string, ushort> dic = new Dictionary<string, ushort>();

            // 機種
            int wkModelCode_ATT_UpdateMotorCapacityUnit = API.ToKisyuApply(nKisyu);

            // モータ容量の切替スイッチ(b-13)の切替スイッチ前の
            for (int i = 0; i < tuningItem.Length && i < controls.Count; i++)
            {
                if (WrapFuncCode.IsKwHpSwitchCode(wkModelCode_ATT_UpdateMotorCapacityUnit, tuningItem[i].FunctionCode))
                {
                    string strTriggerCode = WrapFuncCode.GetKwHpTriggerCode(wkModelCode_ATT_UpdateMotorCapacityUnit, tuningItem[i].FunctionCode);
                    if (!string.IsNullOrEmpty(strTriggerCode))
                    {
                        // Each trigger code is read from the inverter at most once per call. Items
                        // that share a trigger reuse the cached value.
                        if (!dic.ContainsKey(strTriggerCode))
                        {
                            try
                            {
                                // A failed read stores nothing, so the check below skips the label
                                // and it keeps its current unit.
                                dic[strTriggerCode] = PrdAdaptor.ReadFuncCode(sKyoku, strTriggerCode);
                            }
                            catch
                            {

                            }
                        }

                        if (dic.ContainsKey(strTriggerCode))
                        {
                            ATT_UpdateMotorCapacityUnit(controls[i], strTriggerCode, dic[strTriggerCode]);
                        }
                    }
                }
            }
        }

        private void ATT_UpdateMotorCapacityUnit(Label lblControl, string strTriggerCode, ushort usTriggerValue)
        {
            string strUnit = string.Empty;
            // The label is changed only when GetKwHpDisplayUnit returns true. Otherwise the old
            // text stays.
            if (WrapFuncCode.GetKwHpDisplayUnit((int)funcCodeCollection.getKisyuCode(), strTriggerCode, usTriggerValue, ref strUnit))
            {
                lblControl.Text = strUnit;
            }
        }

        private void ATT_ShowAutoTuningResult(AutoTuningSettingItem[] tuningResult, bool flg)
        {
            // With flg false, rows are added and the "before" value goes to column 1. With flg
            // true, column 2 of the rows made by the earlier false call gets the "after" value.
            // Entries with no name or code are skipped and take no row, so row counts only the
            // shown entries.
            int row = 0;
            for (int n = 0; n < tuningResult.Length; n++)
            {
                string code = tuningResult[n].FunctionCode;

                // Both passes apply the same filter, so the true pass must get the same array as
                // the earlier false pass for row indexes to line up. For example, entries A,
                // empty, B use rows 0 and 1.
                if (tuningResult[n].FunctionName != "" && code != "")
                {
                    string strValue = ATT_GetInvFuncCodeValue(code, tuningResult[n].DataFormat);
                    string name = tuningResult[n].FunctionName;
                    if (!flg)
                    {
                        ATT_dataGridView.Rows.Add();
                        ATT_dataGridView.Rows[row].Cells[0].Value = name;
                        ATT_dataGridView.Rows[row].Cells[1].Value = strValue;
                        // Column 2 is cleared here so it stays empty until the true pass fills in
                        // the result after tuning.
                        ATT_dataGridView.Rows[row].Cells[2].Value = null;
                    }
                    else
                    {
                        ATT_dataGridView.Rows[row].Cells[2].Value = strValue;
                    }
                    row++;
                }
            }
        }

        /// <summary>
        /// Unsafe so that the addresses of local flags and numbers can be passed to
        /// IsSameModelAsInverterGeneOptCheck, which fills them in.
        /// </summary>
        private unsafe bool ATT_IsCheckModel()
        {
            // 接続中のインバータ／TPのモデルコード、世代、オプション有無を取得
            try
            {
                bool bRelModel, bRelGene, bRelOption, bRelTPModel;
                int gene = 0, opt = 0;
                string[] codes = API.GetModelList();
                int index = API.ToModelIndex(funcCodeCollection.getModelCode());
                // The model name is found by index in the API model list. A bad index throws and
                // is handled by the catch below.
                string modelName = codes[index];

                string optional = funcCodeCollection.IsSameModelAsInverterGeneOptCheck(
                    &bRelModel, &bRelGene, &bRelOption, &bRelTPModel, &gene, &opt);

                // Only the model flag is tested. The generation and option flags that are also
                // returned do not decide the result here.
                if (bRelModel == false)
                {
                    string str = "";
                    if (TouchPanel_Connect_Check() == 1)
                    {
                        // The message shows the option and generation numbers in hex and uses
                        // touch-panel wording when a panel is connected.
                        str = string.Format(Resources.WarnMsg_DifferentGenerationOptional_TP, modelName, opt.ToString("X"), optional, gene.ToString("X"));
                    }
                    else
                    {
                        str = string.Format(Resources.WarnMsg_DifferentGenerationOptional, modelName, opt.ToString("X"), optional, gene.ToString("X"));
                    }

                    // The user may go ahead despite the mismatch. Cancel returns false and tuning
                    // does not start.
                    if (Common.dispInfoOKCancel(str) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            catch
            {
                // Any exception, including a failed read from the device, warns that the model
                // could not be read and returns false.
                if (TouchPanel_Connect_Check() == 1)
                {
                    Common.dispWarning(Resources.WarnMsg_NotGetTPModel);
                }
                else
                {
                    Common.dispWarning(Resources.WarnMsg_NotGetINVModel);
                }
                return false;
            }

            return true;
        }

        private void ATT_tabPage_Enter(object sender, EventArgs e)
        {
        }

        private void ATT_tabPage_Leave(object sender, EventArgs e)
        {
        }

        private string ATT_GetInvFuncCodeValue(string fc, ushort format)
        {
            ushort wkValue = 0;

            // An empty code skips the read and formats 0. A read that throws returns null instead
            // of a formatted value.
            if (fc != "")
            {
                try
                {
                    wkValue = PrdAdaptor.ReadFuncCode(fc);
                }
                catch
                {
                    return null;
                }
            }
            // autoInfo.ToDataFormatString turns the raw 16-bit value into display text according
            // to format.
            return autoInfo.ToDataFormatString(wkValue, format);
        }

        private void ATT_StartAutoTuning()
        {
            ATT_textBox_ProcessingContent.Text = "";
            ATT_textBox_ObjectMotor.Text = "";
            ATT_textBox_Number.Text = "";
            ATT_textBox_Capacity.Text = "";
            ATT_textBox_Current.Text = "";
            ATT_textBox_Frequency.Text = "";
            ATT_textBox_Voltage.Text = "";
            ATT_textBox_Motor.Text = "";
            // The text boxes are cleared and Init_ATT_DGV_Remove runs before the model check, so a
            // refused check still leaves the display blank.
            Init_ATT_DGV_Remove();

            if (!ATT_IsCheckModel())
            {
                return;
            }

            char[] seps = { '[', ']' };
            // The station number is the text after the first '['. For example, "INV [3]" gives
            // "3", and a simulator entry "[SIM]" is mapped to 256.
            string kyokusu = comboBox_INV.Text.Split(seps)[1];
            if (kyokusu == "SIM")
            {
                kyokusu = "256";
            }
            short kyoku = short.Parse(kyokusu);

            int motorNo = 0;
            int motorType = 0;

            string funcCode = autoInfo.GetMotorSelFunc();
            // With no motor selection code, tuning always targets motor 0 of type 0.
            if (string.IsNullOrEmpty(funcCode))
            {
                motorType = 0;
                motorNo = 0;
                m_nSelectedMotorIndex = motorNo;
            }
            else
            {
                try
                {
                    // The selection value is read from the inverter once, and autoInfo derives
                    // both the motor number and the motor type from it.
                    int val = (int)PrdAdaptor.ReadFuncCode(funcCode); //変換追加(int化)
                    motorNo = autoInfo.GetMotorSel((ushort)val);
                    motorType = autoInfo.GetMotorType((ushort)val);
                    m_nSelectedMotorIndex = motorNo;
                }
                catch (Exception ex)
                {
                    // An exception with an empty message is treated as no connection and ends the
                    // method. Any other exception falls back to motor 0 of type 0.
                    if (string.IsNullOrEmpty(ex.Message))
                    {
                        Common.dispWarning(Resources.WarnMsg_NotConnectINV);
                        return;
                    }
                    else
                    {
                        motorType = 0;
                        motorNo = 0;
                        m_nSelectedMotorIndex = motorNo;
                    }
                }
            }

            //対象モータ表示
            string[] motor = autoInfo.GetTuningMotorNameList();
            // motorNo and motorType index the name lists directly, so they must be inside those
            // lists' ranges.
            ATT_textBox_ObjectMotor.Text = motor.GetValue(motorNo).ToString();

            //自動チューニングの設定値を表示
            AutoTuningSettingItem[] tuningItem = autoInfo.GetMotorTuningItem(motorNo);
            ATT_ShowAutoTuningItem(tuningItem);
            ATT_UpdateMotorCapacityUnit(kyoku, tuningItem);

            //モータ種別
            string[] motorType2 = autoInfo.GetTuningMotorTypeList();
            ATT_textBox_Motor.Text = motorType2.GetValue(motorType).ToString();

            //自動チューニングの結果を表示
            AutoTuningSettingItem[] tuningResult = autoInfo.GetMotorTuningResult(motorNo);
            // This call with false adds the result rows and fills the "before" column. The true
            // call after a finished tuning depends on those rows.
            ATT_ShowAutoTuningResult(tuningResult, false);

            // The values before tuning are kept so ATT_UpdateFuncGridView can compare them with
            // the values read after tuning.
            double[] update_befor = ATT_ReadTuningValue(tuningResult);

            //自動チューニングの開始ダイアログを表示して確認する。「取り消し」した場合はそのまま終了
            if (Common.dispInfoOKCancel(Resources.InfoMsg_AutoTuningIsStart) != DialogResult.OK)
            {
                return;
            }

            //モータ第力制御回路投入
            try
            {
                // Writes 2 to y99 for the step the comment above names. From here on, every exit
                // path calls ATT_STOP(kyoku).
                PrdAdaptor.WriteFuncCode(kyoku, "y99", 2);
            }
            catch
            {
                Common.dispWarning(Resources.WarnMsg_NotConnectINV);
                return;
            }

            // 自動チューニング開始開始前のStatus確認①

            //トリップ移行、寸動、上下限、差速中、ﾀﾞﾝｼﾝｸﾞ中は開始しない

            try
            {
                // ATT_M14Value holds status word M14. Bits 0, 1 and 11 are checked in turn, and
                // the first one set stops the start.
                ATT_M14Value = PrdAdaptor.ReadFuncCode("M14");  //Status2
            }
            catch
            {
                ATT_STOP(kyoku);
                Common.dispWarning(Resources.WarnMsg_NotConnectINV);
                return;
            }

            //寸動
            if ((ATT_M14Value & 0b0001) == 1)
            {
                ATT_STOP(kyoku);
                Common.dispWarning(Resources.WarnMsg_AutoTuningInvIsRunning);
                return;
            }

            //上下限
            if ((ATT_M14Value & 0b0010) >> 1 == 1)
            {
                ATT_STOP(kyoku);
                Common.dispWarning(Resources.WarnMsg_AutoTuningInvIsRunning);
                return;
            }

            //トリップ移行
            if ((ATT_M14Value & 0b100000000000) >> 11 == 1)
            {

                string AlmCodeMsg = null;
                try
                {
                    ushort lastalmcode = PrdAdaptor.ReadFuncCode("M16");  //M-16
                    if (lastalmcode != 0)
                    {
                        // The alarm text comes from m_AlarmCodeXML. Any failure while reading or
                        // looking it up leaves the message null.
                        AlmCodeMsg = m_AlarmCodeXML.GetErrorCode(lastalmcode).Display;
                    }
                }
                catch
                {
                }

                ATT_STOP(kyoku);
                ATT_textBox_ProcessingContent.Text = AlmCodeMsg;
                Common.dispWarning(Resources.WarnMsg_AutoTuningAlarm);
                return;
            }

            //自動チューニング開始
            ushort wk2 = (ushort)ATT_comboBox_OperationSelect.SelectedIndex;
            if (ATT_radioButton_RotationDirection2.Checked)
            {
                wk2 |= 0b0000000100000000;
            }
            else if (ATT_radioButton_RotationDirection3.Checked)
            {
                wk2 |= 0b0000001000000000;
            }

            try
            {
                // The start code depends on the motor number, so each motor has its own start
                // function code.
                string codeA = autoInfo.GetTuningStartFunc(motorNo);
                PrdAdaptor.WriteFuncCode(kyoku, codeA, wk2);
            }
            catch
            {
                ATT_STOP(kyoku);
                Common.dispWarning(Resources.WarnMsg_NotConnectINV);
                return;
            }

            Singleton instance = Singleton.Instance;
            // The modal dialog is given the operation index plus one. Its exit case decides which
            // of the branches below runs.
            VGX_FuncCode_Dialog.InfoDialog_Communicating info = new VGX_FuncCode_Dialog.InfoDialog_Communicating(kyoku, (ushort)(ATT_comboBox_OperationSelect.SelectedIndex + 1), autoInfo, m_AlarmCodeXML);
            info.ShowDialog();

            if ((int)info.GetExitCase() == (int)VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.FINISH)
            {
                // After a normal finish, the present state 0 is shown as text and the inverter is
                // stopped before the values are read again.
                ATT_textBox_ProcessingContent.Text = autoInfo.ConvertPresentToString(0);
                Common.dispInfoOK(Resources.InfoMsg_HVAC_AutoTuningFinished);
                ATT_STOP(kyoku);

                #region "設定値、チューニング結果値、outputを更新"

                ATT_ShowAutoTuningItem(tuningItem);
                ATT_UpdateMotorCapacityUnit(kyoku, tuningItem);
                ATT_textBox_Motor.Text = motorType2.GetValue(motorType).ToString();
                // The tuned values are read again in the same order as before so they can be
                // compared entry by entry with update_befor.
                double[] update_after = ATT_ReadTuningValue(tuningResult);
                ATT_UpdateFuncGridView(update_befor, update_after, tuningResult);
                // Fills the "after" column of the rows added by the earlier false call.
                ATT_ShowAutoTuningResult(tuningResult, true);

                #endregion
            }
            else if (info.GetExitCase() == VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.DISP_CANCEL)
            {
                //情報ダイアログで「キャンセル」を押下した時
                wk2 = 0;

                try
                {
                    string codeA = autoInfo.GetTuningStartFunc(motorNo);
                    PrdAdaptor.WriteFuncCode(kyoku, codeA, wk2);
                }
                catch
                {
                    ATT_STOP(kyoku);
                    Common.dispWarning(Resources.WarnMsg_NotConnectINV);
                    return;
                }

                ATT_STOP(kyoku);
                ATT_textBox_ProcessingContent.Text = Resources.Info_Tuningbreak;
                Common.dispInfoOK(Resources.InfoMsg_AutoTuningStopped);
            }
            else if (info.GetExitCase() == VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.TP_STOP)
            {
                //TPで停止ボタンを押下した場合
                ATT_STOP(kyoku);
                ATT_textBox_ProcessingContent.Text = Resources.Info_TuningbreakfromTP;
                Common.dispInfoOK(Resources.InfoMsg_AutoTuningStopped);
            }
            else if (info.GetExitCase() == VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.ALARM)
            {
                ATT_STOP(kyoku);
                // The alarm and abnormality cases add the dialog's alarm code to the processing
                // text. Only the alarm case also shows a warning.
                ATT_textBox_ProcessingContent.Text = Resources.Info_TuningWarningStop + ":" + info.GetAlmCode();
                Common.dispWarning(Resources.WarnMsg_AutoTuningAlarm);
            }
            else if (info.GetExitCase() == VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.ABNORMALITY)
            {
                ATT_STOP(kyoku);
                ATT_textBox_ProcessingContent.Text = Resources.Info_TuningWarningStop + ":" + info.GetAlmCode();
            }
            else if (info.GetExitCase() == VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.BX)
            {
                ATT_STOP(kyoku);
                ATT_textBox_ProcessingContent.Text = Resources.Info_TuningWarningStop;
                Common.dispWarning(Resources.WarnMsg_AutoTuningInvIsBX);
            }
            else if (info.GetExitCase() == VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.TIMEOUT)
            {
                ATT_STOP(kyoku);
                ATT_textBox_ProcessingContent.Text = Resources.Info_TuningWarningStop;
                Common.dispWarning(Resources.WarnMsg_AutoTuningInvIsTIMEOUT);
            }
            else
            {
                // Any other exit case is reported as a lost connection after stopping.
                ATT_STOP(kyoku);
                Common.dispWarning(Resources.WarnMsg_NotConnectINV);
            }

            // The dialog is disposed after the exit case has been handled.
            info.Dispose();
            info = null;
        }
    }
}
