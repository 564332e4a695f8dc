/*
 * Holds the most recent communication, import and conversion error lists for this form and writes
 * any one of them to CSV. Each export loads the list into a temporary ErrorDialog_WriteReadErr,
 * calls its CSV export and disposes it. Write-only string properties take caption text for
 * printing. A large block of fields carries print state, dialog settings, INI section and key
 * names, result codes, bit masks and grid column indexes for the rest of the form. Each error list
 * is null until it is assigned. The Has* properties and the Output* methods test that same null,
 * so an export does nothing and returns 0 until a list has been stored.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;                // XP、Vistaの判定
using ALRIRIO.Class;

namespace ALRIRIO
{
    public partial class FuncCodeForm : System.Windows.Forms.Form
    {
        #region 自動チューニング結果を伝送エラーリストに出力する

        /// <summary>
        /// Null means no result is held. An empty list still counts as present: HasCommErrInfo
        /// reports true for it, and the export methods pass it on to the CSV writer.
        /// </summary>
        private List<ErrDialog_GridData> m_LastCommErrInfo;
        private List<ErrDialog_GridData> m_LastImportErrInfo;
        private List<ErrDialog_GridData> m_LastExchangeErrInfo;

        /// <summary>
        /// These are plain pass-through accessors with no copying or validation. Because they are
        /// private, only this form can replace a list, and assigning null clears it.
        /// </summary>
        private List<ErrDialog_GridData> LastCommErrInfo
        {
            get { return (m_LastCommErrInfo); }
            set { m_LastCommErrInfo = value; }
        }
        private List<ErrDialog_GridData> LastImportErrInfo
        {
            get { return (m_LastImportErrInfo); }
            set { m_LastImportErrInfo = value; }
        }
        private List<ErrDialog_GridData> LastExchangeErrInfo
        {
            get { return (m_LastExchangeErrInfo); }
            set { m_LastExchangeErrInfo = value; }
        }

        /// <summary>
        /// This is true for any non-null list, including an empty one, so it tells whether a result
        /// was stored, not whether any errors exist.
        /// </summary>
        public bool HasCommErrInfo
        {
            get
            {
                if (m_LastCommErrInfo != null)
                {
                    return (true);
                }
                return (false);
            }

        }
        /// <summary>
        /// This uses the same null test as HasCommErrInfo, applied to the import list.
        /// </summary>
        public bool HasImportErrInfo
        {
            get
            {
                if (m_LastImportErrInfo != null)
                {
                    return (true);
                }
                return (false);
            }
        }
        /// <summary>
        /// This uses the same null test as HasCommErrInfo, applied to the conversion list.
        /// </summary>
        public bool HasExchangeErrInfo
        {
            get
            {
                if (m_LastExchangeErrInfo != null)
                {
                    return (true);
                }
                return (false);
            }
        }


        /// <summary>
        /// 自動チューニングで直前に取得した伝送エラー情報をCSVファイルに出力する
        /// </summary>
        /// <returns>正常終了した場合 0 ／ エラーの場合 -1 を返す</returns>
        public int OutputCommErrListToCsv()
        {
            // 0 is also returned when the list is null, so the return value alone cannot tell
            // "nothing stored" from a successful export. Check HasCommErrInfo first if that
            // difference matters.
            int nReturn = 0;
            // The dialog is not displayed here. It is only built with an empty string, filled with
            // the stored list, asked for CommErrInfoToCSV, and disposed before the result is
            // examined.
            if (m_LastCommErrInfo != null)
            {
                // エラーダイアログの作成
                ErrorDialog_WriteReadErr cCommErrlistDlg = new ErrorDialog_WriteReadErr("");

                // エラー情報を格納
                cCommErrlistDlg.SetErrorData(m_LastCommErrInfo);

                // CSV出力
                ERRDLG_CSV_RESULT bRes = cCommErrlistDlg.CommErrInfoToCSV();

                // エラーダイアログの破棄
                cCommErrlistDlg.Dispose();

                // エラーが発生していたら異常終了
                if (bRes == ERRDLG_CSV_RESULT.ERRDLG_CSV_ERROR)
                {
                    // Only ERRDLG_CSV_ERROR maps to -1. Any other value CommErrInfoToCSV returns
                    // leaves nReturn at 0.
                    nReturn = -1;
                }
            }
            return (nReturn);
        }



        /// <summary>
        /// 直前に取得したインポートエラー情報をCSVファイルに出力する
        /// </summary>
        /// <returns>正常終了した場合 0 ／ エラーの場合 -1 を返す</returns>
        public int OutputImportErrListToCsv()
        {
            // This follows the same steps as OutputCommErrListToCsv but passes the import list. It
            // also goes through the same dialog type and the same CommErrInfoToCSV call, so the
            // export path is shared with communication errors.
            int nReturn = 0;
            if (m_LastImportErrInfo != null)
            {
                // エラーダイアログの作成
                ErrorDialog_WriteReadErr cCommErrlistDlg = new ErrorDialog_WriteReadErr("");

                // エラー情報を格納
                cCommErrlistDlg.SetErrorData(m_LastImportErrInfo);

                // CSV出力
                ERRDLG_CSV_RESULT bRes = cCommErrlistDlg.CommErrInfoToCSV();

                // エラーダイアログの破棄
                cCommErrlistDlg.Dispose();

                // エラーが発生していたら異常終了
                if (bRes == ERRDLG_CSV_RESULT.ERRDLG_CSV_ERROR)
                {
                    // As in the other two exports, only ERRDLG_CSV_ERROR turns the result into -1.
                    nReturn = -1;
                }
            }
            return (nReturn);
        }





        /// <summary>
        /// 直前に取得した変換エラー情報をCSVファイルに出力する
        /// </summary>
        /// <returns>正常終了した場合 0 ／ エラーの場合 -1 を返す</returns>
        public int OutputExchangeErrListToCsv()
        {
            // This repeats the same create, fill, export and dispose sequence with the conversion
            // list. A null list skips it entirely and returns 0.
            int nReturn = 0;
            if (m_LastExchangeErrInfo != null)
            {
                // エラーダイアログの作成
                ErrorDialog_WriteReadErr cCommErrlistDlg = new ErrorDialog_WriteReadErr("");

                // エラー情報を格納
                cCommErrlistDlg.SetErrorData(m_LastExchangeErrInfo);

                // CSV出力
                ERRDLG_CSV_RESULT bRes = cCommErrlistDlg.CommErrInfoToCSV();

                // エラーダイアログの破棄
                cCommErrlistDlg.Dispose();

                // エラーが発生していたら異常終了
                if (bRes == ERRDLG_CSV_RESULT.ERRDLG_CSV_ERROR)
                {
                    nReturn = -1;
                }
            }
            return (nReturn);
        }
        #endregion

        #region 印刷用文字列の設定
        /// <summary>
        /// The setters in this region have no getters. Values can be handed in from outside but
        /// cannot be read back through these properties; each setter only stores the string in its
        /// backing field.
        /// </summary>
        public string FileNameStr
        {
            set { _fileNameStr = value; }
        }
        public string InvModelStr
        {
            set { _invModelStr = value; }
        }
        public string InvModelCompStr
        {
            set { _invModelCompStr = value; }
        }
        public string DefinitionFileStr
        {
            set { _definitionFileStr = value; }
        }
        public string ReadDataStr
        {
            set { _readDataStr = value; }
        }
        public string SerialNoStr
        {
            set { _serialNoStr = value; }
        }
        public string FNoStr
        {
            set { _fNoStr = value; }
        }
        public string FunctionCodeNameStr
        {
            set { _functionCodeNameStr = value; }
        }
        public string SetValueStr
        {
            set { _setValueStr = value; }
        }
        public string FactorySettingStr
        {
            set { _factorySettingStr = value; }
        }
        public string SourceStr
        {
            set { _sourceStr = value; }
        }
        public string DestinationStr
        {
            set { _destinationStr = value; }
        }
        public string ShortageStr
        {
            set { _ShortageStr = value; }
        }
        public string CommentStr
        {
            set { _commentStr = value; }
        }
        #endregion



        /// <summary>
        /// These fields keep printing state between calls: the header and data items with their x
        /// positions, data alignments and comment lines, plus line, page and data-row counters.
        /// </summary>
        private PrintItem _headerItem;
        private List<int> _headerItemX;
        private string _invModelItem;
        private List<PrintItem> _dataItems;
        private List<Alignment> _dataItemAlignment;
        private List<string> _commentItems;
        private List<int> _dataItemsX;
        private int _currentLine;
        private int _lineHeight;
        private int _currentPage;
        private int _maxPage;
        /// <summary>
        /// Font and Pen both implement IDisposable and wrap GDI+ resources, so whoever creates
        /// these instances owns their release.
        /// </summary>
        private Font _font;
        private Pen _thinPen;
        private Pen _thickPen;
        private Pen _DotPen;
        private PrintStatus _status;
        private int _currentDataLine;
        private int _colPerLine;

        /// <summary>
        /// The value 1 is shared with ERROR_PARAMETER, SAVE_FILE and COMBO_BOX, so a bare 1 only
        /// has meaning next to the call that produced it.
        /// </summary>
        private const int RET_CONNECT_CANCEL = 1;

        /// <summary>
        /// The three key states 0, 1 and 2 are distinct values, so a key status is exactly one of
        /// them, with 0 standing for a status not yet known.
        /// </summary>
        private const int KEY_STATUS_UNKNOWN = (0);
        private const int KEY_NOT_CONNECT = (1);
        private const int KEY_CONNECTED = (2);

        /// <summary>
        /// KisyuIni
        /// </summary>
        private const string KISYUINI_INIT_SECTION = "InitializationMode";
        /// <summary>
        /// The value is a key inside KISYUINI_INIT_SECTION; the section and key are looked up
        /// together.
        /// </summary>
        private const string KISYUINI_INITKEY_CONCEALS = "Conceals";
        /// <summary>
        /// This is a single-bit mask (bit 15) on a uint. Test it with (value &amp;
        /// KISYUINI_INIT_IS_Y97) != 0. Any other bits in the value do not affect the test.
        /// </summary>
        private const uint KISYUINI_INIT_IS_Y97 = 0x8000;

        ushort ATT_M14Value;                                        // M14値を保存
        int m_nSelectedMotorIndex;　　　                             // ComboBoxで選択したモータ番号
        /// <summary>
        /// Both codes are negative, so they cannot collide with ERROR_NOTHING (0), and -2 keeps a
        /// backup-limit failure apart from a file-creation failure.
        /// </summary>
        private const int ERROR_MAKEFILE = -1;
        private const int ERROR_MAXBACKUP = -2;


        /// <summary>
        /// Node levels count up from the root at 0, giving 0, 1 and 2 for the first three depths.
        /// The user-definition level sits at 5, not directly after 2.
        /// </summary>
        private const int FUNCTION_CODE_NODE = 0;           // <summary>ROOT NODE FUNCTION CODE</summary>
        private const int DEPTH_ONE_NODE = 1;
        private const int DEPTH_TWO_NODE = 2;
        private const int NORMAL_USER_DEFINITION_NODE = 5;

        private const int FLAG_OFF = 0;              // <summary>FLAG OFF</summary>
        private const int FLAG_ON = 1;               // <summary>FLAG ON</summary>
        /// <summary>
        /// This value also sets SizeConst on saveFilePath below, so changing it changes that
        /// field's marshaled buffer length too.
        /// </summary>
        private const int CONVERSION_BUFFER_SIZE = 500;    //< summary>ファイルパスのバッファサイズ</summary>
        private const int ERROR_NOTHING = 0;
        private const int ERROR_REGION_KISYU = 39;

        private const int SEARCH_DIALOGUE_SETTING_BIG_SMALL = 1;

        /// <summary>
        /// These three values name where data came from: initialization, a file, or the inverter.
        /// They are distinct so a single int can record which one applies.
        /// </summary>
        private const int INITIALIZATION = 0;
        private const int READING_FILE = 1;
        private const int READING_INVERTER = 2;

        #region データ設定ダイアログで使用しているデバイスHIT時の動作選択定義
        /// <summary>
        /// The two values have opposite signs. A positive value means save the data file on exit; a
        /// negative value means leave without saving, as the existing comment for the
        /// automatic-setting case says.
        /// </summary>
        private const int SAVE_FILE = 1;                        // データ設定で選択したデータファイル保存
        private const int CANCEL_SAVE_FILE = -1;                // データ設定の自動設定で呼び出したときは、データ設定中のEXITは保存せずに終了する
        #endregion
        #region データ設定ダイアログに引数で渡しているデータの種類
        /// <summary>
        /// These public values number the text box as 2, while the private COMBO_BOX and TEXT_BOX
        /// below use 1 and 0. The two sets are not interchangeable.
        /// </summary>
        public const int DATA_SETTING_CLASS_COMBO_BOX = 1;      // コンボボックスのデバイスをダブルクリックしたとき
        public const int DATA_SETTING_CLASS_TEXT_BOX = 2;       // テキストボックス
        #endregion
        private const int COMBO_BOX = 1;
        private const int TEXT_BOX = 0;

        #region データ設定ダイアログのキャンセルボタンの派生ボタンの値
        /// <summary>
        /// Shifting by 8 moves a value up one byte. For example, MASK_CANCEL_COMMUNICATION_VALUE
        /// 0x0080 &lt;&lt; 8 = 0x8000.
        /// </summary>
        private const int BIT_SHIFT_EIGHT = 8;                    // ビットシフトの値
        /// <summary>
        /// 0x7FFF is 32767, the largest positive 16-bit signed value.
        /// </summary>
        private const int CANCEL_VALUE = 0x7FFF;                  // キャンセルボタン押下時の引数
        /// <summary>
        /// The three cancel masks are separate bits (0x01, 0x04, 0x80), so they can be ORed
        /// together. For example, 999 together with OFF gives 0x0005, and each bit can still be
        /// tested on its own.
        /// </summary>
        private const int MASK_CANCEL_999 = 0x0001;               // キャンセルボタンが派生ボタン『999』となる
        private const int MASK_CANCEL_COMMUNICATION_VALUE = 0x0080;    // キャンセルボタンが派生ボタン『通信値』となる
        private const int MASK_CANCEL_OFF = 0x0004;                    // キャンセルボタンが派生ボタン『OFF』となる
        #endregion

        #region データ設定ダイアログの検索機能2に渡している検索条件設定値
        /// <summary>
        /// The first three masks set one bit each. The NOT and OR masks are their complements
        /// within the low byte, so ANDing with one clears exactly that bit. For example, flags 0x07
        /// &amp; MASK_OR_SEARCH_RADIO_BUTTON (0xfe) = 0x06, which turns AND search into OR search
        /// and keeps the case and width options.
        /// </summary>
        private const int MASK_RADIO_BUTTON_SEARCH_TYPE = 0x0001;       // and / orラジオ
        private const int MASK_BIG_SMALL_DISTINCTION = 0x0002;          // 大小文字
        private const int MASK_FULL_HALF_DISTINCTION = 0x0004;          // 全半角
        private const int MASK_AND_SEARCH_RADIO_BUTTON = 0x0001;        // and検索
        private const int MASK_OR_SEARCH_RADIO_BUTTON = 0x00fe;         // or検索
        private const int MASK_BIG_SMALL_NOT_DISTINCTION = 0x00fd;      // 大小文字検索のみなし
        private const int MASK_FULL_HALF_NOT_DISTINCTION = 0x00fb;      // 全半角検索のみなし
        private const int SEARCH_STRINGS_NUMBER = 16;                   // 検索文字列の数
        #endregion
        /// <summary>
        /// This public code shares the value -1 with ERROR_MAKEFILE, ERROR_NOT_FOUND and
        /// NOT_INCLUDED.
        /// </summary>
        public const int ERROR_MEM_ALLOC = -1;

        /// <summary>
        /// -1 is also what String.IndexOf returns when there is no match.
        /// </summary>
        private const int NOT_INCLUDED = -1;                   // 対象文字列なし
        private const int ALL_DISCOVERY = 1;

        #region データ検索のエラーコード
        /// <summary>
        /// These result codes mix positive and negative values. The busy state has several comments
        /// attached (36, -14 and RECODE_INV_ERR 5), so a busy check has to compare against each of
        /// them.
        /// </summary>
        private const int ERROR_NOT_FOUND = -1;                 // 対象パラメータなし
        // データ書込み時のエラーコード
        private const int ERROR_PASSWORD = 4;                   // パスワード保護機能中
        private const int ERROR_FUNCTION_ADDRESS = 29;          // 機能存在エラー
        private const int ERROR_WRITE = 30;                     // 書き込みエラー
        private const int ERROR_DATA_LANGE_OVER = 31;           // 指定データレンジ外
        private const int ERROR_FUNCTION_DATA_WRITTING = 32;    // ファンクションデータライト中
        private const int ERROR_PASSWORD_PROTECT = 33;          // パスワード保護
        private const int ERROR_PARAMETER = 1;                  // パラメータ設定エラー
        private const int RECODE_ERR_SETTING = 40;              // 設定エラー
        private const int RECODE_ERR_READ_PARAM = 41;           // 設定エラー
        private const int ERROR_CONNECT_CANCEL = 35;            // 通信確認キャンセル
        private const int ERROR_STATUS_01H = 36;                // インバータビジー状態
        private const int ERROR_STATUS_01H_2 = -14;             // インバータビジー状態（書込み中等）
        private const int ERROR_NODISPLAY = 99;                 // エラーダイアログを表示しない！
        private const int RECODE_INV_ERR = 5;                   // インバータビジー状態
        private const int RECODE_ROM_ERR = 6;                   // ROM状態
        private const int ERROR_KISYU_READ = -22;               // インバータ読込み機種判定エラー
        /// <summary>
        /// The TP and capacity codes run contiguously from -81 to -86, each value naming its own
        /// failure.
        /// </summary>
        private const int ERROR_TP_VERSION_NOT_MATCH = -81;               // TPバージョン不一致
        private const int ERROR_TP_UNKNOWN_VERSION = -82;                 // 不明なTPバージョンエラー
        private const int ERROR_TP_FUNCTION_WRITE = -83;                  // 設定変更履歴機能のファンクションが書込み不可能
        private const int ERROR_TP_EXISTFLAG_WRITE = -84;                 // 設定変更履歴機能の存在フラグが書込み不可能
        private const int ERROR_CAPA_READ = -85;                //インバータ読込み容量判定エラー
        private const int ERROR_INV_NO_FNC = -86;               // 不正なインバータに検定ファイルの書き込みを行った
        #endregion

        #region INIファイル定義
        // インバータファイル変換の項目
        private const string INI_SECTION_UNITCHANGE = "UnitChange";
        /// <summary>
        /// The key is read from INI_SECTION_UNITCHANGE, and INI_XLOADER_PATH further below names
        /// the file for TargetFormat.
        /// </summary>
        private const string INI_KEY_TARGETFORMAT = "TargetFormat";

        #region エレベータ定数記憶
        private const string INI_KEY_ELEVATOR = "InputFuncCodeL31";
        #endregion
        #region 速度指令値記憶
        private const string INI_KEY_SPEEDSETTING = "InputFuncCodeC21";
        #endregion

        // キシュウINI
        private const string KISYUINI_SECTION_SPEEDPRM = "SpeedPrm";
        /// <summary>
        /// All five keys belong to KISYUINI_SECTION_SPEEDPRM. MaxSpd and DigitalTurn belong to
        /// KISYUINI_SECTION_SPEEDEXFUNC.
        /// </summary>
        private const string KISYUINI_KEY_ELEPRM = "ElePrm";
        private const string KISYUINI_KEY_ROPING = "Roping";
        private const string KISYUINI_KEY_GEARRATIOM = "GearRatioM";
        private const string KISYUINI_KEY_GEARRATIOS = "GearRatioS";
        private const string KISYUINI_KEY_SHEAVEDIAMTR = "SheaveDiamtr";
        private const string KISYUINI_SECTION_SPEEDEXFUNC = "SpeedExFunc";
        private const string KISYUINI_KEY_MAXSPD = "MaxSpd";
        private const string KISYUINI_KEY_DIGITALTURN = "DigitalTurn";
        #endregion

        #region キシュウINI定義
        // 機能情報
        private const string KISYUINI_SECTION_SYSTEMINF = "SYSTEMINF";
        private const string KISYUINI_KEY_OPC_ETM = "SYSTEM_OPC_ETM";
        private const string KISYUINI_KEY_UNITCHANGE_INVERTER = "UNITCHANGE_INVERTER";
        private const string KISYUINI_KEY_DISPLAY_SPEEDCHANGE = "DISPLAY_SPEEDCHANGE";

        // パスワード保護
        private const string KISYUINI_SECTION_PASSWORD_PROTECT = "PasswordProtect";
        private const string KISYUINI_KEY_FNCK221 = "FncK221";
        private const string KISYUINI_KEY_FNCK222 = "FncK222";
        private const string KISYUINI_KEY_FNCF00 = "FncF00";
        private const string KISYUINI_KEY_CUSTOMIZABLECOMMON = "CustomizableCommonInitial";
        #endregion




        /// <summary>
        /// ユーザー定義カットモード利用時にユーザー定義ファイルが見つからない場合のエラー定数
        /// </summary>
        public const int RECODE_NOT_CUSTOMSHEET_KISYU = 50;



        #region 設定変更履歴機能定数定義
        private const string KISYUINI_SEC_TPE1U = "TPE1UWrtCancelFnc";
        private const string KISYUINI_KEY_TPE1U = "TPWriteEnable";
        #endregion

        private SPrdSupData_View stSetCom;

        private bool UsbRtuTP = false;      // TPを介してUSBポート(RTU通信)でインバータと通信を行うか否か

        #region 古いデータインポート時ツールチップ出力用定義

        /// <summary>
        /// FUNC{0} and MSG{0} are composite-format templates. For example,
        /// string.Format(KISYUINI_KEY_OLDDATA_FUNC, 3) yields the key FUNC3, and the same index on
        /// MSG{0} yields MSG3.
        /// </summary>
        private const string KISYUINI_SEC_OLDDATA_ASSERT = "OldDataAssert";
        private const string KISYUINI_KEY_OLDDATA_COUNT = "COUNT";
        private const string KISYUINI_KEY_OLDDATA_FUNC = "FUNC{0}";
        private const string KISYUINI_KEY_OLDDATA_MSG = "MSG{0}";
        #endregion



        /// <summary>
        /// -2 keeps a user cancel during import apart from the -1 failure codes.
        /// </summary>
        public const int IMPORT_USER_CANCEL = -2;



        int DataSelectionflg = 0;
        private bool bUsbRtuInv = false;       // インバータとVLDにてUSBポート(RTU通信)で通信を行うか否か
        private bool bRS485Rtu = false;        // インバータとVLDにてRS485ポートでRTU通信を行うか否か

        private DataGridViewCell latestSelectedCell;
        #region データ設定ダイアログで使用している変数定義
        /** 現在選択中のコードの種類
            COLUMN_CHANGE（仮想コードの番号が入る）
            COLUMN_NO
            COLUMN_FUNCCODE
            COLUMN_SETTING
            COLUMN_CMPSETVAL
            COLUMN_ERROR_CODE
            COLUMN_SETAREA　　書き換え空間がわかる（Ｏ：オンライン書き換え可。　書き換え許可が1未満の場合は、書き換え不可）　COLUMN_BATCIJPROT
            COLUMN_FACORYVAL
            COLUMN_MINVAL
            COLUMN_MAXVAL
            COLUMN_CWIDTH
            COLUMN_UNIT
            COLUMN_DRIVECNG　　ドライブ切替＋＝単位(VGx)、名称(VG5)
            COLUMN_READONLY
            COLUMN_DATCPY
            COLUMN_CANCEL
            COLUMN_DATFMT
            COLUMN_HEXADECIMAL**/
        private int grid_no;
        private int codeNum;				    // 変更を行っているアイテムの行番号格納用
        private bool    isSaveFile = false;     // ファイル保存確認
        private string  setValue = "";          // データ設定コンボボックスから呼び出された時の設定値格納用
        private bool    isDispReadOnly = false;
        private bool    isDispCommCode;
        private bool    isDispHWAdjustment;
        private bool    isRunComp;
        private bool    isTPE1USupport = false; // TPE1U以降対応済みか
        #endregion
        private string retrievalStr;    // 検索機能　検索文字格納
        // 検索機能（連続検索用）
        private byte retrievalState = 0;
        #region フォーム間での情報の受け渡し
        /** ---- 開くときにもらってくる情報
         * 検索画面を開くときにもらう
         *  fileName        ファイル名(フルパス)
         *  fileName_cmp    比較デフォルトファイル名（ドライブ比較用）
         *  formName        フォーム名
         *  formNumber      フォーム番号
         *  -----　返してあげる情報
         **/
        private string fileName;        // ファイル名
        private string fileName_cmp;    // 比較設定ファイル名（ドライブ比較用）
        private string formName;        // 検索をかける画面を識別するための名前
        private int formNumber;         // 検索をかける画面を識別するための数値
        #endregion

        /// <summary>
        /// ByValTStr with SizeConst describes a fixed inline character buffer of
        /// CONVERSION_BUFFER_SIZE characters. It applies only when the containing type is marshaled
        /// to unmanaged code.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(
             System.Runtime.InteropServices.UnmanagedType.ByValTStr,
             SizeConst = CONVERSION_BUFFER_SIZE)]
        private string saveFilePath;    // ファイルパス

        byte byPrintFlg;						// 印刷中フラグ
        // 書き込みファンクションコードフラグ
        int    nWrtFlg = 0;
        int    bitArrayTargetUserDef = 0;				// ビット配列

        /// <summary>
        /// All five values start at 0 for every new form instance.
        /// </summary>
        int nAmpNo = 0;     // アンプ番号
        int nKisyu = 0;     // 機種記号
        int nInitSetVal = 0; // 初期設定値
        int nVolt = 0;      // 電圧値
        int nCapa = 0;      // 容量値

        /// <summary>
        /// Both collections are created by field initializers when the form object is constructed,
        /// so they are never null when any form method runs.
        /// </summary>
        private UndoFuncCodeRowCollection stUndo = new UndoFuncCodeRowCollection(10);
        private WrapFuncCodeCollection funcCodeCollection = new WrapFuncCodeCollection();
        private const int FUNCSAFE_COMMUNICATION = 3;

        #region シークレット機能
        private const int COMBO_CHECK_SIZE = 15;
        private const int COMBO_VISIBLE_SIZE = 100;
        /// <summary>
        /// Each new form starts both secret-function state machines at PRE_CHECK.
        /// </summary>
        private SECRET_DECODE_STATE stateSecretDecode = SECRET_DECODE_STATE.PRE_CHECK;
        private SECRET_FUNCSAFE_STATE stateSecretFuncSafe = SECRET_FUNCSAFE_STATE.PRE_CHECK;
        #endregion

        /// <summary>
        /// VG5_MODE and VGX_MODE are 1 and 0, so a mode value can be compared directly against
        /// either one.
        /// </summary>
        public const string CODE_VG_MODE = "n80";
        public const int VG5_MODE = 1;
        public const int VGX_MODE = 0;
        private bool isTraceBackMode = false;
        private bool isExistMode = false;

        // 初期状態
        private const int NOT_INITIALIZE = -1;

        private const int COLUMNS_HEADER_WIDTH = 10;
        private const int COLUMNS_HEADER_HEIGHT = 7;

        /// <summary>
        /// NOT_INITIALIZE (-1) marks a value that has not been determined yet. It stays distinct
        /// from FLAG_OFF (0) and FLAG_ON (1), so the field carries three states.
        /// </summary>
        private int y97Flg = NOT_INITIALIZE;    // y97機能

        // TargetFormatの保存ファイル
        private const string INI_XLOADER_PATH = "XLoader.ini";

        #region ティーチング保存状態取得
        /// <summary>
        /// This key is read from INI_EEPROML_SECTION.
        /// </summary>
        private const string INI_EEPROML_SECTION = "WriteEEPROM";
        private const string INI_STORAGE_SELECT_KEY = "StorageSelect";

        #endregion

        private const string INI_TOUCHPANEL_SECTION = "TouchPanel";

        /// <summary>
        /// This key is read from INI_TOUCHPANEL_SECTION.
        /// </summary>
        private const string INI_TPTIMEOUT_KEY = "TPTimeoutIndex";

        #region SPDタブ情報格納用

        private double m_dL327Setting;
        private double m_dL329Setting;
        private double m_dL331Setting;
        private double m_dL332Setting;

        #endregion



        /// <summary>
        /// Both settings default to 0 until they are assigned.
        /// </summary>
        private int m_nCustomizableOnly = 0;

        private int m_nK221ProtectValue = 0;
        private AlarmCodeXml m_AlarmCodeXML;

        #region C&T対応の取り込みエラーフラグ
        // C&T対応が追加された時点の最大ビット数
        const int IMPORT_WARNING_KISYU = 0x00000001;        // 検定ファイルの機種記号が機種記号選択に対応していない
        /// <summary>
        /// The warning flags are separate bits from 0x01 to 0x10, so several can be combined in one
        /// int. For example, a machine-code mismatch plus a voltage mismatch gives 0x01 | 0x08 =
        /// 0x09, and each bit is tested with &amp;.
        /// </summary>
        const int IMPORT_WARNING_CAPA = 0x00000002; // 検定ファイルの容量が容量選択に対応していない
        const int IMPORT_WARNING_VERSION = 0x00000004;      // 検定ファイルのバージョンが対応していない
        const int IMPORT_WARNING_VOLT = 0x00000008; // 検定ファイルの電圧が電圧選択に対応していない
        const int IMPORT_WARNING_AREA = 0x00000010; // 検定ファイルの地域が地域選択に対応していない

        #endregion
        #region 容量切替時のファンクションコード読み出し情報格納用
        private const WrapPRDDef.ReadAmpIgnoreFilters READ_AMP_SAME_KISYU_FILTER = WrapPRDDef.ReadAmpIgnoreFilters.AMP_NONE;     // 同一機種記号でファンクションコード読み出し
        private const WrapPRDDef.ReadAmpIgnoreFilters READ_AMP_DIFFERENT_KISYU_FILTER = WrapPRDDef.ReadAmpIgnoreFilters.AMP_DEFFERRENT_KISYU;     //  0x01: 機種記号が異なるデータの読み出し時に機種判定エラーを無視する

        /// <summary>
        /// This starts as false for each new form.
        /// </summary>
        bool m_bReadAmpDefferentKisyu = false;
        #endregion

        ushort ipset_value = 10;   // 動的IP
        ushort protocol_value = 1; // 通常OPC

        #region リストビュー列挙型定義


        /// <summary>
        /// The 21 byte constants run 0 to 20 without gaps, in the same order as the COLMUN names.
        /// Inserting a value means renumbering everything after it.
        /// </summary>
        public const byte COLMUN_CHANGE = 0;
        public const byte COLMUN_NO = 1;
        public const byte COLMUN_FUNCCODE = 2;
        public const byte COLMUN_SETTING = 3;
        public const byte COLMUN_CMPSETVAL = 4;
        public const byte COLMUN_ERROR_CODE = 5;
        public const byte COLMUN_SETAREA = 6;
        public const byte COLMUN_FACTORYVAL = 7;
        public const byte COLMUN_MINVAL = 8;
        public const byte COLMUN_MAXVAL = 9;
        public const byte COLMUN_CWIDTH = 10;
        public const byte COLMUN_UNIT = 11;
        public const byte COLMUN_DRIVECNG = 12;
        public const byte COLMUN_READONLY = 13;
        public const byte COLMUN_DATCPY = 14;
        public const byte COLMUN_CANCELFLG = 15;
        public const byte COLMUN_DATFMT = 16;
        public const byte COLMUN_HEXADECIMAL = 17;
        public const byte COLMUN_COMP = 18;
        public const byte COLMUN_CHANGEVAL = 19;
        public const byte COLMUN_CHANGEFLG = 20;

        #endregion

        private bool m_bCellUpdating;

        /// <summary>
        /// From here on, the fields are the form's controls. Their prefixes follow the tab pages:
        /// ATT_tabPage, LET_tabPage, FIT_TabPage, SPD_tabPage and OPC_TabPage each share a prefix
        /// with their controls.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBox_INV;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.ContextMenuStrip LET_DataGridView_MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem Init_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem User1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem User2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem User3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UserReleaseToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private Label label_INV;
        private TabPage ATT_tabPage;
        private GroupBox ATT_groupBox_MotorConstant;
        private Label ATT_label_Current;
        private Label ATT_label_Capacity;
        private Label ATT_label_Number;
        private Label ATT_label2_Current;
        private Label ATT_label2_Capacity;
        private Label ATT_label2_Number;
        private TextBox ATT_textBox_Current;
        private TextBox ATT_textBox_Capacity;
        private TextBox ATT_textBox_Number;
        private Label ATT_label2_Frequency;
        private Label ATT_label_Frequency;
        private TextBox ATT_textBox_Frequency;
        private TextBox ATT_textBox_ProcessingContent;
        private GroupBox ATT_GroupBox_Note;
        private Label ATT_label_Note;
        private GroupBox ATT_groupBox_Operation;
        private Button ATT_button_Start;
        private GroupBox ATT_groupBox_RotationDirection;
        private RadioButton ATT_radioButton_RotationDirection3;
        private RadioButton ATT_radioButton_RotationDirection2;
        private RadioButton ATT_radioButton_RotationDirection1;
        private GroupBox ATT_groupBox_TuningResult;
        private DataGridView ATT_dataGridView;
        private Label ATT_label_ObjectMotor;
        private Label ATT_label_OperationSelect;
        private ComboBox ATT_comboBox_OperationSelect;
        private TabPage LET_tabPage;
        private Label LET_FuncCodeLabel;
        private TextBox LET_SettingtextBox;
        private Button LET_button_Print;
        private Button LET_button_Detailed;
        private Button LET_button_Init;
        private Button LET_button_FuncInfo;
        private Button LET_button_Setting;
        private Button LET_button_Shipment;
        private Button LET_button_Writ;
        private Button LET_button_Read;
        private TreeView LET_treeView_FuncCode;
        /// <summary>
        /// The tab control holds the ATT, LET, FIT, SPD and OPC tab pages declared among these
        /// fields.
        /// </summary>
        private TabControl FuncCode_tabControl;
        private Label ATT_label_ProcessingContent;
        private TabPage FIT_TabPage;
        private Label FIT_label_Info;
        private GroupBox FIT_groupBox_Comment;
        private RichTextBox FIT_richTextBox_Comment;
        private GroupBox FIT_groupBox_Property;
        private Label FIT_label_SaveFileData;
        private Label FIT_label_SaveFile;
        private Label FIT_label_NowFileData;
        private Label FIT_label_NowFile;
        private Label FIT_label_ReadDateData;
        private Label FIT_label_ReadDate;
        private Label FIT_label_Capacity;
        private Label FIT_label_Voltage;
        private Label FIT_label_TypeData;
        private Label FIT_label_Type;
        private Label FIT_label_FileNameData;
        private Label FIT_label_FileName;
        private ToolStripMenuItem User4ToolStripMenuItem;
        private ToolStripMenuItem User5ToolStripMenuItem;
        private Panel panel1;
        /// <summary>
        /// The LET_dataGridView columns declared next follow the same sequence as the COLMUN
        /// constants, from the change column through Column_ChangeFlg.
        /// </summary>
        private DataGridView LET_dataGridView;
        private Button LET_button_Comp;
        private Label FIT_label_Region;
        private Button FIT_button_Setting;
        private Label FIT_label_RegionData;
        private Label FIT_label_CapacityData;
        private Label FIT_label_VoltageData;
        private CustomColumn customColumn1;
        private DataGridViewTextBoxColumn LET_ChangeColmun;
        private DataGridViewTextBoxColumn LET_FunctionCodeColmun;
        private CustomColumn LET_SettingColmun;
        private DataGridViewTextBoxColumn Column_CmpVal;
        private DataGridViewTextBoxColumn Column_ErrorCode;
        private DataGridViewTextBoxColumn LET_SetAreaColmun;
        private DataGridViewTextBoxColumn LET_FactoryValColmun;
        private DataGridViewTextBoxColumn LET_MinValColmun;
        private DataGridViewTextBoxColumn LET_MaxValColmun;
        private DataGridViewTextBoxColumn LET_CWidthColmun;
        private DataGridViewTextBoxColumn LET_UnitColmun;
        private DataGridViewTextBoxColumn LET_DriveCngColmun;
        private DataGridViewTextBoxColumn LET_ReadOnlyColmun;
        private DataGridViewTextBoxColumn LET_DatCpyColmun;
        private DataGridViewTextBoxColumn LET_CancelFlgColmun;
        private DataGridViewTextBoxColumn LET_DatFmtColmun;
        private DataGridViewTextBoxColumn LET_HexadecimalColmun;
        private DataGridViewTextBoxColumn LED_CompColmun;
        private DataGridViewTextBoxColumn Column_ChangeValue;
        private DataGridViewTextBoxColumn Column_ChangeFlg;
        private Label LET_label_CompParam_Different;
        private Label LET_label_CompParam_Editing;
        private Label LET_label_CompParam_Target;
        private Label LET_label_CompParam_Colon2;
        private Label LET_label_CompParam_Colon1;
        private Label LET_label_CompParam_Point;
        private Label LET_label_CompParam_DifferentNum;
        private ContextMenuStrip LET_TreeView_MenuStrip;
        private ToolStripMenuItem NameChange_MToolStripMenuItem;
        private DataGridViewTextBoxColumn LET_NoColmun;
        private ToolStripMenuItem SendUserDef_MToolStripMenuItem;
        private Label FIT_LabelCurrentRatingSwitch;
        private ComboBox FIT_comboBoxCurrentRaitingSwitch;
        private TextBox LET_Text_CompParam_TargetName;
        private TextBox LET_Text_CompParam_EditingName;
        private ContextMenuStrip LET_TreeView_MenuStrip_Err;
        private ToolStripMenuItem ErrClear_ToolStripMenuItem;
        private DataGridViewTextBoxColumn ATT_FuncCodeName;
        private DataGridViewTextBoxColumn ATT_BeforeTuningColumn;
        private DataGridViewTextBoxColumn ATT_AfterTuningColumn;
        private DataGridViewTextBoxColumn ATT_CommColumn;
        private Button button_AllSave;
        private TextBox ATT_textBox_ObjectMotor;
        private Label label1;
        private TextBox ATT_textBox_Voltage;
        private Label ATT_label_Voltage;
        private TextBox ATT_textBox_Motor;
        private Label label2;
        private Label label3;
        private TabPage SPD_tabPage;
        private Label SPD_label_ElevatorConst;
        /// <summary>
        /// The result grid has four declared columns: function code, its name, and the before and
        /// after values.
        /// </summary>
        private DataGridView SPD_dataGridView_Result;
        private TextBox SPD_textBox_ElevatorConst;
        private GroupBox SPD_groupBox_Sheave;
        private Button SPD_button_Apply;
        private Button SPD_button_Setting;
        private Label SPD_label_SheaveDiameter;
        private Label SPD_label_SheaveUnit;
        private TextBox SPD_textBox_SheaveDiameter;
        private Label SPD_label_GearShaft;
        private Label SPD_label_GearMotor;
        private Label SPD_label_Suspension;
        private TextBox SPD_textBox_GearShaft;
        private TextBox SPD_textBox_GearMotor;
        private ComboBox SPD_comboBox_Suspension;
        private GroupBox SPD_groupBox_Setting;
        private RadioButton SPD_radioButton_Elevator;
        private RadioButton SPD_radioButton_Sheave;
        private TextBox SPD_textBox_SheaveElevator;
        private Label SPD_texbox_SheaveElevator;
        private DataGridViewTextBoxColumn SPD_dataGridViewCol_FunctionCode;
        private DataGridViewTextBoxColumn SPD_dataGridViewCol_FunctionCodeName;
        private DataGridViewTextBoxColumn SPD_dataGridViewCol_Before;
        private DataGridViewTextBoxColumn SPD_dataGridViewCol_After;
        private Label FIT_label_SerialNoData;
        private Label FIT_label_ModelData;
        private TabPage OPC_TabPage;
        /// <summary>
        /// The address fields are split into separate boxes: four each for ip, subnet and gateway,
        /// and three for mac.
        /// </summary>
        private TextBox textBox_mac3;
        private TextBox textBox_mac2;
        private TextBox textBox_mac1;
        private ComboBox comboBox_protcol;
        private ComboBox comboBox_ipset;
        private TextBox textBox_gateway4;
        private TextBox textBox_gateway3;
        private TextBox textBox_gateway2;
        private TextBox textBox_gateway1;
        private TextBox textBox_subnet4;
        private TextBox textBox_subnet3;
        private TextBox textBox_subnet2;
        private TextBox textBox_subnet1;
        private TextBox textBox_ip4;
        private TextBox textBox_ip3;
        private TextBox textBox_ip2;
        private TextBox textBox_ip1;
        private Button button_mon;
        private Button button_set;
        private Label label_mac3;
        private Label label_mac2;
        private Label label_mac1;
        private Label label_protcol_set;
        private Label label_ipset;
        private Label label_geteway;
        private Label label_subnet;
        private Label label_ip_addr;
        private ImageList imageList1;
        private Label FIT_label_SerialNo;
        private Label FIT_label_Model;
        /// <summary>
        /// These numbered labels and imageList1 are the remaining designer-declared controls.
        /// </summary>
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label6;
        private Label label5;
        private Label label4;
    }
}
