/*
 * Prints the function-code grid of this form, either as one entry per line with its name or packed
 * several entries across the page, and in a normal or a comparison layout. Print and PrintPreview
 * build a PrintDocument and attach pd_BeginPrint, pd_PrintPage and pd_EndPrint. pd_BeginPrint
 * resets the page counters and creates the font, pens and line height for the job, and pd_EndPrint
 * disposes them. MakePrintData uses that font and line height to turn the visible grid rows into
 * header text, column x positions, alignments and row items. shrinkStr trims names that would
 * overflow their column.
 */
#region USING

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
using Drawing = System.Drawing;
using Drawing2D = System.Drawing.Drawing2D;
using Text = System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Drawing.Printing;
using ALRIRIO.Class;

#endregion USING


namespace ALRIRIO
{
    /// <summary>
    /// パラメータ・パネル系画面の虚・設定をプリントするクラス
    /// </summary>
    public partial class FuncCodeForm : Form
    {
        /// <summary>
        /// 印刷アイテム
        /// </summary>
        class PrintItem
        {
            // 文字列配列
            public string[] _text;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="size">文字列配列の配列数</param>
            public PrintItem(int size)
            {
                // Every slot starts as an empty string, so columns a caller never fills hold ""
                // rather than null.
                _text = new string[size];

                for (int i = 0; i < size; i++)
                {
                    _text[i] = "";
                }
            }
        }

        #region 印刷データ作成

