/*
 * Saves, copies and scrolls the trace form. The two save methods share saveFilePath, isSaved and
 * Text. TraceSaveOverWrite reuses the remembered path when its extension allows it and otherwise
 * falls back to TraceSaveAs. A successful TraceSaveAs stores the chosen path, so later overwrites
 * go to that file. Both save methods return DialogResult.No after a successful save and
 * DialogResult.OK after a warning or most failures. The detail-settings and reload handlers clear
 * the plotted data before a new trace, and the scroll and resize handlers keep the graph control,
 * its scroll bars and the time label in step.
 */
using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ALRIRIO {
    public partial class RealTimeTraceForm : Form {

        /// <summary>
        /// Saves to the remembered path when possible. Returns OK when a warning blocks saving or
        /// SaveToFile fails, No when SaveToFile succeeds, and otherwise whatever TraceSaveAs
        /// returns.
        /// </summary>
        public DialogResult TraceSaveOverWrite() {
            DialogResult result = DialogResult.OK;
            // Saving is refused while a trace is running or when nothing has been drawn yet, and
            // result stays OK in both cases.
            if (this.isTracing) {
                Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
            } else if (!this.isDrawView) {
                Common.dispWarning(Properties.Resources.WarnMsg_NotTraceData);
            } else if (this.saveFilePath == "") {
                // No file has been saved or opened yet, so the user must pick a name.
                result = this.TraceSaveAs(false);
            } else {
                // ToUpper makes the comparison ignore case, so "a.rt2" is treated like "a.RT2".
                string ext = Path.GetExtension(this.saveFilePath).ToUpper();
                bool flgSavePathEnable = false;
                // In RTM and HIM mode, a path ending in .RT1/.RTM or .HT1/.HIM goes to Save As
                // instead of being overwritten. Only .RT2, .HT2, .TB1 and .TB2 turn on the
                // overwrite prompt. Any other extension, such as .CSV, is saved in place without a
                // prompt.
                switch (traceMode) {
                    case TRACE_MODE.RTM:
                        if (ext == ".RT1") {
                            return this.TraceSaveAs(false);
                        } else if (ext == ".RT2") {
                            flgSavePathEnable = true;
                        } else if (ext == ".RTM") {
                            return this.TraceSaveAs(false);
                        }
                        break;
                    case TRACE_MODE.HIM:
                        if (ext == ".HT1") {
                            return this.TraceSaveAs(false);
                        } else if (ext == ".HT2") {
                            flgSavePathEnable = true;
                        } else if (ext == ".HIM") {
                            return this.TraceSaveAs(false);
                        }
                        break;
                    case TRACE_MODE.TBM:
                        if (ext == ".TB1") {
                            flgSavePathEnable = true;
                        } else if (ext == ".TB2") {
                            flgSavePathEnable = true;
                        }
                        break;
                    default:
                        break;
                }

                bool isSaveFlg = true;
                // The overwrite prompt appears only for the native extensions and only when the
                // file still exists. Choosing Cancel opens Save As instead of writing.
                if (flgSavePathEnable && 
                    System.IO.File.Exists(saveFilePath) && 
                    DialogResult.Cancel == Common.dispInfoOKCancel(Properties.Resources.WarnMsg_FileExist)) {
                    result = this.TraceSaveAs(true);
                    isSaveFlg = false;
                }

                if (isSaveFlg) {
                    // isDrawSave is passed here, whereas TraceSaveAs always passes true.
                    if (RTM_SAVE_RESULT.RTM_SAVE_OK == this.SaveToFile(this.saveFilePath, isDrawSave)) {
                        result = DialogResult.No;
                    } else {
                        result = DialogResult.OK;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Asks for a new file name and saves to it. On success the form remembers the path for
        /// TraceSaveOverWrite.
        /// </summary>
        public DialogResult TraceSaveAs(bool flg) {
            if (this.isTracing) {
                Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                return DialogResult.OK;
            } else if (!this.isDrawView) {
                Common.dispWarning(Properties.Resources.WarnMsg_NotTraceData);
                return DialogResult.OK;
            }
            DialogResult dialogRet;
            SaveFileDialog dialog = new SaveFileDialog();
            string trace_title = "";
            string sFileName;
            // The suggested name comes from the window title until a file has been saved. After
            // that it comes from the saved file's name.
            if (saveFilePath == "") sFileName = Text;
            else sFileName = Path.GetFileName(saveFilePath);

            string sFileExt = Path.GetExtension(sFileName).ToUpper();
            int TitleLength;

            // With bSaveEnable the filter lists four types in order: the mode's native format
            // (*.RT2, *.HT2 or *.TB2), CSV, JPG and BMP. Without it, only CSV, JPG and BMP are
            // listed, and trace_title stays empty.
            if (bSaveEnable) {
                switch (traceMode) {
                    case TRACE_MODE.RTM:
                        dialog.Filter = Properties.Resources.SaveDlg_Filter_RealTimeTrace_RTX_File + "|*.RT2";
                        trace_title = Properties.Resources.Str_RealTimeTrace;
                        break;
                    case TRACE_MODE.HIM:
                        dialog.Filter = Properties.Resources.SaveDlg_Filter_RealTimeTrace_HTX_File + "|*.HT2";
                        trace_title = Properties.Resources.Str_HistoricalTrace;
                        break;
                    case TRACE_MODE.TBM:
                        dialog.Filter = Properties.Resources.SaveDlg_Filter_RealTimeTrace_TBX_File + "|*.TB2";
                        trace_title = Properties.Resources.Str_Traceback;
                        break;
                }

                dialog.Filter += "|" + trace_title + Properties.Resources.SaveDlg_Filter_RealTimeTrace_CSV_File + "|*.CSV";
            } else {
                dialog.Filter += Properties.Resources.SaveDlg_Filter_RealTimeTrace_CSV_File + "|*.CSV";
            }

            dialog.Filter += "|" + trace_title + Properties.Resources.Str_jpg + "|*.JPG";
            dialog.Filter += "|" + trace_title + Properties.Resources.Str_bmp + "|*.BMP";

            // The extension is removed for the suggested name. For example, "trace01.RT2" has
            // length 11 and ".RT2" has length 4, so the dialog proposes "trace01".
            if (((int)sFileName.Length - (int)sFileExt.Length) < 0) {
                TitleLength = (int)sFileName.Length;
            } else {
                TitleLength = (int)sFileName.Length - (int)sFileExt.Length;
            }

            dialog.FileName = sFileName.Substring(0, TitleLength);
            dialog.InitialDirectory = Common.GetUserDefaultDocument("");
            // The FileOk handler runs when the user confirms a name, before the dialog closes.
            dialog.FileOk += Common.IsSaveFilePathFileOkHandler;

            if (DialogResult.OK == (dialogRet = dialog.ShowDialog())) {
                string filename = dialog.FileName;
                // The dialog is released before the save starts, because only the chosen file name
                // is still needed.
                dialog.Dispose();
                dialog = null;
                RTM_SAVE_RESULT trace_ret;
                if (RTM_SAVE_RESULT.RTM_SAVE_OK != (trace_ret = this.SaveToFile(filename, true))) {
                    switch (trace_ret) {
                        // These two save errors return No, like a success. The path and title are
                        // not updated for them.
                        case RTM_SAVE_RESULT.RTM_SAVE_KTT_WRITE_ERR:
                        case RTM_SAVE_RESULT.RTM_SAVE_CONVERSION_DATA_NG:
                            dialogRet = DialogResult.No;
                            break;

                        default:
                            dialogRet = DialogResult.OK;
                            break;
                    }
                } else {
                    // Storing the path lets the next TraceSaveOverWrite write here without asking,
                    // provided the extension is one it accepts.
                    this.saveFilePath = filename;
                    this.Text = Path.GetFileName(filename);
                    this.isSaved = true;
                    dialogRet = DialogResult.No;
                }
            } else {
                dialog.Dispose();
                dialog = null;
            }

            return dialogRet;
        }

        /// <summary>
        /// Puts a picture of the whole form on the clipboard. The graph image from the adaptor is
        /// drawn over the graph's area.
        /// </summary>
        private void button_Copy_Click(object sender, EventArgs e) {
            Bitmap bmp = new Bitmap(this.Width, this.Height);
            // DrawToBitmap renders the full window, title bar and borders included. Later offsets
            // must therefore be measured from the window's outer corner.
            this.DrawToBitmap(bmp, new Rectangle(0, 0, this.Width, this.Height));
            Image gra = adaptor.GetGraphImage();
            if (null == gra) {
                Common.dispWarning(Properties.Resources.WarnMsg_CopyErr);
                return;
            }
            // The difference between the window's outer corner and its client origin is the width
            // of the border and the height of the title bar. It shifts client coordinates into
            // bitmap coordinates.
            Point pointform = this.Parent.PointToScreen(this.Location);
            Point pointview = this.PointToScreen(new Point(0, 0));
            Point point = new Point(pointview.X - pointform.X, pointview.Y - pointform.Y);
            // cutlength is the strip from the graph control's left edge to the gauge scroll bar's
            // right edge. For example, a graph Left of 20 and a scroll bar Right of 37 give 17
            // pixels that are skipped in the source.
            int cutlength = (int)(this.vScrollBar_GageH.Right - ((Control)this.axGrpVGLdr1).Left);
            int left = (int)(this.splitContainer1.Left + this.splitContainer1.Panel2.Left + point.X + cutlength);
            int top = (int)(this.splitContainer1.Top + this.splitContainer1.Panel2.Top + point.Y);
            int gleft = left + ((Control)this.axGrpVGLdr1).Left;
            int gtop = top + ((Control)this.axGrpVGLdr1).Top;
            Graphics graGra = Graphics.FromImage(bmp);
            // Copying starts at x = cutlength in the source and at the matching offset in the
            // destination. This keeps the scroll bar drawn by DrawToBitmap visible.
            graGra.DrawImage(gra,
                new Rectangle(gleft, gtop, gra.Width - cutlength, gra.Height),
                new Rectangle(cutlength, 0, gra.Width - cutlength, gra.Height),
                GraphicsUnit.Pixel);
            graGra.Dispose();
            Clipboard.SetImage(bmp);
            gra.Dispose();
            // bmp is not disposed: Mono keeps the clipboard's image by reference and reads it when
            // it is pasted
        }

        private void button_RtmDetailInfo_Click(object sender, EventArgs e) {
            bool bDetailInfoFlg = true;
            // Sampling data is refreshed before the dialog reads the settings.
            doc.UpdateSamplingData(false);  

            if (traceMode == TRACE_MODE.TBM) {
                // The 26-byte buffer is replaced only when readTbmSettingFile returns 0. In online
                // mode, the data read from the device replaces it either way.
                byte[] kinv = new byte[26];
                if (traceBackInfo.readTbmSettingFile(out kinv) == 0) {
                    this.InvData = kinv;    
                }
                if (bOnlineMode) {  
                    this.InvData = doc.UpdateInvData();
                }
            }
            VGX_RTM_Dialog.Dialog_WaveDetailsSetting dlg =
                new VGX_RTM_Dialog.Dialog_WaveDetailsSetting(rtm, setting, isTracing, traceMode,
                false, this.ANALOG_CH_INI_MAX, this.DIGITAL_CH_INI_MAX, ref bDetailInfoFlg, this);
            // The dialog constructor can clear bDetailInfoFlg through the ref argument, and then
            // the dialog is not shown.
            if (bDetailInfoFlg == false) { return; }
            dlg.SetOnlineMode(this.bOnlineMode);    
            dlg.SetViewMode(this.isFileOpen || this.isTracing); 
            dlg.ShowDialog();
            if (dlg.isOKClosed()) {
                // In traceback mode, OK stores the new data in memory and in the settings file. In
                // online mode it also writes the data to the device, and the function-code write
                // happens only if that device write succeeds.
                if (traceMode == TRACE_MODE.TBM) {
                    this.saveInvData = dlg.Get_bySendInvData(); 
                    this.InvData = this.saveInvData;    
                    this.traceBackInfo.saveTbmSettingFile(this.InvData);    
                    if (bOnlineMode) {  
                        if (0 != doc.WriteInvData(dlg.Get_bySendInvData())) {
                            Common.dispWarning(Properties.Resources.Schedule_InvErrorWrite);
                            return; 
                        }
                        try {
                            // An exception from the function-code write is only logged, so the
                            // saved settings stay in place.
                            PrdAdaptor.WriteFuncCode(PrdAdaptor.ReadKyoku(), "y97", 2); 
                        } catch (Exception otherE) {
                            Common.WriteTrapMessage(otherE.Message);
                        }
                    }
                    return; 
                }
                if (!dlg.chkRtmInfo()) {
                    return;
                }
                DialogResult dialogresult = DialogResult.OK;
                // Confirmation is asked only when a trace is on screen, because applying the
                // settings clears it.
                if (this.isDrawView) {
                    dialogresult = Common.dispInfoOKCancel(Properties.Resources.InfoMsg_TraceClearConfirmation);
                }
                if (DialogResult.OK == dialogresult) {
                    dlg.SaveRtmInfo();
                    this.rtm.saveRtmWaveFile();
                    dlg.Close();
                    this.doc.setRtmWaveInfo((TraceMode)traceMode, this.rtm);

                    // The auto-start time is in seconds since 1970-01-01. ToLocalTime treats the
                    // unspecified-kind epoch as UTC. For example, lStartTime 3600 is 01:00 UTC on
                    // that day, shown in local time.
                    if (this.rtm.getAutoTraceInf().bAuto == 1) {
                        bAutoTraceFlg = true;
                        DateTime dtNow = System.DateTime.Now;
                        long lStartTime = this.rtm.getAutoTraceInf().tStartTime;
                        DateTime epochstart = new DateTime(1970, 1, 1);
                        DateTime autoTime = epochstart.AddSeconds(lStartTime).ToLocalTime();
                        // A start time already in the past is rejected. Otherwise the timer checks
                        // twice a second whether to start.
                        if (dtNow > autoTime) {
                            Common.dispWarning(Properties.Resources.WarnMsg_Err_TimeOver);
                            this.timer_AutoTrace.Stop(); 
                        } else {
                            this.timer_AutoTrace.Interval = 500;
                            this.timer_AutoTrace.Start(); 


                            string autoMsg = autoTime.ToString() + Properties.Resources.InfoMsg_Trace_AutoMes;
                            // The notice is shown from a task, so this handler carries on without
                            // waiting for the user to close it.
                            Task.Factory.StartNew(() =>
                            {
                                Common.dispInfoOK(autoMsg);
                            });
                        }
                    } else {
                        bAutoTraceFlg = false;
                    }

                    // Per-channel X offsets go back to zero for the new settings.
                    for (int i = 0; i < VIEW_CH_MAX; ++i) {
                        this.graphPos.nChXBias[i] = 0;
                    }
                    this.adaptor.Set(this, false);

                    int span_select = this.comboBox_range.SelectedIndex;
                    // The range index is raised one step at a time, and each step is written to
                    // graphPos.byGraphTime. This continues until getViewGraphTime is no smaller
                    // than the integer sampling time, and the combo box then shows the final
                    // index.
                    while (getViewGraphTime() < (int)getSamplingTime()) {
                        span_select++;
                        this.graphPos.byGraphTime = (byte)span_select;
                    }
                    this.comboBox_range.SelectedIndex = span_select;

                    // A default DateTime marks that no start or trigger time exists yet.
                    DateTime nulltime = new DateTime();
                    StartTime = nulltime;
                    this.TriggerTime = nulltime;
                    ResetGraphScroll();
                    ResetCursolScroll();
                    doc.Access.ClearGraphData();
                    axGrpVGLdr1.FuncGrpErase(0);
                    axGrpVGLdr1.FuncGrpDraw(0);
                    this.ClearMonitorData();
                    isDrawView = false;

                    
                }
                // Runs after every accepted non-traceback dialog that passes chkRtmInfo, even when
                // the user declined to clear the trace.
                this.OnUpdate(this, null);
            }
            dlg.Dispose();
            dlg = null;
        }

        /// <summary>
        /// Moves the graph back to its first point and shrinks the move scroll bar to the single
        /// value 0. It then redraws and refreshes the shown time span.
        /// </summary>
        private void ResetGraphScroll() {
            axGrpVGLdr1.FuncGrpXMove(0, 0);
            hScrollBar_GrphMove.Minimum = 0;
            hScrollBar_GrphMove.Maximum = 0;
            hScrollBar_GrphMove.Value = 0;

            this.getGrpLeftPosition(0, 0);
            this.dspGagePositionEdit(0);
            axGrpVGLdr1.FuncGrpDraw(1);

            label_TraceTime.Text = axGrpVGLdr1.DispStartTime + " - " + axGrpVGLdr1.DispEndTime;
        }

        /// <summary>
        /// Does the same reset for axGrpVGLdr2 and also returns the vertical scroll bar to the top.
        /// </summary>
        private void ResetGraphScroll_RTM() {
            axGrpVGLdr2.FuncGrpXMove(0, 0);
            hScrollBar_GrphMove.Minimum = 0;
            hScrollBar_GrphMove.Maximum = 0;
            hScrollBar_GrphMove.Value = 0;

            this.getGrpLeftPosition(0, 0);
            this.dspGagePositionEdit(0);
            axGrpVGLdr2.FuncGrpDraw(1);

            label_TraceTime.Text = axGrpVGLdr2.DispStartTime + " - " + axGrpVGLdr2.DispEndTime;
            this.vScrollBar_GrphMove.Value = 0;
        }

        /// <summary>
        /// Collapses the cursor scroll bar to 0 and puts both X cursors and both Y cursors of the
        /// graph at 0.
        /// </summary>
        private void ResetCursolScroll() {
            this.hScrollBar_GageG.Minimum = 0;
            this.hScrollBar_GageG.Maximum = 0;
            this.hScrollBar_GageG.Value = 0;

            this.axGrpVGLdr1.CursolXdat = 0;
            this.axGrpVGLdr1.CursolXdatB = 0;
            this.axGrpVGLdr1.YkCursolYDat = 0;
            this.axGrpVGLdr1.YkCursolYDatB = 0;
        }

        private void axGrpVGLdr1_Resize(object sender, EventArgs e) {
            // Until timer_RTM exists, resizing does nothing.
            if (timer_RTM == null) { return; } 
            // The gauge scroll bar takes the same range as the graph's vertical scroll bar, so the
            // two stay aligned.
            vScrollBar_GageH.Maximum = vScrollBar_GrphMove.Maximum;

            // Redrawing happens only when the graph is wider than MIN_GRAPH_WIDTH and no trace is
            // running. Drawing errors are ignored.
            if (((Control)axGrpVGLdr1).Width > MIN_GRAPH_WIDTH
                && false == isTracing) {
                try {
                    axGrpVGLdr1.FuncGrpDraw(0);
                } catch {
                }
            }

            try {
                label_TraceTime.Text = axGrpVGLdr1.DispStartTime + " - " + axGrpVGLdr1.DispEndTime;
                this.m_nGraphTime = getXTime();
            } catch {
                // If the graph cannot report its span, the label is left empty instead of showing
                // stale text.
                label_TraceTime.Text = "";
            }
        }

        private void vScrollBar_GageH_Scroll(object sender, ScrollEventArgs e) {
            OnVGage(e.Type, e.NewValue);

        }

        private void hScrollBar_GageG_Scroll(object sender, ScrollEventArgs e) {
            // Cursor movement is ignored during a trace. NewValue is cast to uint, which relies on
            // the bar's minimum of 0.
            if (isTracing) { return; }
            hScrollBar_GageG.Focus();
            axGrpVGLdr1.FuncGrpDraw(0);
            OnHGage(e.Type, (uint)e.NewValue);
            label_TraceTime.Text = axGrpVGLdr1.DispStartTime + " - " + axGrpVGLdr1.DispEndTime;
        }

        /// <summary>
        /// Scrolls the graph horizontally over the captured points in gstSTraceTbl.
        /// </summary>
        private void hScrollBar_GrphMove_Scroll(object sender, ScrollEventArgs e) {
            int viewTime = getViewGraphTime();

            double sampTime = getSamplingTime();
            int fw = 1;
            // Nothing moves while there is no data or while tracing. With a sampling time under 1,
            // thumb dragging is ignored and only the final scroll event moves the graph.
            if (gstSTraceTbl.Count == 0 || isTracing) { return; }
            if (sampTime < 1 && e.Type == ScrollEventType.ThumbTrack) { return; } 

            if (e.Type == ScrollEventType.SmallDecrement ||
                e.Type == ScrollEventType.SmallIncrement) {
                int iAdd = e.NewValue - e.OldValue;
                // A press that does not move the bar is counted in sCount. On the second such
                // press, the value is set to the range limit, the counter is cleared and fw
                // becomes 0 or 2, which is then passed to FuncGrpXMove.
                if (iAdd == 0 && e.Type == ScrollEventType.SmallDecrement) {
                    this.sCount++;
                    if (this.sCount == 2) {
                        e.NewValue = hScrollBar_GrphMove.Minimum;
                        this.sCount = 0;
                        fw = 0;
                    }
                } else if (iAdd == 0 && e.Type == ScrollEventType.SmallIncrement) {
                    this.sCount++;
                    if (this.sCount == 2) {
                        e.NewValue = hScrollBar_GrphMove.Maximum;
                        this.sCount = 0;
                        fw = 2;
                    }
                } else {
                    this.sCount = 0;
                }

                // An arrow press that moved the bar against its own direction is ignored and
                // resets the counter.
                if (e.Type == ScrollEventType.SmallDecrement && iAdd > 0 ||
                     e.Type == ScrollEventType.SmallIncrement && iAdd < 0) {
                    this.sCount = 0;
                    return;
                }

                // One arrow step covers as many points as fit in the shown span. With sampling
                // under 1, the step is also multiplied by the sampling time: for viewTime 1 and
                // sampTime 0.4, (int)(1 / 0.4) is 2, and (int)(2 * 0.4) is 0. That leaves the
                // value unchanged, so the fallback adds 2.
                if ((viewTime >= sampTime && sampTime < 1)) {
                    e.NewValue = e.OldValue + (int)((iAdd * (int)(viewTime / sampTime)) * sampTime);
                    if (e.NewValue == e.OldValue) {
                        e.NewValue = e.OldValue + (iAdd * (int)(viewTime / sampTime));
                    }
                } else if (viewTime >= sampTime) {
                    // For example, viewTime 10 and sampTime 2 give 5 points per arrow press.
                    e.NewValue = e.OldValue + (iAdd * (int)(viewTime / sampTime));
                }
            }

            axGrpVGLdr1.FuncGrpDraw(0);
            // A target past the last captured point cancels the move. Negative targets are clamped
            // to 0.
            if (e.NewValue <= 0) {
                e.NewValue = 0;
            } else if (e.NewValue > gstSTraceTbl.Count - 1) {
                e.NewValue = e.OldValue;
                return;
            }

            if (e.NewValue >= hScrollBar_GrphMove.Maximum) {
                e.NewValue = hScrollBar_GrphMove.Maximum;
            }
            hScrollBar_GrphMove.Value = e.NewValue;
            // The graph moves by the offset from m_unScPos. A second graph that shares the same
            // non-zero SubDrawPtr is moved along with it.
            axGrpVGLdr1.FuncGrpXMove((int)(e.NewValue - m_unScPos), fw);
            if ((axGrpVGLdr1.SubDrawPtr != 0) && (axGrpVGLdr1.SubDrawPtr == axGrpVGLdr2.SubDrawPtr)) {
                axGrpVGLdr2.FuncGrpXMove((int)(e.NewValue - m_unScPos), 1);
            }
            getGrpLeftPosition(m_unScPos, (int)(e.NewValue - m_unScPos));


        }



        /// <summary>
        /// Vertical scrolling goes straight into the graph's ScrollY, followed by a redraw.
        /// </summary>
        private void vScrollBar_GrphMove_Scroll(object sender, ScrollEventArgs e) {
            this.vScrollBar_GrphMove.Value = e.NewValue;
            this.axGrpVGLdr1.ScrollY = this.vScrollBar_GrphMove.Value;
            this.axGrpVGLdr1.FuncGrpDraw(1);
        }

        private void axGrpVGLdr1_Leave(object sender, EventArgs e) {
            // The saved cursor is dropped, and the form ends up with the default cursor either
            // way.
            if (cur != (Cursor)null) {
                this.Cursor = cur;
                cur = null;
            }
            this.Cursor = Cursors.Default;
        }

        private void timer_AutoTrace_Tick(object sender, EventArgs e) {
            // Fires every 500 ms once an auto-trace time is accepted.
            IsSetAutoTraceTimeAndGo();
        }

        private void RealTimeTraceForm_Resize(object sender, EventArgs e) {
            // The window icon is reset to match the trace mode on every resize.
            switch (this.traceMode) {
                case TRACE_MODE.RTM:
                    this.Icon = Properties.Resources.idr_real;
                    break;
                case TRACE_MODE.HIM:
                    this.Icon = Properties.Resources.idr_hist;
                    break;
                case TRACE_MODE.TBM:
                    this.Icon = Properties.Resources.idr_back;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Bits are checked from highest to lowest and only the first match is reported. For
        /// example, 0xA000 shows only the timeout warning, 0x2000 alone shows the restart warning,
        /// and a status with none of these bits shows nothing.
        /// </summary>
        private void ShowRealTimeTraceStatus(UInt16 m_wRetStatus) {
            if ((m_wRetStatus & 0x8000) > 0) {
                Common.dispWarning(Properties.Resources.WarnMsg_TimeoutErr);
            } else if ((m_wRetStatus & 0x4000) > 0) {
                Common.dispWarning(Properties.Resources.WarnMsg_ResetErr);
            } else if ((m_wRetStatus & 0xC000) > 0) {
                Common.dispWarning(Properties.Resources.WarnMsg_ReStartErr);
            } else if ((m_wRetStatus & 0x2000) > 0) {
                Common.dispWarning(Properties.Resources.WarnMsg_ReStartErr);
            }

        }

        /// <summary>
        /// The connection check stops during the reload and is restarted if the reload is
        /// cancelled or the history command fails.
        /// </summary>
        private void button_ReLoad_Click(object sender, EventArgs e) {
            int ret = 0;
            bool fatal = false;
            MainForm mf = MdiParent as MainForm;
            // Without a MainForm parent, nothing is stopped and the reload is abandoned.
            if (mf == null) {
                Common.dispError(Properties.Resources.WarnMsg_ForcedEnding);
                return;
            }
            mf.StopConnectionCheck();

            if (DialogResult.OK ==
                Common.dispInfoOKCancel(Properties.Resources.InfoMsg_TraceReloadConfirmation)) {
                // If the history command fails, the connection check restarts and the shown data
                // is left untouched.
                ret = doc.ReHistricalCommand((TraceMode)traceMode);
                if (0 != ret) {
                    Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV);
                    mf.StartConnectionCheck();
                    return;
                }

                // The old trace is cleared and counters reset before restarting, so new data
                // starts from the first point.
                if (this.gstSTraceTbl.Count > 0) {
                    this.axGrpVGLdr1.CursolXdat = 0;
                    this.axGrpVGLdr1.CursolXdatB = 0;
                    this.doc.Access.ClearGraphData();
                    this.axGrpVGLdr1.FuncGrpErase(0);
                    this.axGrpVGLdr1.FuncGrpDraw(0);
                }

                this.isSaved = false;
                for (int i = 0; i < VIEW_CH_MAX; ++i) {
                    this.graphPos.nChXBias[i] = 0;
                }
                m_nNumOfData = 0;
                m_bGraphFirstFlg = false;

                ret = doc.ReStart((TraceMode)traceMode);
                if (0 != ret) {
                    // Codes -2 and -3 are passed to stop as fatal, and the other failures as
                    // non-fatal. An unknown code shows the "trace running" warning.
                    switch (ret) {
                        case -1: Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV); fatal = false; break;
                        case -2: Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV); fatal = true; break;
                        case -3: Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV); fatal = true; break;
                        case -4: Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV); fatal = false; break;
                        case -5: Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV); fatal = false; break;
                        default: Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart); fatal = false; break;
                    }
                    this.stop(fatal);
                    return;
                }

                // The adaptor is bound again to the document's data and trigger point before the
                // timer begins reading it.
                this.adaptor.Set(this, false);
                this.adaptor.SetDataReference(this.doc.Access);
                this.adaptor.SetTraceBackTrgPoint(this.doc.Access);

                isTracing = true;
                this.timer_RTM.Start();

                this.textBox_traceStatus.Text = Properties.Resources.Str_Trace;
                // Cursor A follows new data, and the display is marked as not drawn until tracing
                // ends.
                axGrpVGLdr1.CursolAFollowingGraph = true;
                isDrawView = false;
                TracingControl(true);
            } else {
                mf.StartConnectionCheck();
            }
        }
    }
}
