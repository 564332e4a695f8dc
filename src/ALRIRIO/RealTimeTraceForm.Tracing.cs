/*
 * Runs the trace window: opening a saved waveform file, starting and stopping a live trace,
 * polling it on a timer, and tearing the form down on close. TraceOpenFile loads the file through
 * doc, checks the model code against the installed settings and rebuilds the views. start() asks
 * doc to begin, timer_RTM_Tick then reads status bits on each tick, grows the graph and auto-saves
 * when the buffer fills, and stop() hands the collected data back for viewing. The flags
 * isTracing, isDraw and isDrawView, the counters m_nNumOfData and size, and the rtm wave info are
 * shared state that these paths read and reset in turn.
 */
using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using ALRIRIO.FormSource.MainForm.SettingFile;
using VGX_RTM_Dialog;
using ALRIRIO;

namespace ALRIRIO
{
    public partial class RealTimeTraceForm : Form
    {

        #region メソッド
        
        /// --------------------------------------------------
        /// <summary>
        /// 波形ファイルのオープン処理。
        /// </summary>
        /// <param name="filePath">ファイルを指定する（ワンタッチトレースで呼ばれる）</param>
        /// <returns>成功 ture</returns>
        /// --------------------------------------------------
        public bool TraceOpenFile(string filePath)
        {
            // Opening is refused while a live trace runs; false tells the caller nothing was
            // loaded.
            if (isTracing)
            {
                return false;
            }

            bool bRet = false;
            int doc_trace_kisyucode;
            InvInfo inv;
            string strExe;
            bool isDispSetDlg;

            // If a graph is already on view, the user must confirm that it will be cleared.
            // Declining returns true, so the caller treats the request as handled and the current
            // view stays as it is.
            if (isDrawView)
            {   // 工事中か、閲覧中か。
                if (Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.InfoMsg_TraceClearConfirmation) != DialogResult.OK)
                {   // すでに開かれているファイルからファイルを開かないようにする。
                    return true;
                }
            }

            // Resets the per-view counters before loading, so the tick and graph code start
            // counting from the first sample of the new data.
            NameDispFlg = true;
            m_nNumOfData = 0;
            m_bGraphFirstFlg = false;
            // The adaptor is bound before the wave parameters are pushed to doc.Access, so the
            // file read works against the current wave settings.
            adaptor.Set(this);

            //See Bug #82979 波形データを保持するクラスにパラメータを送る
            doc.Access.SetWaveData(rtm.m_stRtmWaveInf, (TraceMode)traceMode);

