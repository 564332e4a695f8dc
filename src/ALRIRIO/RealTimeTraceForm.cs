/*
 * Part of a Windows Forms trace-display form. The code shown here prints the currently drawn
 * trace. Print and PrintPreview each build a PrintDocument and hook up three handlers.
 * pd_BeginPrint collects the channels whose display flag is set and resets the row and page
 * counters and the font. pd_PrintPage then moves one logical row counter through a fixed layout,
 * carrying on across pages: title rows, the scaled graph image, a trigger/channel header, one row
 * per displayed analog and then digital channel, a comment line and the file-info text.
 * pd_EndPrint releases the font, and the printed label strings come from write-only properties
 * that must be set first.
 */
using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Threading;
using System.Windows.Forms;
using ALRIRIO.Class;
using ALRIRIO.Properties;
using VGX_RTM_Dialog;

namespace ALRIRIO
{
   public partial class RealTimeTraceForm : Form
   {
      // 最大チャンネル数
      public const Int32 ANALOG_CH_MAX = 4;  //アナログch数

      private const string ANA_CH_TEXT = "A-CH";
      private Int32 nAnalog_Ch_Ini_Max = 0;   // アナログch数       

      private const string CH_TEXT = "CH";


      public const Int32 DIGITAL_CH_MAX = 8;  //デジタルch数

      private const string DIG_CH_TEXT = "D-CH";
      private Int32 nDigital_Ch_Ini_Max= 0;   // デジタルch数

      private const string BUTTON_MIN_TEXT = "＿";
      private const string BUTTON_MAX_TEXT = "□";

      private const short GRAPH_CYCLE_TIME = 50;
      /// <summary>
      /// isDrawView gates both Print and PrintPreview: while it is false they only show a warning
      /// and create no print document.
      /// </summary>
      private bool isSaved = false;
      private bool isDrawView = false;
      private string sSaveFileName = "";

      private double nSampleTime = 0;
      private WrapTraceDigitalDataArea gstDigitalData = new WrapTraceDigitalDataArea();
      private WrapTraceData gstSTraceTbl = new WrapTraceData();
      private WrapTraceCommand m_stTraceComandPrm = new WrapTraceCommand();

      /// <summary>
      /// doc and rtm feed the printout: doc supplies the inverter model row, and rtm supplies the
      /// per-channel display, filter, trigger and connection data plus the sampling time and
      /// trigger condition.
      /// </summary>
      private RtmDoc doc;
      private RtmWaveInfo rtm;
      private SettingInfo setting;
      private ANALOG_WAVEINF[] analog;
      private DIGITAL_WAVEINF[] digital;
      private GRAPH_POSITIONINF graphPos;
      private GRAPH_LINEINF graphLine;
      private GraphAdaptor adaptor;

      private bool isTracing = false;
      private bool bAutoTraceFlg;                     //自動トレース中かどうか
      /// <summary>
      /// StartTime and TriggerTime are printed on title rows 4 and 5; a StartTime before year 1900
      /// prints as a dashed placeholder, and a default TriggerTime prints as blank.
      /// </summary>
      private DateTime StartTime;
      private DateTime TriggerTime;
      private bool isDraw;                            //描画フラグ
      private bool bDiscontinuousFlg = false;         //データの不連続フラグ
      private short sCount = 0;                       //コマンド発行カウンタ
      private int savefile_no;
      private int size;
      private int m_nChgCnt = 0;
      private Boolean m_nColorType = false;
      private Color titleColor = System.Drawing.SystemColors.ControlText;


      private const Int32 DEFAULT_WIDTH = 1023;
      private const Int32 DEFAULT_HEIGHT = 768;
      private const Int32 MIN_GRAPH_WIDTH = 300;


      private LOGFONT logfont = new LOGFONT();
      private bool Key_flg;
      private bool init_flg;

      private bool m_bCancel = false;                 //キャンセルフラグ
      private ConnectInfo connect;
      private Int32 connect_type;

      private bool isFileOpen;                        //ファイルオープンの有無

      private string sFilePath = "";                   //ファイルを開いた際のパス保持用

      private bool bOnlineMode = true;                //オンライン状態かどうか

      public int m_nConnectInvIndex;

      private Boolean m_bGraphFirstFlg = false;       //グラフの初回読込みか

      private const Int32 MNT_GRP_TOP_POSITION = 0;   //グラフ描画位置  
      private const Int32 MNT_GRP_LEFT_POSITION = 0;  //グラフ描画位置  

      bool m_bGrpMouseDown = false;                   //グラフでのマウスの押下(タッチパネル対応)
      int m_nGraphTime = 0;
      uint m_unScPos = 0;
      int nOldXPos = 0;                               //グラフスクロール位置
      uint m_nNumOfData;

      Cursor cur;

      // 0.5divをGraphAdaptorに返すための値
      private const float GRID_SIZE = 50f;

      //ini
      /// <summary>
      /// XLoader.iniのパス名
      /// </summary>
      private const string INI_XLOADER_PATH = "XLoader.ini";      //xLoaderiniファイル名（絶対パスではない
     
      /// <summary>
      /// リアルタイムトレースのセクション名
      /// </summary>
      private const string INI_SECTION_REALTIMEINF = "REALTIMEINF";     
      /// <summary>
      /// HistricalTraceFormのセクション名
      /// </summary>
      private const string INI_SECTION_HISTORICALINF = "HISTORICALINF";  

      private const string INI_KEY_REALTIMEDIV = "RealtimeInf_DivSetting";
      private const string INI_KEY_HISTORICALDIV = "HistoricalInf_DivSetting";

      /// <summary>
      /// X軸ラジオボタングループ
      /// </summary>
      private System.Windows.Forms.RadioButton[] radioCh;

