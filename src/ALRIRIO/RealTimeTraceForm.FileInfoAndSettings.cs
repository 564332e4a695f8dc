/*
 * Loads a second trace file into the second graph control, checks trigger settings, polls a
 * trace-back read on a timer, shows trace start and trigger times, imports customized wave
 * settings, saves traces and applies the settings dialog. The first graph works from doc, rtm and
 * adaptor, and the second graph from doc2, rtm2 and adaptor2. ReadSecondData creates the second
 * set on its first call and keeps it for later calls, then points the first graph's sub-draw
 * pointer at the second graph's so both traces are drawn together. TBM_Tick runs on the timer_RTM
 * tick until the trace-back status leaves TRACING or SAVING. SaveToFile and button_Settings_Click
 * both read and change the shared fields rtm, gstSTraceTbl, StartTime and TriggerTime.
 */
#region Using Directives

using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.IO;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Ports;
using Microsoft.Win32;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using CommonParts;

#endregion

namespace ALRIRIO
{
    public partial class RealTimeTraceForm : Form
    {
        /// <summary>
        /// ReadSecondData
        /// ２軸目のデータ
        /// </summary>
        bool ReadSecondData(String filePath)
        {
            // A second file cannot be loaded during a live trace, so the method returns false at
            // once and leaves doc2 and the second graph as they are.
            if (isTracing)
            {
                return (false);
            }

            // This stays false unless every step in the try block below finishes without throwing.
            bool IsRead = false;
            // RtmDocがまだ作成されていなければ
            if (doc2 == null)
            {
                // The second document, its wave info and its graph adaptor are built only when
                // doc2 is still null. Later calls reuse them and only reload the file and the
                // channel settings.
                initGraphLineStatus(axGrpVGLdr2);

                // バッファリング機種かどうか
                bool bBuffering = Common.IsBufferingModel(FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv);
                // Docを新しく作成
                doc2 = new RtmDoc((TraceMode)traceMode, FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv, isFileOpen, bBuffering);
                // rtm2 is the wave info owned by doc2, and both the adaptor and SetWaveData below
                // work on it. It must be taken right after doc2 is created so that all three refer
                // to the same object.
                rtm2 = doc2.getRtmWaveInfo();

                // The adaptor ties the second graph control to rtm2 for the given trace mode.
                // adaptor2 is created once and reused on every later call.
                adaptor2 = new GraphAdaptor(axGrpVGLdr2, rtm2, traceMode);
                // グラフの初期化
                axGrpVGLdr2.Haba = axGrpVGLdr2.Size.Width;
                // Width and height are copied from the control's current pixel size only when the
                // graph is first created. Later resizes are not applied here.
                axGrpVGLdr2.Takasa = axGrpVGLdr2.Size.Height;
                axGrpVGLdr2.XYTxtFont = "ＭＳ Ｐゴシック";
                axGrpVGLdr2.XYTxtFontSize = 90;
                // At the moment the second graph is first set up, the first graph's drawing is
                // cleared as well.
                axGrpVGLdr1.FuncGrpErase(0);

            }

            // The grid time is taken from the current view on every call, so a reload follows the
            // current time span. The empty second graph is then drawn before the file is read.
            axGrpVGLdr2.GridTime = getViewGraphTime();
            axGrpVGLdr2.FuncGrpDraw(0);

            adaptor2.Set(this, false);

            // rtm2's wave settings are handed to doc2's access object before OpenFile, so the file
            // is read with those settings in place.
            doc2.Access.SetWaveData((RTM_WAVEINF)rtm2.m_stRtmWaveInf, (TraceMode)traceMode);
            try
            {
                // Any exception from here to the end of the try block sets IsRead to false. Graph
                // settings that were already applied before the exception are not rolled back.
                doc2.OpenFile(filePath, (TraceMode)traceMode);

                // The graph and cursor scroll bars go back to their start because the loaded data
                // replaces whatever was shown before.
                ResetGraphScroll();
                ResetCursolScroll();

                // Cursors A and B go back to the first sample on X, and their Y positions below
                // are reset to 0.
                axGrpVGLdr2.CursolXdat = 0;
                axGrpVGLdr2.CursolXdatB = 0;

                //カーソル位置データの初期化
                    axGrpVGLdr2.YkCursolYDat = 0.0f;
                    axGrpVGLdr2.YkCursolYDatB = 0.0f;
                // The order here is update digital data, build the visible window, then relocate.
                // TBM_Tick uses the same order, and each step works on what the step before it
                // produced.
                doc2.Access.UpdateDigitalData();

                doc2.Access.MakeVisibleWaveData();

                doc2.RelocateWaveData();

                // The adaptor is given the data reference only after relocation, so it draws the
                // relocated data. The trace-back trigger point is set from the same access object.
                adaptor2.SetDataReference(doc2.Access);
                adaptor2.SetTraceBackTrgPoint(doc2.Access);

                // The graph's sample time comes from the wave info that was loaded with the file.
                axGrpVGLdr2.SampleTime = (float)rtm2.m_stRtmWaveInf.nSamplingTime;

                axGrpVGLdr2.AxisXOffset = 0;

                {
                    // The scroll range covers the longer of the two traces. For example, 1000 rows
                    // in the first trace table and 1500 in the second file give a maximum of 1500
                    // on both scroll bars.
                    uint ReadDataNum = 0;
                    if (gstSTraceTbl.Count > doc2.Access.Data.Count)
                    {
                        ReadDataNum = gstSTraceTbl.Count;
                    }
                    else
                    {
                        ReadDataNum = doc2.Access.Data.Count;
                    }

                    hScrollBar_GrphMove.Maximum = (int)ReadDataNum;
                    hScrollBar_GageG.Maximum = (int)ReadDataNum;
                }


                #region アナログ描画項目
                //アナログ
                initGraphLineStatus(axGrpVGLdr2);


                // The array is sized to ANALOG_CH_INI_MAX, but the switch below has cases only for
                // indices 0 to 7. Any higher index matches no case and changes nothing on the
                // graph.
                ANALOG_WAVEINF[] aStAnalogWaveInf = new ANALOG_WAVEINF[RtmWaveInfo.ANALOG_CH_INI_MAX];

                for (int nCntAnaCh = 0; nCntAnaCh < RtmWaveInfo.ANALOG_CH_INI_MAX; nCntAnaCh++)
                {
                    aStAnalogWaveInf[nCntAnaCh] = rtm2.getAnalogWaveInf(nCntAnaCh);
                    // Only channels whose bDispFlg is nonzero are switched on. Every other channel
                    // keeps the state that initGraphLineStatus gave it just above.
                    if (aStAnalogWaveInf[nCntAnaCh].bDispFlg != 0)
                    {
                        // The label is the analog prefix followed by the 1-based channel number,
                        // so index 2 gives the prefix plus "3".
                        string sChText = RealTimeTraceForm.ANA_CH_TEXT + (nCntAnaCh + 1).ToString();
                        string sWaveName = aStAnalogWaveInf[nCntAnaCh].szWaveName;
                        switch (nCntAnaCh)
                        {
                            case 0:
                                axGrpVGLdr2.AchY1Show = true;
                                // Analog lines use wave type 0 and digital lines use wave type 1.
                                // The unit text wraps the unit name, so a unit "V" is shown as
                                // "[V/div]".
                                axGrpVGLdr2.AchY1WaveType = 0;
                                axGrpVGLdr2.AchY1UnitText = "[" + aStAnalogWaveInf[nCntAnaCh].szUnitName + "/div]";
                                axGrpVGLdr2.AchY1LnName = sChText;
                                axGrpVGLdr2.AchY1WaveName = sWaveName;
                                axGrpVGLdr2.ACh1Enable = true;
                                break;
                            case 1:
                                axGrpVGLdr2.AchY2Show = true;
                                axGrpVGLdr2.AchY2WaveType = 0;
                                axGrpVGLdr2.AchY2UnitText = "[" + aStAnalogWaveInf[nCntAnaCh].szUnitName + "/div]";
                                axGrpVGLdr2.AchY2LnName = sChText;
                                axGrpVGLdr2.AchY2WaveName = sWaveName;
                                axGrpVGLdr2.ACh2Enable = true;
                                break;
                            case 2:
                                axGrpVGLdr2.AchY3Show = true;
                                axGrpVGLdr2.AchY3WaveType = 0;
                                axGrpVGLdr2.AchY3UnitText = "[" + aStAnalogWaveInf[nCntAnaCh].szUnitName + "/div]";
                                axGrpVGLdr2.AchY3LnName = sChText;
                                axGrpVGLdr2.AchY3WaveName = sWaveName;
                                axGrpVGLdr2.ACh3Enable = true;
                                break;
                            case 3:
                                axGrpVGLdr2.AchY4Show = true;
                                axGrpVGLdr2.AchY4WaveType = 0;
                                axGrpVGLdr2.AchY4UnitText = "[" + aStAnalogWaveInf[nCntAnaCh].szUnitName + "/div]";
                                axGrpVGLdr2.AchY4LnName = sChText;
                                axGrpVGLdr2.AchY4WaveName = sWaveName;
                                axGrpVGLdr2.ACh4Enable = true;
                                break;
                            case 4:
                                axGrpVGLdr2.AchY5Show = true;
                                axGrpVGLdr2.AchY5WaveType = 0;
                                axGrpVGLdr2.AchY5UnitText = "[" + aStAnalogWaveInf[nCntAnaCh].szUnitName + "/div]";
                                axGrpVGLdr2.AchY5LnName = sChText;
                                axGrpVGLdr2.AchY5WaveName = sWaveName;
                                axGrpVGLdr2.ACh5Enable = true;
                                break;
                            case 5:
                                axGrpVGLdr2.AchY6Show = true;
                                axGrpVGLdr2.AchY6WaveType = 0;
                                axGrpVGLdr2.AchY6UnitText = "[" + aStAnalogWaveInf[nCntAnaCh].szUnitName + "/div]";
                                axGrpVGLdr2.AchY6LnName = sChText;
                                axGrpVGLdr2.AchY6WaveName = sWaveName;
                                axGrpVGLdr2.ACh6Enable = true;
                                break;
                            case 6:
                                axGrpVGLdr2.AchY7Show = true;
                                axGrpVGLdr2.AchY7WaveType = 0;
                                axGrpVGLdr2.AchY7UnitText = "[" + aStAnalogWaveInf[nCntAnaCh].szUnitName + "/div]";
                                axGrpVGLdr2.AchY7LnName = sChText;
                                axGrpVGLdr2.AchY7WaveName = sWaveName;
                                axGrpVGLdr2.ACh7Enable = true;
                                break;
                            case 7:
                                axGrpVGLdr2.AchY8Show = true;
                                axGrpVGLdr2.AchY8WaveType = 0;
                                axGrpVGLdr2.AchY8UnitText = "[" + aStAnalogWaveInf[nCntAnaCh].szUnitName + "/div]";
                                axGrpVGLdr2.AchY8LnName = sChText;
                                axGrpVGLdr2.AchY8WaveName = sWaveName;
                                axGrpVGLdr2.ACh8Enable = true;
                                break;
                        }
                    }
                }
                #endregion

                #region デジタル描画項目
                // The digital loop follows the analog one, with cases for indices 0 to 15. It sets
                // no unit text, and indices past 15 fall to the empty default.
                DIGITAL_WAVEINF[] aStDigitalWaveInf = new DIGITAL_WAVEINF[RtmWaveInfo.DIGITAL_CH_INI_MAX];
                // デジタル
                for (int nCntDigCh = 0; nCntDigCh < RtmWaveInfo.DIGITAL_CH_INI_MAX; nCntDigCh++)
                {
                    aStDigitalWaveInf[nCntDigCh] = rtm2.getDigitalWaveInf(nCntDigCh);
                    // As with the analog channels, a digital line is shown only when its display
                    // flag is nonzero.
                    if (aStDigitalWaveInf[nCntDigCh].bDispFlg != 0)
                    {
                        string sChText = DIG_CH_TEXT + (nCntDigCh + 1).ToString();
                        string sWaveName = aStDigitalWaveInf[nCntDigCh].szWaveName.ToString();

                        switch (nCntDigCh)
                        {
                            case 0:
                                axGrpVGLdr2.DchY1Show = true;
                                // Wave type 1 marks a digital line, where analog lines are given
                                // type 0.
                                axGrpVGLdr2.DchY1WaveType = 1;
                                axGrpVGLdr2.DchY1LnName = sChText;
                                axGrpVGLdr2.DchY1WaveName = sWaveName;
                                axGrpVGLdr2.DCh1Enable = true;
                                break;
                            case 1:
                                axGrpVGLdr2.DchY2Show = true;
                                axGrpVGLdr2.DchY2WaveType = 1;
                                axGrpVGLdr2.DchY2LnName = sChText;
                                axGrpVGLdr2.DchY2WaveName = sWaveName;
                                axGrpVGLdr2.DCh2Enable = true;
                                break;
                            case 2:
                                axGrpVGLdr2.DchY3Show = true;
                                axGrpVGLdr2.DchY3WaveType = 1;
                                axGrpVGLdr2.DchY3LnName = sChText;
                                axGrpVGLdr2.DchY3WaveName = sWaveName;
                                axGrpVGLdr2.DCh3Enable = true;
                                break;
                            case 3:
                                axGrpVGLdr2.DchY4Show = true;
                                axGrpVGLdr2.DchY4WaveType = 1;
                                axGrpVGLdr2.DchY4LnName = sChText;
                                axGrpVGLdr2.DchY4WaveName = sWaveName;
                                axGrpVGLdr2.DCh4Enable = true;
                                break;
                            case 4:
                                axGrpVGLdr2.DchY5Show = true;
                                axGrpVGLdr2.DchY5WaveType = 1;
                                axGrpVGLdr2.DchY5LnName = sChText;
                                axGrpVGLdr2.DchY5WaveName = sWaveName;
                                axGrpVGLdr2.DCh5Enable = true;
                                break;
                            case 5:
                                axGrpVGLdr2.DchY6Show = true;
                                axGrpVGLdr2.DchY6WaveType = 1;
                                axGrpVGLdr2.DchY6LnName = sChText;
                                axGrpVGLdr2.DchY6WaveName = sWaveName;
                                axGrpVGLdr2.DCh6Enable = true;
                                break;
                            case 6:
                                axGrpVGLdr2.DchY7Show = true;
                                axGrpVGLdr2.DchY7WaveType = 1;
                                axGrpVGLdr2.DchY7LnName = sChText;
                                axGrpVGLdr2.DchY7WaveName = sWaveName;
                                axGrpVGLdr2.DCh7Enable = true;
                                break;
                            case 7:
                                axGrpVGLdr2.DchY8Show = true;
                                axGrpVGLdr2.DchY8WaveType = 1;
                                axGrpVGLdr2.DchY8LnName = sChText;
                                axGrpVGLdr2.DchY8WaveName = sWaveName;
                                axGrpVGLdr2.DCh8Enable = true;
                                break;
                            case 8:
                                axGrpVGLdr2.DchY9Show = true;
                                axGrpVGLdr2.DchY9WaveType = 1;
                                axGrpVGLdr2.DchY9LnName = sChText;
                                axGrpVGLdr2.DchY9WaveName = sWaveName;
                                axGrpVGLdr2.DCh9Enable = true;
                                break;
                            case 9:
                                axGrpVGLdr2.DchY10Show = true;
                                axGrpVGLdr2.DchY10WaveType = 1;
                                axGrpVGLdr2.DchY10LnName = sChText;
                                axGrpVGLdr2.DchY10WaveName = sWaveName;
                                axGrpVGLdr2.DCh10Enable = true;
                                break;
                            case 10:
                                axGrpVGLdr2.DchY11Show = true;
                                axGrpVGLdr2.DchY11WaveType = 1;
                                axGrpVGLdr2.DchY11LnName = sChText;
                                axGrpVGLdr2.DchY11WaveName = sWaveName;
                                axGrpVGLdr2.DCh11Enable = true;
                                break;
                            case 11:
                                axGrpVGLdr2.DchY12Show = true;
                                axGrpVGLdr2.DchY12WaveType = 1;
                                axGrpVGLdr2.DchY12LnName = sChText;
                                axGrpVGLdr2.DchY12WaveName = sWaveName;
                                axGrpVGLdr2.DCh12Enable = true;
                                break;
                            case 12:
                                axGrpVGLdr2.DchY13Show = true;
                                axGrpVGLdr2.DchY13WaveType = 1;
                                axGrpVGLdr2.DchY13LnName = sChText;
                                axGrpVGLdr2.DchY13WaveName = sWaveName;
                                axGrpVGLdr2.DCh13Enable = true;
                                break;
                            case 13:
                                axGrpVGLdr2.DchY14Show = true;
                                axGrpVGLdr2.DchY14WaveType = 1;
                                axGrpVGLdr2.DchY14LnName = sChText;
                                axGrpVGLdr2.DchY14WaveName = sWaveName;
                                axGrpVGLdr2.DCh14Enable = true;
                                break;
                            case 14:
                                axGrpVGLdr2.DchY15Show = true;
                                axGrpVGLdr2.DchY15WaveType = 1;
                                axGrpVGLdr2.DchY15LnName = sChText;
                                axGrpVGLdr2.DchY15WaveName = sWaveName;
                                axGrpVGLdr2.DCh15Enable = true;
                                break;
                            case 15:
                                axGrpVGLdr2.DchY16Show = true;
                                axGrpVGLdr2.DchY16WaveType = 1;
                                axGrpVGLdr2.DchY16LnName = sChText;
                                axGrpVGLdr2.DchY16WaveName = sWaveName;
                                axGrpVGLdr2.DCh16Enable = true;
                                break;
                            // Indices with no matching case are skipped, so the channel keeps its
                            // current settings.
                            default:
                                break;
                        }
                    }
                }
                #endregion

                #region バイアス値の初期化
                GRAPH_POSITIONINF stGraphPosInf = rtm2.getGraphPosInf();
                for (int nCntCh = 0; nCntCh < RtmWaveInfo.VIEW_CH_MAX; nCntCh++)
                {
                    // The shown scale is the channel scale divided by its zoom and capped at the
                    // scale spinner's maximum. For example, a scale of 10 with zoom 2 gives 5, and
                    // if that is above the maximum the maximum is used instead.
                    Single fScale = stGraphPosInf.fChScale[nCntCh] / stGraphPosInf.nChZoom[nCntCh];
                    if (fScale > (Single)numericUpDown_scale.Maximum)
                    {
                        fScale = (Single)numericUpDown_scale.Maximum;
                    }
                    // Despite the enum names, DIG_CH_1 to DIG_CH_8 set analog lines Y1 to Y8, and
                    // DIG_CH_9 to DIG_CH_24 set digital lines Y1 to Y16.
                    switch ((RealTimeTraceForm.DIG_CH)nCntCh)
                    { /* スケール変更 */
                        case DIG_CH.DIG_CH_1: /* チャンネル1 */
                            // The bias is cast to int before it is assigned. The same cast is
                            // applied in every case below.
                            axGrpVGLdr2.AchY1Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.AchY1ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_2: /* チャンネル2 */
                            axGrpVGLdr2.AchY2Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.AchY2ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_3: /* チャンネル3 */
                            axGrpVGLdr2.AchY3Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.AchY3ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_4: /* チャンネル4 */
                            axGrpVGLdr2.AchY4Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.AchY4ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_5: /* チャンネル5 */
                            axGrpVGLdr2.AchY5Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.AchY5ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_6: /* チャンネル6 */
                            axGrpVGLdr2.AchY6Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.AchY6ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_7: /* チャンネル7 */
                            axGrpVGLdr2.AchY7Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.AchY7ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_8: /* チャンネル8 */
                            axGrpVGLdr2.AchY8Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.AchY8ScaleValue = fScale;
                            break;
                        case DIG_CH.DIG_CH_9: /* デジタルチャンネル1 */
                            axGrpVGLdr2.DchY1Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY1ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_10: /* デジタルチャンネル2 */
                            axGrpVGLdr2.DchY2Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY2ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_11: /* デジタルチャンネル3 */
                            axGrpVGLdr2.DchY3Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY3ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_12: /* デジタルチャンネル4 */
                            axGrpVGLdr2.DchY4Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY4ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_13: /* デジタルチャンネル5 */
                            axGrpVGLdr2.DchY5Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY5ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_14: /* デジタルチャンネル6 */
                            axGrpVGLdr2.DchY6Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY6ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_15: /* デジタルチャンネル7 */
                            axGrpVGLdr2.DchY7Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY7ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_16: /* デジタルチャンネル8 */
                            axGrpVGLdr2.DchY8Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY8ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_17: /* デジタルチャンネル9 */
                            axGrpVGLdr2.DchY9Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY9ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_18: /* デジタルチャンネル10 */
                            axGrpVGLdr2.DchY10Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY10ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_19: /* デジタルチャンネル11 */
                            axGrpVGLdr2.DchY11Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY11ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_20: /* デジタルチャンネル12 */
                            axGrpVGLdr2.DchY12Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY12ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_21: /* デジタルチャンネル13 */
                            axGrpVGLdr2.DchY13Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY13ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_22: /* デジタルチャンネル14 */
                            axGrpVGLdr2.DchY14Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY14ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_23: /* デジタルチャンネル15 */
                            axGrpVGLdr2.DchY15Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY15ScaleValue = fScale;
                            break;

                        case DIG_CH.DIG_CH_24: /* デジタルチャンネル16 */
                            axGrpVGLdr2.DchY16Bias = (int)stGraphPosInf.nChYBias[nCntCh];
                            axGrpVGLdr2.DchY16ScaleValue = fScale;
                            break;

                        // Indices that match no enum member are skipped, so that channel's bias
                        // and scale stay as they were.
                        default:/* それ以外 */
                            break;
                    }


                }
                #endregion

                // The first graph takes the second graph's sub-draw pointer, which links the two
                // traces. The second graph is drawn first so the first graph redraws with its
                // current state.
                axGrpVGLdr1.SubDrawPtr = axGrpVGLdr2.SubDrawPtr;
                axGrpVGLdr2.FuncGrpDraw(0);
                axGrpVGLdr1.FuncGrpDraw(0);


                // This is reached only if no step in the try block threw.
                IsRead = true;


            }
            catch (Exception)
            {
                // Any exception is swallowed here, and the caller only sees false.
                IsRead = false;
            }

            return IsRead;
        }