            try
            {

                /* デフォルトの変更が表示されない対応のため、ここのif文の中に追加する */
                bool bDlgSaveEnable = true;

                // 以下のファイルは、SetUnit()の前に処理する必要があるため、ここで読み込む必要がある
                data = doc.OpenFile(filePath, (TraceMode)traceMode);

                // BUG：82875指定ファイルが有効かどうかを確認し、infコード、対応機能地域、リージョンを確認する
                if (TRACE_MODE.TBM == traceMode)
                {
                    // In trace-back mode the returned strings are not an error list. The wave
                    // settings are first packed into InvData and then the bank data is read from
                    // them.
                    SetInvData();
                    ReadBank(data);
                }
                else if(data.Length != 0)
                { //ファイルエラーの場合
                    // In the other modes a non-empty first element is an error key. It is shown
                    // and the open is aborted; an empty first element means success.
                    String ErrorMsg = data[0];
                    if (ErrorMsg != "")
                    {
                        Show_OpenResultError(ErrorMsg, "");
                        return false;
                    }
                }

                doc_trace_kisyucode = doc.TraceKisyuCode;
                // Looks up the model code read from the file. A null result means no settings
                // exist for that model ("notinstall"); m_Registed false means the model's region
                // is not supported ("regionmiss"), and the message then lists the supported
                // regions.
                inv = doc.getSettingInfo().getInvInfo((byte)doc_trace_kisyucode, 0);    // INV情報
                if (inv == null)
                {
                    string strError = "notinstall";
                    Show_OpenResultError(strError, "");
                    return false;
                }
                if (!inv.m_Registed)
                {
                    string strError = "regionmiss";
                    string strArg = "File=:" + GetSupportRegionStr((ushort)doc_trace_kisyucode);
                    Show_OpenResultError(strError, strArg);
                    return false;
                }

                // BUG：83706機種名が正しく表示されません
                FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv = inv.m_KisyuName;

                //操作状態の更新
                isFileOpen = true;
                strExe = "";
                isDispSetDlg = true;    // BUG：84163設定ダイアログを表示する必要があるかどうかを決定する
                // An empty path leaves isDispSetDlg true and leaves bSaveEnable and the detail
                // button as they were. Otherwise the extension is compared case-insensitively, so
                // ".rtm" and ".RTM" both disable saving, disable the detail button and skip the
                // settings dialog.
                if (filePath != "")
                {
                    // BUG：82855 拡張子がrtmまたはhimの場合は保存不可と設定
                    strExe = Path.GetExtension(filePath);
                    if (string.Equals(strExe, ".RTM", StringComparison.OrdinalIgnoreCase) || string.Equals(strExe, ".HIM", StringComparison.OrdinalIgnoreCase))
                    {
                        // BUG：83844 保存操作ではなく開く操作であることを示すフラグ
                        isDispSetDlg = false;
                        bSaveEnable = false;
                        button_RtmDetailInfo.Enabled = false;
                    }
                    else
                    {
                        bSaveEnable = true;
                        button_RtmDetailInfo.Enabled = true;
                    }
                }
                if (isDispSetDlg)
                {
                    // Holds the trace-back sampling time across the dialog. It stays 0 in the
                    // other modes, where it is not used.
                    double tmpSamplingTime = 0;
                    if (TRACE_MODE.TBM == traceMode)
                    {
                        // BUG：82899チャンネル情報の設定
                        for (int i = 0; i < 8; i++)
                        {
                            // Captures 8 analog and 16 digital channel names before the dialog is
                            // built, so they can be written back after SaveRtmInfo has run on rtm.
                            analogName[i] = rtm.m_stRtmWaveInf.astAnalogCh[i].szWaveName;
                        }

                        for (int i = 0; i < 16; i++)
                        {
                            digitalName[i] = rtm.m_stRtmWaveInf.astDigitalCh[i].szWaveName;
                        }

                        // BUG：84163トレースバックサンプリング情報のリセットを防ぐため、現在のサンプリング情報を保存します
                        tmpSamplingTime = rtm.m_stRtmWaveInf.nSamplingTime;
                    }

                    // The dialog is created only for SaveRtmInfo, which stores the current wave
                    // details into rtm. It is not shown here.
                    Dialog_WaveDetailsSetting Dlg_RtmDetailInfo = new Dialog_WaveDetailsSetting
                        (rtm, setting, isTracing, traceMode, true, ANALOG_CH_INI_MAX, DIGITAL_CH_INI_MAX,ref bDlgSaveEnable,this);
                    Dlg_RtmDetailInfo.SaveRtmInfo();

                    if (TRACE_MODE.TBM == traceMode)
                    {
                        // BUG：82899チャンネル情報の設定
                        for (int i = 0; i < 8; i++)
                        {
                            // Puts back the names captured above, since SaveRtmInfo can overwrite
                            // the channel names held in rtm.
                            rtm.m_stRtmWaveInf.astAnalogCh[i].szWaveName = analogName[i];
                        }

                        for (int i = 0; i < 16; i++)
                        {
                            rtm.m_stRtmWaveInf.astDigitalCh[i].szWaveName = digitalName[i];
                        }

                        // BUG：84163数値情報に基づいてサンプリング情報を更新する
                        rtm.m_stRtmWaveInf.nSamplingTime = tmpSamplingTime;
                        // Both sampling indices are derived again from the restored sampling time
                        // through the dialog's converters, so the time and its two list indices
                        // stay consistent.
                        rtm.m_stRtmWaveInf.nSamplingIndex = Dialog_WaveDetailsSetting.ListValueToSamplingIndex(rtm.m_stRtmWaveInf.nSamplingTime);
                        rtm.m_stRtmWaveInf.nSamplingSettingIndex = Dialog_WaveDetailsSetting.ListValueToDllIndex(rtm.m_stRtmWaveInf.nSamplingTime);
                    }
                }

                if (TRACE_MODE.TBM == traceMode)
                {
                    // BUG：82883キャリブレーション失敗後のメッセージを抑制する
                    rtm.m_stRtmWaveInf.nNumOfHighPreTrig = 400;
                    rtm.m_stRtmWaveInf.nNumOfPreTrig = 400;
                    // BUG：84921TB情報の展開ボタンは使えません
                    button_ReadTraceBackWaveInfo.Enabled = false;

                    // Caches the unit names of the first four analog channels after all dialog
                    // edits have been applied.
                    for (int ch = 0; ch < 4; ch++) uname[ch] = rtm.m_stRtmWaveInf.astAnalogCh[ch].szUnitName;
                }



                // Binds the adaptor again, now with the second argument true, and pushes the
                // adjusted wave info to doc. Channel names, sampling and pre-trigger edits made
                // above take effect only through this second SetWaveData.
                adaptor.Set(this, true);

                // BUG：81632エラーが発生しました（再ロードを押すと散発的に）
                doc.Access.SetWaveData(rtm.m_stRtmWaveInf, (TraceMode)traceMode);


                // BUG：84122トレース情報開始時間
                DateTime.TryParse(rtm.m_stRtmWaveInf.Starttime, out StartTime);
                // TryParse sets the out value to DateTime.MinValue when the stored text does not
                // parse, so a malformed time in the file shows as that minimum value.
                DateTime.TryParse(rtm.m_stRtmWaveInf.Triggertime, out TriggerTime);

                // BUG：82867ファイル情報の復元
                richTextBox_fileinfo.Text = rtm.m_stRtmWaveInf.Fileinfo;

                file_info_update();

                // RTM and HIM files get their own scroll reset. Other files use the live-trace
                // reset.
                if (filePath.Substring(filePath.Length - 4).ToUpper().Equals(".RTM") ||
                    filePath.Substring(filePath.Length - 4).ToUpper().Equals(".HIM"))
                {
                    ResetGraphScroll_RTM();
                }
                else
                {
                    ResetGraphScroll();
                }
                ResetCursolScroll();

                // Both scroll bars span the loaded sample count, so each thumb position maps to
                // one sample index.
                hScrollBar_GrphMove.Maximum = (int)gstSTraceTbl.Count;
                hScrollBar_GageG.Maximum = (int)gstSTraceTbl.Count;

                // The order matters: digital data is refreshed and the visible set is built before
                // doc relocates the data. The adaptor takes its references only afterwards, so it
                // reads the final arrays.
                doc.Access.UpdateDigitalData();
                doc.Access.MakeVisibleWaveData();
                doc.RelocateWaveData();
                adaptor.SetDataReference(doc.Access);
                adaptor.SetTraceBackTrgPoint(doc.Access);
                DisplayGraphDataSet(false, false);
                OnUpdate(this, null);


                // Sends a synthetic thumb-track scroll to position 0 so the gauge view shows the
                // first sample.
                ScrollEventArgs e = new ScrollEventArgs(ScrollEventType.ThumbTrack, 0);
                hScrollBar_GageG_Scroll(null, e);

                // Loaded data matches its file, so it counts as saved and closing will not prompt.
                // The window title shows just the file name.
                saveFilePath = filePath;
                this.Text = Path.GetFileName(saveFilePath);

                isSaved = true;
                bRet = true;


                // isDrawView is set before the second OnUpdate, so that refresh runs in viewing
                // mode.
                isDrawView = true;
                OnUpdate(this, null);
                dspGageData(0, true, false);

                // BUG：89380RTM/HIMファイルを開いて、グラフのY軸の表示が異なる。

                if (filePath.Substring(filePath.Length - 4).ToUpper().Equals(".RTM") ||
                    filePath.Substring(filePath.Length - 4).ToUpper().Equals(".HIM"))
                {
                    // RTM and HIM files also get an automatic Y-scale adjustment after the first
                    // draw.
                    AdjustYScale();
                }

            }
            catch (Exception)
            {
                // Any exception during loading turns into a false result. State already changed
                // before the throw is not rolled back.
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// ファイルを読み込んだ場合、リージョンを読み込んで比較する必要があります
        /// </summary>
        private void SetInvData()
        {
            // Packs the loaded wave settings into the InvData byte array. Bit 0x04 of byte 0 holds
            // the trigger condition: 0 clears it, any other value sets it.
            byte type = 0x04;
            if (rtm.m_stRtmWaveInf.byTrgCondition == 0)
            {
                // OR演算
                InvData[0] &= (byte)~type;
            }
            else
            {
                // AND演算
                InvData[0] |= type;
            }

            type = 0x08;
            int nNumOfAnalogCh = rtm.m_stRtmWaveInf.nNumOfAnalogCh;
            // Bit 0x08 of byte 0 is set when the file has four or more analog channels and cleared
            // otherwise.
            if (nNumOfAnalogCh >=  4 )
            {
                InvData[0] |= type;
            }else{
                InvData[0] &= (byte)~type;
            }

            //サンプリング
            byte sampling = (byte)rtm.m_stRtmWaveInf.nSamplingIndex;

            // Byte 1 holds the sampling index moved down by one with wrap-around. Index 3 is
            // stored as 2, while index 0 is stored as 8.
            if (sampling == 0)
            {
                sampling = 8;
            }
            else
            {
                --sampling;
            }
            InvData[1] = sampling;

            //トリガー条件
            type = 0x01;
            // Bytes 2 to 5 are per-channel bit masks for digital channels 0 to 7, with channel i
            // at bit 1<<i. Byte 2 is set for edge codes 3 or 4, byte 3 for 4, byte 4 for 1 or 2,
            // and byte 5 for 1. For example, channel 2 with edge 4 sets bit 0x04 in bytes 2 and 3
            // and clears it in bytes 4 and 5.
            for (int i = 0; i < 8; i++)
            {
                if ((rtm.m_stRtmWaveInf.astDigitalCh[i].byTrgEdge == 3) || (rtm.m_stRtmWaveInf.astDigitalCh[i].byTrgEdge == 4))
                {
                    InvData[2] |= type;
                }
                else
                {
                    InvData[2] &= (byte)~type;
                }
                type <<= 1;
            }

            //トリガー立上り
            type = 0x01;
            for (int i = 0; i < 8; i++)
            {
                if (rtm.m_stRtmWaveInf.astDigitalCh[i].byTrgEdge == 4)
                {
                    InvData[3] |= type;
                }
                else
                {
                    InvData[3] &= (byte)~type;
                }
                type <<= 1;
            }

            type = 0x01;
            for (int i = 0; i < 8; i++)
            {
                if ((rtm.m_stRtmWaveInf.astDigitalCh[i].byTrgEdge == 1) || (rtm.m_stRtmWaveInf.astDigitalCh[i].byTrgEdge == 2))
                {
                    InvData[4] |= type;
                }
                else
                {
                    InvData[4] &= (byte)~type;
                }
                type <<= 1;
            }

            //トリガーハイレベル
            type = 0x01;
            for (int i = 0; i < 8; i++)
            {
                if ((rtm.m_stRtmWaveInf.astDigitalCh[i].byTrgEdge == 1))
                {
                    InvData[5] |= type;
                }
                else
                {
                    InvData[5] &= (byte)~type;
                }
                type <<= 1;
            }

            //アナログチャンネル
            for (int type2 = 6; type2 <= 6 + 3; ++type2)
            {
                // Bytes 6 to 9 are zeroed first, so analog slots beyond nNumOfAnalogCh stay 0
                // rather than keeping old values.
                InvData[type2] = 0;
            }
            for (int i = 0; i < 4; i++)
            {
                if (rtm.m_stRtmWaveInf.nNumOfAnalogCh > i)
                {
                    // Each active analog channel stores its LPF value in the low nibble and its
                    // function in the high nibble. For example, fLpf 3 and byFunc 5 give 0x53;
                    // values above 15 lose their upper bits through the 0x0f mask.
                    byte wrk = (byte)((byte)rtm.m_stRtmWaveInf.astAnalogCh[i].fLpf & 0x0f);
                    byte wrk2 = (byte)((byte)rtm.m_stRtmWaveInf.astAnalogCh[i].byFunc & 0x0f);
                    InvData[6 + i] = (byte)(wrk + (wrk2 << 4));
                }
            }


            //ファンクションコード実行用データ初期化
            for (int type3 = 10; type3 <= 25; ++type3)
            {
                // Bytes 10 to 25 default to 0xFF, and only the slots of active channels are
                // overwritten below. Inactive analog pairs and inactive digital slots therefore
                // keep 0xFF.
                InvData[type3] = 0xFF;
            }

            //基数型
            for (int i = 0; i < 4; i++)
            {
                if (rtm.m_stRtmWaveInf.nNumOfAnalogCh > i)
                {
                    // Analog channel i uses the byte pair 10+2i and 11+2i for function-code number
                    // and kind. Channel 3, for example, uses bytes 16 and 17.
                    InvData[10 + i * 2] = (byte)rtm.m_stRtmWaveInf.astAnalogCh[i].byFuncCodeNo;
                    InvData[11 + i * 2] = (byte)rtm.m_stRtmWaveInf.astAnalogCh[i].byFuncCodeKind;
                }
            }

            //デジタルチャンネル
            for (int i = 0; i < 8; i++)
            {
                if (rtm.m_stRtmWaveInf.nNumOfDigitalCh > i)
                {
                    // Digital channel i goes to byte 18+i, with the bit position in the low nibble
                    // and the file number shifted into the high nibble. Bit position 2 with file
                    // number 1 gives 0x12; the sum is cut to 8 bits by the byte cast.
                    InvData[18 + i] = (byte)((byte)rtm.m_stRtmWaveInf.astDigitalCh[i].byBitPosi + ((byte)rtm.m_stRtmWaveInf.astDigitalCh[i].byFileNo << 0x04));
                }
            }
        }

        #endregion

        //Monitor, Graph, Cn 共通
        private void RealTimeTraceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // HIM mode shows its own cannot-close message while the timer runs. Every other mode
            // is stopped by the general running-trace warning below.
            if (TRACE_MODE.HIM == traceMode)
            {
                if (timer_RTM.Enabled)
                {
                    Common.dispInfoOK(ALRIRIO.Properties.Resources.InfoMsg_TraceCannotClose);
                    e.Cancel = true;
                    return;
                }
            }
            if (timer_RTM.Enabled)
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceRunningEnd);
                e.Cancel = true;
                return;
            }