      /// <summary>
      /// グラフ拡大倍率値が更新された
      /// </summary>
      private Boolean zoomChanged = false;
      /// <summary>
      /// グラフ拡大倍率値の変更前のデータ
      /// </summary>
      private decimal oldValue = 0;
     
      /// <summary>
      /// The monitor settings arrays are indexed by channel number when printing, so each channel
      /// index kept in _validAnalogCh or _validDigitalCh needs a matching entry here for its cursor
      /// A, B and A-B texts.
      /// </summary>
      private ChMonSetting[] A_ChMonSetting;
      private ChMonSetting[] D_ChMonSetting;
      private ChViewSetting[] A_ChSetting;
      private ChViewSetting[] D_ChSetting;

      private bool ChDispDisabled = false;    //trueなら表示チャンネルの更新はしない

      public const Int32 VIEW_CH_MAX = 24;    // 最大のCH数
      private GraphAdaptor adaptor2;
      private RtmDoc doc2;
      private RtmWaveInfo rtm2;
      /// <summary>
      /// アラームコード表示
      /// </summary>
      private Class.AlarmCodeXml m_AlarmCode = null;
      private TbmTraceInfo traceBackInfo = null;


      /// <summary>
      /// readonly, so it is fixed once the form is constructed. In printing it picks the trace-type
      /// text on row 0, and only in TBM mode is the trigger time re-read from the wave info.
      /// </summary>
      private readonly TRACE_MODE traceMode;          //リアルタイムトレース、履歴トレース、トレースバック機能のどの画面か指定したenum値


      private IContainer components;
      private System.Windows.Forms.TabControl tabControl_Setting;
      private System.Windows.Forms.TabPage tabPage_Graph;
      private System.Windows.Forms.TextBox textBox_Title;
      private System.Windows.Forms.TextBox textBox_traceStatus;
      private System.Windows.Forms.Button button_Save;
      private System.Windows.Forms.Button button_Copy;
      private System.Windows.Forms.GroupBox groupBox_Graph;
      private System.Windows.Forms.Button button_ResetLinePos;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.NumericUpDown numericUpDown_scale;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.NumericUpDown numericUpDown_zoom;
      private System.Windows.Forms.Label label_Graph_MagSelect;
      private System.Windows.Forms.NumericUpDown numericUpDown_YPos;
      private System.Windows.Forms.Label label_Graph_XSelect;
      private System.Windows.Forms.GroupBox groupBox_SelectCH;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.ComboBox comboBox_range;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label_TraceTime;
      private System.Windows.Forms.HScrollBar hScrollBar_GageG;
      private System.Windows.Forms.HScrollBar hScrollBar_GrphMove;
      private System.Windows.Forms.VScrollBar vScrollBar_GrphMove;
      private System.Windows.Forms.Timer timer_RTM;
      private System.Windows.Forms.Button button_YGraphAdjust;
      private System.Windows.Forms.VScrollBar vScrollBar_GageH;
      private System.Windows.Forms.TabPage tabPage_Mon;
      private System.Windows.Forms.GroupBox groupBox_CursorValue;
      private System.Windows.Forms.Label label_CursorAB;
      private System.Windows.Forms.Label label_CursorB;
      private System.Windows.Forms.Label label_CursorA;
      private System.Windows.Forms.NumericUpDown numericUpDown_XPos;
      private System.Windows.Forms.Label label_Graph_YSelect;
      private System.Windows.Forms.SplitContainer splitContainer1;
      private System.Windows.Forms.Button button_Resize;
      private System.Windows.Forms.GroupBox groupBox_Mon_Spr;
      private System.Windows.Forms.GroupBox groupBox5;
      private System.Windows.Forms.RadioButton radioButton_D_CH_3;
      private System.Windows.Forms.RadioButton radioButton_D_CH_2;
      private System.Windows.Forms.RadioButton radioButton_D_CH_1;
      private System.Windows.Forms.RadioButton radioButton_A_CH_4;
      private System.Windows.Forms.RadioButton radioButton_A_CH_3;
      private System.Windows.Forms.RadioButton radioButton_A_CH_2;
      private System.Windows.Forms.RadioButton radioButton_A_CH_1;
      private System.Windows.Forms.RadioButton radioButton_D_CH_8;
      private System.Windows.Forms.RadioButton radioButton_D_CH_7;
      private System.Windows.Forms.RadioButton radioButton_D_CH_6;
      private System.Windows.Forms.RadioButton radioButton_D_CH_5;
      private System.Windows.Forms.RadioButton radioButton_D_CH_4;
      private AxGRPVGLDRLib.AxGrpVGLdr axGrpVGLdr1;
      private System.Windows.Forms.Button button_RtmDetailInfo;
      private System.Windows.Forms.GroupBox groupBox_Start_Stop;
      private System.Windows.Forms.Button button_Start_Stop;
      private System.Windows.Forms.TextBox textBox_GagePos;
      private System.Windows.Forms.Timer timer_AutoTrace;
      private System.Windows.Forms.TabPage tabPage_Bank;
      private System.Windows.Forms.ComboBox comboBox_Bank;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.ListView listView1;
      private System.Windows.Forms.ColumnHeader columnHeader1;
      private System.Windows.Forms.ColumnHeader columnHeader2;
      private System.Windows.Forms.Button button_ReadTraceBackWaveInfo;
      private System.Windows.Forms.GroupBox groupBox_Cur;
      private System.Windows.Forms.RadioButton radioButton_Disp_Horizontal;
      private System.Windows.Forms.RadioButton radioButton_Disp_Vertical;
      private System.Windows.Forms.TextBox textBox_Time_AB;
      private System.Windows.Forms.TextBox textBox_Time_B;
      private System.Windows.Forms.TextBox textBox_Time_A;
      private System.Windows.Forms.RadioButton radioButton_CurA;
      private System.Windows.Forms.RadioButton radioButton_Disp_Nothing;
      private System.Windows.Forms.RadioButton radioButton_CurAB;
      private System.Windows.Forms.RadioButton radioButton_CurB;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.RadioButton radioButton_5Part;
      private System.Windows.Forms.RadioButton radioButton_4Part;
      private System.Windows.Forms.GroupBox groupBox_GridSubAxis;
      private System.Windows.Forms.Button button_FuncCodeInfo;
      private System.Windows.Forms.Panel panel_GraphTab;
      private System.Windows.Forms.RadioButton radioButton_A_CH_8;
      private System.Windows.Forms.RadioButton radioButton_A_CH_7;
      private System.Windows.Forms.RadioButton radioButton_A_CH_6;
      private System.Windows.Forms.RadioButton radioButton_A_CH_5;
      private System.Windows.Forms.RadioButton radioButton_D_CH_16;
      private System.Windows.Forms.RadioButton radioButton_D_CH_14;
      private System.Windows.Forms.RadioButton radioButton_D_CH_15;
      private System.Windows.Forms.RadioButton radioButton_D_CH_13;
      private System.Windows.Forms.RadioButton radioButton_D_CH_12;
      private System.Windows.Forms.RadioButton radioButton_D_CH_11;
      private System.Windows.Forms.RadioButton radioButton_D_CH_10;
      private System.Windows.Forms.RadioButton radioButton_D_CH_9;
      private System.Windows.Forms.Panel panel_GraphTabBack;
      private System.Windows.Forms.VScrollBar vScrollBar_MonTab;
      private System.Windows.Forms.Panel panel_MonTab;
      private System.Windows.Forms.Panel panel_MonTabBack;
      private System.Windows.Forms.Button button_TraceBackUpdate;
      private System.Windows.Forms.Button button_DetectPeak;
      private System.Windows.Forms.Label label2;
      private AxGRPVGLDRLib.AxGrpVGLdr axGrpVGLdr2;
      private System.Windows.Forms.Button button_ReLoad;
      private System.Windows.Forms.Button button_ColorSetting;
      private System.Windows.Forms.TabPage tabPage_FileInfo;
      private System.Windows.Forms.Label label_Time;
      private System.Windows.Forms.Label label_TraceDay;
      private System.Windows.Forms.Label label_TriggerTime;
      private System.Windows.Forms.Label label_TriggerDay;
      private System.Windows.Forms.Label label_TriggerTimeView;
      private System.Windows.Forms.Label label_TriggerDayView;
      private System.Windows.Forms.Label label_TraceTimeView;
      private System.Windows.Forms.Label label_TraceDayView;
      private System.Windows.Forms.Button update_button;
      private System.Windows.Forms.RichTextBox richTextBox_fileinfo;
      private System.Windows.Forms.Label _Comment;
      private System.Windows.Forms.VScrollBar vScrollBar_GraphTab;
      private System.Windows.Forms.Label Sampling_Label;
      private System.Windows.Forms.Button button_Import;
      private System.Windows.Forms.Button button_Settings;
      private System.Windows.Forms.Button button_TraceBackDelete;