        /// <summary>
        /// Returns -1 when no channel has a possible trigger and 0 when only analog or only digital
        /// channels have one. Returns -2 when both kinds do. It returns 0 rather than a channel
        /// number even when a trigger is found.
        /// </summary>
        int checkTrigger()
        {
            // アナログトリガ判定
            short sTrgCh = -1;
            // The analog pass only records that some analog channel can trigger. It sets 0 and
            // keeps scanning instead of stopping early.
            for (short sCntCh = 0; sCntCh < (short)RtmWaveInfo.ANALOG_CH_INI_MAX; sCntCh++)
            {
                if (rtm.m_stRtmWaveInf.astAnalogCh[sCntCh].bTrgFlg == (short)KIND_TRIG.KIND_TRIG_POSSIBLE)
                {
                    sTrgCh = 0;
                }
            }

            // デジタルトリガ判定
            for (short sCntCh = 0; sCntCh < (short)RtmWaveInfo.DIGITAL_CH_INI_MAX; sCntCh++)
            {
                // The digital pass stops at the first digital channel that can trigger. It returns
                // -2 if an analog trigger was already found and 0 otherwise.
                if (rtm.m_stRtmWaveInf.astDigitalCh[sCntCh].bTrgFlg == (short)KIND_TRIG.KIND_TRIG_POSSIBLE)
                {
                    if (sTrgCh == 0) // 両方にTRGが設定されていたらエラー
                    {
                        return -2;
                    }
                    return 0;
                }
            }

            // This is reached only when no digital channel can trigger, so the result is -1 or 0
            // from the analog pass alone.
            return sTrgCh;
        }