            // Unsaved samples prompt Yes/No/Cancel. Cancel keeps the form open, No discards the
            // data, and Yes saves over the current file, where a cancelled save also keeps the
            // form open.
            if ((gstSTraceTbl.Count > 0) && (!isSaved))
            {
                DialogResult result = MessageBox.Show(String.Format(        ALRIRIO.Properties.Resources.SaveDlg_RealTimeTrace_Confirmation,this.Text),
                                                                            ALRIRIO.Properties.Resources.SaveDlg_RealTimeTrace_Title,
                                                                            MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                if (result == DialogResult.Yes)
                {
                    if (TraceSaveOverWrite() == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            if (!e.Cancel)
            {
                // The form is being torn down. The timer is stopped, disposed and nulled, and the
                // document's thread is stopped before FormClosed releases the controls and the
                // document.
                isTracing = false;    // 「本体の監視」を中断する。
                timer_RTM.Stop();
                timer_RTM.Dispose();
                timer_RTM = null;
                doc.ThreadStop();
                RealTimeTraceForm_FormClosed();
            }
        }

        private void RealTimeTraceForm_FormClosed()
        {
            // Controls and the document are released first. Then the MDI parent resumes its
            // connection check, or an error is shown when the form has no MainForm parent, and
            // finally communication ends and the form disposes itself.
            FinalizeForm();

            MainForm MDI = MdiParent as MainForm;
            if (MDI != null){
                MDI.StartConnectionCheck();
            }else{
                Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_ForcedEnding);
            }

            PrdAdaptor.EndCommunication(this);

            Dispose();
        }

        private void FinalizeForm()
        {

            // Each channel control is removed from its panel before it is disposed, so the panel
            // never keeps a disposed child. The arrays are nulled afterwards and cannot be used
            // again once this runs.
            for (int ch = 0; ch < ANALOG_CH_INI_MAX; ch++)
            {
                panel_MonTab.Controls.Remove(A_ChMonSetting[ch]);
                A_ChMonSetting[ch].Dispose();
                A_ChMonSetting[ch] = null;
            }
            A_ChMonSetting = null;

            for (int ch = 0; ch < DIGITAL_CH_INI_MAX; ch++)
            {
                panel_MonTab.Controls.Remove(D_ChMonSetting[ch]);
                D_ChMonSetting[ch].Dispose();
                D_ChMonSetting[ch] = null;
            }
            D_ChMonSetting = null;

            for (int ch = 0; ch < ANALOG_CH_INI_MAX; ch++)
            {
                panel_GraphTab.Controls.Remove(A_ChSetting[ch]);
                A_ChSetting[ch].Dispose();
                A_ChSetting[ch] = null;
            }
            A_ChSetting = null;

            for (int ch = 0; ch < DIGITAL_CH_INI_MAX; ch++)
            {
                panel_GraphTab.Controls.Remove(D_ChSetting[ch]);
                D_ChSetting[ch].Dispose();
                D_ChSetting[ch] = null;
            }
            D_ChSetting = null;

            // After the document is disposed, all three trace-enable settings are set back to
            // true, so every trace type is available again once this window closes.
            doc.Dispose();
            doc = null;

            //トレース有効フラグ初期化
            FormSource.MainForm.SettingFile.MainSetting.Default.RealTraceEnable = true;
            FormSource.MainForm.SettingFile.MainSetting.Default.HistTraceEnable = true;
            FormSource.MainForm.SettingFile.MainSetting.Default.TraceBackEnable = true;
        }


        
        private void changeTitleColor(bool bType)
        {
            // Gives a blinking title bar. Each call with false advances a counter, and every tenth
            // such call toggles the background between gray and titleColor. A call with true
            // restores titleColor and the colour flag but keeps the count, so the blink phase
            // carries over.
            if (!bType)
            {
                m_nChgCnt++;
                if (m_nChgCnt == 10)
                {
                    if (!m_nColorType)
                    {
                        textBox_Title.BackColor = Color.Gray;
                        m_nColorType = true;
                    }
                    else
                    {
                        textBox_Title.BackColor = titleColor;
                        m_nColorType = false;
                    }
                    m_nChgCnt = 0;
                }
            }
            else
            {
                textBox_Title.BackColor = titleColor;
                m_nColorType = false;
            }
        }
        
        // レベルアップ
        // タイマーイベントを処理する
        private void timer_RTM_Tick(object sender, EventArgs e)
        {
            short trigger_status = 0;
            UInt16 TraceStatus = 0;

            //サンプリング表示更新
            SetSampling_Labe();

            trigger_status = doc.Access.GetTriggerStatus();
            changeTitleColor(true);

            // レベルアップ
            // TBM
            if (TRACE_MODE.TBM == traceMode)
            {
                TBM_Tick();
                changeTitleColor(false);
                return;
            }

            if (TRACE_MODE.HIM == traceMode)
            {

                // In HIM mode, bit 0x0004 shows the trigger-wait text and redraws the graph only
                // when it is wider than MIN_GRAPH_WIDTH.
                if (0 < (trigger_status & 0x0004))
                {
                    textBox_traceStatus.Text = ALRIRIO.Properties.Resources.Str_TriggerWait;
                    changeTitleColor(false);
                    if (axGrpVGLdr1.Width > MIN_GRAPH_WIDTH)
                    {
                        axGrpVGLdr1.FuncGrpDraw(0);
                    }
                    return;
                }

                // Both low bits set means a full buffer, which stops the trace. Bit 0x0001 alone
                // marks tracing, and TriggerTime is stamped only on the first tick that sees it,
                // while isDraw is still false.
                if ((trigger_status & 0x0003) == 0x0003)
                {                                             //Case of full buffer.
                    stop(true);
                    return;
                }

                if (0 < (trigger_status & 0x0001))
                {
                    textBox_traceStatus.Text = ALRIRIO.Properties.Resources.Str_Trace;
                    changeTitleColor(false);
                    if (isDraw == false)
                    {
                        TriggerTime = DateTime.Now;
                    }
                    isDraw = true;
                }

                TBM_Tick();
                changeTitleColor(false);

                return;
            }

            // レベルアップ Start
            TraceStatus = doc.GetRealTimeTraceStatus();
            // Any of the 0x8000, 0x4000 or 0x2000 status bits ends the trace at once, and the
            // status is then reported to the user.
            if ((0 < (TraceStatus & 0x8000)) || (0 < (TraceStatus & 0x4000)) ||
                (0 < (TraceStatus & 0xC000)) ||
                (0 < (TraceStatus & 0x2000)))
            {
                stop(true);
                ShowRealTimeTraceStatus(TraceStatus);
                return;
            }
            // レベルアップ End

            changeTitleColor(false);
            // Returns when tracing has already stopped, for example after the checks above or a
            // stop started elsewhere.
            if (false == isTracing)
            {
                return;
            }

            doc.Access.UpdateDigitalData();
            doc.Access.MakeVisibleWaveData();

            // If the document's worker thread is no longer alive, the trace is stopped so the
            // timer does not go on polling a dead reader.
            if (false == doc.Access.WatchThread())
            {                                //As Thread is dead, traicing is stopped
                stop(true);
                return;
            }

            // Bit 0x1000 restarts the displayed sample count and skips this tick. Bit 0x2000
            // restarts the count but goes on.
            if (0 < (trigger_status & 0x1000))
            {
                //「読み始めた」状態に遷移した時点でクリアする。
                //（前のブロックの読み込み開始時にクリアしたい。が、仕様変更なので、この位置で我慢する）
                m_nNumOfData = 0;
                return;
            }

            if (0 < (trigger_status & 0x2000))
            {
                m_nNumOfData = 0;
            }


            // When checkTrigger returns anything other than -1, drawing waits until the table
            // holds at least the pre-trigger count, and then until status bit 0x0001 is set. On
            // the first tick with that bit set, the trigger time is recorded.
            int TrgPosition = checkTrigger();
            if (-1 != TrgPosition)
            {
                if (gstSTraceTbl.Count < (int)rtm.m_stRtmWaveInf.nNumOfPreTrig)
                {
                    return;
                }

                if (0 == (trigger_status & 0x0001))
                {
                    changeTitleColor(true);
                    textBox_traceStatus.Text = ALRIRIO.Properties.Resources.Str_TriggerWait;
                    changeTitleColor(false);
                    return;
                }
                else if (0 < (trigger_status & 0x0001))
                {
                    changeTitleColor(true);
                    textBox_traceStatus.Text = ALRIRIO.Properties.Resources.Str_Trace;
                    changeTitleColor(false);
                    if (isDraw == false)
                    {
                        TriggerTime = DateTime.Now;
                    }
                    isDraw = true;
                }
            }

            // 202509_TrcDiscontinuousWarn START
            if ((TraceStatus & 0x0100) == 0x0100)
            {    // BUG：BUG：82871以前は、さまざまなメッセージボックスがポップアップ表示されていました。このポップアップをすべて削除する必要がある場合は、この「if」ブロックを削除してください。
                // The discontinuity warning is shown only once per run, because bDiscontinuousFlg
                // stays set until stop() clears it. Until then stop() also keeps this text in
                // place of the stop text.
                if (false == bDiscontinuousFlg)
                {
                    bDiscontinuousFlg = true;
                    textBox_traceStatus.Text = ALRIRIO.Properties.Resources.Str_Discontinuous;
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_Discontinuous);
                }
            }
            // 202509_TrcDiscontinuousWarn END

            if (gstSTraceTbl.Count <= (int)m_nNumOfData)
            {
                // With no new samples beyond those already shown, the tick sleeps 5 ms on the UI
                // thread and leaves.
                Thread.Sleep(5);
                return;
            }

            // BUG：81618グラフデータをクリアするときは、グラフの情報（カーソルの位置・線幅）を再描画するまで描画する必要があります。
            if (m_stTraceComandPrm.IsBufferFull)
            {
                // On a full buffer the count comes from Savecount rather than Count. The gauge is
                // then set to the last shown sample, index count minus one.
                m_nNumOfData = (UInt32)gstSTraceTbl.Savecount;  // ファイル保存時に表示データも書き込むため、これが必要です
            }
            else
            {
                m_nNumOfData = gstSTraceTbl.Count;
            }
            dspGageData((int)m_nNumOfData - 1, true);

            setTraceGraphPrp(trigger_status);
            setGraphLeftPosition();
            if (axGrpVGLdr1.Width > MIN_GRAPH_WIDTH)
            {
                axGrpVGLdr1.FuncGrpDraw(1);
            }
            if (m_stTraceComandPrm.IsBufferFull)
            {
                // The full-buffer flag is cleared here, so each buffer is auto-saved only once.
                m_stTraceComandPrm.IsBufferFull = false;
                /* ファイルサイズ1.自動保存フラグが有効 2.保存用 */
                if (rtm.getAutoTraceInf().bSave == 1)
                {

                    String savebuff = rtm.getAutoTraceInf().szSaveFile;
                    // The segment before the last dot gets "_" and the file number appended. For
                    // example, "trace.rtm" becomes "trace_1.rtm" for the first file and
                    // "trace_2.rtm" for the next one.
                    String[] sp = savebuff.Split('.');
                    String file_extension = sp[sp.Length - 2];
                    int nMiliSec = 0;
                    int allocsize = 0;
                    if (rtm.getAutoTraceInf().bSaveSize != 0) //ファイルサイズ設定値が有効の場合
                    {
                        rtm.m_stRtmWaveInf.bySaveKind = 0;//0:トレースデータのみ保存する
                        int StartPoint = 0;
                        int StopPoint = gstSTraceTbl.Savecount;
                        if (savefile_no > 0) //複数ファイルに保存する場合のファイルサイズは、precyclenumを参照するので０にしておいた方が良い
                        {
                            // Files after the first one are saved with a pre-trigger count of 0.
                            rtm.m_stRtmWaveInf.nNumOfPreTrig = 0;
                        }
                        sp[sp.Length - 2] = file_extension + "_" + (savefile_no + 1);
                        savebuff = sp[0];
                        for (int i = 1; i < sp.Length; i++)
                        {
                            savebuff = savebuff + "." + sp[i];
                        }

                        // Saves the whole buffer range, 0 to Savecount, with the start and trigger
                        // times formatted by a custom pattern in which "/" and ":" follow the
                        // current culture's separators. The returned size is taken off the
                        // remaining byte budget.
                        allocsize = doc.SaveFile(savebuff, (TraceMode)traceMode, StartPoint, StopPoint, 0, 0, data, nMiliSec, size, 
                        FormSource.MainForm.SettingFile.MainSetting.Default.Language, 1,StartTime.ToString("yyyy/MM/dd HH:mm:ss"),
                        TriggerTime.ToString("yyyy/MM/dd HH:mm:ss"), richTextBox_fileinfo.Text);

                        size -= allocsize;

                        // stop() resets the count for the next run, so it is counted on only while
                        // the trace goes on.
                        if (size <= 0)
                        {
                            stop(true);
                            m_stTraceComandPrm.IsAutoTrace = false;
                            Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FileSizeOver);
                        }
                        else
                        {
                            savefile_no++;
                        }
                    }
                }

            }
        }