      /// <summary>
      /// 印刷開始前の初期化処理をする。
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void pd_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
      {
         // Any failure while preparing is logged and the job is cancelled through e.Cancel, so
         // PrintPage never runs with half-built lists or no font.
         try
         {
            // 印刷全般にかかわる情報の初期化
            _validAnalogCh = new List<int>();
            // Only channels whose bDispFlg is nonzero are kept, so hidden channels get no row. For
            // example, with flags 1,0,1 on channels 0 to 2 the list is {0, 2}, which gives two
            // analog rows.
            for (int ch = 0; ch < ANALOG_CH_INI_MAX; ++ch)
            {
               if (rtm.getAnalogWaveInf(ch).bDispFlg != 0)
               {
                  _validAnalogCh.Add(ch);
               }
            }

            _validDigitalCh = new List<int>();
            for (int ch = 0; ch < DIGITAL_CH_INI_MAX; ++ch)
            {
               if (rtm.getDigitalWaveInf(ch).bDispFlg != 0)
               {
                  _validDigitalCh.Add(ch);
               }
            }

            // These counters persist between PrintPage calls, so they must be reset at each
            // BeginPrint; otherwise a second print started from the same document would resume at
            // the previous run's row and page.
            _currentLine = 0;
            _currentPage = 1;
            _maxPage = 1;
            _font = new Font("ＭＳ ゴシック", 9, FontStyle.Regular);
            // Each printed row is the font height plus 5 units of spacing. All row positions, the
            // graph height and the footer position derive from this value.
            _lineHeight = _font.Height + 5;
            _isTriggerInfoDrawing = false;
            _isChannelInfoDrawing = false;

         }
         catch (System.Exception ex)
         {
            Common.WriteTrapMessage(ex.ToString());
            // Cancelling here stops the job before any page is requested.
            e.Cancel = true;
         }
      }

      private void pd_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
      {
         // Releases the font that pd_BeginPrint created; each print run creates its own.
         _font.Dispose();
      }