        /// <summary>
        /// 印刷用データを作成する
        /// </summary>
        /// <param name="e"></param>
        private void MakePrintData(PrintPageEventArgs e)
        {
            // Reads the page margins and the visible grid rows, and fills _headerItem,
            // _headerItemX, _invModelItem, _dataItems, _dataItemsX, _dataItemAlignment and
            // _colPerLine. It measures with _font and divides by _lineHeight, so pd_BeginPrint
            // must already have run in the current print job.
            int Cols = 0;
            int titleWidth;
            int titleLeftMin, titleRightMax;
            int titleColidx;
            int titleWidthMin;

            // The title column is never narrower than a space plus the shortage marker, so
            // shrinkStr always has room to append the marker.
            titleWidthMin = (int)e.Graphics.MeasureString(" " + _ShortageStr, _font).Width;
            titleWidth = titleWidthMin;

            titleColidx = 2;

            // Grid column indices are read in this order, so a row item's _text[0] to _text[4]
            // hold grid columns 1, 2, 3, 7 and 4. Later code uses _text[2] for column 3, _text[3]
            // for column 7 and _text[4] for column 4.
            List<Byte> bHeaderCol = new List<byte>();
            bHeaderCol.Add(1);
            bHeaderCol.Add(2);
            bHeaderCol.Add(3);
            bHeaderCol.Add(7);
            bHeaderCol.Add(4);

            // This first value of five is replaced in every branch below.
            Cols = bHeaderCol.Count;

            bool compFlg = false;
            // Comparison layout is chosen only when the selected tree node is at level 1 and named
            // "ComparisonNode". SelectedNode must not be null here.
            if ((LET_treeView_FuncCode.SelectedNode.Level == 1) && (LET_treeView_FuncCode.SelectedNode.Name == "ComparisonNode"))
            {
                compFlg = true;
            }


            float kakeru;
            // One percent of the printable width. For example, a 700 px wide margin area gives 7,
            // so a column placed at 8 percent starts 56 px from the left margin.
            kakeru = e.MarginBounds.Width / 100.0F;

            _headerItemX = new List<int>();

            //比較印刷
            if (compFlg == true)
            {
                // A nonzero byPrintFlg packs several entries side by side without names. Zero
                // prints one entry per line, with its name.
                if (byPrintFlg != 0)
                {
                    // （Ｆ　Ｎｏ）（データ）（設定値）（Ｆ　Ｎｏ） (データ) （設定値） （Ｆ　Ｎｏ） (データ) （設定値）
                    _headerItem = new PrintItem(9);
                    _headerItem._text[0] = _fNoStr;
                    _headerItem._text[1] = _sourceStr;
                    _headerItem._text[2] = _destinationStr;
                    _headerItem._text[3] = _fNoStr;
                    _headerItem._text[4] = _sourceStr;
                    _headerItem._text[5] = _destinationStr;
                    _headerItem._text[6] = _fNoStr;
                    _headerItem._text[7] = _sourceStr;
                    _headerItem._text[8] = _destinationStr;
                    //
                    Cols = 9;
                    // With one entry group per line, each PrintItem created below has exactly Cols
                    // slots.
                    _colPerLine = 1;
                    //
                    _headerItemX.Add(e.MarginBounds.Left + COLUMNS_HEADER_WIDTH);
                    // Three groups of number, source and destination start at 0, 34 and 68 percent
                    // of the width. Every position is shifted right by COLUMNS_HEADER_WIDTH.
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 8) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 18.5F) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 34) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 42) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 52.5F) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 68) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 76) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 86.5F) + COLUMNS_HEADER_WIDTH);
                }
                else
                {
                    // 列幅参考：パラメータ書式３
                    // （Ｆ　Ｎｏ．）（機能コード名称） （設定値）
                    Cols = 4;
                    _colPerLine = 1;
                    // The name column starts 60 px right of the left margin and ends 150 px before
                    // the right margin, each clamped inside the margins. With left 50 and right
                    // 750, it runs from 110 to 600, a width of 490.
                    titleLeftMin = Math.Min(e.MarginBounds.Left + 60, e.MarginBounds.Right);
                    titleRightMax = Math.Max(e.MarginBounds.Right - 150, e.MarginBounds.Left);
                    // On margins too narrow for that gap, the width falls back to titleWidthMin
                    // and stays positive.
                    titleWidth = Math.Max(titleRightMax - titleLeftMin, titleWidthMin);

                    _headerItemX.Add(Math.Min(e.MarginBounds.Left + COLUMNS_HEADER_WIDTH, e.MarginBounds.Right));
                    _headerItemX.Add(titleLeftMin);
                    _headerItemX.Add(titleRightMax);
                    // The last value column starts 80 px before the right margin, or at the left
                    // margin if the page is narrower.
                    _headerItemX.Add(Math.Max(e.MarginBounds.Right - 80, e.MarginBounds.Left));

                    _headerItem = new PrintItem(Cols);
                    _headerItem._text[0] = _fNoStr;
                    // The header name is cut to the same width as the data names, so both truncate
                    // at the same edge.
                    _headerItem._text[1] = shrinkStr(e, _functionCodeNameStr, titleWidth);
                    _headerItem._text[2] = _sourceStr;
                    _headerItem._text[3] = _destinationStr;
                }
            }
            // 標準(Ｆ　Ｎｏ）（機能コード名称）（設定値）（設定値）
            else
            {
                if (byPrintFlg != 0)
                {
                    // The array length comes from COLUMNS_HEADER_WIDTH, so the indices 0 to 9
                    // below need that constant to be at least ten.
                    _headerItem = new PrintItem(COLUMNS_HEADER_WIDTH);
                    _headerItem._text[0] = _fNoStr;
                    _headerItem._text[1] = _setValueStr;
                    _headerItem._text[2] = _fNoStr;
                    _headerItem._text[3] = _setValueStr;
                    _headerItem._text[4] = _fNoStr;
                    _headerItem._text[5] = _setValueStr;
                    _headerItem._text[6] = _fNoStr;
                    _headerItem._text[7] = _setValueStr;
                    _headerItem._text[8] = _fNoStr;
                    _headerItem._text[9] = _setValueStr;
                    //
                    Cols = 10;
                    _colPerLine = 1;
                    //
                    _headerItemX.Add(e.MarginBounds.Left + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 5) + COLUMNS_HEADER_WIDTH);
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 22));
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 27));
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 43));
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 48));
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 64));
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 69));
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 85));
                    _headerItemX.Add(e.MarginBounds.Left + (int)(kakeru * 90));
                }
                else
                {
                    // パラメータ書式３
                    // （Ｆ　Ｎｏ．）（機能コード名称） （設定値）(初期値)
                    Cols = 4;
                    _colPerLine = 1;
                    titleLeftMin = Math.Min(e.MarginBounds.Left + 60, e.MarginBounds.Right);
                    // This reserves 180 px on the right rather than the 150 of the comparison
                    // layout, leaving room for both the setting value and the factory value.
                    titleRightMax = Math.Max(e.MarginBounds.Right - 180, e.MarginBounds.Left);
                    titleWidth = Math.Max(titleRightMax - titleLeftMin, titleWidthMin);


                    _headerItemX.Add(Math.Min(e.MarginBounds.Left + COLUMNS_HEADER_WIDTH, e.MarginBounds.Right));
                    _headerItemX.Add(titleLeftMin);
                    _headerItemX.Add(titleRightMax);
                    // The factory-setting column starts 105 px before the right margin, clamped to
                    // the left margin.
                    _headerItemX.Add(Math.Max(e.MarginBounds.Right - 105, e.MarginBounds.Left));

                    _headerItem = new PrintItem(Cols);
                    _headerItem._text[0] = _fNoStr;
                    _headerItem._text[1] = shrinkStr(e, _functionCodeNameStr, titleWidth);
                    _headerItem._text[2] = _setValueStr;
                    _headerItem._text[3] = _factorySettingStr;

                }
            }

            //機種情報（ラベル）
            string strLabel = "";
            // Both layouts start the model line with this label.
            strLabel = FIT_Label_ModelData;

            //機種情報（アイテム）
            //比較印刷
            if (compFlg == true)
            {
                //比較環境の機種： 接続機器の機種：
                string strInvName = funcCodeCollection.getCmpInverterName();
                // Only the file name is kept, without its directory, so a long path does not crowd
                // the model line.
                string strCompFile = funcCodeCollection.getCmpFileName();
                strCompFile = Path.GetFileName(strCompFile);
                string strInvModel;

                // The inverter name is preferred. The compared file's name is used only when the
                // name is an empty string.
                if (!"".Equals(strInvName))
                {
                    strInvModel = strInvName;
                }
                else
                {
                    strInvModel = strCompFile;
                }

                _invModelItem = strLabel + _invModelCompStr + strInvModel;
            }
            // 標準
            else
            {
                string strInvModel = strLabel;
                _invModelItem = strInvModel;
            }

            // 印刷
            List<PrintItem> m_dataItemDisp = new List<PrintItem>();
            // Only visible rows are printed, so rows hidden in the grid are left out of every
            // layout.
            foreach (System.Windows.Forms.DataGridViewRow r in LET_dataGridView.Rows)
            {
                if (r.Visible == true)
                {
                    PrintItem item = new PrintItem(bHeaderCol.Count);


                    for (int colidx = 0; colidx < bHeaderCol.Count; colidx++)
                    {
                        string val = "";
                        // A cell with a null Value prints as "". Otherwise the grid's formatted
                        // display text is used.
                        if (r.Cells[bHeaderCol[colidx]].Value != null)
                        {
                            val = r.Cells[bHeaderCol[colidx]].FormattedValue.ToString();

                            // The type test is exact, so only cells of exactly this type have
                            // their text converted through the definition file's list setting.
                            if (r.Cells[bHeaderCol[colidx]].GetType() == typeof(DataGridViewCustomComboBoxCell))
                            {
                                val = DefinitionFile.GetListSettingString(val, false);
                            }
                        }

                        // In normal layouts, the function number gets a one-character prefix: "*"
                        // when grid column 0 holds "*", otherwise a space. This keeps marked and
                        // unmarked numbers aligned.
                        if ((compFlg == false) && bHeaderCol[colidx] == 1)
                        {
                            try
                            {
                                // A null Value in column 0 throws here, and the catch gives the
                                // space prefix instead.
                                if (r.Cells[0].Value.ToString() == "*")
                                {
                                    val = "*" + val;
                                }
                                else
                                {
                                    val = " " + val;
                                }
                            }
                            catch
                            {
                                val = " " + val;
                            }
                        }

                        item._text[colidx] = val;
                    }

                    m_dataItemDisp.Add(item);
                }
            }


            _dataItemsX = new List<int>();
            _dataItemAlignment = new List<Alignment>();

            //比較印刷
            if (compFlg == true)
            {
                if (byPrintFlg != 0)
                {
                    // （Ｆ　Ｎｏ）（データ） （設定値），(Ｆ　Ｎｏ）（データ） （設定値），(Ｆ　Ｎｏ）（データ） （設定値）

                    int nLinesPerPage = e.MarginBounds.Height / _lineHeight;
                    nLinesPerPage = nLinesPerPage - 13;

                    // Each group's number is left-aligned at its header x. Source and destination
                    // are right-aligned to the right edge of their header text, which is the
                    // header x plus the measured header width.
                    _dataItemsX.Add(_headerItemX[0]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[1] + (int)e.Graphics.MeasureString(_headerItem._text[1], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[2] + (int)e.Graphics.MeasureString(_headerItem._text[2], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);

                    _dataItemsX.Add(_headerItemX[3]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[4] + (int)e.Graphics.MeasureString(_headerItem._text[4], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[5] + (int)e.Graphics.MeasureString(_headerItem._text[5], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);

                    _dataItemsX.Add(_headerItemX[6]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[7] + (int)e.Graphics.MeasureString(_headerItem._text[7], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[8] + (int)e.Graphics.MeasureString(_headerItem._text[8], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);

                    _dataItems = new List<PrintItem>();
                    // Each array holds one row per grid row plus one page of blank rows, which the
                    // last page reads; the second index is the column on the page.
                    string[,] data1 = new string[LET_dataGridView.Rows.Count + nLinesPerPage + 9, 3];
                    string[,] data2 = new string[LET_dataGridView.Rows.Count + nLinesPerPage + 9, 3];
                    string[,] data3 = new string[LET_dataGridView.Rows.Count + nLinesPerPage + 9, 3];

                    // Every cell starts as "", so block rows past the last entry print as blanks
                    // rather than null.
                    for (int i = 0; i < data1.GetLength(0); i++)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            data1[i, j] = "";
                            data2[i, j] = "";
                            data3[i, j] = "";
                        }
                    }

                    // p2 counts entries placed on the current page, i2 is the row within the
                    // current block, ret counts finished pages, and retTotal is the array row
                    // where the current page begins.
                    int p2 = 0;
                    int i2 = 0;
                    int ret = 0;
                    int retTotal = 0;
                    foreach (var dataItem2 in m_dataItemDisp)
                    {
                        // On each page, the first nLinesPerPage entries fill block 0 top to
                        // bottom, the next ones fill block 1, and the next ones fill block 2. Only
                        // the number and grid columns 3 and 4 are kept.
                        if (p2 < nLinesPerPage)
                        {
                            data1[i2 + retTotal, 0] = dataItem2._text[0];
                            data2[i2 + retTotal, 0] = dataItem2._text[2];
                            data3[i2 + retTotal, 0] = dataItem2._text[4];
                        }
                        else if (p2 < nLinesPerPage * 2)
                        {
                            data1[i2 + retTotal, 1] = dataItem2._text[0];
                            data2[i2 + retTotal, 1] = dataItem2._text[2];
                            data3[i2 + retTotal, 1] = dataItem2._text[4];
                        }
                        else if (p2 < nLinesPerPage * 3)
                        {
                            data1[i2 + retTotal, 2] = dataItem2._text[0];
                            data2[i2 + retTotal, 2] = dataItem2._text[2];
                            data3[i2 + retTotal, 2] = dataItem2._text[4];
                        }
                        p2++;
                        i2++;

                        // When the first page's three blocks are full, the next page starts at row
                        // nLinesPerPage and later pages get 9 more rows each. With 39 rows, the
                        // first page holds 117 entries and later pages hold 48 rows, or 144
                        // entries.
                        if ((p2 == nLinesPerPage * 3) && ret == 0)
                        {
                            p2 = 0;
                            ret++;
                            retTotal = nLinesPerPage;
                            nLinesPerPage = nLinesPerPage + 9;
                            i2 = 0;
                        }
                        else if (p2 == nLinesPerPage * 3)
                        {
                            p2 = 0;
                            ret++;
                            retTotal += nLinesPerPage;
                            i2 = 0;
                        }
                        else if (i2 == nLinesPerPage)
                        {
                            i2 = 0;
                        }
                    }



                    // This output covers every row up to the end of the current page. For example,
                    // 50 entries with 39 rows give 39 rows, because the page was never filled.
                    // With 130 entries it gives 48 + 39 = 87 rows.
                    for (int i = 0; i < nLinesPerPage + retTotal; i++)
                    {
                        // Each output row joins the same array row from the three blocks, so one
                        // printed line shows three groups.
                        PrintItem item = new PrintItem(Cols * _colPerLine);
                        item._text[0] = data1[i, 0];
                        item._text[1] = data2[i, 0];
                        item._text[2] = data3[i, 0];
                        item._text[3] = data1[i, 1];
                        item._text[4] = data2[i, 1];
                        item._text[5] = data3[i, 1];
                        item._text[6] = data1[i, 2];
                        item._text[7] = data2[i, 2];
                        item._text[8] = data3[i, 2];

                        _dataItems.Add(item);
                    }
                }
                else
                {
                    // In the one-per-line comparison layout, the number and name are left-aligned
                    // at their header x. Both values are right-aligned to the end of their header
                    // text.
                    _dataItemsX.Add(_headerItemX[0]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[1]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[2] + (int)e.Graphics.MeasureString(_headerItem._text[2], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[3] + (int)e.Graphics.MeasureString(_headerItem._text[3], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);

                    _dataItems = new List<PrintItem>();
                    foreach (var dataItem in m_dataItemDisp)
                    {
                        PrintItem item = new PrintItem(Cols * _colPerLine);
                        item._text[0] = dataItem._text[0];
                        // Names are cut to titleWidth and given the shortage marker when they are
                        // too long. The second value comes from grid column 4, and grid column 7
                        // is not printed in this layout.
                        item._text[1] = shrinkStr(e, dataItem._text[1], titleWidth);
                        item._text[2] = dataItem._text[2];
                        item._text[3] = dataItem._text[4];

                        _dataItems.Add(item);
                    }
                }
            }
            // 標準パラメータ印刷
            else
            {
                if (byPrintFlg != 0)
                {
                    // 表領域に対し、６０ずれた場所から始める（行のｙ座標）ので、
                    // あと何行入るか算出して、１ページあたりの最大データ行数を見積もる
                    int nLinesPerPage = e.MarginBounds.Height / _lineHeight;

                    // 印刷画面領域が広い状態で印刷するので(140)、
                    // その分紙面からはみ出るので、１ページあたり-13カラム印刷する
                    nLinesPerPage = nLinesPerPage - 13;

                    // （Ｆ　Ｎｏ）（設定値）×５
                    _dataItemsX.Add(_headerItemX[0]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[1] + (int)e.Graphics.MeasureString(_headerItem._text[1], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[2]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[3] + (int)e.Graphics.MeasureString(_headerItem._text[3], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);

                    _dataItemsX.Add(_headerItemX[4]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[5] + (int)e.Graphics.MeasureString(_headerItem._text[5], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);

                    _dataItemsX.Add(_headerItemX[6]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[7] + (int)e.Graphics.MeasureString(_headerItem._text[7], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);

                    _dataItemsX.Add(_headerItemX[8]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[9] + (int)e.Graphics.MeasureString(_headerItem._text[9], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);

                    _dataItems = new List<PrintItem>();
                    // There is one block per number and value pair, and the second index selects
                    // which of the five pairs an entry lands in.
                    string[,] data1 = new string[LET_dataGridView.Rows.Count + nLinesPerPage + 9, 5];
                    string[,] data2 = new string[LET_dataGridView.Rows.Count + nLinesPerPage + 9, 5];

                    for (int i = 0; i < data1.GetLength(0); i++)
                    {
                        for (int j = 0; j < 5; j++)
                        {
                            data1[i, j] = "";
                            data2[i, j] = "";
                        }
                    }

                    int p2 = 0;
                    int i2 = 0;
                    int ret = 0;
                    int retTotal = 0;
                    foreach (var dataItem2 in m_dataItemDisp)
                    {
                        // This is the same fill as the comparison layout, but with five blocks per
                        // page and only the number and grid column 3.
                        if (p2 < nLinesPerPage)
                        {
                            data1[i2 + retTotal, 0] = dataItem2._text[0];
                            data2[i2 + retTotal, 0] = dataItem2._text[2];
                        }
                        else if (p2 < nLinesPerPage * 2)
                        {
                            data1[i2 + retTotal, 1] = dataItem2._text[0];
                            data2[i2 + retTotal, 1] = dataItem2._text[2];
                        }
                        else if (p2 < nLinesPerPage * 3)
                        {
                            data1[i2 + retTotal, 2] = dataItem2._text[0];
                            data2[i2 + retTotal, 2] = dataItem2._text[2];
                        }
                        else if (p2 < nLinesPerPage * 4)
                        {
                            data1[i2 + retTotal, 3] = dataItem2._text[0];
                            data2[i2 + retTotal, 3] = dataItem2._text[2];
                        }
                        else if (p2 < nLinesPerPage * 5)
                        {
                            data1[i2 + retTotal, 4] = dataItem2._text[0];
                            data2[i2 + retTotal, 4] = dataItem2._text[2];
                        }
                        p2++;
                        i2++;

                        // With 39 rows, the first page holds 195 entries. After that, pages are 48
                        // rows high and the start row moves to 39.
                        if ((p2 == nLinesPerPage * 5) && ret == 0)
                        {
                            p2 = 0;
                            ret++;
                            retTotal = nLinesPerPage;
                            nLinesPerPage = nLinesPerPage + 9;
                            i2 = 0;
                        }
                        else if (p2 == nLinesPerPage * 5)
                        {
                            p2 = 0;
                            ret++;
                            retTotal += nLinesPerPage;
                            i2 = 0;
                        }
                        else if (i2 == nLinesPerPage)
                        {
                            i2 = 0;
                        }
                    }



                    // As in the comparison layout, the row count reaches the end of the current
                    // page, and each output row joins the five blocks into ten texts.
                    for (int i = 0; i < nLinesPerPage + retTotal; i++)
                    {
                        PrintItem item = new PrintItem(Cols * _colPerLine);
                        item._text[0] = data1[i, 0];
                        item._text[1] = data2[i, 0];
                        item._text[2] = data1[i, 1];
                        item._text[3] = data2[i, 1];
                        item._text[4] = data1[i, 2];
                        item._text[5] = data2[i, 2];
                        item._text[6] = data1[i, 3];
                        item._text[7] = data2[i, 3];
                        item._text[8] = data1[i, 4];
                        item._text[9] = data2[i, 4];

                        _dataItems.Add(item);
                    }
                }
                else
                {
                    // パラメータ書式３（１行に１つ）
                    //（Ｆ　Ｎｏ．）（機能コード名称） （設定値）（初期値）
                    _dataItemsX.Add(_headerItemX[0]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[1]);
                    _dataItemAlignment.Add(Alignment.Left);
                    _dataItemsX.Add(_headerItemX[2] + (int)e.Graphics.MeasureString(_headerItem._text[2], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);
                    _dataItemsX.Add(_headerItemX[3] + (int)e.Graphics.MeasureString(_headerItem._text[3], _font).Width);
                    _dataItemAlignment.Add(Alignment.Right);

                    // 印刷:編集した書式、データを挿入する
                    _dataItems = new List<PrintItem>();

                    foreach (var dataItem in m_dataItemDisp)
                    {
                        PrintItem item = new PrintItem(Cols * _colPerLine);
                        item._text[0] = dataItem._text[0];
                        item._text[1] = shrinkStr(e, dataItem._text[1], titleWidth);
                        item._text[2] = dataItem._text[2];
                        // The factory value is grid column 7, held in _text[3] by the order in
                        // bHeaderCol.
                        item._text[3] = dataItem._text[3];

                        _dataItems.Add(item);

                    }
                }
            }

        }
        #endregion 印刷データ作成

        /// <summary>
        /// 印刷オブジェクトに出力する文字列を縮める
        /// 	インバータ名称及びコメント印刷のサイズ調整用
        /// </summary>
        /// <param name="e"></param>
        /// <param name="inStr"></param>
        /// <returns></returns>
        private string shrinkStr(PrintPageEventArgs e, string inStr, int inWidthLimit)
        {
            // Adds characters one at a time. As soon as the measured prefix is wider than the
            // limit minus the marker width, it returns the last prefix that fit with _ShortageStr
            // appended. If the whole string fits, it is returned unchanged, and an empty input
            // returns "".
            string outStr = "";
            string workStr = "";
            // The marker's width is reserved up front so the cut text plus the marker stays within
            // inWidthLimit. For example, with a limit of 100 and a marker of 12, a prefix may grow
            // up to 88.
            int w = (int)e.Graphics.MeasureString(_ShortageStr, _font).Width;
            foreach (char c in inStr)
            {
                outStr += c.ToString();
                if (e.Graphics.MeasureString(outStr, _font).Width > (inWidthLimit - w))
                {
                    workStr += _ShortageStr;
                    return workStr;
                }
                workStr = outStr;
            }
            return workStr;
        }

        #region 印刷指示(Print-PrintPreview)

        /// <summary>
        /// 指定のページ設定、印刷に対する印刷指示
        /// （印刷ダイアログを開いて印刷する）
        /// </summary>
        public void Print(PageSettings pageSettings, PrinterSettings printerSettings)
        {
            // Any exception from building the document, the dialog or printing is caught and
            // written through Common.WriteTrapMessage, and is not passed to the caller.
            try
            {
                // 印刷用のドキュメント		
                PrintDocument pd = new PrintDocument();
                // The caller's page and printer settings become this document's defaults before
                // the dialog opens, so the dialog starts from them.
                pd.DefaultPageSettings = pageSettings;
                pd.PrinterSettings = printerSettings;

                // ページ設定・印刷設定と実際の印刷　に際して
                // ページ単位での印刷を扱えるようにするイベント・ハンドラー
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                // BeginPrint creates the font, pens and counters that the page handler depends on,
                // and EndPrint releases them after the job.
                pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
                pd.EndPrint += new PrintEventHandler(pd_EndPrint);

                //「印刷のプロパティ」ダイアログボックス
                PrintDialog pdg = new PrintDialog();
                pdg.Document = pd;
                // 印刷実行
                if (pdg.ShowDialog() == DialogResult.OK)
                {
                    // The job runs only if the user confirms the dialog. Cancelling prints
                    // nothing.
                    pd.Print();
                }
                pdg.Dispose();
            }
            catch (Exception ex)
            {
                Common.WriteTrapMessage(ex.Message);
            }

        }

        /// <summary>
        /// 指定のページ設定、印刷に対する印刷指示
        /// （印刷プレビューを開いて印刷する）
        /// </summary>
        public void PrintPreview(PageSettings pageSettings, PrinterSettings printerSettings)
        {
            // This call and the PrintErrTrap_Del call at the end bracket the whole preview,
            // including the caught-exception path.
            Common.PrintErrTrap_Add();
            try
            {
                // 印刷用のドキュメント		
                PrintDocument pd = new PrintDocument();
                pd.DefaultPageSettings = pageSettings;
                pd.PrinterSettings = printerSettings;

                // ページ設定・印刷設定と実際の印刷　に際して
                // ページ単位での印刷を扱えるようにするイベント・ハンドラー
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
                pd.EndPrint += new PrintEventHandler(pd_EndPrint);

                PrintPreviewDialog pdpv = new PrintPreviewDialog();
                // Mouse wheel events on the preview window go to PrintPreviewDialog_MouseWheel.
                pdpv.MouseWheel += PrintPreviewDialog_MouseWheel;
                pdpv.Document = pd;
                // The preview opens maximized without an icon.
                pdpv.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                pdpv.ShowIcon = false;
                // 印刷実行
                if (pdpv.ShowDialog() == DialogResult.OK)
                {
                    // The document prints only when the preview dialog returns OK.
                    pd.Print();
                }
                pdpv.Dispose();
            }
            catch (Exception ex)
            {
                Common.WriteTrapMessage(ex.Message);
            }
            Common.PrintErrTrap_Del();
        }

		/// <summary>
		/// 印刷開始
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            // Runs at the start of each print job. Every preview render and every real print
            // starts from these same values, and none of the previous job's state carries over.
            try
            {
                //内部的に使用する状態変数の初期化
                _currentLine = -1;

                _currentPage = 1;

                _maxPage = 1;

                // This font is the one MakePrintData and shrinkStr measure with, and each row is 5
                // px taller than the font.
                _font = new Font("ＭＳ ゴシック", 8.5f, FontStyle.Regular);

                _thinPen = new Pen(Brushes.Black, 1);
                _thickPen = new Pen(Brushes.Black, 2);
                _DotPen = new Pen(Brushes.Black, 1);
                _DotPen.DashStyle = DashStyle.Dot;

                _lineHeight = _font.Height + 5;

                // Each job starts by drawing the header.
                _status = PrintStatus.HeaderDrawing;

                _currentDataLine = 0;

                // This value is zero until MakePrintData sets it.
                _colPerLine = 0;

                UpdateFileInfo();

            }
            catch (Exception ex)
            {
                // トレースメッセージ出力
                Common.WriteTrapMessage(ex.ToString());

                // If setting up fails, the print job is cancelled, so no page is drawn with
                // missing fonts or pens.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 印刷終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pd_EndPrint(object sender, PrintEventArgs e)
        {
            // Disposes the job's font and pens and clears the fields. The next job's pd_BeginPrint
            // creates them again, and the null checks allow this handler to run even after a
            // failed start.
            if (_font != null)
            {
                _font.Dispose();
            }
            _font = null;
            if (_thinPen != null)
            {
                _thinPen.Dispose();
            }
            _thinPen = null;
            if (_thickPen != null)
            {
                _thickPen.Dispose();
            }
            _thickPen = null;
            if (_DotPen != null)
            {
                _DotPen.Dispose();
            }
            _DotPen = null;

        }

        #endregion 印刷指示(Print-PrintPreview)
    }
}