        // BUG：80823 パフォーマンスが非常に低下しています
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The splitter cannot open past SPLITTER_MAX_WIDTH. "＿" is the button text for the
            // open state.
            if (splitContainer1.SplitterDistance > SPLITTER_MAX_WIDTH)
            {
                splitContainer1.SplitterDistance = SPLITTER_MAX_WIDTH;
                button_Resize.Text = "＿";
            }
        }

        private void button_Resize_Click(object sender, EventArgs e)
        {
            // The button text holds the panel state. "□" means collapsed, so a click opens the
            // panel to the maximum width; any other text collapses it to 0 and sets "□".
            if (button_Resize.Text == "□")
            {
                splitContainer1.SplitterDistance = SPLITTER_MAX_WIDTH;
                button_Resize.Text = "＿";
            }
            else
            {
                splitContainer1.SplitterDistance = 0;
                button_Resize.Text = "□";
            }
        }

        #region グラフダイアログイベント処理
        private void InitData()
        {
            //イベントの登録
            doc.AddObserver_GraphLineInfo(OnGraphLineUpdate);   // グラフデータへの参照を通知する
            doc.AddObserver_GraphPosInfo(OnGraphPosUpdate);   // グラフデータへの参照を通知する
            doc.AddObserver(OnUpdate);   // グラフデータへの参照を通知する
            init_flg = true;
            //最新状態の反映
            OnUpdate(this, null);
            init_flg = false;

            initRealTimeTraceGraph();

            OnUpdateMonitorTub();
            OnUpdateGraphTub();

            // Runs the graph's resize handler once with null arguments so its layout matches the
            // current size.
            axGrpVGLdr1_Resize(this, null);
        }

        /// --------------------------------------------------
        /// <summary>
        /// 通知を受けた場合は行う処理。機能未実装の通知を受けて、報知を、行う処理など。
        /// </summary>
        /// <param name="sender">通知元オブジェクトリファレンス</param>
        /// <param name="e">通知に際してパラメータがある場合は、その値などを格納する(ここではUnUse)</param>
        /// --------------------------------------------------
        void OnGraphLineUpdate(object sender, EventArgs e)
        {
            // This handler only shows a fixed message box, so every graph-line notification from
            // the document opens a dialog.
            MessageBox.Show("OnGraphLineUpdate：Documentからのイベント受理しました！");
        }

        /// --------------------------------------------------
        /// <summary>
        /// 通知を受けた場合は行う処理。機能未実装の通知を受けて、報知を、行う処理など。
        /// </summary>
        /// <param name="sender">通知元オブジェクトリファレンス</param>
        /// <param name="e">通知に際してパラメータがある場合は、その値などを格納する(ここではUnUse)</param>
        /// --------------------------------------------------
        void OnGraphPosUpdate(object sender, EventArgs e)
        {
            // Like the line handler, this handler only shows a fixed message box for each
            // graph-position notification.
            MessageBox.Show("OnGraphPosUpdate：Documentからのイベント受理しました！");
        }

        /// --------------------------------------------------
        /// <summary>
        /// 通知を受けた場合は行う処理。機能未実装の通知を受けて、報知を、行う処理など。
        /// </summary>
        /// <param name="sender">通知元オブジェクトリファレンス</param>
        /// <param name="e">通知に際してパラメータがある場合は、その値などを格納する(ここではUnUse)</param>
        /// --------------------------------------------------
        void OnUpdate(object sender, EventArgs e)
        {   
            // Replaces rtm and setting with the document's current objects, then builds new
            // per-channel arrays on every call. Code that holds the old arrays keeps reading stale
            // entries.
            rtm = doc.getRtmWaveInfo();	         //Document から情報を取得する
            setting = doc.getSettingInfo();       //Document から情報を取得する

            //ChartData
            analog = new ANALOG_WAVEINF[ANALOG_CH_INI_MAX];
            for (int ch = 0; ch < ANALOG_CH_INI_MAX; ch++)
            {
                analog[ch] = rtm.getAnalogWaveInf(ch);			               //Document から情報を取得する
            }

            digital = new DIGITAL_WAVEINF[DIGITAL_CH_INI_MAX];
            for (int ch = 0; ch < DIGITAL_CH_INI_MAX; ch++)
            {
                digital[ch] = rtm.getDigitalWaveInf(ch);			               //Document から情報を取得する
            }

            graphPos = rtm.getGraphPosInf();      //Document から情報を取得する
            graphLine = rtm.getGraphLineInf();

            OnUpdateMonitorTub();
            OnUpdateGraphTub();
            OnUpdateCursorTub();
            OnUpdateViewTub();
            // The tab views refresh first, then the graph control takes the new colours and line
            // styles.
            OnUpdateOCXGraph();

            //サンプリング表示更新
            SetSampling_Labe();

        }

        private void OnUpdateOCXGraph()
        {
            // The stored colours are Win32 COLORREF values, and FromWin32 reads them in that byte
            // order. After all properties are set, the graph is redrawn with FuncGrpDraw(1).
            axGrpVGLdr1.GrpBackColor = ColorTranslator.FromWin32(((int)graphLine.dwGrpBackColor));
            axGrpVGLdr1.SubXAxisCl = ColorTranslator.FromWin32(((int)graphLine.dwGridLineColor));
            axGrpVGLdr1.SubXAxisBo = (int)graphLine.nGridLineThickness;
            axGrpVGLdr1.SubXAxisLn = (int)graphLine.nGridLineKind;
            axGrpVGLdr1.CursorACl = ColorTranslator.FromWin32(((int)graphLine.dwCurALineColor));
            axGrpVGLdr1.CursorABo = (int)graphLine.nCurALineThickness;
            axGrpVGLdr1.CursorALn = (int)graphLine.nCurALineKind;
            axGrpVGLdr1.CursorBCl = ColorTranslator.FromWin32(((int)graphLine.dwCurBLineColor));
            axGrpVGLdr1.CursorBBo = (int)graphLine.nCurBLineThickness;
            axGrpVGLdr1.CursorBLn = (int)graphLine.nCurBLineKind;
            axGrpVGLdr1.TriggerCl = ColorTranslator.FromWin32(((int)graphLine.dwCurtriggerLineColor));
            axGrpVGLdr1.TriggerBo = (int)graphLine.nCurtriggerLineThickness;
            axGrpVGLdr1.TriggerLn = (int)graphLine.nCurtriggerLineKind;
            axGrpVGLdr1.FuncGrpDraw(1);
        }
        #endregion
        private void button_Start_Stop_Click(object sender, EventArgs e)
        {
            // Any manual press cancels a pending timed auto start.
            if (bAutoTraceFlg)
            {
                timer_AutoTrace.Stop();
                bAutoTraceFlg = false;
            }

            if (false == isTracing)
            {
                // A start needs CheckPreStart to pass. StartTime is taken as the local time right
                // after start() returns.
                if (!CheckPreStart())
                {
                    return;
                }
                
                /* 実行開始 */
                start();
                StartTime = DateTime.Now;
            }
            else
            {  /*終了 */
                // A manual stop keeps a real-time trace for viewing and saving; only a
                // trace-back read that is stopped drops its partial data.
                if (TRACE_MODE.TBM == traceMode)
                {
                    isDraw = false;
                }
                // m_bCancel is true only around this stop() call, so doc.Stop receives the cancel
                // flag for manual stops and not for stops made from the timer.
                m_bCancel = true;
                stop(true);
                m_bCancel = false;
            }
        }

        /*
         *  開始時間になったらスタートするＦＵＮＣ
         *
        */
        private bool IsSetAutoTraceTimeAndGo()
        {
            /*  現在時刻*/
            DateTime now = DateTime.Now;

            // tStartTime counts seconds from 1970-01-01. The epoch DateTime has an unspecified
            // kind, which ToLocalTime treats as UTC before converting it to local time.
            long u_time = rtm.getAutoTraceInf().tStartTime;
            DateTime epochDateTime = new DateTime(1970, 1, 1);
            DateTime date = epochDateTime.AddSeconds(u_time).ToLocalTime(); 
           
            /*設定した時刻になったら開始する*/
            if (now.ToString() == date.ToString())
            {
                /*タイマー一時停止と初期化。*/

                timer_AutoTrace.Stop();
                // The auto-trace timer is stopped before the pre-start check, so a failed check
                // does not lead to a retry.
                bAutoTraceFlg = false;

                if (!CheckPreStart())
                {
                    return false;
                }

                // Marks the run as an auto trace before starting. This flag is cleared again only
                // when the save-size budget runs out in the tick handler.
                m_stTraceComandPrm.IsAutoTrace = true;
                start();
                return true;

            }

            return false;
        }


        /// --------------------------------------------------
        /// <summary>
        /// トレース開始処理
        /// </summary>
        /// <returns></returns>
        /// --------------------------------------------------
        private void start()
        {
            // [ユーザーサポートツール](トレース有効化確認)チェック START
            if (!CustomizableLogicFunc.IsAnyFormsInverterAccessOK())
            {
               
                return;
            }
            // [ユーザーサポートツール](トレース有効化確認)チェック END

            MainForm MDI = MdiParent as MainForm;
            // Tracing needs a MainForm parent, whose connection check is paused during the trace
            // and resumed by stop(). If another connection form is open, the user must confirm
            // first.
            if (MDI == null)
            {
                Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_ForcedEnding);
                return;
            }

            // トレース中にConnectCheck防止
            if (MDI.CheckOpenForm_Conection())
            {
                if (DialogResult.Cancel == Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.WarnMsg_TraceStart))
                {
                    return;
                }
            }
            MDI.StopConnectionCheck();

            int nResult = 0;
            bool next_continue_trace = false;

            ResetGraphScroll();
            ResetCursolScroll();
            OnUpdateCursorTub();

            ClearMonitorData();

            // Previous graph data is cleared and both cursors are set back to 0 only when samples
            // exist.
            if (gstSTraceTbl.Count > 0)
            {
                axGrpVGLdr1.CursolXdat = 0;
                axGrpVGLdr1.CursolXdatB = 0;
                doc.Access.ClearGraphData();
                axGrpVGLdr1.FuncGrpErase(0);
                axGrpVGLdr1.FuncGrpDraw(0);
            }

            // A new run counts as unsaved, and the X bias of every view channel is reset to 0.
            isSaved = false;
            for (int ch = 0; ch < VIEW_CH_MAX; ch++)
            {
                graphPos.nChXBias[ch] = 0;
            }

            m_nNumOfData = 0;
            m_bGraphFirstFlg = false;
            // BUG：83750マニュアルサンプリング状態のトレース情報が受信されません

            int TrgPosition = checkTrigger();
            // A checkTrigger result of -2 always blocks the start. A result of -1 blocks it only
            // in HIM mode, which requires a trigger.
            if (-2 == TrgPosition)
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceTrg);

                return;
            }
            if ((-1 == TrgPosition) && (TRACE_MODE.HIM == traceMode))
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceTrgNo);
                return;
            }

            PrdAdaptor.StartCommunicationWithoutPortLock(this);

            // ファイルサイズ保存
            size = rtm.getAutoTraceInf().nSaveSizeAll * 1024 * 1024;

            gstSTraceTbl.Orand = (int)rtm.m_stRtmWaveInf.byTrgCondition;

            // レベルアップ
            nResult = doc.Start((TraceMode)traceMode, comboBox_Bank.SelectedIndex);

            // A non-zero result shows a warning and ends the run. next_continue_trace becomes
            // stop()'s argument: codes -100, -2 and -3 pass true, so doc.Stop is called, while the
            // other listed codes pass false and skip it. Unknown codes show no warning and also
            // pass false.
            if (nResult != 0)
            {
                switch (nResult)
                {
                    case -100:
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceAlreadyRunning);
                        next_continue_trace = true;
                        break;
                    case -1:
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotConnectINV);
                        next_continue_trace = false;
                        break;
                    case -2:
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotConnectINV);
                        next_continue_trace = true;
                        break;
                    case -3:
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotConnectINV);
                        next_continue_trace = true;
                        break;
                    case -4:
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceInvSettingErr);
                        next_continue_trace = false;
                        break;
                    case -5:
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotConnectINV);
                        next_continue_trace = false;
                        break;
                    // レベルアップ
                    case -7:
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceRunningStart);
                        next_continue_trace = false;
                        break;
                    case -8:
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceNotHistorical);
                        next_continue_trace = false;
                        break;
                    case -9:
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceNoDefinition);
                        next_continue_trace = false;
                        break;
                    default:
                        break;
                }
                stop(next_continue_trace);
                return;
            }

            adaptor.Set(this);
            adaptor.SetDataReference(doc.Access);
            adaptor.SetTraceBackTrgPoint(doc.Access);//TraceBack
            isTracing = true;

            // m_bGraphFirstFlg is true only during this first setTraceGraphPrp call, so that setup
            // call can be told apart from the calls made on later ticks.
            m_bGraphFirstFlg = true;
            setTraceGraphPrp(0);
            m_bGraphFirstFlg = false;

            timer_RTM.Start();

            // With a trigger configured, outside TBM mode, the run starts in pre-trigger state
            // with isDraw false, and the tick sets isDraw once the trigger fires. Otherwise
            // drawing starts at once.
            if ((-1 != checkTrigger()) && (TRACE_MODE.TBM != traceMode))
            {
                textBox_traceStatus.Text = ALRIRIO.Properties.Resources.Str_Pretigger;
                isDraw = false;
            }
            else
            {
                textBox_traceStatus.Text = ALRIRIO.Properties.Resources.Str_Trace;
                // レベルアップ
                isDraw = true;
                // レベルアップ
            }

            axGrpVGLdr1.CursolAFollowingGraph = true; // READ CURSOR A のみ
            isDrawView = false;

            TracingControl(true);
        }

        /// --------------------------------------------------
        /// <summary>
        /// トレース停止処理
        /// </summary>
        /// --------------------------------------------------
        private void stop(bool bStop)
        {
            // doc.Stop is called only when bStop is true. A false result warns but does not stop
            // the local teardown that follows.
            if ((bStop) && (!doc.Stop((int)traceMode, m_bCancel)))
            {    // BUG：82999周期起動と次回起動の競合エラー修正
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceNotExpectErr);
            }

            timer_RTM.Stop();
            // isTracing must be false before TracingControl runs, because the save, copy and
            // display buttons are enabled from isTracing.
            isTracing = false;

            doc.Access.UpdateDigitalData();

            axGrpVGLdr1.CursolAFollowingGraph = false;

            changeTitleColor(true);
            if (false == bDiscontinuousFlg)
            {
                textBox_traceStatus.Text = ALRIRIO.Properties.Resources.Str_Stop;
            }

            bDiscontinuousFlg = false;

            TracingControl(false);//TraceBack

            // If drawing took place, the data is prepared for viewing as in TraceOpenFile, and the
            // gauge is placed at 0 or the scroll bar is disabled when there are no samples.
            // Without drawing, the graph data is cleared.
            if (isDraw)
            {
                isDrawView = true; //グラフデータを閲覧するためのフラグ

                adaptor.Set(this);
                doc.Access.MakeVisibleWaveData();
                doc.RelocateWaveData();
                adaptor.SetDataReference(doc.Access);
                if (0 < gstSTraceTbl.Count)
                {
                    setGagePosition(traceMode);
                    dspGageData(0, true, true);
                }
                else
                {
                    hScrollBar_GrphMove.Enabled = false;
                }

                axGrpVGLdr1.FuncGrpDraw(0);
            }
            else
            {
                doc.Access.ClearGraphData();
                // グラフコントロールデータをクリアする
            }

            isDraw = false;

            // When auto-save is on, the configured file becomes the save path and is overwritten
            // with the stopped trace.
            if (rtm.getAutoTraceInf().bSave == 1)
            {
                saveFilePath = rtm.getAutoTraceInf().szSaveFile;
                TraceSaveOverWrite();
            }

            // The file counter and byte budget are reset, so the next run starts again at "_1"
            // with a fresh size.
            savefile_no = 0;
            size = 0;

            MainForm MDI = MdiParent as MainForm;

            // Without a MainForm parent the method returns before EndCommunication.
            if (MDI == null)
            {
                Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_ForcedEnding);
                return;
            }

            MDI.StartConnectionCheck();
            PrdAdaptor.EndCommunication(this);
        }

        private void TracingControl(bool isStarting)
        {
            // HIM mode locks individual graph controls instead of the whole graph group, and only
            // HIM mode toggles the reload button.
            if (TRACE_MODE.HIM != traceMode)
            {
                groupBox_Graph.Enabled = !isStarting;
            }
            else
            {
                label_Graph_YSelect.Enabled = !isStarting;
                numericUpDown_XPos.Enabled = !isStarting;
                label_Graph_MagSelect.Enabled = !isStarting;
                numericUpDown_zoom.Enabled = !isStarting;
                button_ResetLinePos.Enabled = !isStarting;
                button_YGraphAdjust.Enabled = !isStarting;
                button_DetectPeak.Enabled = !isStarting;
            }
            groupBox_GridSubAxis.Enabled = !isStarting;
            button_ColorSetting.Enabled = !isStarting;
            if (TRACE_MODE.HIM == traceMode)
            {
                button_ReLoad.Enabled = !isStarting;
            }

            button_Save.Enabled = !isTracing;
            button_Copy.Enabled = !isTracing;
            radioButton_Disp_Vertical.Enabled = !isTracing;
            radioButton_Disp_Horizontal.Enabled = !isTracing;
            radioButton_Disp_Nothing.Enabled = !isTracing;
            radioButton_CurA.Enabled = !isTracing;
            radioButton_CurB.Enabled = !isTracing;
            radioButton_CurAB.Enabled = !isTracing;

            // The settings button is enabled only when no trace is running and no file has been
            // opened.
            if (isTracing)
            {
                button_Settings.Enabled = false;
            }
            else if(isFileOpen)
            {
                button_Settings.Enabled = false;
            }
            else
            {
                button_Settings.Enabled = true;
            }
        }

        /// --------------------------------------------------
        /// <summary>
        /// グラフデータの保存処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// --------------------------------------------------
        private void button_Save_Click(object sender, EventArgs e)
        {
            // TraceSaveAs receives true only when no save path has been set yet.
            if (saveFilePath == "")
            {
                TraceSaveAs(true);
            }
            else
            {
                TraceSaveAs(false);
            }
        }

    }
}