      /// <summary>
      /// 各ページを印刷する
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
      {
         // 印刷開始位置を決める
         Int32 nLeftPosition = e.MarginBounds.Left;
         // Columns are placed as percentages of the printable width: columnX is 1% of it. For
         // example, a width of 650 gives 6.5, so the filter column sits 65 units right of the
         // margin.
         Int32 nTopPosition = e.MarginBounds.Top;
         float columnX = e.MarginBounds.Width / 100f;   // １を固定列にしても、１を付け足してスペースを作る。
         string strWriteStr = "";

         // Integer division sets the rows per page. For example, a height of 900 with _lineHeight
         // 17 gives 52 rows.
         _pagePerLine = e.MarginBounds.Height / _lineHeight;      // 印刷可能領域に何行表示できるか
         // One row is held back for the page-number footer, which DrawFooter draws at
         // MarginBounds.Bottom minus one line height, below the last body row; 52 becomes 51.
         _pagePerLine--;   // フッターのぶんを足す

         // The graph takes half the page's rows, by integer division, so 51 rows give a 25-row
         // graph.
         _graphLine = _pagePerLine / 2;


         // Fixed layout in logical rows. Rows 0 to 7 are title lines, row 8 matches no branch and
         // stays blank, and the graph starts at row 9. With _graphLine 25, 2 analog and 3 digital
         // channels: CLOSE_HEADER 35, ANA_BODY 36, CLOSE_ANA_BODY 38, CLOSE_DIG_BODY 41, FOOTER
         // 42.
         const int TOP_HEADER = 9;                                            // トレース情報(8) + グラフ
         int CLOSE_HEADER = TOP_HEADER + _graphLine + 1;                         // トレース情報(8) + グラフ + TriggerまたはChannel情報
         int ANA_BODY = CLOSE_HEADER + 1;                                        // トレース情報(8) + グラフ + TriggerまたはChannel情報.
         int CLOSE_ANA_BODY = ANA_BODY + _validAnalogCh.Count;                   // トレース情報(8) + グラフ + TriggerまたはChannel情報 + アナログch情報
         int CLOSE_DIG_BODY = CLOSE_ANA_BODY + _validDigitalCh.Count;            // トレース情報(8) + グラフ + TriggerまたはChannel情報 + アナログch情報 + デジタルch情報
         int FOOTER = CLOSE_DIG_BODY + 1;                                        //アラーム履歴の直前


         // 印刷項目の固定情報
         int TITLE_NAME_COL = nLeftPosition;
         // Title labels are drawn at the left margin and their values 200 units to the right.
         int TITLE_CONTENTS_COL = nLeftPosition + 200;

         int TRIGGER_CHANNEL_HEADER_COL = nLeftPosition;
         int TRIGGER_FILTER_HEADER_COL = nLeftPosition + (int)(columnX * 10);
         int TRIGGER_TRIGGER_HEADER_COL = nLeftPosition + (int)(columnX * 20);
         int TRIGGER_OR_AND_HEADER_COL = nLeftPosition + (int)(columnX * 40);

         // Cursor and LC columns are anchors that get shifted to right edges once the header row
         // has been drawn on the page; see the header branch below.
         int CHANNEL_NO_HEADER_COL = nLeftPosition + (int)(columnX * 10);
         int CHANNEL_FILTER_HEADER_COL = nLeftPosition + (int)(columnX * 16);
         int CURSOR_A_HEADER_COL = nLeftPosition + (int)(columnX * 52);
         int CURSOR_B_HEADER_COL = nLeftPosition + (int)(columnX * 65);
         int CURSOR_AB_HEADER_COL = nLeftPosition + (int)(columnX * 77);
         int LC_NO_HEADER_COL = nLeftPosition + (int)(columnX * 90);

         // ページの印刷処理
         for (int printPosY = 0; printPosY < _pagePerLine; printPosY++)
         {
            // printPosY is the row on this page, while _currentLine is the row in the whole
            // document; the two differ from page 2 onward.
            int nWritePosition = nTopPosition + printPosY * _lineHeight;


            // Rows 0 to 7 are matched by the document-wide counter, so they are printed once, at
            // the start of the document.
            if (_currentLine == 0)
            {
               // 固定情報 タイトル名（例：トレース見本
               _maxPage = GetMaxPage(e);

               // RTM and HIM have their own texts; any other mode, such as TBM, falls to the
               // trace-back text.
               switch (traceMode)
               {
                  case TRACE_MODE.RTM:
                     strWriteStr = _traceTypeRealTime;
                     break;

                  case TRACE_MODE.HIM:
                     strWriteStr = _traceTypeHistorical;
                     break;

                  default:
                     strWriteStr = _traceTypeTraceBack;
                     break;
               }//switch (traceMode)


               // The trace-type label goes in the name column and the text chosen from traceMode
               // goes in the contents column.
               e.Graphics.DrawString(_traceType, _font, Brushes.Black, TITLE_NAME_COL, nWritePosition);
               // データ部
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, TITLE_CONTENTS_COL, nWritePosition);
            }
            else if (_currentLine == 1)
            {
               // 固定情報
               e.Graphics.DrawString(_fileName, _font, Brushes.Black, TITLE_NAME_COL, nWritePosition);
               // データ部
               e.Graphics.DrawString(Text, _font, Brushes.Black, TITLE_CONTENTS_COL, nWritePosition);
            }
            else if (_currentLine == 2)
            {
               //固定情報
               e.Graphics.DrawString(_InvModel, _font, Brushes.Black, TITLE_NAME_COL, nWritePosition);

               // データ部
               strWriteStr = doc.GetInvModel();
               // The inverter model comes straight from doc each time this row is printed.
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, TITLE_CONTENTS_COL, nWritePosition);
            }
            else if (_currentLine == 3)
            {
               // 固定情報
               e.Graphics.DrawString(_printTime, _font, Brushes.Black, TITLE_NAME_COL, nWritePosition);
               // データ部
               e.Graphics.DrawString(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), _font, Brushes.Black, TITLE_CONTENTS_COL, nWritePosition);
            }
            else if (_currentLine == 4)
            {
               // 固定情報
               e.Graphics.DrawString(_startTime, _font, Brushes.Black, TITLE_NAME_COL, nWritePosition);

               // データ部
               if (StartTime.Year < 1900)
               {
                  // Covers an unset StartTime: the default DateTime is year 1, so it prints as
                  // dashes rather than as a date.
                  strWriteStr = "----/--/-- --:--:--";
               }
               else
               {
                  strWriteStr = StartTime.ToString("yyyy/MM/dd HH:mm:ss");
               }
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, TITLE_CONTENTS_COL, nWritePosition);
            }
            else if (_currentLine == 5)
            {
               // 固定情報
               e.Graphics.DrawString(_triggerTime, _font, Brushes.Black, TITLE_NAME_COL, nWritePosition);
               if (traceMode == TRACE_MODE.TBM)
               {
                  // In TBM mode the trigger time is taken from the wave info string. If parsing
                  // fails, TryParse leaves TriggerTime at the default DateTime, which the next
                  // check prints as blank.
                  DateTime.TryParse(rtm.m_stRtmWaveInf.Triggertime, out TriggerTime);
               }
               // A TriggerTime equal to the default DateTime means none is known, so the value
               // column is left empty.
               if (TriggerTime.CompareTo(new DateTime()) == 0)
               {
                  strWriteStr = "";
               }
               else
               {
                  strWriteStr = TriggerTime.ToString("yyyy/MM/dd HH:mm:ss");
               }
               // データ部
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, TITLE_CONTENTS_COL, nWritePosition);
            }
            else if (_currentLine == 6)
            {
               // 固定情報
               e.Graphics.DrawString(_samplingTime, _font, Brushes.Black, TITLE_NAME_COL, nWritePosition);
               // データ部
               strWriteStr = rtm.m_stRtmWaveInf.nSamplingTime.ToString() + Resources.Str_sampling_unit_ms;
               // The sampling time is printed as its number followed by the resource unit suffix.
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, TITLE_CONTENTS_COL, nWritePosition);
            }
            else if (_currentLine == 7)
            {
               // 固定情報
               e.Graphics.DrawString(_timePerDiv, _font, Brushes.Black, TITLE_NAME_COL, nWritePosition);
               // データ部
               e.Graphics.DrawString(comboBox_range.Text + "/DIV", _font, Brushes.Black, TITLE_CONTENTS_COL, nWritePosition);

               //トレース見本 グラフとトレースバックの分割印刷の2行目から 
               nWritePosition += _lineHeight;
            }
            else if (_currentLine == TOP_HEADER)
            {
               // グラフ部分
               Image graph = adaptor.GetGraphImage();

               //トレース見本 グラフとトレースバックの分割印刷計算の開始
               //倍率計算。倍率はグラフの高さを基準としてはかる。
               //倍率倍していいか判定し、倍率倍できないのであれば、横幅を基準にして、倍率を計算し直す。
               double scale;
               // The graph first scales to fit its band of rows. For example, 25 rows of 17 give h
               // = 425, and an 800x400 image gets scale 1.0625 and width 850.
               double h = _graphLine * _lineHeight;
               scale = h / graph.Height;
               double w = graph.Width * scale;
               double gh = graph.Height * scale;

               double offset = 0;

               // If that width overflows the margins, the scale is taken from the width instead.
               // With a width of 650 it becomes 0.8125, giving 650x325, and offset (425-325)/2 =
               // 50 centers the image vertically in its band.
               if (e.MarginBounds.Width < w)
               {
                  scale = ((double)e.MarginBounds.Width / (double)graph.Width);
                  w = graph.Width * scale;
                  gh = graph.Height * scale;
                  offset = (h - gh)/2;
               }

               //トレース見本 グラフの描画位置と倍率変更 
               e.Graphics.DrawImage(graph, nLeftPosition, nWritePosition + (int)offset, (int)w, (int)gh);
               graph.Dispose();

               // グラフの行数分進める
               printPosY += _graphLine;
               _currentLine += _graphLine;
            }
            else if (_currentLine == CLOSE_HEADER || (printPosY == 0 && _isTriggerInfoDrawing))
            {
               //チャンネル情報トレース
               if (_isTriggerInfoDrawing)
               {
                  // Trigger情報とChannel情報が左右に出力される都合で、
                  // 先にトリガー情報が書き出されるページだった場合、次のページでトレースがずれてしまう。
                  // その対策として、先にトリガー情報がかき出されているページ場合はCurrentLineを+1減らしておき、
                  // 各ラインに共通の処理が対象になるように実装。
                  _isTriggerInfoDrawing = false;
                  // A repeated header must not use up a logical row. This decrement is undone by
                  // the _currentLine++ at the end of the loop, so the channel row that did not fit
                  // on the previous page is printed right under the repeated header.
                  --_currentLine;
               }
               // The trigger headings and the cursor headings are drawn on the same row, left and
               // right.
               DrawTriggerInfoHeader(e, nWritePosition, TRIGGER_CHANNEL_HEADER_COL, TRIGGER_FILTER_HEADER_COL, TRIGGER_TRIGGER_HEADER_COL, TRIGGER_OR_AND_HEADER_COL);
               DrawChannelInfoHeader(e, nWritePosition, TRIGGER_CHANNEL_HEADER_COL, CHANNEL_NO_HEADER_COL, CHANNEL_FILTER_HEADER_COL, CURSOR_A_HEADER_COL, CURSOR_B_HEADER_COL, CURSOR_AB_HEADER_COL, LC_NO_HEADER_COL);

               // These column variables are locals set before the loop, so the shift lasts only
               // for the rest of this page. Each new page starts from the unshifted margins, which
               // is one reason the header branch runs again at the top of the page.
               TRIGGER_CHANNEL_HEADER_COL += 5;
               TRIGGER_FILTER_HEADER_COL += 5;
               TRIGGER_TRIGGER_HEADER_COL += 5;
               TRIGGER_OR_AND_HEADER_COL += 5;

               // Each cursor and LC column becomes its heading's right edge minus 5. Values below
               // are drawn at that x minus their own measured width, so they line up right-aligned
               // under the heading's end.
               CURSOR_A_HEADER_COL += (int)e.Graphics.MeasureString(_cursorA, _font).Width - 5;
               CURSOR_B_HEADER_COL += (int)e.Graphics.MeasureString(_cursorB, _font).Width - 5;
               CURSOR_AB_HEADER_COL += (int)e.Graphics.MeasureString(_cursorAB, _font).Width - 5;
               LC_NO_HEADER_COL += (int)e.Graphics.MeasureString(_invNo, _font).Width - 5;

               // Once set, every later page begins with the header branch on its first row.
               _isTriggerInfoDrawing = true;

            }
            else if (ANA_BODY <= _currentLine && _currentLine < CLOSE_ANA_BODY)
            {
               // アナログチャンネル情報
               Int32 ch = _validAnalogCh[_currentLine - ANA_BODY];
               // ch is a zero-based channel index taken from the display list, and the label shows
               // it one-based, so index 0 prints as channel 1.
               strWriteStr = A_WaveDetailsSetting.GetChStr(ch + 1);
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, TRIGGER_CHANNEL_HEADER_COL, nWritePosition);

               // byFunc 0 prints no filter, 2 peak, and 3 auto; any other value, 1 included,
               // prints the low-pass filter text built from fLpf.
               if (rtm.getAnalogWaveInf(ch).byFunc == 0)
               {
                  strWriteStr = A_WaveDetailsSetting.GetFilterNothingStr();
               }
               else if (rtm.getAnalogWaveInf(ch).byFunc == 2)
               {
                  strWriteStr = A_WaveDetailsSetting.GetFilterPeakStr();
               }
               else if (rtm.getAnalogWaveInf(ch).byFunc == 3)
               {
                  strWriteStr = A_WaveDetailsSetting.GetFilterAutoStr();
               }
               else
               {
                  strWriteStr = A_WaveDetailsSetting.GetFilterStr(rtm.getAnalogWaveInf(ch).fLpf);
               }
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, TRIGGER_FILTER_HEADER_COL, nWritePosition);

               // Analog trigger edge codes: 1 is the rising-edge text, 2 the falling-edge text,
               // and anything else prints as unused.
               switch (rtm.getAnalogWaveInf(ch).byTrgEdge)
               {
                  case 1:
                     strWriteStr = A_WaveDetailsSetting.GetTriggerHighEdgeStr();
                     break;

                  case 2:
                     strWriteStr = A_WaveDetailsSetting.GetTriggerLowEdgeStr();
                     break;

                  default:
                     strWriteStr = A_WaveDetailsSetting.GetTriggerNoUseStr();
                     break;
               }
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, TRIGGER_TRIGGER_HEADER_COL, nWritePosition);

               // The AND/OR condition belongs to the whole trace, not to a channel, so every
               // channel row repeats the same value.
               if (rtm.m_stRtmWaveInf.byTrgCondition != 0)
               {
                  strWriteStr = "AND";
               }
               else
               {
                  strWriteStr = "OR";
               }
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, TRIGGER_OR_AND_HEADER_COL, nWritePosition);

               // The cursor values are the texts currently shown in the monitor settings for this
               // channel, right-aligned against the shifted cursor columns.
               strWriteStr = A_ChMonSetting[ch].GraphDataA.Text;
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, CURSOR_A_HEADER_COL - e.Graphics.MeasureString(strWriteStr, _font).Width, nWritePosition);
               strWriteStr = A_ChMonSetting[ch].GraphDataB.Text;
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, CURSOR_B_HEADER_COL - e.Graphics.MeasureString(strWriteStr, _font).Width, nWritePosition);
               strWriteStr = A_ChMonSetting[ch].GraphDataAB.Text;
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, CURSOR_AB_HEADER_COL - e.Graphics.MeasureString(strWriteStr, _font).Width, nWritePosition);

               // The channel's connection number is printed right-aligned under the
               // inverter-number heading.
               strWriteStr = rtm.m_stRtmWaveInf.astAnalogCh[ch].nConnectNo.ToString();
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, LC_NO_HEADER_COL - e.Graphics.MeasureString(strWriteStr, _font).Width, nWritePosition);
            }
            else if (CLOSE_ANA_BODY <= _currentLine && _currentLine < CLOSE_DIG_BODY)
            {
               // デジタルチャンネル情報
               Int32 ch = _validDigitalCh[_currentLine - CLOSE_ANA_BODY];
               // Digital rows start where the analog rows end, so the row offset from
               // CLOSE_ANA_BODY picks the entry in _validDigitalCh.
               strWriteStr = D_WaveDetailsSetting.GetChStr(ch + 1);
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, TRIGGER_CHANNEL_HEADER_COL, nWritePosition);
               // Digital channels have no filter, so an empty string is drawn in that column.
               strWriteStr = "";
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, TRIGGER_FILTER_HEADER_COL, nWritePosition);

               // Digital trigger codes add level triggers: 1 and 2 are edges, 4 is the high-level
               // text and 3 the low-level text, and anything else prints as unused.
               switch (rtm.getDigitalWaveInf(ch).byTrgEdge)
               {
                  case 1:
                     strWriteStr = D_WaveDetailsSetting.GetTriggerHighEdgeStr();
                     break;

                  case 2:
                     strWriteStr = D_WaveDetailsSetting.GetTriggerLowEdgeStr();
                     break;

                  case 4:
                     strWriteStr = D_WaveDetailsSetting.GetTriggerHighStr();
                     break;

                  case 3:
                     strWriteStr = D_WaveDetailsSetting.GetTriggerLowStr();
                     break;

                  default:
                     strWriteStr = D_WaveDetailsSetting.GetTriggerNoUseStr();
                     break;
               }
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, TRIGGER_TRIGGER_HEADER_COL, nWritePosition);

               if (rtm.m_stRtmWaveInf.byTrgCondition != 0)
               {
                  strWriteStr = "AND";
               }
               else
               {
                  strWriteStr = "OR";
               }
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, TRIGGER_OR_AND_HEADER_COL, nWritePosition);

               strWriteStr = D_ChMonSetting[ch].GraphDataA.Text;
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, CURSOR_A_HEADER_COL - e.Graphics.MeasureString(strWriteStr, _font).Width, nWritePosition);
               strWriteStr = D_ChMonSetting[ch].GraphDataB.Text;
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, CURSOR_B_HEADER_COL - e.Graphics.MeasureString(strWriteStr, _font).Width, nWritePosition);
               // The A-B difference column is left empty for digital channels; only the A and B
               // values are printed.
               strWriteStr = "";
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, CURSOR_AB_HEADER_COL - e.Graphics.MeasureString(strWriteStr, _font).Width, nWritePosition);

               strWriteStr = rtm.m_stRtmWaveInf.astDigitalCh[ch].nConnectNo.ToString();
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, LC_NO_HEADER_COL - e.Graphics.MeasureString(strWriteStr, _font).Width, nWritePosition);
               if (ch == _validDigitalCh[_validDigitalCh.Count - 1])
               {
                  _isChannelInfoDrawing = false;
               }
            }
            else if (_currentLine == CLOSE_DIG_BODY)
            {
               // The comment label sits one row after the last channel. Subtracting 5 cancels the
               // indent added after the header row on this page.
               e.Graphics.DrawString(_comment, _font, Brushes.Black, TRIGGER_CHANNEL_HEADER_COL - 5, nWritePosition);
            }
            else if (_currentLine == FOOTER)
            {
               /// アラーム
               strWriteStr = richTextBox_fileinfo.Text;
               // The file-info text box content is drawn from this row in one call. DrawString
               // renders its line breaks, while the layout counts it as a single logical row.
               e.Graphics.DrawString(strWriteStr, _font, Brushes.Black, TRIGGER_CHANNEL_HEADER_COL, nWritePosition);
            }
            // Every branch ends here, including the graph and the header repeat, whose own counter
            // changes are built around this increment.
            _currentLine++;
         }

         //フッター
         DrawFooter(e);

         // 全情報が印刷されるまで次のページを印刷する
         if (_currentLine <= FOOTER)
         {
            // Another page is asked for while the FOOTER row has not yet been printed. The page
            // number shown in the footer is advanced here.
            _currentPage++;
            // FOOTER is the last row in the layout. While it has not been reached, another page is
            // requested and PrintPage resumes from _currentLine.
            e.HasMorePages = true;
         }
         else
         {
            // Once the FOOTER row has printed, the job ends on this page.
            e.HasMorePages = false;
         }
      }

      /// <summary>
      /// 印刷時のフッターを描画する
      /// </summary>
      /// <param name="e">PrintPageEventArgsクラスのインスタンス</param>
      private void DrawFooter(System.Drawing.Printing.PrintPageEventArgs e)
      {

         // Page text such as "2/3", from the running page number and the total fixed at row 0.
         string footerText = _currentPage.ToString() + "/" + _maxPage.ToString();

         // 左下座標を計算
         int x = e.MarginBounds.Left;
         // Centers the text: the left margin plus half of the space the measured text leaves free.
         x += (e.MarginBounds.Width - (int)e.Graphics.MeasureString(footerText, _font).Width) / 2;
         // Drawn in the row held back by the _pagePerLine decrement, so it never overlaps body
         // rows.
         int y = e.MarginBounds.Bottom - _lineHeight;
         e.Graphics.DrawString(footerText, _font, Brushes.Black, x, y);
      }




      /// <summary>
      /// チャンネル情報のヘッダを描画する
      /// </summary>
      /// <param name="e"></param>
      private void DrawTriggerInfoHeader(System.Drawing.Printing.PrintPageEventArgs e, int y, int chX, int flX, int tcX, int oaX)
      {
         // Draws the four trigger-side headings on row y at the x positions the caller passes; the
         // caller shifts those positions only after this call.
         e.Graphics.DrawString(
          _channel, _font, Brushes.Black, chX, y);

         e.Graphics.DrawString(
             _filter, _font, Brushes.Black, flX, y);

         e.Graphics.DrawString(
             _triggerCondition, _font, Brushes.Black, tcX, y);

         e.Graphics.DrawString(
             _orAnd, _font, Brushes.Black, oaX, y);
      }

      /// <summary>
      /// チャンネル情報のヘッダを描画する
      /// </summary>
      /// <param name="e"></param>
      private void DrawChannelInfoHeader(System.Drawing.Printing.PrintPageEventArgs e, int y, int chX, int lcX, int mnX, int caX, int cbX, int cabX, int inX)
      {
         // Only the cursor A, B, A-B and inverter-number headings are drawn, each at its given x.
         // These same x values are then moved to the headings' right edges by the caller.
         e.Graphics.DrawString(
         _cursorA, _font, Brushes.Black, caX, y);

         e.Graphics.DrawString(
             _cursorB, _font, Brushes.Black, cbX, y);

         e.Graphics.DrawString(
             _cursorAB, _font, Brushes.Black, cabX, y);

         e.Graphics.DrawString(
              _invNo, _font, Brushes.Black, inX, y);
      }

      /// <summary>
      /// Write-only label texts drawn by pd_PrintPage and its header helpers; they must be set
      /// before Print or PrintPreview, since nothing here gives them values.
      /// </summary>
      public string TraceType { set { _traceType = value; } }
      public string TraceTypeRealTime { set { _traceTypeRealTime = value; } }
      public string TraceTypeHistorical { set { _traceTypeHistorical = value; } }
      public string TraceTypeTraceBack { set { _traceTypeTraceBack = value; } }
      public string FileName { set { _fileName = value; } }
      public string InvModel { set { _InvModel = value; } }
      public string PrintTime { set { _printTime = value; } }
      public string stringStartTime { set { _startTime = value; } }
      public string stringtriggerTime { set { _triggerTime = value; } }
      public string AlarmTime { set { _alarmTime = value; } }
      public string SamplingTime { set { _samplingTime = value; } }
      public string TimePerDiv { set { _timePerDiv = value; } }
      public string Channel { set { _channel = value; } }
      public string Filter { set { _filter = value; } }
      public string TriggerCondition { set { _triggerCondition = value; } }
      public string OrAnd { set { _orAnd = value; } }
      public string LineColor { set { _lineColor = value; } }
      public string MonitorName { set { _monitorName = value; } }
      public string CursorA { set { _cursorA = value; } }
      public string CursorB { set { _cursorB = value; } }
      public string CursorAB { set { _cursorAB = value; } }
      public string InvNo { set { _invNo = value; } }


      /// <summary>
      /// Printボタンを押されたときの印刷画面表示をする。
      /// </summary>
      public void Print(System.Drawing.Printing.PageSettings pageSettings, System.Drawing.Printing.PrinterSettings printerSettings)
      {
         // Without a drawn trace there is nothing to print, so only a warning is shown.
         if (!isDrawView)
         {
            Common.dispWarning(Resources.WarnMsg_NotTraceData);
            return;
         }
         try
         {
            // A new document is built on each call with the caller's page and printer settings,
            // and the three handlers carry all print state.
            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
            pd.DefaultPageSettings = pageSettings;
            pd.PrinterSettings = printerSettings;
            //Printイベントハンドラ(印刷ページの印刷が必要なときに発生)
            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);
            //印刷開始前にかかわる情報の初期化
            pd.BeginPrint += new System.Drawing.Printing.PrintEventHandler(pd_BeginPrint);
            //印刷終了時にかかわる情報の初期化
            pd.EndPrint += new System.Drawing.Printing.PrintEventHandler(pd_EndPrint);

            using (System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog())
            {
               dialog.Document = pd;
               // Printing happens only when the dialog is confirmed; cancelling leaves the
               // document unused.
               if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
               {
                  pd.Print();
               }

            }
         }
         catch (System.Exception ex)
         {
            // Failures are logged by message only and are not rethrown to the caller.
            Common.WriteTrapMessage(ex.Message);
         }
      }


      /// <summary>
      /// Printボタンを押されたときの印刷プレビュー画面表示をする。
      /// </summary>
      public void PrintPreview(System.Drawing.Printing.PageSettings pageSettings, System.Drawing.Printing.PrinterSettings printerSettings)
      {
         if (!isDrawView)
         {
            Common.dispWarning(Resources.WarnMsg_NotTraceData);
            return;
         }
         // PrintErrTrap_Add and PrintErrTrap_Del bracket the preview. The catch below does not
         // rethrow, so PrintErrTrap_Del still runs after a logged exception.
         Common.PrintErrTrap_Add();
         try
         {
            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
            pd.DefaultPageSettings = pageSettings;
            pd.PrinterSettings = printerSettings;
            //Printイベントハンドラ(印刷ページの印刷が必要なときに発生)
            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);
            //印刷開始前にかかわる情報の初期化
            pd.BeginPrint += new System.Drawing.Printing.PrintEventHandler(pd_BeginPrint);
            //印刷終了時にかかわる情報の初期化
            pd.EndPrint += new System.Drawing.Printing.PrintEventHandler(pd_EndPrint);

            // The preview dialog drives the same BeginPrint, PrintPage and EndPrint handlers to
            // render its pages, and the mouse-wheel handler is attached to it.
            using (System.Windows.Forms.PrintPreviewDialog dialog = new System.Windows.Forms.PrintPreviewDialog())
            {
               // マウスホイールのスクロールイベントを追加
               dialog.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.PrintPreviewDialog_MouseWheel);

               //印刷プレビューのコントロールを印刷するドキュメントに設定
               dialog.Document = pd;
               //印刷プレビューダイアログの初期状態を「最大化」に設定
               dialog.WindowState = System.Windows.Forms.FormWindowState.Maximized;
               //印刷プレビューダイアログにアイコン表示しない
               dialog.ShowIcon = false;
               // If the preview dialog returns OK, the same document is printed. BeginPrint resets
               // the counters, so the printout starts again from row 0.
               if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
               {
                  pd.Print();
               }
            }
         }
         catch (System.Exception ex)
         {
            Common.WriteTrapMessage(ex.Message);
         }
         Common.PrintErrTrap_Del();
      }
      #region メンバ変数
      #region 印刷
      // 印刷全般にかかわる情報
      private List<int> _validAnalogCh;
      private List<int> _validDigitalCh;
      /// <summary>
      /// Logical row in the whole printout; it carries across PrintPage calls and decides which
      /// layout branch runs.
      /// </summary>
      private int _currentLine;
      private int _lineHeight;
      /// <summary>
      /// One-based page number shown in the footer, moved forward each time another page is
      /// requested.
      /// </summary>
      private int _currentPage;
      private int _maxPage;
      /// <summary>
      /// Usable body rows per page after the footer row is held back.
      /// </summary>
      private int _pagePerLine;
      /// <summary>
      /// Rows given to the graph image: half of _pagePerLine.
      /// </summary>
      private int _graphLine;

      // フッターを印刷するときに使用するためのフォント
      private Font _font;

      // 2行目以降であるかを示すフラグ
      private bool _isTriggerInfoDrawing;
      private bool _isChannelInfoDrawing;
      #endregion 印刷
      #endregion メンバ際官

   }
}