        /// <summary>
        /// TBM用タイマー
        /// </summary>
        void TBM_Tick()
        {
            // トレース処理をする
            RtmDoc.TraceBackStatus ret = doc.GetTraceStatus();
            // トレース画面戻りが必要かどうか
            bool bReturnRtmDlg = true;
            // CANCEL, INV_NOT_CONNECTED, NOT_EXIST_BANK and NOT_EXPECTED_ERROR each stop drawing
            // and the timer, reset the buttons and show a warning. NOT_EXIST_BANK is the only one
            // of these that calls stop(false). TRACING and SAVING leave the timer running so the
            // next tick polls the status again. Any status not listed here changes nothing but
            // still re-enables the controls below.
            switch (ret)
            {
                case RtmDoc.TraceBackStatus.CANCEL:
                    {
                        // タイマーストップ
                        isDraw = false;
                        // isDraw is cleared before the timer stops, so drawing code that checks it
                        // stops at once.
                        timer_RTM.Stop();
                        // ボタンを戻す
                        stop(true);
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceCancel);
                    }
                    break;
                case RtmDoc.TraceBackStatus.INV_NOT_CONNECTED:
                    {
                        // Handled like CANCEL except for the warning message shown.
                        isDraw = false;
                        // タイマーストップ
                        timer_RTM.Stop();
                        // ボタンを戻す
                        stop(true);

                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotConnectINV);
                    }
                    break;
                case RtmDoc.TraceBackStatus.NOT_EXIST_BANK:
                    {
                        // タイマーストップ
                        isDraw = false;
                        // This branch passes false to stop, while every other branch passes true.
                        timer_RTM.Stop();
                        // ボタンを戻す
                        //グレーアウトするとき
                        stop(false);
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotSelectBank);
                    }
                    break;
                case RtmDoc.TraceBackStatus.NOT_EXPECTED_ERROR:
                    {
                        // タイマーストップ
                        isDraw = false;
                        timer_RTM.Stop();
                        // ボタンを戻す
                        stop(true);
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotExpectErr);
                    }
                    break;
                case RtmDoc.TraceBackStatus.TRACING:
                    {
                        // トレース中なので何もしない

                        bReturnRtmDlg = false;
                    }
                    break;
                case RtmDoc.TraceBackStatus.SAVING:
                    {
                        // 電源OFF中なので何もしない
                        bReturnRtmDlg = false;
                    }
                    break;
                case RtmDoc.TraceBackStatus.OK:
                    {
                        // タイマーストップ
                        timer_RTM.Stop();

                        // アクセスクラスにデータを渡す
                        doc.Access.UpdateDigitalData();
                        //可視ポイント分のデータを取り出す
                        doc.Access.MakeVisibleWaveData();

                        //DocからAxisに送る
                        doc.RelocateWaveData();

                        adaptor.SetDataReference(doc.Access);

                        // Cursor A is made to follow the graph for this one X move. Following is
                        // switched off again below when the graph is wide enough.
                        axGrpVGLdr1.CursolAFollowingGraph = true;
                        axGrpVGLdr1.FuncGrpXMove(0, 1);

                        // All remaining steps run only when the graph is wider than
                        // MIN_GRAPH_WIDTH, including the redraw and the stop(true) button reset.
                        // The controls are still re-enabled further down either way.
                        if ((axGrpVGLdr1.Width) > RealTimeTraceForm.MIN_GRAPH_WIDTH)
                        {
                            axGrpVGLdr1.CursolAFollowingGraph = false;
                            // With no rows in the trace table the graph scroll bar is turned off.
                            // All three scroll bars are then set to 0.
                            if (gstSTraceTbl.Count > 0)
                            {
                                hScrollBar_GageG.Value = 0;
                            }
                            else
                            {
                                hScrollBar_GrphMove.Enabled = false;
                            }

                            //スクロールバーの位置を先頭にする
                            hScrollBar_GageG.Value = 0;
                            // The vertical gauge scroll bar goes back to the top along with the
                            // two horizontal bars.
                            vScrollBar_GageH.Value = 0;
                            hScrollBar_GrphMove.Value = 0;

                            //最適なサンプリングレートに変更する
                            if ((this.traceMode == TRACE_MODE.HIM) && (rtm.m_stRtmWaveInf.nSamplingIndex < 2))
                            {
                                // In HIM mode with sampling index 0 or 1, the high-speed sampling
                                // time is used. It is given in microseconds and divided by 1000 to
                                // get milliseconds, so 500 µs becomes 0.5.
                                rtm.m_stRtmWaveInf.nSamplingTime = rtm.m_stRtmWaveInf.GetHighSamplingTime_us(rtm.m_stRtmWaveInf.nSamplingIndex, doc.Access.TraceCommand.TraceBackBankReadInfo.K82Setting) / 1000.0;
                            }
                            else if (rtm.m_stRtmWaveInf.nSamplingIndex < 3)
                            {
                                // Any other case with sampling index below 3 uses the low-speed
                                // time, including HIM mode with index 2 and other modes with index
                                // 0 to 2. An index of 3 or more leaves nSamplingTime as it is.
                                rtm.m_stRtmWaveInf.nSamplingTime = rtm.m_stRtmWaveInf.GetLowSamplingTime_us(doc.Access.TraceCommand.TraceBackBankReadInfo.K82Setting) / 1000.0;
                            }

                            // isDrawView is set before OnUpdate runs, and isDraw is set only after
                            // the graph has been redrawn.
                            isDrawView = true;
                            OnUpdate(this, null);
                            axGrpVGLdr1.FuncGrpDraw(0);
                            isDraw = true;
                            // ボタンを戻す
                            stop(true);
                        }
                    }
                    break;
            }

            // The settings tab, save, copy and detail buttons are re-enabled and the wait cursor
            // cleared for every status except TRACING and SAVING.
            if (bReturnRtmDlg)
            {
                tabControl_Setting.Enabled = true;
                button_Save.Enabled = true;
                button_Copy.Enabled = true;
                button_RtmDetailInfo.Enabled = true;
                Cursor.Current = Cursors.Default;
                Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// 最新の情報に更新
        /// </summary>
        private void update_button_Click(object sender, EventArgs e)
        {
            // The button and the tab's Enter event use the same refresh, so the labels always show
            // the current StartTime and TriggerTime.
            file_info_update();
        }

        private void file_info_update()
        {
            // A default DateTime, with zero ticks, means no time has been recorded, and the labels
            // are left blank.
            DateTime Default = new DateTime();
            if (StartTime.CompareTo(Default) == 0)
            {
                label_TraceDayView.Text = "";
                label_TraceTimeView.Text = "";
            }
            else
            {
                // In these custom formats "/" and ":" are replaced by the current culture's date
                // and time separators, so the text can differ from the literal pattern.
                label_TraceDayView.Text = StartTime.ToString("yyyy/MM/dd");
                label_TraceTimeView.Text = StartTime.ToString("HH:mm:ss");
            }

            if (TriggerTime.CompareTo(Default) == 0)
            {
                label_TriggerDayView.Text = "";
                label_TriggerTimeView.Text = "";
            }
            else
            {
                label_TriggerDayView.Text = TriggerTime.ToString("yyyy/MM/dd");
                label_TriggerTimeView.Text = TriggerTime.ToString("HH:mm:ss");
            }
        }

        private void tabPage_FileInfo_Enter(object sender, EventArgs e)
        {
            // The labels are refreshed each time the file info tab is entered, so they pick up
            // times changed elsewhere without pressing the update button.
            file_info_update();
        }

        /// <summary>
        /// The label text is the sampling resource string, a space, nSamplingTime in the current
        /// culture's number format, then the unit string. A time of 0.5 shows "0.5" followed by the
        /// unit.
        /// </summary>
        void SetSampling_Labe()
        {
            // サンプリングラベル再表示
            Sampling_Label.Text = ALRIRIO.Properties.Resources.Str_sampling + " " +rtm.m_stRtmWaveInf.nSamplingTime.ToString() + ALRIRIO.Properties.Resources.Str_sampling_unit_ms;
        }


        private void button_Import_Click(object sender, EventArgs e)
        {
            // インポート
            using (new CommonParts.WaitCursor())
            {
                // The wait cursor is shown for the whole import, including any result message
                // boxes.
                ImportCstmzRtmWaveInfo();
            }
        }

        /// <summary>
        /// セットアップファイルからのインポート
        /// </summary>
        private void ImportCstmzRtmWaveInfo()
        {

            // The import runs on the first document with the current trace mode. Passing false
            // marks this as a manual import, so success and not-found messages are shown.
            SettingInfo.CstmzRtmWaveInfoImportResult eResult = doc.importCstmzRtmWaveInfo((TraceMode)traceMode);
            ShowImportCstmzRtmWaveInfoResultMsg(eResult, false);
        }

        /// <summary>
        /// インポート結果メッセージを表示する。
        /// </summary>
        /// <param name="eResult">インポート結果</param>
        /// <param name="bStartupImport">起動時インポートか</param>
        private void ShowImportCstmzRtmWaveInfoResultMsg(SettingInfo.CstmzRtmWaveInfoImportResult eResult, bool bStartupImport)
        {
            // On success the result is read as bit flags: 1 for too many analog items, 2 for too
            // many digital blocks and 4 for a different model. A value of 3 shows both count
            // warnings.
            if (SettingInfo.IsCstmzRtmWaveInfoImportSucceeded(eResult))
            {
                // The success message with the file time is shown only for a manual import. An
                // import at startup stays silent when it succeeds.
                if (!bStartupImport)
                {
                    // 成功した
                    Common.dispInfoOK(string.Format(CustomizableLogicResources.Trace_Import_Format, doc.getSettingInfo().CstmzRtmWaveInfoFileTime.ToString(CustomizableLogicResources.Output_TimeFormat_LogTime)));
                }

                // アナログ項目数超過
                if (((int)eResult & 1) == 1)
                {
                    // The analog and digital warnings show the limit from the settings, not the
                    // number of items that were in the file.
                    Common.dispWarning(string.Format(CustomizableLogicResources.Trace_AnalogCountOver, doc.getSettingInfo().AnalogItemMaxNum));
                }

                // デジタルブロック数超過
                if (((int)eResult & 2) == 2)
                {
                    Common.dispWarning(string.Format(CustomizableLogicResources.Trace_DigitalCountOver, doc.getSettingInfo().DigitalBlockMaxNum));
                }

                // 機種違い
                if ((((int)eResult & 4) == 4) && !bStartupImport)
                {
                    // When TouchPanel_Connect_Check returns 1, the touch panel wording of the
                    // model warning is shown. Either way the method returns after one model
                    // warning, and startup imports skip this warning.
                    if (API.TouchPanel_Connect_Check() == 1)
                    {
                        Common.dispWarning(CustomizableLogicResources.Trace_DifferenceInverter_TP);
                        return;
                    }
                    Common.dispWarning(CustomizableLogicResources.Trace_DifferenceInverter);
                    return;
                }
            }
            else
            {
                // 失敗した
                switch (eResult)
                {
                    // A missing file is reported only for a manual import. At startup it is
                    // silently ignored.
                    case SettingInfo.CstmzRtmWaveInfoImportResult.FileNotFound:
                        // 存在しない
                        if (!bStartupImport)
                        {
                            Common.dispWarning(string.Format(CustomizableLogicResources.Trace_FileNotExists, CstmzRtmWaveInfo.GetFilePath()));
                        }
                        break;
                    // A read failure is reported in both cases, including a startup import.
                    case SettingInfo.CstmzRtmWaveInfoImportResult.FileReadFailed:
                        // 開けない
                        CommonParts.CustomizableLogicMsgBox.ShowFileReadFailed(CstmzRtmWaveInfo.GetFilePath());
                        break;
                    // A mismatch, and any other failed result, is reported only for a manual
                    // import. The message shows the project name, the failed and current model
                    // names, and the file name without its folder.
                    case SettingInfo.CstmzRtmWaveInfoImportResult.FileInvMismatch:
                    default:
                        // シーケンサ不一致
                        if (!bStartupImport)
                        {
                            Common.dispWarning(string.Format(ALRIRIO.Properties.Resources.WarnMsg_Trace_ImportMismatch, doc.Failed_CstmzProjectName,
                                                                                                                     GetInverterName(doc.Failed_CstmzKisyuCode),
                                                                                                                     GetInverterName(doc.TraceKisyuCode),
                                                                                                                     System.IO.Path.GetFileName(CstmzRtmWaveInfo.GetFilePath())));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Puts the form into file view. The start and stop buttons are refreshed, and Settings
        /// stays disabled so the settings loaded with the file cannot be changed.
        /// </summary>
        public void FileOpenFormChange()
        {
            // ファイル表示時
            isFileOpen = true;

            //開始ボタンを有効にする処理
            UpdateStartStopButton();

            // 【設定】は起動直前の情報で固定する
            this.button_Settings.Enabled = false;
        }

        #region RTMファイル保存
        /// <summary>
        /// The upper-cased extension selects the save path. .CSV writes text data, .JPG and .BMP
        /// save an image of the graph, and any other extension writes binary data. The result is
        /// RTM_SAVE_NG unless one path succeeds.
        /// </summary>
        private RTM_SAVE_RESULT SaveToFile(String inFileName, bool inDrawSave)
        {
            RTM_SAVE_RESULT retSaveResult  = RTM_SAVE_RESULT.RTM_SAVE_NG;

            // Upper-casing makes the match ignore case, so ".csv" and ".Csv" both take the CSV
            // path.
            String sExt = Path.GetExtension(inFileName).ToUpper();

            retSaveResult = RTM_SAVE_RESULT.RTM_SAVE_NG;

            int nSaveRet;

            {
                // 現在のカーソル位置をデータセット
                int saveCursol = this.axGrpVGLdr1.CursolXdat;
                // Both cursor X positions are read from the first graph and passed to every
                // SaveFile call, along with the file info comment text.
                int refCursol = this.axGrpVGLdr1.CursolXdatB;

                string sComment = richTextBox_fileinfo.Text;
                if (sExt == ".CSV")
                {
                    // The save kind is set to clear before the CSV is written. A return of 0 from
                    // SaveFile is treated as failure.
                    rtm.m_stRtmWaveInf.bySaveKind = (byte)RtmWaveInfo.SAVE_KIND.SAVE_KIND_CLEAR;
                    // CSV形式
                    nSaveRet = doc.SaveFile(inFileName, (TraceMode)traceMode, 0, (int)gstSTraceTbl.Count, saveCursol, refCursol, data,
                        (int)rtm.getAutoTraceInf().nSaveSize, 0, FormSource.MainForm.SettingFile.MainSetting.Default.Language, 0,
                        StartTime.ToString("yyyy/MM/dd HH:mm:ss"),
                        TriggerTime.ToString("yyyy/MM/dd HH:mm:ss"),
                        sComment
                        );

                    // A failed CSV save shows the file save warning and returns NG.
                    if (nSaveRet == 0)
                    {
                        //保存失敗メッセージ
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FileSaveErr);
                        retSaveResult = RTM_SAVE_RESULT.RTM_SAVE_NG;
                    }
                    else
                    {
                        retSaveResult = RTM_SAVE_RESULT.RTM_SAVE_OK_CSV;
                    }
                }
                else if (sExt == ".JPG")
                {
                    // The graph image is saved and then disposed here. A null image shows the copy
                    // error warning and returns NG.
                    Image img = adaptor.GetGraphImage();
                    if (img != null)
                    {
                        img.Save(inFileName, ImageFormat.Jpeg);
                        img.Dispose();
                        retSaveResult = RTM_SAVE_RESULT.RTM_SAVE_OK_IMAGE;
                    }
                    else
                    {
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_CopyErr);
                        retSaveResult = RTM_SAVE_RESULT.RTM_SAVE_NG;
                    }
                }
                else if (sExt == ".BMP")
                {
                    // Same as the JPEG path but in BMP format.
                    Image img = adaptor.GetGraphImage();
                    if (img != null)
                    {
                        img.Save(inFileName, ImageFormat.Bmp);
                        img.Dispose();
                        retSaveResult = RTM_SAVE_RESULT.RTM_SAVE_OK_IMAGE;
                    }
                    else
                    {
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_CopyErr);
                        retSaveResult = RTM_SAVE_RESULT.RTM_SAVE_NG;
                    }
                }
                else
                {
                    // The total size limit is given in megabytes and converted to bytes, so 10
                    // becomes 10 × 1024 × 1024 = 10,485,760.
                    int nSaveSize_B = rtm.getAutoTraceInf().nSaveSizeAll * 1024 * 1024;

                    String sFileName = inFileName;
                    // Splitting on '.' takes the part before the last dot as the base name.
                    // "trace.bin" gives "trace", and later split files get a suffix added to that
                    // part.
                    String[] inFileNameX = sFileName.Split('.');
                    String inFileName_2 = inFileNameX[inFileNameX.Length - 2];

                    // By default a single file is written, starting at data offset 0.
                    int nFileNum = 1;
                    int nDataStartNo = 0;

                    // Outside TBM mode, with save-by-size on, the file count is the row count
                    // divided by the save size, rounded up. For example, 2500 rows with a save
                    // size of 1000 give (2499 / 1000) + 1 = 3 files.
                    if ((traceMode != TRACE_MODE.TBM) && (rtm.getAutoTraceInf().bSaveSize == (short)SaveSize.ON))
                    {
                        // トレースモードがＴＢＭ以外かつ、保存サイズで分割保存
                        nFileNum = (int)(((gstSTraceTbl.Count - 1) / rtm.getAutoTraceInf().nSaveSize) + 1);
                    }

                    // A nonzero savefile_no sets the start offset to the save size. That turns on
                    // numbered file names and lets the loop continue past the first file.
                    if (savefile_no != 0)
                    {
                        nDataStartNo = rtm.getAutoTraceInf().nSaveSize;
                    }

                    // Binary data is written only when inDrawSave is true. Otherwise the method
                    // returns NG without any message.
                    if (inDrawSave == true)
                    {
                        // 保存ファイル情報をデータセット
                        rtm.m_stRtmWaveInf.bySaveKind = (byte)RtmWaveInfo.SAVE_KIND.SAVE_KIND_CLEAR;
                        // 表示されているグラフの波形を保存
                        int nSaveNo = 0;
                        nSaveRet = 0;
                        // When nDataStartNo is 0 the loop writes just one file and stops, whatever
                        // nFileNum is.
                        for (int nCntFile = 0; nCntFile < nFileNum; nCntFile++)
                        {
                            if (nDataStartNo != 0)
                            {
                                // The suffix is savefile_no + file index + 1, and the
                                // dot-separated parts are joined again. For "trace.bin" with
                                // savefile_no 2, the first file is "trace_3.bin".
                                inFileNameX[inFileNameX.Length - 2] = inFileName_2 + "_" + (savefile_no + nCntFile + 1).ToString();
                                sFileName = inFileNameX[0];
                                for (int nCntPart = 1; nCntPart < inFileNameX.Length; nCntPart++)
                                {
                                    sFileName = sFileName + "." + inFileNameX[nCntPart];
                                }
                            }
                            // nSaveNo is this file's starting row. nSaveSize_B is the byte budget
                            // still left for all files.
                            nSaveRet = doc.SaveFile(sFileName, (TraceMode)traceMode, nSaveNo, (int)gstSTraceTbl.Count, saveCursol, refCursol, data,
                                    nDataStartNo, nSaveSize_B, FormSource.MainForm.SettingFile.MainSetting.Default.Language, 0,
                                    StartTime.ToString("yyyy/MM/dd HH:mm:ss"),
                                    TriggerTime.ToString("yyyy/MM/dd HH:mm:ss"),
                                    sComment
                                    );
                            // 分割指定ではない場合は、最初のファイルの保存を完了すれば抜ける
                            if ((nSaveRet == 0) || (nDataStartNo == 0))
                            {
                                break;
                            }

                            // Each file moves the starting row on by one save size. Its return
                            // value is subtracted from the byte budget, and once the budget
                            // reaches 0 or less the save stops with a size warning and counts as
                            // failed.
                            nSaveNo += rtm.getAutoTraceInf().nSaveSize;
                            nSaveSize_B -= nSaveRet;
                            if (nSaveSize_B <= 0)
                            {
                                // 合計保存サイズ超過
                                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FileSizeOver);
                                nSaveRet = 0;
                                break;
                            }
                        }

                        // Any failure in the loop, including running out of size, shows one save
                        // error and returns NG.
                        if (nSaveRet == 0)
                        {
                            //保存失敗メッセージ
                            Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FileSaveErr);
                            retSaveResult = RTM_SAVE_RESULT.RTM_SAVE_NG;
                        }
                        else
                        {
                            ((MainForm)this.ParentForm).LatestFileSet(inFileName);

                        // On success the recent file entry in the parent MainForm is set to the
                        // name passed in, even when numbered files were written.
                        retSaveResult = RTM_SAVE_RESULT.RTM_SAVE_OK_BIN;
                    }
                }
                }
            }


            return retSaveResult;
        }
        #endregion

        /// <summary>
        /// 設定ボタン押下
        /// </summary>
        /// <param name="sender">イベント送信側</param>
        /// <param name="e">イベント情報</param>
        private void button_Settings_Click(object sender, EventArgs e)
        {
            // トレース情報設定用ダイアログのインスタンスを生成
            VGX_RTM_Dialog.Dialog_Settings dlgTraceSettings = new VGX_RTM_Dialog.Dialog_Settings(rtm.m_stRtmWaveInf, traceMode, FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv, FormSource.MainForm.SettingFile.MainSetting.Default.RegionSpecText, this, saveInvData, bOnlineMode,doc);

            // Only DialogResult.Yes applies the new settings. Any other result leaves the trace,
            // the times and the graph unchanged.
            if (dlgTraceSettings.ShowDialog(this) == DialogResult.Yes)
            {
                // OKボタン押下
                rtm.m_stRtmWaveInf = dlgTraceSettings.getRtmWaveInfo();

                // トレース日時とグラフをクリア
                DateTime Default = new DateTime();
                // Resetting both times to the default DateTime makes file_info_update show blank
                // labels.
                StartTime = Default;
                TriggerTime = Default;
                ResetGraphScroll();
                ResetCursolScroll();
                // The old graph data is dropped and the graph erased and redrawn empty, because it
                // was taken with the old settings.
                doc.Access.ClearGraphData();
                axGrpVGLdr1.FuncGrpErase(0);
                axGrpVGLdr1.FuncGrpDraw(0);

                ClearMonitorData();

                // init_flg is true only while OnUpdate runs here, and isDrawView is cleared first.
                // OnUpdate may check both to tell this reset apart from an update after a trace.
                isDrawView = false;
                init_flg = true;
                OnUpdate(this, null);
                init_flg = false;

                initRealTimeTraceGraph();
                OnUpdateMonitorTub();
                OnUpdateGraphTub();
                // The resize handler is called directly with null arguments so the graph layout is
                // recalculated for the new settings.
                axGrpVGLdr1_Resize(this, null);
            }
        }

        /// <summary>
        /// Returns the first graph's wave info rtm, not rtm2 from a second file.
        /// </summary>
        public RtmWaveInfo getRtmWaveInfo()
        {
            return rtm;
        }

    }
}
