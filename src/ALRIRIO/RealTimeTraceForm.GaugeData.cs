/*
 * Turns the positions of the A and B cursors on the trace graph control into time and value
 * readouts for each displayed analog and digital channel, and keeps cursors and scroll positions
 * inside the data range. dspGageData is the main path: it blanks every readout box, then,
 * depending on the graph orientation in dest, either looks up sample values at the cursor X
 * indices through getMonitorGageData and getDigitalDataStrings or converts the cursor Y
 * coordinates through getYMonitorGageData. The sampling interval from getSamplingTime and the
 * per-channel X bias in graphPos are shared by the time and index calculations. The other methods
 * clamp scroll positions, move cursors by a scroll delta, parse displayed time strings into
 * milliseconds, and set up the channel radio buttons and range list of the waveform tab.
 */
using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// 発生解析記録波形リアルタイム参照画面。
    /// 収集通知イベント受信に従い画面の更新を行う。
    /// </summary>
    public partial class RealTimeTraceForm : Form
    {
        #region ファンクション

        #region 波形表示処理
        /// <summary>
        /// カーソルデータを表示する。
        /// </summary>
        /// <param name="lXIndex">カーソルインデックス</param>
        /// <param name="bDsp">
        ///     テキストボックスへの表示。
        ///     true  : 表示する。
        ///     false : 表示しない。
        /// </param>
        /// <param name="tracestop">True:トレース停止中 False:トレース停止以外</param>
        /// <returns>
        ///     true  : 正常終了。
        ///     false : 異常終了。
        /// </returns>
        private bool dspGageData(int lXIndex, bool bDsp, bool tracestop)
        {
            // An empty trace table leaves nothing to read, so the position display is reset to 0
            // and the method reports failure before any readout is touched.
            if (gstSTraceTbl.Count <= 0)
            {
                dspGagePositionEdit(0);
                return false;
            }

            // グラフ表示データ初期化
            for (int i = 0; i < ANALOG_CH_INI_MAX; i++)
            {
                // All readout boxes are blanked first so that channels skipped later (display flag
                // 0, or a lookup that fails) show empty text rather than a value left over from
                // the previous cursor position.
                A_ChMonSetting[i].GraphDataA.Text = "";
                A_ChMonSetting[i].GraphDataB.Text = "";
                A_ChMonSetting[i].GraphDataAB.Text = "";
            }

            // Digital channels get only A and B values below; their AB box is cleared here and
            // stays empty in both orientations.
            for (int i = 0; i < DIGITAL_CH_INI_MAX; i++)
            {
                D_ChMonSetting[i].GraphDataA.Text = "";
                D_ChMonSetting[i].GraphDataB.Text = "";
                D_ChMonSetting[i].GraphDataAB.Text = "";
            }

            // In vertical mode the cursors move along the sample axis, so lXIndex is a sample
            // index and must lie inside the trace table; otherwise the method fails with the
            // readouts left blank.
            if (GRP_DEST.VERTICAL == dest)
            {
                if (lXIndex < 0 || gstSTraceTbl.Count <= lXIndex)
                {
                    return false;
                }

                int lFrontTrigBaseData;          //前トリガ分引く値
                float fTimeFrontTrigBaseData;   //前トリガ分を引く値

                // Only in TBM mode is time measured from the trigger: the offset is the
                // pre-trigger count minus one, taken from nNumOfHighPreTrig as soon as any analog
                // channel has isHighSampling equal to 0, otherwise from nNumOfPreTrig. This is the
                // same channel test getSamplingTime uses, so the offset and the interval come from
                // the same setting. Other modes use offset 0, so time counts from the first
                // sample.
                if (TRACE_MODE.TBM.Equals(traceMode))
                {
                    lFrontTrigBaseData = (int)(rtm.m_stRtmWaveInf.nNumOfPreTrig - 1);

                    for (int i = 0; i < rtm.m_stRtmWaveInf.nNumOfAnalogCh; i++)
                    {
                        if (rtm.m_stRtmWaveInf.astAnalogCh[i].isHighSampling == 0)
                        {
                            lFrontTrigBaseData = (int)(rtm.m_stRtmWaveInf.nNumOfHighPreTrig - 1);
                            break;
                        }
                    }
                    // The offset is also kept as a time so it can be subtracted from the other
                    // cursor's time, which is computed from the index held by the graph control
                    // rather than from lXIndex.
                    fTimeFrontTrigBaseData = (float)(lFrontTrigBaseData * getSamplingTime());
                }
                else
                {
                    lFrontTrigBaseData = 0;
                    fTimeFrontTrigBaseData = 0;
                }

                double dblTime = 0;
                // Example: a pre-trigger count of 100 gives offset 99; with a sampling time of 0.5
                // and lXIndex 199 the time is (199 - 99) * 0.5 = 50, index 99 reads as time 0, and
                // earlier indices read as negative times.
                dblTime = ((lXIndex - lFrontTrigBaseData) * getSamplingTime());

                // The cursor being moved (cursl) takes its time from lXIndex, while the other
                // cursor's time is recomputed from the control's stored index, so both boxes are
                // refreshed on every call. AB is always B minus A, truncated to three decimals by
                // ToRoundDown.
                switch (cursl)
                {
                case GRP_CURSOR.A:
                    textBox_Time_A.Text = ToRoundDown(dblTime, 3).ToString();
                    textBox_Time_B.Text = ToRoundDown((((axGrpVGLdr1.CursolXdatB * getSamplingTime()) - fTimeFrontTrigBaseData)), 3).ToString();
                    textBox_Time_AB.Text = ToRoundDown(((axGrpVGLdr1.CursolXdatB * getSamplingTime()) - fTimeFrontTrigBaseData - dblTime), 3).ToString();
                    break;

                case GRP_CURSOR.B:
                    textBox_Time_B.Text = ToRoundDown(dblTime, 3).ToString();
                    textBox_Time_A.Text = ToRoundDown(((axGrpVGLdr1.CursolXdat * getSamplingTime() - fTimeFrontTrigBaseData)), 3).ToString();
                    textBox_Time_AB.Text = ToRoundDown((dblTime - (axGrpVGLdr1.CursolXdat * getSamplingTime()) + fTimeFrontTrigBaseData), 3).ToString();

                    break;

                // When both cursors move together both indices come from the control, and the AB
                // difference uses the raw times because the trigger offset cancels out.
                case GRP_CURSOR.AB:
                    textBox_Time_A.Text = ToRoundDown(((axGrpVGLdr1.CursolXdat * getSamplingTime()) - fTimeFrontTrigBaseData), 3).ToString();
                    textBox_Time_B.Text = ToRoundDown(((axGrpVGLdr1.CursolXdatB * getSamplingTime()) - fTimeFrontTrigBaseData), 3).ToString();
                    textBox_Time_AB.Text = ToRoundDown(((axGrpVGLdr1.CursolXdatB * (double)getSamplingTime()) - (axGrpVGLdr1.CursolXdat * (double)getSamplingTime())), 3).ToString();
                    break;
                }
                // アナログ監視数値表示
                for (short i = 0; i < ANALOG_CH_INI_MAX; i++)
                {
                    // 表示許可チャネル以外の場合
                    if (analog[i].bDispFlg == 0)
                    {
                        continue;
                    }
                    // 監視ウィンドウ数値表示  A&B
                    string strA = "";
                    // Both strings start empty; if a lookup fails because the index falls outside
                    // the table after the channel bias, the string stays empty, which the AB step
                    // below parses as 0.
                    string strB = "";
                    // Same mapping as the time boxes: the moving cursor reads at lXIndex and the
                    // other at the control's CursolXdat or CursolXdatB. Values reach the A and B
                    // boxes only when bDsp is true.
                    switch (cursl)
                    {
                    case GRP_CURSOR.A:
                        if (getMonitorGageData(i, (int)lXIndex, out strA))
                        {
                            if (bDsp)
                            {
                                A_ChMonSetting[i].GraphDataA.Text = strA;
                            }
                        }

                        if (getMonitorGageData(i, (int)axGrpVGLdr1.CursolXdatB, out strB))
                        {
                            if (bDsp)
                            {
                                A_ChMonSetting[i].GraphDataB.Text = strB;
                            }
                        }
                        break;

                    case GRP_CURSOR.B:
                        if (getMonitorGageData(i, (int)lXIndex, out strB))
                        {
                            if (bDsp)
                            {
                                A_ChMonSetting[i].GraphDataB.Text = strB;
                            }
                        }

                        if (getMonitorGageData(i, (int)axGrpVGLdr1.CursolXdat, out strA))
                        {
                            if (bDsp)
                            {
                                A_ChMonSetting[i].GraphDataA.Text = strA;
                            }
                        }
                        break;

                    case GRP_CURSOR.AB:
                        if (getMonitorGageData(i, (int)axGrpVGLdr1.CursolXdat, out strA))
                        {
                            if (bDsp)
                            {
                                A_ChMonSetting[i].GraphDataA.Text = strA;
                            }
                        }

                        if (getMonitorGageData(i, (int)axGrpVGLdr1.CursolXdatB, out strB))
                        {
                            if (bDsp)
                            {
                                A_ChMonSetting[i].GraphDataB.Text = strB;
                            }
                        }
                        break;
                    }

                    #region < 監視ウィンドウAB欄 >

                    // The AB value is shown with as many decimals as the B string has. Example:
                    // strB "12.345" has its point at 2 and length 6, giving format "f3"; a string
                    // without a point gives "f0".
                    int nPointPosition = strB.IndexOf('.');
                    string pszFmt = "";
                    if (0 > nPointPosition)
                    {
                        pszFmt = string.Format("f0");
                    }
                    else
                    {
                        pszFmt = string.Format("f{0}", strB.Length - nPointPosition - 1);
                    }

                    float fVal1 = 0;
                    float fVal2 = 0;

                    // float.TryParse leaves 0 for an empty or non-numeric string, so a missing B
                    // value makes AB equal to minus A, and a missing A value makes AB equal to B.
                    float.TryParse(strB, out fVal1);
                    float.TryParse(strA, out fVal2);

                    float fAB = fVal1 - fVal2;

                    string tmpB = fAB.ToString(pszFmt);
                    // Unlike the A and B boxes, the AB box is written here whether or not bDsp is
                    // set.
                    A_ChMonSetting[i].GraphDataAB.Text = tmpB;
                    #endregion
                }
                // Digital channels get A and B readouts only, each as the ON or OFF resource
                // string from getDigitalDataStrings, with the same cursor mapping as the analog
                // loop; a failed lookup leaves the box blank from the clearing step.
                for (short ch = 0; ch < DIGITAL_CH_INI_MAX; ch++)
                {
                    // 表示許可チャネルの場合以外の場合
                    if (digital[ch].bDispFlg == 0)
                    {
                        continue;
                    }

                    // デジタルのグラフ数値表示
                    string A;
                    switch (cursl)
                    {
                    case GRP_CURSOR.A:
                        if (getDigitalDataStrings(ch, (int)lXIndex, out A))
                        {
                            if (bDsp)
                            {
                                D_ChMonSetting[ch].GraphDataA.Text = A;
                            }
                        }

                        if (getDigitalDataStrings(ch, (int)axGrpVGLdr1.CursolXdatB, out A))
                        {
                            if (bDsp)
                            {
                                D_ChMonSetting[ch].GraphDataB.Text = A;
                            }
                        }
                        break;

                    case GRP_CURSOR.B:
                        if (getDigitalDataStrings(ch, (int)lXIndex, out A))
                        {
                            if (bDsp)
                            {
                                D_ChMonSetting[ch].GraphDataB.Text = A;
                            }
                        }

                        if (getDigitalDataStrings(ch, (int)axGrpVGLdr1.CursolXdat, out A))
                        {
                            if (bDsp)
                            {
                                D_ChMonSetting[ch].GraphDataA.Text = A;
                            }
                        }
                        break;

                    case GRP_CURSOR.AB:
                        if (getDigitalDataStrings(ch, (int)axGrpVGLdr1.CursolXdat, out A))
                        {
                            if (bDsp)
                            {
                                D_ChMonSetting[ch].GraphDataA.Text = A;
                            }
                        }

                        if (getDigitalDataStrings(ch, (int)axGrpVGLdr1.CursolXdatB, out A))
                        {
                            if (bDsp)
                            {
                                D_ChMonSetting[ch].GraphDataB.Text = A;
                            }
                        }
                        break;
                    }
                }

                // The position display receives the moved cursor's time, not its index.
                dspGagePositionEdit(dblTime);
            }
            else if (GRP_DEST.HORIZONTAL == dest)
            {
                // In horizontal mode lXIndex is a position on the vertical gauge scroll bar and is
                // checked against that bar's Maximum; there is no time axis, so the time boxes are
                // cleared instead of filled.
                if (lXIndex < 0 || vScrollBar_GageH.Maximum <= lXIndex)
                {
                    return false;
                }
                textBox_Time_A.Text = "";
                textBox_Time_B.Text = "";
                textBox_Time_AB.Text = "";

                for (short i = 0; i < ANALOG_CH_INI_MAX; i++)
                {
                    // 表示許可チャネル以外の場合
                    if (analog[i].bDispFlg == 0)
                    {
                        continue;
                    }
                    float fLinearMin;
                    float fLinearMax;
                    float fAY = 0;
                    float fBY = 0;
                    // Each of the eight analog channels has its own A and B Y cursor properties
                    // and its own data range on the graph control, so the channel number selects
                    // them; any other index gets zeros for all four.
                    switch (i)
                    {
                    case 0:
                        fAY = axGrpVGLdr1.YkY1CsYDat;
                        fBY = axGrpVGLdr1.YkY1CsYDatB;
                        fLinearMax = axGrpVGLdr1.Ch1DataMax;
                        fLinearMin = axGrpVGLdr1.Ch1DataMin;
                        break;
                    case 1:
                        fAY = axGrpVGLdr1.YkY2CsYDat;
                        fBY = axGrpVGLdr1.YkY2CsYDatB;
                        fLinearMax = axGrpVGLdr1.Ch2DataMax;
                        fLinearMin = axGrpVGLdr1.Ch2DataMin;
                        break;
                    case 2:
                        fAY = axGrpVGLdr1.YkY3CsYDat;
                        fBY = axGrpVGLdr1.YkY3CsYDatB;
                        fLinearMax = axGrpVGLdr1.Ch3DataMax;
                        fLinearMin = axGrpVGLdr1.Ch3DataMin;
                        break;
                    case 3:
                        fAY = axGrpVGLdr1.YkY4CsYDat;
                        fBY = axGrpVGLdr1.YkY4CsYDatB;
                        fLinearMax = axGrpVGLdr1.Ch4DataMax;
                        fLinearMin = axGrpVGLdr1.Ch4DataMin;
                        break;
                    case 4:
                        fAY = axGrpVGLdr1.YkY5CsYDat;
                        fBY = axGrpVGLdr1.YkY5CsYDatB;
                        fLinearMax = axGrpVGLdr1.Ch5DataMax;
                        fLinearMin = axGrpVGLdr1.Ch5DataMin;
                        break;
                    case 5:
                        fAY = axGrpVGLdr1.YkY6CsYDat;
                        fBY = axGrpVGLdr1.YkY6CsYDatB;
                        fLinearMax = axGrpVGLdr1.Ch6DataMax;
                        fLinearMin = axGrpVGLdr1.Ch6DataMin;
                        break;
                    case 6:
                        fAY = axGrpVGLdr1.YkY7CsYDat;
                        fBY = axGrpVGLdr1.YkY7CsYDatB;
                        fLinearMax = axGrpVGLdr1.Ch7DataMax;
                        fLinearMin = axGrpVGLdr1.Ch7DataMin;
                        break;
                    case 7:
                        fAY = axGrpVGLdr1.YkY8CsYDat;
                        fBY = axGrpVGLdr1.YkY8CsYDatB;
                        fLinearMax = axGrpVGLdr1.Ch8DataMax;
                        fLinearMin = axGrpVGLdr1.Ch8DataMin;
                        break;
                    default:
                        fAY = 0;
                        fBY = 0;
                        fLinearMax = 0;
                        fLinearMin = 0;
                        break;
                    }
                    // A&B
                    string strY;
                    // getYMonitorGageData always returns true, so these branches always run; a
                    // cursor Y outside the channel's data minimum to maximum shows "over" instead
                    // of the converted value.
                    if (getYMonitorGageData(i, (float)fAY, out strY))
                    {
                        if ((fLinearMin <= fAY) && (fAY <= fLinearMax))
                        {
                            if (bDsp)
                            {
                                A_ChMonSetting[i].GraphDataA.Text = strY;
                            }
                        }
                        else
                        {
                            if (bDsp)
                            {
                                A_ChMonSetting[i].GraphDataA.Text = "over";
                            }
                        }

                    }

                    if (getYMonitorGageData(i, (float)fBY, out strY))
                    {
                        if ((fLinearMin <= fBY) && (fBY <= fLinearMax))
                        {
                            if (bDsp)
                            {
                                A_ChMonSetting[i].GraphDataB.Text = strY;
                            }
                        }
                        else
                        {
                            if (bDsp)
                            {
                                A_ChMonSetting[i].GraphDataB.Text = "over";
                            }
                        }
                    }

                    // The AB box converts fBY - fAY and shows "over" when either cursor is out of
                    // range, even if the difference itself would fit. Example: with range 0 to 10,
                    // A at 2 and B at 12 give "over" although the difference 10 is inside it.
                    if (getYMonitorGageData(i, (float)(fBY - fAY), out strY))
                    {
                        if ((fLinearMin <= fAY) && (fAY <= fLinearMax) && (fLinearMin <= fBY) && (fBY <= fLinearMax))
                        {
                            if (bDsp)
                            {
                                A_ChMonSetting[i].GraphDataAB.Text = strY;
                            }
                        }
                        else
                        {
                            if (bDsp)
                            {
                                A_ChMonSetting[i].GraphDataAB.Text = "over";
                            }
                        }
                    }
                }
                // Here the position display receives the raw scroll position rather than a time.
                dspGagePositionEdit(lXIndex);
            }
            return true;
        }

        /// <summary>
        /// モニタ表示用の値を取得する。
        /// </summary>
        /// <param name="nCh">チャネル</param>
        /// <param name="ulXindex">カーソルのインデックス</param>
        /// <param name="pszDspVal">グラフデータ枠へ表示するデータ</param>
        /// <returns>True:成功 False:失敗</returns>
        private bool getMonitorGageData(short nCh, int ulXindex, out string pszDspVal)
        {
            // The out value is set empty first so callers see an empty string on every failure
            // path.
            pszDspVal = "";
            // Each channel can be shifted on the X axis by its entry in graphPos.nChXBias, so the
            // cursor index becomes a table index by subtracting that bias. Example: cursor 105
            // with bias 5 reads table entry 100; cursor 3 with bias 5 gives -2 and fails.
            ulXindex -= graphPos.nChXBias[nCh];
            if (ulXindex < 0)
            {
                return false;
            }

            if (ulXindex >= gstSTraceTbl.Count)
            {
                return false;
            }

            int lData = 0;

            // Only channels 0 to 7 are mapped; any other number leaves lData at 0 and still
            // succeeds, converting 0.
            switch (nCh)
            {
            case 0:
                lData = gstSTraceTbl.get_Ch1ViewData(ulXindex);
                break;

            case 1:
                lData = gstSTraceTbl.get_Ch2ViewData(ulXindex);
                break;

            case 2:
                lData = gstSTraceTbl.get_Ch3ViewData(ulXindex);
                break;

            case 3:
                lData = gstSTraceTbl.get_Ch4ViewData(ulXindex);
                break;

            case 4:
                lData = gstSTraceTbl.get_Ch5ViewData(ulXindex);
                break;

            case 5:
                lData = gstSTraceTbl.get_Ch6ViewData(ulXindex);
                break;

            case 6:
                lData = gstSTraceTbl.get_Ch7ViewData(ulXindex);
                break;

            case 7:
                lData = gstSTraceTbl.get_Ch8ViewData(ulXindex);
                break;
            }

            // The raw table value becomes display text through the channel's conversion formula.
            pszDspVal = analog[nCh].conversionFormula.ToDisp(lData);
            return true;
        }

        /// <summary>
        /// モニタ表示用の値を取得する。
        /// </summary>
        /// <param name="nCh">チャネル</param>
        /// <param name="fData">Y軸カーサ座標</param>
        /// <param name="pszDspVal">グラフデータ枠へ表示するデータ</param>
        /// <returns>True:成功 False:失敗</returns>
        private bool getYMonitorGageData(short nCh, float fData, out string pszDspVal)
        {
            // Unlike the X lookup, the Y coordinate goes straight to the channel's conversion
            // formula with no bias and no range check, so this never fails; dspGageData does the
            // range test itself.
            pszDspVal = analog[nCh].conversionFormula.ToDisp((double)fData);
            return true;
        }

        /// <summary>
        /// モニタ表示用のデジタルチャンネルの値を取得し、
        /// OFF、ON 形式の文字列に変換する。
        /// </summary>
        /// <param name="nCh">デジタルチャネル</param>
        /// <param name="ulXIndex">カーソルのインデックス</param>
        /// <param name="pszDspVal">グラフデータ枠へ表示するデータ</param>
        /// <returns>True:成功 False:失敗</returns>
        private bool getDigitalDataStrings(short nCh, int ulXIndex, out string pszDspVal)
        {
            pszDspVal = "";
            // Digital biases follow the eight analog entries in graphPos.nChXBias, so digital
            // channel nCh uses entry 8 + nCh. Example: digital channel 2 uses entry 10.
            ulXIndex -= graphPos.nChXBias[8 + nCh];
            if ((ulXIndex < 0) || ulXIndex >= gstSTraceTbl.Count)
            {
                return false;
            }

            // -1 marks that no bit was read; it stays -1 when the channel's Reference value is 0,
            // and the method then fails.
            sbyte uchBitData = -1;

            // Sixteen digital channels, 0 to 15, are mapped; any other number fails at once.
            switch (nCh)
            {
            case 0:
                if (0 != gstDigitalData.Ch1Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch1ViewBitData(ulXIndex);
                }
                break;

            case 1:
                if (0 != gstDigitalData.Ch2Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch2ViewBitData(ulXIndex);
                }
                break;

            case 2:
                if (0 != gstDigitalData.Ch3Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch3ViewBitData(ulXIndex);
                }
                break;

            case 3:
                if (0 != gstDigitalData.Ch4Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch4ViewBitData(ulXIndex);
                }
                break;

            case 4:
                if (0 != gstDigitalData.Ch5Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch5ViewBitData(ulXIndex);
                }
                break;

            case 5:
                if (0 != gstDigitalData.Ch6Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch6ViewBitData(ulXIndex);
                }
                break;

            case 6:
                if (0 != gstDigitalData.Ch7Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch7ViewBitData(ulXIndex);
                }
                break;

            case 7:
                if (0 != gstDigitalData.Ch8Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch8ViewBitData(ulXIndex);
                }
                break;

            case 8:
                if (0 != gstDigitalData.Ch9Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch9ViewBitData(ulXIndex);
                }
                break;

            case 9:
                if (0 != gstDigitalData.Ch10Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch10ViewBitData(ulXIndex);
                }
                break;

            case 10:
                if (0 != gstDigitalData.Ch11Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch11ViewBitData(ulXIndex);
                }
                break;

            case 11:
                if (0 != gstDigitalData.Ch12Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch12ViewBitData(ulXIndex);
                }
                break;

            case 12:
                if (0 != gstDigitalData.Ch13Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch13ViewBitData(ulXIndex);
                }
                break;

            case 13:
                if (0 != gstDigitalData.Ch14Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch14ViewBitData(ulXIndex);
                }
                break;

            case 14:
                if (0 != gstDigitalData.Ch15Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch15ViewBitData(ulXIndex);
                }
                break;

            case 15:
                if (0 != gstDigitalData.Ch16Reference)
                {
                    uchBitData = (sbyte)gstDigitalData.get_Ch16ViewBitData(ulXIndex);
                }
                break;

            default:
                return false;
            }

            if (uchBitData == -1)
            {//無効なデータ
                return false;
            }
            // Only a bit value of exactly 1 is ON; every other value read, including 0, is shown
            // as OFF.
            if (uchBitData == 1)
            {
                pszDspVal = Properties.Resources.Str_ILM_MNT_DIGITAL_ON;
            }
            else
            {
                pszDspVal = Properties.Resources.Str_ILM_MNT_DIGITAL_OFF;
            }
            return true;
        }

        #endregion

        #region スクロールバーの制御用
        /// <summary>
        /// Scrolls the graph horizontally so that data index nPos comes into view, given the
        /// visible window from unScPos to unRight. It calls the scroll bar's Scroll handler
        /// directly with a ThumbPosition event and a null sender instead of setting the bar's
        /// value, so the handler's own logic runs.
        /// </summary>
        private void MoveScrollBar(uint nBase, uint nPos, uint unScPos, uint unRight)
        {

            // Nothing is done when nBase lies outside the visible window.
            if (nBase > unRight || nBase < unScPos)
            {
                return;
            }

            // The parameters are unsigned, so for nPos 0 the expression nPos - 1 wraps to the
            // largest uint and the first test is false; the separate nPos == 0 test catches that
            // case. Otherwise the test holds when nPos is at or left of the left edge, and the
            // view scrolls so its left edge becomes nPos - 1, or 0.
            if (nPos - 1 < unScPos || nPos == 0)
            {

                int nscPos = 0;

                if (nPos == 0)
                {
                    nscPos = 0;
                }
                else
                {
                    nscPos = (int)(nPos - 1);
                }

                ScrollEventArgs e = new ScrollEventArgs(ScrollEventType.ThumbPosition, nscPos);
                hScrollBar_GrphMove_Scroll(null, e);

                return;
            }

            // nPos + 1 > unRight means nPos is at or past the right edge; the new left position is
            // nPos minus getGrpRightIndex(logfont), plus one, and scrolling is skipped if that
            // passes the bar's Maximum. Example: nPos 500 with a right index of 400 scrolls to
            // 101.
            if (nPos + 1 > unRight)
            {
                int a_nscPos = (int)(nPos - getGrpRightIndex(logfont));
                if (a_nscPos + 1 > hScrollBar_GrphMove.Maximum)
                {
                    return;
                }

                ScrollEventArgs e_1 = new ScrollEventArgs(ScrollEventType.ThumbPosition, a_nscPos + 1);

                hScrollBar_GrphMove_Scroll(null, e_1);
            }
        }

        /// <summary>
        /// Vertical counterpart of MoveScrollBar, with unBottom as the lower edge of the visible
        /// window and scroll positions moved in steps of 50.
        /// </summary>
        private void MoveVScrollBar(uint nBase, uint nPos, uint unScPos, uint unBottom)
        {
            if (nBase > unBottom || nBase < unScPos)
            {
                return;
            }

            // Same unsigned wrap on nPos - 1 as in MoveScrollBar. Near the top the view scrolls to
            // 50 above nPos, and results below zero are clamped to 0.
            if (nPos - 1 < unScPos || nPos == 0)
            {
                int nscPos = 0;
                if (nPos == 0)
                {
                    nscPos = 0;
                }
                else
                {
                    nscPos = (int)(nPos - 50);
                }

                if (nscPos < 0) nscPos = 0;

                ScrollEventArgs e = new ScrollEventArgs(ScrollEventType.ThumbPosition, nscPos);

                vScrollBar_GrphMove_Scroll(null, e);

                return;
            }
            if (nPos + 1 > unBottom)
            {
                // The position is nPos minus the visible plot height (control height less the font
                // height and 9), rounded down to a multiple of 50 by integer division, then 50 is
                // added. Example: nPos 730, height 300 and font height 12 give 730 - 279 = 451,
                // rounded to 450, and a scroll to 500.
                int a_nscPos = (int)((nPos - (axGrpVGLdr1.Height - Math.Abs((int)logfont.lfHeight) - 9)) / 50 * 50);
                if (a_nscPos + 1 > vScrollBar_GrphMove.Maximum)
                {
                    return;
                }

                ScrollEventArgs e_1 = new ScrollEventArgs(ScrollEventType.ThumbPosition, a_nscPos + 50);

                vScrollBar_GrphMove_Scroll(null, e_1);
            }
        }

        /// <summary>
        /// Derives the data index at the graph's left edge from the X axis offset divided by the
        /// sampling time, and stores the sampling time in nSampleTime. The returned index is not
        /// used; the call is made for what getGrpLeftPosition stores. Example: offset 1000 at
        /// sampling time 0.5 gives index 2000.
        /// </summary>
        private void setGraphLeftPosition()
        {
            uint pos = (uint)axGrpVGLdr1.AxisXOffset;

            nSampleTime = getSamplingTime();

            getGrpLeftPosition((uint)((double)pos / nSampleTime), 0);
        }

        /// <summary>
        /// グラフ表示の左端指すデータインデックスを取得する。<br/>
        /// </summary>
        /// <param name="uNow">左端が指すデータインデックス</param>
        /// <param name="lMove">移動量</param>
        /// <returns>
        ///     左端が指すデータインデックス。 <br/>
        /// </returns>
        private uint getGrpLeftPosition(uint uNow, int lMove)
        {
            int pos;
            uint tbllen;

            // Both branches give the last table index, Count - 1, as the upper bound.
            if (rtm.m_stRtmWaveInf.nNumOfDigitalCh >= 1)
            {
                tbllen = (uint)(gstSTraceTbl.Count - 1);
            }
            else
            {
                tbllen = (uint)(gstSTraceTbl.Count - 1);
            }

            // uint plus int is computed as a long before the cast, so a move past the start shows
            // up as negative and is clamped. Example: uNow 10 and lMove -15 give -5, which becomes
            // 0; with 50 entries a result of 60 becomes 49.
            pos = (int)(uNow + lMove);
            if (pos < 0)
            {
                /* 負の時は、先頭の要素を示す */
                pos = 0;
            }
            else if (pos > (int)tbllen)
            {
                pos = (int)tbllen;
            }

            // The clamped index is kept in m_unScPos, and the time label is refreshed from the
            // graph control's display start and end strings.
            m_unScPos = (uint)pos;
            label_TraceTime.Text = axGrpVGLdr1.DispStartTime + " - " + axGrpVGLdr1.DispEndTime;
            return (uint)pos;
        }

        /// <summary>
        /// Clamps nPos to the bar's Minimum and Maximum before assigning, because a ScrollBar
        /// throws when Value is set outside that range.
        /// </summary>
        private void GageYkSetScrollPos(int nPos)
        {
            if (vScrollBar_GageH.Maximum < nPos)
            {
                nPos = vScrollBar_GageH.Maximum;
            }
            else if (vScrollBar_GageH.Minimum > nPos)
            {
                nPos = vScrollBar_GageH.Minimum;
            }

            vScrollBar_GageH.Value = nPos;
        }

        /// <summary>
        /// Same clamp for the horizontal gauge bar.
        /// </summary>
        private void GageSetScrollPos(int nPos)
        {
            if (hScrollBar_GageG.Maximum < nPos)
            {
                nPos = hScrollBar_GageG.Maximum;
            }
            else if (hScrollBar_GageG.Minimum > nPos)
            {
                nPos = hScrollBar_GageG.Minimum;
            }

            hScrollBar_GageG.Value = nPos;

        }
        #endregion

        #region カーソルの位置を更新
        /// <summary>
        /// カーソルの位置を更新する。<br/>
        /// </summary>
        /// <param name="ulXIndex">表示位置（サンプリング番号）</param>
        private void dspGagePosition(int ulXIndex)
        {
            int nMove = 0;
            int nScrollPos = 0;

            // The move distance is the new index minus the gauge bar's current value, so it relies
            // on the bar still holding the previous position when this runs.
            if (GRP_DEST.VERTICAL == dest)
            {
                nScrollPos = hScrollBar_GageG.Value;
                nMove = ulXIndex - nScrollPos;

                // A single cursor jumps straight to ulXIndex; only the AB case uses nMove.
                if (GRP_CURSOR.A == cursl)
                {
                    axGrpVGLdr1.CursolXdat = ulXIndex;
                }
                else if (GRP_CURSOR.B == cursl)
                {
                    axGrpVGLdr1.CursolXdatB = ulXIndex;
                }
                else if (GRP_CURSOR.AB == cursl)
                {
                    int nOffset;

                    // Both branches use the table size as the exclusive upper limit for cursor
                    // indices.
                    if (rtm.m_stRtmWaveInf.nNumOfDigitalCh >= 1)
                    {
                        nOffset = (int)gstSTraceTbl.Count;
                    }
                    else
                    {
                        nOffset = (int)gstSTraceTbl.Count;
                    }
                    /* 左はみ出しの場合 ⇒ 左カーソルを 0 に */
                    if ((nMove + axGrpVGLdr1.CursolXdat) < 0)
                    {
                        // Pinning the cursor that would leave the range and moving the other by
                        // the same amount keeps the A to B spacing. Example: A 10, B 30 and nMove
                        // -15 would put A at -5, so B becomes 30 - 10 = 20 and A becomes 0.
                        axGrpVGLdr1.CursolXdatB = axGrpVGLdr1.CursolXdatB - axGrpVGLdr1.CursolXdat;
                        axGrpVGLdr1.CursolXdat = 0;
                    }
                    /* 左はみ出しの場合 ⇒ 右カーソルを 0 に */
                    else if ((nMove + axGrpVGLdr1.CursolXdatB) < 0)
                    {
                        axGrpVGLdr1.CursolXdat = axGrpVGLdr1.CursolXdat - axGrpVGLdr1.CursolXdatB;
                        axGrpVGLdr1.CursolXdatB = 0;
                    }
                    /* 右はみ出しの場合 ⇒ 右カーソルを Max に */
                    else if ((nMove + axGrpVGLdr1.CursolXdat) >= nOffset)
                    {
                        // Example: with 100 entries, A 95, B 90 and nMove 10 would put A at 105,
                        // so B becomes 99 + 90 - 95 = 94 and A becomes 99.
                        axGrpVGLdr1.CursolXdatB = (nOffset - 1) + axGrpVGLdr1.CursolXdatB - axGrpVGLdr1.CursolXdat;
                        axGrpVGLdr1.CursolXdat = nOffset - 1;
                    }
                    /* 右はみ出しの場合 ⇒ 左カーソルを Max に */
                    else if ((nMove + axGrpVGLdr1.CursolXdatB) >= nOffset)
                    {
                        axGrpVGLdr1.CursolXdat = nOffset + axGrpVGLdr1.CursolXdat - axGrpVGLdr1.CursolXdatB - 1;
                        axGrpVGLdr1.CursolXdatB = nOffset - 1;
                    }
                    /* 通常移動 */
                    else
                    {
                        axGrpVGLdr1.CursolXdat = nMove + axGrpVGLdr1.CursolXdat;
                        axGrpVGLdr1.CursolXdatB = nMove + axGrpVGLdr1.CursolXdatB;
                    }
                }
            }
            else if (GRP_DEST.HORIZONTAL == dest)
            {
                // Horizontal mode applies the same logic to the Y cursor values, using the
                // vertical gauge bar's Maximum as the limit instead of the table size.
                nScrollPos = vScrollBar_GageH.Value;
                nMove = ulXIndex - nScrollPos;
                int nMax = vScrollBar_GageH.Maximum;

                if (GRP_CURSOR.A == cursl)
                {
                    axGrpVGLdr1.YkCursolYDat = (float)ulXIndex;
                    axGrpVGLdr1.YkCursolYDatB = (float)axGrpVGLdr1.YkCursolYDatB;
                }
                else if (GRP_CURSOR.B == cursl)
                {
                    axGrpVGLdr1.YkCursolYDat = (float)axGrpVGLdr1.YkCursolYDat;
                    axGrpVGLdr1.YkCursolYDatB = (float)ulXIndex;
                }
                else if (GRP_CURSOR.AB == cursl)
                {
                    // The tests run in a fixed order (A low, B low, A high, B high), here and in
                    // vertical mode, so when both cursors would leave the range only the first
                    // matching case is applied.
                    if ((nMove + axGrpVGLdr1.YkCursolYDat) < 0)
                    {
                        axGrpVGLdr1.YkCursolYDatB = axGrpVGLdr1.YkCursolYDatB - axGrpVGLdr1.YkCursolYDat;
                        axGrpVGLdr1.YkCursolYDat = 0;
                    }
                    else if ((nMove + axGrpVGLdr1.YkCursolYDatB) < 0)
                    {
                        axGrpVGLdr1.YkCursolYDat = axGrpVGLdr1.YkCursolYDat - axGrpVGLdr1.YkCursolYDatB;
                        axGrpVGLdr1.YkCursolYDatB = 0;
                    }
                    /* 右はみ出しの場合 ⇒ 右カーソルを Max に */
                    else if ((nMove + axGrpVGLdr1.YkCursolYDat) >= nMax)
                    {
                        axGrpVGLdr1.YkCursolYDatB = (nMax - 1) + axGrpVGLdr1.YkCursolYDatB - axGrpVGLdr1.YkCursolYDat;
                        axGrpVGLdr1.YkCursolYDat = nMax - 1;
                    }
                    /* 右はみ出しの場合 ⇒ 左カーソルを Max に */
                    else if ((nMove + axGrpVGLdr1.YkCursolYDatB) >= nMax)
                    {
                        axGrpVGLdr1.YkCursolYDat = (nMax - 1) + axGrpVGLdr1.YkCursolYDat - axGrpVGLdr1.YkCursolYDatB;
                        axGrpVGLdr1.YkCursolYDatB = nMax - 1;
                    }
                    /* 通常移動 */
                    else
                    {
                        axGrpVGLdr1.YkCursolYDat = nMove + axGrpVGLdr1.YkCursolYDat;
                        axGrpVGLdr1.YkCursolYDatB = nMove + axGrpVGLdr1.YkCursolYDatB;
                    }

                }
            }

        }
        #endregion

        #region グラフデータ数値の最大と最小
        /// <summary>
        /// XスケールのDIVの時間を取得する
        /// </summary>
        /// <returns></returns>
        private int getXTime()
        {
            double dbEnd = 0;
            double dbStart = 0;

            // Returns the displayed time span in milliseconds, truncated to a whole number.
            // Example: start "500ms" and end "2s" give 2000 - 500 = 1500.
            dbEnd = GetDoubleTime(axGrpVGLdr1.DispEndTime);
            dbStart = GetDoubleTime(axGrpVGLdr1.DispStartTime);
            return (int)(dbEnd - dbStart);
        }

        /// <summary>
        /// 時間文字列を単位をmsに統一したdouble値に変換
        /// </summary>
        /// <param name="sTime">時間文字列</param>
        /// <returns>単位をmsに統一したdouble値</returns>
        private double GetDoubleTime(string sTime)
        {
            double dbRet = 0;
            int iLen = sTime.Length;
            // A string shorter than the suffix makes Substring throw, as does a number
            // Double.Parse cannot read; the catch turns both into 0, and a string with no known
            // unit also returns 0.
            try
            {
                // "ms" must be tested before "s" because every "ms" string also ends in "s"; "min"
                // ends in "n", so the "s" test cannot take it. Example: "1.5min" gives 1.5 * 1000
                // * 60 = 90000.
                if (sTime.Substring(iLen - "ms".Length, "ms".Length) == "ms")
                {
                    dbRet = Double.Parse(sTime.Substring(0, iLen - "ms".Length));
                }
                else if (sTime.Substring(iLen - "s".Length, "s".Length) == "s")
                {
                    dbRet = Double.Parse(sTime.Substring(0, iLen - "s".Length));
                    dbRet = dbRet * 1000;
                }
                else if (sTime.Substring(iLen - "min".Length, "min".Length) == "min")
                {
                    dbRet = Double.Parse(sTime.Substring(0, iLen - "min".Length));
                    dbRet = dbRet * 1000 * 60;
                }
            }
            catch
            {
                dbRet = 0;
            }
            return dbRet;
        }
        #endregion

        /// <summary>
        /// サンプリングタイムを取得する
        /// アナログチャネルの設定により高速サンプリング時間または
        /// 通常のサンプリング時間を返す。
        /// </summary>
        /// <returns></returns>
        private double getSamplingTime()
        {
            // Without rtm there is no wave information, so 0 is returned.
            if (rtm == null)
            {
                return 0;
            }

            // The first analog channel whose isHighSampling is 0 selects the high-speed interval
            // nHighSamplingTime, unless that interval is 0, in which case the loop stops and the
            // normal nSamplingTime is used. With no such channel the normal interval is returned.
            for (int i = 0; i < rtm.m_stRtmWaveInf.nNumOfAnalogCh; i++)
            {
                if (rtm.m_stRtmWaveInf.astAnalogCh[i].isHighSampling == 0)
                {
                    if (rtm.m_stRtmWaveInf.nHighSamplingTime.Equals(0))
                    {
                        break;
                    }
                    return rtm.m_stRtmWaveInf.nHighSamplingTime;
                }
            }
            return rtm.m_stRtmWaveInf.nSamplingTime;
        }

        #region 波形タブ
        /// <summary>
        /// Prepares the waveform tab: remembers the current Y magnification value, hides the tab's
        /// scroll bar, builds the channel radio button array and fills the range list from the INI
        /// file according to the trace mode.
        /// </summary>
        private void InitGraphTub()
        {
            // 倍率欄の値を保持
            oldValue = this.numericUpDown_YPos.Value;

            this.vScrollBar_GraphTab.Visible = false;
            // radioCh holds the eight analog buttons at 0 to 7 and the sixteen digital buttons at
            // 8 to 23, the same analog-then-digital order graphPos.nChXBias uses; VIEW_CH_MAX must
            // be at least 24 for these assignments.
            radioCh = new RadioButton[VIEW_CH_MAX];
            radioCh[0] = radioButton_A_CH_1;
            radioCh[1] = radioButton_A_CH_2;
            radioCh[2] = radioButton_A_CH_3;
            radioCh[3] = radioButton_A_CH_4;
            radioCh[4] = radioButton_A_CH_5;
            radioCh[5] = radioButton_A_CH_6;
            radioCh[6] = radioButton_A_CH_7;
            radioCh[7] = radioButton_A_CH_8;
            radioCh[8] = radioButton_D_CH_1;
            radioCh[9] = radioButton_D_CH_2;
            radioCh[10] = radioButton_D_CH_3;
            radioCh[11] = radioButton_D_CH_4;
            radioCh[12] = radioButton_D_CH_5;
            radioCh[13] = radioButton_D_CH_6;
            radioCh[14] = radioButton_D_CH_7;
            radioCh[15] = radioButton_D_CH_8;
            radioCh[16] = radioButton_D_CH_9;
            radioCh[17] = radioButton_D_CH_10;
            radioCh[18] = radioButton_D_CH_11;
            radioCh[19] = radioButton_D_CH_12;
            radioCh[20] = radioButton_D_CH_13;
            radioCh[21] = radioButton_D_CH_14;
            radioCh[22] = radioButton_D_CH_15;
            radioCh[23] = radioButton_D_CH_16;
            // Button texts are cleared; no channel names are set here.
            for (int i = 0; i < VIEW_CH_MAX; i++)
            {
                radioCh[i].Text = "";
            }
            radioButton_5Part.Checked = true;
            // The tab's scroll range is how far the inner panel is taller than its container.
            vScrollBar_GraphTab.Maximum = panel_GraphTab.Height - panel_GraphTabBack.Height;

            // The INI file path is taken relative to the application's start folder.
            CIniReadCustom ini = new CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, INI_XLOADER_PATH));

            if (this.TraceMode == TRACE_MODE.REALTIME)
            {
                // The INI value is the first DIV_SETTING index to offer, defaulting to 5. Example:
                // with div 5 and a 12-entry DIV_SETTING the list holds entries 5 to 11; a value at
                // or beyond the length adds none.
                int div = ini.GetIniInt(INI_SECTION_REALTIMEINF, INI_KEY_REALTIMEDIV, 5);

                this.comboBox_range.Items.Clear();
                for (int i = div; i < DIV_SETTING.Length; i++)
                {
                    this.comboBox_range.Items.Add(DIV_SETTING[i]);
                }

                // Real-time mode also offers three longer ranges after the DIV_SETTING entries.
                this.comboBox_range.Items.Add("20min");
                this.comboBox_range.Items.Add("30min");
                this.comboBox_range.Items.Add("60min");
            }
            else if ((this.TraceMode == TRACE_MODE.HIM) || (this.TraceMode == TRACE_MODE.TBM))
            {
                // HIM and TBM modes read their own INI key with the same default and add no extra
                // entries.
                int divH = ini.GetIniInt(INI_SECTION_HISTORICALINF, INI_KEY_HISTORICALDIV, 5);

                this.comboBox_range.Items.Clear();
                for (int i = divH; i < DIV_SETTING.Length; i++)
                {
                    this.comboBox_range.Items.Add(DIV_SETTING[i]);
                }
            }
            else
            {
                // Any other mode gets a fixed list from 100ms to 10min.
                this.comboBox_range.Items.Clear();
                this.comboBox_range.Items.Add("100ms");
                this.comboBox_range.Items.Add("200ms");
                this.comboBox_range.Items.Add("500ms");
                this.comboBox_range.Items.Add("1s");
                this.comboBox_range.Items.Add("2s");
                this.comboBox_range.Items.Add("5s");
                this.comboBox_range.Items.Add("10s");
                this.comboBox_range.Items.Add("20s");
                this.comboBox_range.Items.Add("30s");
                this.comboBox_range.Items.Add("1min");
                this.comboBox_range.Items.Add("5min");
                this.comboBox_range.Items.Add("10min");
            }
        }
        #endregion

        #endregion

    }
}
