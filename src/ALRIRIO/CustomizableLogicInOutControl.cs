/*
 * Models one canvas symbol for logic inputs and outputs: plain IN and OUT, function-block (FB)
 * terminals, and link (relay) symbols for programs and FBs. The constructor fixes the raw kind,
 * and FbInOutNo refines it into a detail type; that detail type then drives connectors, drawing,
 * search, XML persistence and which function codes are built. During code assignment,
 * GetInputFunctionCodeValue (inputs) or SetOutputFunctionCode (outputs) records the step number,
 * function code and connector index. They then fill the base class's write list (U71, U81) and its
 * four monitor slots (WA00, WA02, WA03, WA04), which CollectWriteFunctionCode and
 * DisplayMonitorValue read later. All drawing goes through LoadImage and DrawInOut, which for link
 * symbols also resizes and moves the control to fit a comment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// IN/OUT記号の情報格納クラス。
    /// </summary>
    public class CustomizableLogicInOutControl : CustomizableLogicMonitorControl, ICustomizableLogicWriteToInverterTarget
    {
        #region 定数定義

        /// <summary>
        /// 内部タイプ名
        /// </summary>
        public const string INNER_TYPE = "InOut";

        /// <summary>
        /// XML情報の取得元タグ
        /// </summary>

        private const string XML_TAG_IN_OUT_TYPE = "InOutType";                 // タグ : INT型
        /// <summary>
        /// Each tag is written as an element name by WriteXmlElement and matched by ReadXmlElement;
        /// a renamed tag no longer matches elements written under the old name, so those elements
        /// fall through to the base class reader.
        /// </summary>
        private const string XML_TAG_IN_OUT_NO = "InOutNo";                     // タグ : INOUT番号
        private const string XML_TAG_FB_IN_OUT_NO = "FbInOutNo";                // タグ : FB INOUT番号
        private const string XML_TAG_CONNECT_NO = "ConnectNo";                  // タグ : 中継番号
        private const string XML_TAG_OUTPUT_SELECTION = "OutputSelection";      // タグ : INOUTセレクト番号
        private const string XML_TAG_STEP_NO = "StepNo";                        // タグ : ステップ番号
        /// <summary>
        /// Written only for plain IN/OUT symbols; ReadXmlElement converts it with 0 as the default,
        /// while the field itself starts at -1 when the tag is absent.
        /// </summary>
        private const string XML_TAG_CONNECT_INDEX = "ConnectIndex";            // タグ : 監視対象端子
        private const string XML_TAG_OUTPUT_SELECTION_FIXED = "OutputSelectionFixed"; // タグ: 機種固定か
        private const string XML_TAG_COMMENT = "Comment";                       // タグ : コメント
        /// <summary>
        /// Holds the SymbolId of the link target; on load the parsed ID only goes into
        /// m_lResumeLinkOutSymbolId, and m_lLinkOutSymbol stays null until something assigns
        /// LinkOutSymbol.
        /// </summary>
        private const string XML_TAG_LINK_OUTPUT_ID = "LinkOutputId";           // タグ : リンク先記号ID
        /// <summary>
        /// Written only when SymbolDetailType is In, together with the function code.
        /// </summary>
        private const string XML_TAG_CUSTOMIZE_LOGIC_SIGNAL = "CustomizeLogicSignal";       // タグ : カスタマイズ外
        /// <summary>
        /// Written only for plain Out symbols; -1 is the unset value used both by the field
        /// initialiser and as the read default.
        /// </summary>
        private const string XML_TAG_DIGITAL_OUT_INDEX = "DigitalOutIndex";     // タグ : 表示端末デジタル値
        private const string XML_TAG_ANALOG_OUT_INDEX = "AnalogOutIndex";       // タグ : 表示端末アナログ値

        /// <summary>
        /// 設定値:端子に流す場合のファンクションコードの総数
        /// </summary>
        private const int WRITE_FUNC_NUM = 2;

        /// <summary>
        /// 設定値:監視モニタ値の特定に必要なファンクションコードの個数
        /// </summary>
        private const int MONITOR_FUNC_NUM = 4;
        
        /// <summary>
        /// 端子に出力値を流す場合のファンクションコード:設定値に設定するU71
        /// </summary>
        private const int INDEX_WRITE_U71 = 0;

        /// <summary>
        /// 端子に出力値を流す場合のファンクションコード:設定値に設定するU81
        /// </summary>
        private const int INDEX_WRITE_U81 = 1;

        /// <summary>
        /// 監視ファンクションコード:対象端子の番号
        /// </summary>
        private const int INDEX_MONITOR_WA00 = 0;

        /// <summary>
        /// 監視ファンクションコード:常開入力=1、常閉入力=0、一切の演算をしていないデジタル出力＝1、一切の演算をしていないFBの入力=1
        /// </summary>
        private const int INDEX_MONITOR_WA02 = 1;

        /// <summary>
        /// 監視ファンクションコード:PORTにつながったSTEPの出力
        /// </summary>
        private const int INDEX_MONITOR_WA03 = 2;

        /// <summary>
        /// 監視ファンクションコード:演算結果
        /// </summary>
        private const int INDEX_MONITOR_WA04 = 3;

        #endregion

        #region メンバ変数

        /// <summary>
        /// INOUTの種類
        /// </summary>
        private CustomizableLogicDef.InOutTypes m_eInOutType = CustomizableLogicDef.InOutTypes.In;

        /// <summary>
        /// INOUT番号
        /// </summary>
        private string m_strInOutNo = string.Empty;

        /// <summary>
        /// FB INOUT番号
        /// </summary>
        private int m_nFbInOutNo = 0;
        /// <summary>
        /// Set only for the duration of one GetFbTerminalSignalType call and reset in its finally
        /// block, so a nested request on this same terminal while the walk is running gets None
        /// instead of walking again.
        /// </summary>
        private bool m_bSignalTypeAsked = false;                    // GetFbTerminalSignalType is running

        /// <summary>
        /// 中継番号
        /// </summary>
        private int m_nConnectNo = 1;

        /// <summary>
        /// Link OUT名
        /// </summary>
        private string m_strComment = string.Empty;

        /// <summary>
        /// リンク先の記号
        /// </summary>
        private CustomizableLogicInOutControl m_lLinkOutSymbol = null;

        /// <summary>
        /// リンク先の記号IDの退避用(読み込み時に使用)
        /// </summary>
        private long m_lResumeLinkOutSymbolId = -1L;

        /// <summary>
        /// カスタマイズロジック外部機能フラグ
        /// </summary>
        private bool m_bCustomizeLogicSignal = false;

        /// <summary>
        /// 出力設定
        /// </summary>
        private int m_nOutputSelection = 0;

        /// <summary>
        /// 出力記号機種一品化フラグ
        /// </summary>
        private bool m_bOutputSelectionFixed = false;

        /// <summary>
        /// 表示端子:デジタル出力
        /// </summary>
        private int m_nDigitalOutIndex = -1;

        /// <summary>
        /// 表示端子:アナログ出力
        /// </summary>
        private int m_nAnalogOutIndex = -1;

        /// <summary>
        /// イベント記号番号
        /// </summary>
        private int m_nStepNo = -1;

        /// <summary>
        /// ファンクションコード値
        /// </summary>
        private string m_strFunctionCode = string.Empty;

        /// <summary>
        /// コネクトのインデックス
        /// </summary>
        private int m_nConnectIndex = -1;

        /// <summary>
        /// 反転
        /// </summary>
        private bool m_bDigitalInversion = false;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="eInOutType">INOUTの種類</param>
        public CustomizableLogicInOutControl(CustomizableLogicDef.InOutTypes eInOutType)
            : base()
        {
            // Only the raw kind is stored here; size, image and connectors come later from
            // Initialize, and CreateConnector places connectors according to this kind.
            m_eInOutType = eInOutType;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 記号の種類
        /// </summary>
        public CustomizableLogicDef.InOutTypes InOutType
        {
            get
            {
                // Raw kind as constructed or as read from XML; it does not reflect FbInOutNo, for
                // which SymbolDetailType must be used.
                return m_eInOutType;
            }
        }

        /// <summary>
        /// 記号格納群の記号タイプ
        /// </summary>
        public SymbolTypes SymbolType
        {
            get
            {
                // Falls back to InOut for any detail type not listed; SymbolDetailType never
                // yields None, so every real case lands in one of the four groups.
                SymbolTypes type = SymbolTypes.InOut;

                // Folds the eight detail kinds pairwise into four groups used for search, storage,
                // drawing and IsSetting, e.g. FbIn and FbOut both give FbInOut.
                switch (this.SymbolDetailType)
                {
                    case SymbolDetailTypes.In:
                    case SymbolDetailTypes.Out:
                        type = SymbolTypes.InOut;
                        break;
                    case SymbolDetailTypes.FbIn:
                    case SymbolDetailTypes.FbOut:
                        type = SymbolTypes.FbInOut;
                        break;
                    case SymbolDetailTypes.LinkProgramIn:
                    case SymbolDetailTypes.LinkProgramOut:
                        type = SymbolTypes.LinkProgramInOut;
                        break;
                    case SymbolDetailTypes.LinkFbIn:
                    case SymbolDetailTypes.LinkFbOut:
                        type = SymbolTypes.LinkFbInOut;
                        break;
                }

                return type;
            }
        }

        /// <summary>
        /// 入出力区分
        /// </summary>
        public InOuts InOut
        {
            get
            {
                // Starts as Input, so a type value outside the six listed kinds reports Input.
                InOuts inOut = CustomizableLogicInOutControl.InOuts.Input;

                // Uses the raw m_eInOutType, not SymbolDetailType, so an FB input terminal (raw
                // In) is an Input and an FB output terminal (raw Out) an Output.
                switch (m_eInOutType)
                {
                    case CustomizableLogicDef.InOutTypes.In:
                    case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                    case CustomizableLogicDef.InOutTypes.LinkFbIn:
                        inOut = CustomizableLogicInOutControl.InOuts.Input;
                        break;
                    case CustomizableLogicDef.InOutTypes.Out:
                    case CustomizableLogicDef.InOutTypes.LinkProgramOut:
                    case CustomizableLogicDef.InOutTypes.LinkFbOut:
                        inOut = CustomizableLogicInOutControl.InOuts.Output;
                        break;
                }

                return inOut;
            }
        }

        /// <summary>
        /// 記号格納群の記号詳細タイプ
        /// </summary>
        public SymbolDetailTypes SymbolDetailType
        {
            get
            {
                // In is the fallback for a type value outside the six cases, for example one cast
                // from an unexpected number in XML.
                SymbolDetailTypes type = SymbolDetailTypes.In;

                switch (m_eInOutType)
                {
                    case CustomizableLogicDef.InOutTypes.In:
                        // A raw In becomes an FB input terminal once FbInOutNo is 1 or more:
                        // FbInOutNo 0 gives In, 2 gives FbIn. Changing FbInOutNo therefore changes
                        // SymbolType, the XML tags written, search, monitoring and write
                        // eligibility.
                        type = m_nFbInOutNo >= 1 ? SymbolDetailTypes.FbIn : SymbolDetailTypes.In;
                        break;
                    case CustomizableLogicDef.InOutTypes.Out:
                        // Same rule for outputs: FbInOutNo 0 keeps a plain Out, which can be a
                        // write target, while 1 or more makes it FbOut, which IsWriteTarget and
                        // CollectWriteFunctionCode reject.
                        type = m_nFbInOutNo >= 1 ? SymbolDetailTypes.FbOut : SymbolDetailTypes.Out;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                        type = SymbolDetailTypes.LinkProgramIn;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkProgramOut:
                        type = SymbolDetailTypes.LinkProgramOut;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkFbIn:
                        type = SymbolDetailTypes.LinkFbIn;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkFbOut:
                        type = SymbolDetailTypes.LinkFbOut;
                        break;
                }

                return type;
            }
        }

        /// <summary>
        /// INOUT番号
        /// </summary>
        public string InOutNo
        {
            set
            {
                // No redraw happens on assignment; ShowPropertyDialog reloads the image after an
                // OK, and other writers must call LoadImage or UpdateImage themselves.
                this.m_strInOutNo = value;
            }
            get
            {
                return m_strInOutNo;
            }
        }

        /// <summary>
        /// FB INOUT番号
        /// </summary>
        public int FbInOutNo
        {
            set
            {
                // Assigning 1 or more turns a raw In/Out into an FB terminal at once, since
                // SymbolDetailType reads this field on every access.
                this.m_nFbInOutNo = value;
            }
            get
            {
                return m_nFbInOutNo;
            }
        }

        /// <summary>
        /// 中継番号
        /// </summary>
        public int ConnectNo
        {
            set
            {
                // After an OK in the property dialog, non-program-link symbols push this value to
                // every input on the canvas whose LinkOutSymbol is this symbol.
                this.m_nConnectNo = value;
            }
            get
            {
                return m_nConnectNo;
            }
        }

        /// <summary>
        /// Link OUT名
        /// </summary>
        public string Comment
        {
            set
            {
                // For link symbols this text is drawn next to the symbol, and Link In symbols
                // display their target's value rather than their own.
                this.m_strComment = value;
            }
            get
            {
                return m_strComment;
            }
        }

        /// <summary>
        /// リンク先IN/OUT記号
        /// </summary>
        public CustomizableLogicInOutControl LinkOutSymbol
        {
            set
            {
                // Stored as a plain reference; CreateClone copies it, so a clone points at the
                // same target symbol rather than a copy of it.
                m_lLinkOutSymbol = value;
            }
            get
            {
                return m_lLinkOutSymbol;
            }
        }

        /// <summary>
        /// リンク先の記号IDの退避用(読み込み時に使用)
        /// </summary>
        public long ResumeLinkOutSymbol
        {
            set
            {
                // -1 means no link target ID was read; the value is kept apart from LinkOutSymbol
                // so loading can finish before targets are looked up.
                m_lResumeLinkOutSymbolId = value;
            }
            get
            {
                return m_lResumeLinkOutSymbolId;
            }
        }

        /// <summary>
        /// カスタマイズロジック外部機能フラグ
        /// </summary>
        public bool IsCustomizeLogicSignal
        {
            set
            {
                // Persisted only for plain input symbols; this class stores it but does not use it
                // elsewhere.
                m_bCustomizeLogicSignal = value;
            }
            get
            {
                return m_bCustomizeLogicSignal;
            }
        }

        /// <summary>
        /// 表示端子:デジタル出力
        /// </summary>
        public int DigitalOutIndex
        {
            set
            {
                // -1 is the unset value; only plain Out symbols write it to XML.
                m_nDigitalOutIndex = value;
            }
            get
            {
                return m_nDigitalOutIndex;
            }
        }

        /// <summary>
        /// 表示端子:アナログ出力
        /// </summary>
        public int AnalogOutIndex
        {
            set
            {
                m_nAnalogOutIndex = value;
            }
            get
            {
                return m_nAnalogOutIndex;
            }
        }

        /// <summary>
        /// ファンクションコードの値
        /// </summary>
        public string FunctionCode
        {
            get
            {
                // Set only by GetInputFunctionCodeValue for plain inputs, or by ReadXmlElement;
                // outputs keep whatever was loaded.
                return m_strFunctionCode;
            }
        }

        /// <summary>
        /// 出力記号選択
        /// </summary>
        public int OutputSelection
        {
            set
            {
                // 0 means no output number: IsWriteTarget needs 1 or more, GetOutputSelections
                // skips 0, and OnAfterLayout assigns the lowest free number starting at 1.
                m_nOutputSelection = value;
            }
            get
            {
                return m_nOutputSelection;
            }
        }

        /// <summary>
        /// 出力記号機種一品化フラグ
        /// </summary>
        public bool IsOutputSelectionFixed
        {
            // Persisted for plain Out symbols only; this class just stores the flag.
            get { return m_bOutputSelectionFixed; }
            set { m_bOutputSelectionFixed = value; }
        }
        
        /// <summary>
        /// FB定義編集内かどうか
        /// </summary>
        public bool IsInMasterFB
        {
            get
            {
                // Without both a canvas and a tab page the symbol counts as outside a master FB;
                // OnAfterLayout uses this to decide whether to auto-number outputs.
                if (CanvasControl == null || TabPage == null)
                {
                    return false;
                }

                // Only an FB tab page in master edit mode counts; an FB tab page not in that mode
                // returns false, as does any other kind of tab page.
                if (TabPage is CustomizableLogicFunctionBlockTabPage)
                {
                    CustomizableLogicFunctionBlockTabPage fbTab = (TabPage as CustomizableLogicFunctionBlockTabPage);
                    return fbTab.IsMasterEditMode;
                }

                return false;
            }
        }

        /// <summary>
        /// イベント記号番号
        /// </summary>
        public int StepNo
        {
            // -1 until SetOutputFunctionCode or GetInputFunctionCodeValue assigns a step number,
            // or until a StepNo element is loaded; it is also the key for output settings and
            // monitor codes.
            get { return m_nStepNo; }
        }

        /// <summary>
        /// 設定したかどうか
        /// </summary>
        public bool IsSetting
        {
            get
            {
                bool isSetting = false;

                // Plain IN/OUT symbols count as set when the setting table for their FileType
                // knows the INOUT number. FB terminals need FbInOutNo of 1 or more. Link symbols
                // need ConnectNo of 1 or more, so their initial ConnectNo of 1 already counts as
                // set.
                switch (this.SymbolType)
                {
                    case SymbolTypes.InOut:
                        if (this.SymbolDetailType == SymbolDetailTypes.Out)
                        {
                            // An Out with no INOUT number counts as set, since it identifies its
                            // output through OutputSelection instead (see SignalName).
                            if (string.IsNullOrEmpty(this.m_strInOutNo))
                            {
                                isSetting = true;
                            }
                            else
                            {
                                isSetting = CustomizableLogicGlobal.GetInOutSettingItem(FileType, m_strInOutNo) != null;
                            }
                        }
                        else
                        {
                            // Inputs, and outputs with a number, are set only when the number is
                            // found; an empty or unknown number gives false.
                            isSetting = CustomizableLogicGlobal.GetInOutSettingItem(FileType, m_strInOutNo) != null;
                        }
                        break;
                    case SymbolTypes.FbInOut:
                        isSetting = this.m_nFbInOutNo >= 1;
                        break;
                    case SymbolTypes.LinkProgramInOut:
                        isSetting = this.m_nConnectNo >= 1;
                        break;
                    case SymbolTypes.LinkFbInOut:
                        isSetting = this.m_nConnectNo >= 1;
                        break;

                }

                return isSetting;
            }
        }

        /// <summary>
        /// 参照先のFB記号 (マスタ用)
        /// </summary>
        public CustomizableLogicFunctionBlockControl FunctionBlockSymbol
        {
            get
            {
                CustomizableLogicFunctionBlockControl symbol = null;
                // Only FB terminals on an FB tab page report the block they belong to; every other
                // symbol, or any tab page of another kind, gives null.
                if (SymbolType == SymbolTypes.FbInOut)
                {
                    var tabPage = TabPage as CustomizableLogicFunctionBlockTabPage;
                    if (tabPage != null)
                    {
                        symbol = tabPage.FunctionBlockSymbol;
                    }
                }
                return symbol;
            }
        }
        
        #endregion

        #region 列挙体
        
        /// <summary>
        /// 記号格納群の記号タイプ
        /// </summary>
        public enum SymbolTypes : sbyte
        {
            /// <summary>INOUT番号で検索対象とする項目</summary>
            InOut = 0,
            /// <summary>FB INOUT番号で検索対象とする項目</summary>
            FbInOut = 1,
            /// <summary>中継子機種</summary>
            LinkProgramInOut = 2,
            /// <summary>Fb中継子機種</summary>
            LinkFbInOut = 3,
        }

        /// <summary>
        /// 記号格納群の記号タイプ(詳細)
        /// </summary>
        public enum SymbolDetailTypes : sbyte
        {
            /// <summary>入力</summary>
            In = 0,
            /// <summary>出力</summary>
            Out = 1,
            /// <summary>FB入力</summary>
            FbIn = 2,
            /// <summary>FB出力</summary>
            FbOut = 3,
            /// <summary>中継子機入力</summary>
            LinkProgramIn = 4,
            /// <summary>中継子機出力</summary>
            LinkProgramOut = 5,
            /// <summary>中継子機入力</summary>
            LinkFbIn = 6,
            /// <summary>中継子機出力</summary>
            LinkFbOut = 7,
            /// <summary>未設定</summary>
            None = -1,
        }

        /// <summary>
        /// 入出力区分
        /// </summary>
        public enum InOuts : sbyte
        {
            /// <summary>入力</summary>
            Input = 0,
            /// <summary>出力</summary>
            Output = 1
        }

        /// <summary>
        /// 検索対象項目
        /// </summary>
        private enum SeadchTargets
        {
            /// <summary>INOUT No.</summary>
            InOutNo,
            /// <summary>INOUT名称</summary>
            InOutName,
        }

        #endregion

        #region プロパティ (CustomizableLogicSymbolControl から継承)
        /// <summary>
        /// プロパティ情報が操作できるかどうか
        /// </summary>
        public override bool IsSupportProperty
        {
            get
            {
                // Every kind of this symbol has a property dialog, opened by double click through
                // ShowPropertyDialog.
                return true;
            }
        }

        /// <summary>
        /// 記号の名称
        /// </summary>
        public override string SymbolName
        {
            get
            {
                string strSymbolName = string.Empty;

                // A locked ancestor hides the kind name behind the locked label, and the method
                // returns before the switch.
                if (this.IsAncestorLocked)
                {
                    strSymbolName = CustomizableLogicResources.Locked_Symbol;
                    return strSymbolName;
                }

                // Uses the raw kind, so an FB terminal shows the same name as a plain In or Out; a
                // type value outside the cases gives an empty name.
                switch (m_eInOutType)
                {
                    case CustomizableLogicDef.InOutTypes.In:
                        strSymbolName = CustomizableLogicResources.ToolBox_In;
                        break;
                    case CustomizableLogicDef.InOutTypes.Out:
                        strSymbolName = CustomizableLogicResources.ToolBox_Out;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                        strSymbolName = CustomizableLogicResources.ToolBox_LinkProgramIn;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkProgramOut:
                        strSymbolName = CustomizableLogicResources.ToolBox_LinkProgramOut;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkFbIn:
                        strSymbolName = CustomizableLogicResources.ToolBox_LinkFbIn;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkFbOut:
                        strSymbolName = CustomizableLogicResources.ToolBox_LinkFbOut;
                        break;
                }

                return strSymbolName;
            }
        }

        /// <summary>
        /// Monitoring is offered for plain and FB terminals only; link symbols return false, and
        /// DisplayMonitorValue returns early for them.
        /// </summary>
        public override bool IsSupportMonitorSelect
        {
            get
            {
                return this.SymbolType == SymbolTypes.InOut || this.SymbolType == SymbolTypes.FbInOut;
            }
        }

        /// <summary>
        /// Only Link In symbols (program or FB) can jump back to the symbol they receive from
        /// through JumpLinkFrom.
        /// </summary>
        public override bool IsSupportLinkFrom
        {
            get
            {
                bool isSpprot = false;
                switch (m_eInOutType)
                {
                    case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                    case CustomizableLogicDef.InOutTypes.LinkFbIn:
                        isSpprot = true;
                        break;
                }
                return isSpprot;
            }
        }

        /// <summary>
        /// All four link kinds, inputs and outputs alike, can use JumpLinkTo; plain and FB
        /// terminals cannot.
        /// </summary>
        public override bool IsSupportLinkTo
        {
            get
            {
                bool isSpprot = false;
                switch (m_eInOutType)
                {
                    case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                    case CustomizableLogicDef.InOutTypes.LinkProgramOut:
                    case CustomizableLogicDef.InOutTypes.LinkFbIn:
                    case CustomizableLogicDef.InOutTypes.LinkFbOut:
                        isSpprot = true;
                        break;
                }
                return isSpprot;
            }
        }
        #endregion

        #region プロパティ (ICustomizableLogicWriteToInverterTarget から継承)

        /// <summary>
        /// インバータに出力設定可能かどうか
        /// </summary>
        public bool IsWriteTarget
        {
            get
            {
                // True only for a plain Out that is not pending deletion in undo history and has
                // OutputSelection of 1 or more: OutputSelection 0 gives false, 3 gives true. FbOut
                // symbols never qualify.
                return !IsPossibleUndoDeleted
                    && this.SymbolDetailType == SymbolDetailTypes.Out
                    && !(m_nOutputSelection < 1);
            }
        }

        #endregion

        #region プロパティ (CustomizableLogicControl から継承)
        /// <summary>
        /// 内部用タイプ名を取得する
        /// </summary>
        protected override string InnerType
        {
            get
            {
                // Internal type name fixed to the INNER_TYPE constant for every kind handled by
                // this class.
                return INNER_TYPE;
            }
        }

        #endregion

        #region CustomizableLogicSymbolControl から継承

        /// <summary>
        /// 画像を差し替える
        /// </summary>
        /// <param name="newImage">新しい画像</param>
        protected override void SetImage(Image newImage)
        {
            // Every image change, plain or with a monitor value, goes through this override.
            ControlFunc.SwapImage(this, newImage);
        }

        /// <summary>
        /// Both parameters are ignored. FB terminals report what they are wired to inside the
        /// block, plain In and Out look up the function type of their INOUT number, and link
        /// symbols fall through to None.
        /// </summary>
        public override CustomizableLogicDef.SignalTypes GetSignalType(CustomizableLogicConnectInfo.Types eConnectType, int nConnectIndex)
        {
            CustomizableLogicDef.SignalTypes signalType = CustomizableLogicDef.SignalTypes.None;

            // An FB terminal passes on the signal type of what it meets inside the block.
            if (this.SymbolDetailType == SymbolDetailTypes.FbIn || this.SymbolDetailType == SymbolDetailTypes.FbOut)
            {
                return GetFbTerminalSignalType();
            }

            switch (m_eInOutType)
            {
                case CustomizableLogicDef.InOutTypes.In:
                    // Inputs look in the step-input table and outputs in the output-function
                    // table, matching what FileType returns for the same kinds.
                    signalType = GetInOutSignalType(CustomizableLogicInOutSetting.FileTypes.StepInput);
                    break;
                case CustomizableLogicDef.InOutTypes.Out:
                    signalType = GetInOutSignalType(CustomizableLogicInOutSetting.FileTypes.OutputFunction);
                    break;
            }

            return signalType;
        }

        /// <summary>
        /// 記号情報を初期化する。
        /// </summary>
        public override void Initialize()
        {
            // Base size 100×20 matches the bitmap DrawInOut creates; for link symbols with a
            // comment LoadImage may widen the control.
            this.Size = new Size(100, 20);
            LoadImage();
            // Runs after LoadImage so connectors are placed from the final Width and Height, e.g.
            // (100, 10) for an input at the base size.
            CreateConnector();
        }

        /// <summary>
        /// プロパティダイアログを表示する。
        /// </summary>
        public override void ShowPropertyDialog()
        {
            // The using block disposes the dialog; CreatePropertyDialog returns null only for a
            // type value outside the six listed kinds, in which case nothing happens.
            using (CustomizableLogicPropertyDialog dialog = CreatePropertyDialog())
            {
                if (dialog != null)
                {
                    // The dialog still opens when the symbol cannot be edited, but read-only.
                    dialog.ReadOnly = !IsEditable;
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Redraws so the values changed in the dialog appear before any linked
                        // symbols are updated.
                        LoadImage();

                        if (this.SymbolType == SymbolTypes.LinkProgramInOut)
                        {
                            CustomizableLogicForm form = CanvasControl.ParentForm as CustomizableLogicForm;
                            // Reads the form's instance field named treeView through reflection
                            // and hands this symbol to its UpdateProgramLinkInSymbols method.
                            FieldInfo fieldInfo = typeof(CustomizableLogicForm).GetField("treeView", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                            CustomizableLogicTreeView treeView = fieldInfo.GetValue(form) as CustomizableLogicTreeView;
                            treeView.UpdateProgramLinkInSymbols(this);
                        }
                        else
                        {
                            // Link Inの中継番号とコメント更新対応
                            foreach (CustomizableLogicInOutControl StaySymbol in this.CanvasControl.GetControlList<CustomizableLogicInOutControl>())
                            {
                                // Only inputs whose LinkOutSymbol is this symbol get the new
                                // ConnectNo; their redraw also picks up this symbol's Comment,
                                // because DrawInOut reads a Link In's comment through its target.
                                if (StaySymbol.LinkOutSymbol == this && StaySymbol.InOut == InOuts.Input)
                                {
                                    StaySymbol.ConnectNo = this.ConnectNo;
                                    StaySymbol.UpdateImage();
                                }
                            }
                        }

                        // Marks the document modified only after an OK, never after Cancel.
                        SetModify();
                    }
                }
            }
        }

        // クローンを作る
        public override CustomizableLogicSymbolControl CreateClone()
        {
            // Copies the kind, INOUT number, FB number, link number, comment and link target
            // reference; OutputSelection, StepNo, function code and indices are not copied, so the
            // clone starts with their initial values.
            CustomizableLogicInOutControl newSymbol = new CustomizableLogicInOutControl(m_eInOutType);
            newSymbol.m_strInOutNo = this.m_strInOutNo;
            newSymbol.m_nFbInOutNo = this.m_nFbInOutNo;
            newSymbol.m_nConnectNo = this.m_nConnectNo;
            newSymbol.m_strComment = this.m_strComment;
            newSymbol.m_lLinkOutSymbol = this.m_lLinkOutSymbol;
            return newSymbol;
        }

        /// <summary>
        /// 指定外線入力番号に設定するファンクションコードの値を取得する。
        /// </summary>
        /// <param name="sender">呼び出し元記号</param>
        /// <param name="nIndex">接続位置（未使用）</param>
        /// <param name="nStepNo">記号番号</param>
        /// <param name="strFunctionCode">ファンクションコード</param>
        /// <param name="bNonrmalOpen">常開かどうか（未使用）</param>
        /// <param name="usValue">設定値</param>
        /// <returns>呼び出し処理が成功したかどうか</returns>
        public override bool GetInputFunctionCodeValue(CustomizableLogicSymbolControl sender, int nIndex, int nStepNo, string strFunctionCode, bool bNonrmalOpen, out ushort usValue)
        {
            // The base result is the default return; only a plain In symbol can replace it.
            bool supported = base.GetInputFunctionCodeValue(sender, nIndex, nStepNo, strFunctionCode, bNonrmalOpen, out usValue);

            if (this.SymbolDetailType == SymbolDetailTypes.In)
            {
                // usValue arrives from the base call and is replaced by the INOUT number for a
                // normally open contact, or by the paired inverse number for a normally closed
                // one.
                if (GetInputFunctionCodeValueForInput(sender, nIndex, bNonrmalOpen, ref usValue))
                {
                    // These three values are stored only when a value was found; m_nStepNo must be
                    // set before SetMonitorFunctionCode, which looks up monitor codes by step
                    // number.
                    m_strFunctionCode = strFunctionCode;
                    m_nStepNo = nStepNo;
                    m_nConnectIndex = nIndex;
                    // On success the return value becomes whether monitor codes exist for this
                    // step, not the base result.
                    supported = SetMonitorFunctionCode();
                }
            }

            return supported;
        }

        /// <summary>
        /// 出力記号に設定するファンクションコードの値を取得する。
        /// </summary>
        /// <param name="sender">呼び出し元記号</param>
        /// <param name="nStepNo">記号番号</param>
        /// <returns>呼び出し処理が成功したかどうか</returns>
        public override bool SetOutputFunctionCode(CustomizableLogicSymbolControl sender, int nStepNo)
        {
            // The base result is discarded later in both branches: plain Out symbols return the
            // outcome of building their codes, every other kind returns true.
            bool supported = base.SetOutputFunctionCode(sender, nStepNo);

            if (this.SymbolDetailType == SymbolDetailTypes.Out)
            {
                // Both SetWriteFunctionCode and SetMonitorFunctionCode look up settings by this
                // step number, so it must be stored first.
                m_nStepNo = nStepNo;
                // the monitor shows the sender's output that drives this symbol (WA00 bit 8 + its index)
                m_nConnectIndex = 0;
                CustomizableLogicSymbolControl loopSymbol = null;
                // Walks backward (bForward false) from the single input connector to the symbols
                // feeding it; without an input connector or without any sources the index stays 0.
                CustomizableLogicSymbolConnectList sources = m_inList.Count > 0 ? m_inList[0].GetReferenceConnectInfoList(false, CustomizableLogicForm, ref loopSymbol) : null;
                if (sources != null)
                {
                    foreach (CustomizableLogicSymbolConnect source in sources.SymbolConnectList)
                    {
                        // Only the connector belonging to sender is used; if sender appears more
                        // than once, the last matching connector's index wins.
                        if (source.SymbolControl == sender)
                        {
                            m_nConnectIndex = source.ConnectInfo.Index;
                        }
                    }
                }
                // The && stops early: if the write codes cannot be built, the monitor list is not
                // rebuilt and keeps its previous contents.
                supported = SetWriteFunctionCode() && SetMonitorFunctionCode();

                // Redraws so the output number set by OnAfterLayout or the dialog appears in the
                // signal name.
                LoadImage();
            }
            else
            {
                supported = true;
            }

            return supported;
        }

        #region 検索

        /// <summary>
        /// 検索文字列がこの記号と一致するか確認する
        /// </summary>
        /// <param name="strResultString">検索にて当てはまった場合は、検索結果表示用の文字列を出力する</param>
        /// <returns>検索文字列と一致する場合は true</returns>
        public override bool IsSeatchTarget(ICustomizableLogicSearch search, out string strResultString)
        {
            // 共通の判定
            if (base.IsSeatchTarget(search, out strResultString))
            {
                // Matches handled by the base class, such as common symbol fields, take precedence
                // over the type-specific checks below.
                return true;
            }

            // Each group is searched only by the fields it actually uses, so a link symbol never
            // matches on an INOUT number, for example.
            switch (this.SymbolType)
            {
                case SymbolTypes.InOut:
                    if (search.IsSearchInOutNo)
                    {
                        // First tries the INOUT number through the setting table; an unknown
                        // number cannot match here.
                        if (SeatchSignalSetting(SeadchTargets.InOutNo, search.SearchString, out strResultString))
                        {
                            return true;
                        }

                        // Plain Out symbols can also be found by output number or step number; the
                        // result text uses the same formats as the displayed output number.
                        if (this.SymbolDetailType == SymbolDetailTypes.Out)
                        {
                            if (CustomizableLogicFunc.SearchNumber(m_nOutputSelection, search.SearchString))
                            {
                                strResultString = string.Format(CustomizableLogicResources.Search_ResiultString_Symbol, SymbolName, string.Format(CustomizableLogicResources.OutputSelection_Cl_Format, m_nOutputSelection));
                                return true;
                            }
                            if (CustomizableLogicFunc.SearchNumber(m_nStepNo, search.SearchString))
                            {
                                strResultString = string.Format(CustomizableLogicResources.Search_ResiultString_Symbol, SymbolName, string.Format(CustomizableLogicResources.Output_So_Format, m_nStepNo));
                                return true;
                            }
                        }
                    }

                    if (search.IsSearchInOutName)
                    {
                        if (SeatchSignalSetting(SeadchTargets.InOutName, search.SearchString, out strResultString))
                        {
                            return true;
                        }
                    }

                    break;
                case SymbolTypes.FbInOut:

                    // FB INOUT番号
                    if (search.IsSearchInOutNo)
                    {
                        // FB terminals are found by FB number, and the result shows the short FB
                        // terminal text for the file type.
                        if (CustomizableLogicFunc.SearchNumber(m_nFbInOutNo, search.SearchString))
                        {
                            strResultString = string.Format(CustomizableLogicResources.Search_ResiultString_Symbol, SymbolName, CustomizableLogicInOutItemSetting.GetFbInOutShortString(FileType, m_nFbInOutNo));
                            return true;
                        }
                    }

                    break;


                case SymbolTypes.LinkProgramInOut:
                case SymbolTypes.LinkFbInOut:
                    // Both program and FB link symbols are found by link number only when link
                    // number search is on.
                    if (search.IsSearchLinkNo)
                    {
                        if (CustomizableLogicFunc.SearchNumber(m_nConnectNo, search.SearchString))
                        {
                            strResultString = string.Format(CustomizableLogicResources.Search_ResiultString_LinkInOut, SymbolName, m_nConnectNo);
                            return true;
                        }
                    }

                    break;
            }

            return false;
        }

        /// <summary>
        /// Link In 元へジャンプ
        /// </summary>
        public override void JumpLinkFrom()
        {
            // Does nothing for non-Link-In symbols or without a form and tab page; a failed search
            // shows an information message naming this symbol and its link number.
            if (IsSupportLinkFrom && this.CustomizableLogicForm != null && TabPage != null)
            {
                CustomizableLogicSymbolControl symbol = this.CustomizableLogicForm.SearchLinkFrom(TabPage, this);
                if (symbol != null)
                {
                    symbol.JumpTo();
                }
                else
                {
                    Common.dispInfoOK(string.Format(CustomizableLogicResources.Search_LinkFrom_NotFound, SymbolName, m_nConnectNo));
                }
            }
        }

        /// <summary>
        /// Link Out 先へジャンプ
        /// </summary>
        public override void JumpLinkTo()
        {
            // Same pattern as JumpLinkFrom but searching the target side, which every link kind
            // supports.
            if (IsSupportLinkTo && this.CustomizableLogicForm != null && TabPage != null)
            {
                CustomizableLogicSymbolControl symbol = this.CustomizableLogicForm.SearchLinkTo(TabPage, this);
                if (symbol != null)
                {
                    symbol.JumpTo();
                }
                else
                {
                    Common.dispInfoOK(string.Format(CustomizableLogicResources.Search_LinkTo_NotFound, SymbolName, m_nConnectNo));
                }
            }
        }

        /// <summary>
        /// 接続状態にある OUT 端子の出力記号を取得する
        /// </summary>
        /// <returns> OUTの 出力記号 一覧</returns>
        public List<int> GetOutputSelections()
        {
            // Passing 0 excludes nothing extra, because selections of 0 are always skipped.
            return GetOutputSelections(0);
        }

        /// <summary>
        /// 接続状態にある OUT 端子の出力記号を取得する
        /// </summary>
        /// <param name="nExclude">除外する 出力記号 (自身が OUT 端子だった場合は自身の出力記号) </param>
        /// <returns> OUTの 出力記号 一覧</returns>
        public List<int> GetOutputSelections(int nExclude)
        {
            // The list is empty when the symbol has no form.
            List<int> list = new List<int>();

            if (this.CustomizableLogicForm != null)
            {
                foreach (CustomizableLogicInOutControl symbol in this.CustomizableLogicForm.SearchOutSymbols())
                {
                    // Unassigned selections (0) and nExclude are skipped; duplicates are kept, so
                    // the same number can appear twice, and this symbol's own number is included
                    // when SearchOutSymbols returns it.
                    if (symbol.OutputSelection != 0
                        && symbol.OutputSelection != nExclude)
                    {
                        list.Add(symbol.OutputSelection);
                    }
                }
            }

            return list;
        }

        #endregion 検索
        #endregion

        #region CustomizableLogicMonitorControl から継承

        /// <summary>
        /// 監視ファンクションコードを収集する
        /// </summary>
        public override bool CollectMonitorFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            // A symbol pending deletion in undo history contributes nothing but still reports
            // success, so collection continues for the others.
            if (IsPossibleUndoDeleted)
            {
                return true;
            }

            // FB terminals rebuild their monitor slots on every collection from the step they are
            // wired to: FbIn looks at what it drives (Out side), FbOut at what feeds it (In side).
            // Plain symbols keep the slots built during code assignment.
            switch (this.SymbolDetailType)
            {
                case SymbolDetailTypes.FbIn:
                    SetFbInOutMonitorFunctionCode(CustomizableLogicConnectInfo.Types.Out, 0);
                    break;
                case SymbolDetailTypes.FbOut:
                    SetFbInOutMonitorFunctionCode(CustomizableLogicConnectInfo.Types.In, 0);
                    break;
            }

            // The base class does the actual collection from the slots prepared above.
            return base.CollectMonitorFunctionCode(monitorFuncCodeMng);
        }

        /// <summary>
        /// 現在の値をモニタに表示する
        /// </summary>
        public override void DisplayMonitorValue(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            // Link symbols have no monitor slots, so their image is left unchanged.
            if (!this.IsSupportMonitorSelect)
            {
                return;
            }

            // A null list means no values are available, and the image keeps its current look.
            PrdParaMonFuncList retList = GetMonitorFuncList(monitorFuncCodeMng);
            if (retList == null)
            {
                return;
            }

            // All four raw values are logged with the step number before one of them is turned
            // into display text.
            LoggingMonitorFunctionCode(retList[INDEX_MONITOR_WA00], KisyuIni.MonitorFunctionCodeGroup.WA00Format, m_nStepNo);
            LoggingMonitorFunctionCode(retList[INDEX_MONITOR_WA02], KisyuIni.MonitorFunctionCodeGroup.WA02Format, m_nStepNo);
            LoggingMonitorFunctionCode(retList[INDEX_MONITOR_WA03], KisyuIni.MonitorFunctionCodeGroup.WA03Format, m_nStepNo);
            LoggingMonitorFunctionCode(retList[INDEX_MONITOR_WA04], KisyuIni.MonitorFunctionCodeGroup.WA04Format, m_nStepNo);

            string monitorvalue = string.Empty;

            // Inputs read WA00, WA02 and WA03; outputs read WA00 and WA04, the slots filled for
            // each direction.
            switch (this.SymbolDetailType)
            {
                case SymbolDetailTypes.In:
                case SymbolDetailTypes.FbIn:
                    {
                        // Inversion applies only to FB inputs, taken from the normally-closed
                        // state found in SetFbInOutMonitorFunctionCode; plain inputs always pass
                        // false.
                        monitorvalue = CustomizableLogicStepControl.GetInputMonitorValue(
                            m_nConnectIndex,
                            retList[INDEX_MONITOR_WA00].Value,
                            KisyuIni.MonitorFunctionCodeGroup.WA00Format,
                            retList[INDEX_MONITOR_WA02].Value,
                            KisyuIni.MonitorFunctionCodeGroup.WA02Format,
                            retList[INDEX_MONITOR_WA03].Value,
                            KisyuIni.MonitorFunctionCodeGroup.WA03Format,
                            this.SymbolDetailType == SymbolDetailTypes.FbIn ? m_bDigitalInversion : false);
                    }
                    break;

                case SymbolDetailTypes.Out:
                case SymbolDetailTypes.FbOut:
                    {
                        // m_nConnectIndex chooses which of the driving symbol's outputs the value
                        // belongs to, as set in SetOutputFunctionCode or
                        // SetFbInOutMonitorFunctionCode.
                        monitorvalue = CustomizableLogicStepControl.GetOutputMonitorValue(
                            m_nConnectIndex,
                            retList[INDEX_MONITOR_WA00].Value,
                            KisyuIni.MonitorFunctionCodeGroup.WA00Format,
                            retList[INDEX_MONITOR_WA04].Value,
                            KisyuIni.MonitorFunctionCodeGroup.WA04Format);
                    }
                    break;
            }

            // Redraws with the value; the next LoadImage draws without it again.
            SetImage(DrawInOut(true, monitorvalue));
        }
        #endregion

        #region ICustomizableLogicWriteToInverterTarget インターフェース の実装

        /// <summary>
        /// Public redraw entry, used by ShowPropertyDialog to refresh Link In symbols after their
        /// target changed.
        /// </summary>
        public void UpdateImage()
        {
            LoadImage();
        }

        /// <summary>
        /// インバータに出力設定する設定値一覧を作成する
        /// </summary>
        /// <param name="writeFuncCodeList">設定値一覧</param>
        /// <returns>正常に出力できたか</returns>
        public bool CollectWriteFunctionCode(CustomizableLogicInverterFunctionCodeList writeFuncCodeList)
        {
            // A symbol pending deletion in undo history adds nothing but reports success; every
            // other kind except a plain Out returns false.
            if (IsPossibleUndoDeleted)
            {
                return true;
            }


            if (this.SymbolDetailType != SymbolDetailTypes.Out)
            {
                // 入力
                return false;
            }

            // Both slots must exist; U71 is always added, and U81 only when its slot reports
            // IsEnabled, since SetWriteFunctionCode fills it only for a non-empty numeric INOUT
            // number.
            if (m_writeFuncCodeList.Count == WRITE_FUNC_NUM)
            {
                writeFuncCodeList.Add(m_writeFuncCodeList[INDEX_WRITE_U71], this);
                if (m_writeFuncCodeList[INDEX_WRITE_U81].IsEnabled)
                {
                    writeFuncCodeList.Add(m_writeFuncCodeList[INDEX_WRITE_U81], this);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// 現在の値をインバータに出力したときと比較して異なる場合はmark表示をする
        /// </summary>
        public void SetCompareResult(bool bDifference)
        {
            // Pink marks a value that differs from the comparison; otherwise the layout's normal
            // symbol background is restored.
            this.BackColor = bDifference ? Color.Pink : CustomizableLogicIni.LAYOUT.SymbolBackRGB;
        }
        #endregion

        /// <summary>
        /// 端子を作成する。
        /// </summary>
        protected override void CreateConnector()
        {
            // Both lists are emptied first, so repeated calls (Initialize, reload) never duplicate
            // connectors.
            m_inList.Clear();
            m_outList.Clear();

            // Inputs get one connector on the right middle edge, outputs one on the left middle
            // edge; at 100×20 these are (100, 10) and (0, 10).
            switch (m_eInOutType)
            {
                case CustomizableLogicDef.InOutTypes.In:
                case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                case CustomizableLogicDef.InOutTypes.LinkFbIn:
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Right, this, new Point(Width, Height / 2));
                    break;
                case CustomizableLogicDef.InOutTypes.Out:
                case CustomizableLogicDef.InOutTypes.LinkProgramOut:
                case CustomizableLogicDef.InOutTypes.LinkFbOut:
                    m_inList.Add(CustomizableLogicConnectInfo.Directions.Left, this, new Point(0, Height / 2));
                    break;
            }
        }

        /// <summary>
        /// 画像を読み込む
        /// </summary>
        protected override void LoadImage()
        {
            // Draws without a monitor value; for link symbols this can also resize and move the
            // control.
            SetImage(DrawInOut(false, string.Empty));
        }

        #region CustomizableLogicControl から継承

        /// <summary>
        /// XMLに書き込む。
        /// </summary>
        /// <param name="xmlWriter">XML情報ライタ</param>
        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            string SymbolBkComment = null;

            // When the link target is disposed or pending deletion in undo history, its comment is
            // blanked and this symbol redrawn, so the base write sees this symbol drawn, and for
            // link symbols sized, without the dead target's comment.
            if (this.LinkOutSymbol != null && this.LinkOutSymbol.Comment != null)
            {
                if (this.LinkOutSymbol.IsDisposed || this.LinkOutSymbol.IsPossibleUndoDeleted)
                {
                    SymbolBkComment = this.LinkOutSymbol.Comment;
                    this.LinkOutSymbol.Comment = string.Empty;
                    LoadImage();
                }
            }

            base.WriteXmlElement(xmlWriter);

            // The target's comment and this symbol's image are restored only after the base write.
            if (SymbolBkComment != null)
            {
                this.LinkOutSymbol.Comment = SymbolBkComment;
                LoadImage();
            }

            // The kind is stored as its sbyte number, which ReadXmlElement casts back in the same
            // way.
            xmlWriter.WriteElementString(XML_TAG_IN_OUT_TYPE, ((sbyte)this.m_eInOutType).ToString());

            switch (this.SymbolType)
            {
                // Plain symbols save their INOUT number and monitored connector index.
                case SymbolTypes.InOut:
                    {
                        xmlWriter.WriteElementString(XML_TAG_IN_OUT_NO, this.m_strInOutNo);
                        xmlWriter.WriteElementString(XML_TAG_CONNECT_INDEX, this.m_nConnectIndex.ToString());
                    }
                    break;
                case SymbolTypes.FbInOut:
                    {
                        // FB terminals save only their FB number; the In/Out detail blocks below
                        // do not apply to them.
                        xmlWriter.WriteElementString(XML_TAG_FB_IN_OUT_NO, this.m_nFbInOutNo.ToString());
                    }
                    break;
                case SymbolTypes.LinkProgramInOut:
                    xmlWriter.WriteElementString(XML_TAG_CONNECT_NO, this.m_nConnectNo.ToString());
                    // Link symbols save number and comment, and the target ID only when a target
                    // is set; on load that ID goes to m_lResumeLinkOutSymbolId.
                    xmlWriter.WriteElementString(XML_TAG_COMMENT, this.m_strComment.ToString());
                    if (this.m_lLinkOutSymbol != null)
                    {
                        xmlWriter.WriteElementString(XML_TAG_LINK_OUTPUT_ID, this.m_lLinkOutSymbol.SymbolId.ToString());
                    }
                    break;
                case SymbolTypes.LinkFbInOut:
                    xmlWriter.WriteElementString(XML_TAG_CONNECT_NO, this.m_nConnectNo.ToString());
                    xmlWriter.WriteElementString(XML_TAG_COMMENT, this.m_strComment.ToString());
                    if (this.m_lLinkOutSymbol != null)
                    {
                        xmlWriter.WriteElementString(XML_TAG_LINK_OUTPUT_ID, this.m_lLinkOutSymbol.SymbolId.ToString());
                    }
                    break;
            }

            // FbIn and FbOut match neither case, so they write none of these elements.
            switch (this.SymbolDetailType)
            {
                case SymbolDetailTypes.In:
                    // Inputs save their function code and external-signal flag; outputs save
                    // output number, fixed flag, step number and display indices.
                    xmlWriter.WriteElementString(XML_TAG_FUNCTION_CODE, m_strFunctionCode);
                    xmlWriter.WriteElementString(XML_TAG_CUSTOMIZE_LOGIC_SIGNAL, m_bCustomizeLogicSignal.ToString());
                    break;
                case SymbolDetailTypes.Out:
                    xmlWriter.WriteElementString(XML_TAG_OUTPUT_SELECTION, this.m_nOutputSelection.ToString());
                    xmlWriter.WriteElementString(XML_TAG_OUTPUT_SELECTION_FIXED, this.m_bOutputSelectionFixed.ToString());
                    xmlWriter.WriteElementString(XML_TAG_STEP_NO, this.m_nStepNo.ToString());
                    xmlWriter.WriteElementString(XML_TAG_DIGITAL_OUT_INDEX, this.m_nDigitalOutIndex.ToString());
                    xmlWriter.WriteElementString(XML_TAG_ANALOG_OUT_INDEX, this.m_nAnalogOutIndex.ToString());
                    break;
            }
        }

        /// <summary>
        /// XMLから読み込む。
        /// </summary>
        /// <param name="xmlReader">XML情報リーダ</param>
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            // Called once per element; recognised tags are consumed with ReadElementString and
            // fields are set independently, so element order does not matter, while anything
            // unrecognised goes to the base reader.
            switch (xmlReader.Name)
            {
                case XML_TAG_IN_OUT_TYPE:                   // タグ : INT型
                    // Converted int to sbyte to enum, with 0 when the text is not a number; a
                    // value outside the known kinds falls to the default branches of the
                    // switch-based properties.
                    m_eInOutType = (CustomizableLogicDef.InOutTypes)(sbyte)ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_IN_OUT_NO:                     // タグ : INOUT番号
                    m_strInOutNo = xmlReader.ReadElementString();
                    break;
                case XML_TAG_FB_IN_OUT_NO:                  // タグ : FB INOUT番号
                    m_nFbInOutNo = ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_CONNECT_NO:                    // タグ : 中継番号
                    // Default 1 matches the field's initial value, so a bad number still leaves
                    // the link counted as set.
                    m_nConnectNo = ConversionFunc.toInt(xmlReader.ReadElementString(), 1);
                    break;
                case XML_TAG_OUTPUT_SELECTION:              // タグ : INOUTセレクト番号
                    m_nOutputSelection = ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_OUTPUT_SELECTION_FIXED:        // タグ : 機種固定か
                    m_bOutputSelectionFixed = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;
                case XML_TAG_STEP_NO:                       // タグ : ステップ番号
                    m_nStepNo = ConversionFunc.toInt(xmlReader.ReadElementString(), -1);
                    break;
                case XML_TAG_FUNCTION_CODE:                 // タグ : ファンクションコード
                    m_strFunctionCode = xmlReader.ReadElementString();
                    break;
                case XML_TAG_CONNECT_INDEX:                 // タグ : 監視対象端子
                    // Default 0 on bad text, while a missing tag leaves the initial -1.
                    m_nConnectIndex = ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_COMMENT:
                    m_strComment = xmlReader.ReadElementString();
                    break;
                case XML_TAG_LINK_OUTPUT_ID:
                    // Only the ID is kept; the matching object is not looked up here.
                    m_lResumeLinkOutSymbolId = CustomizableLogicIdManager.Parse(xmlReader.ReadElementString());
                    break;
                case XML_TAG_CUSTOMIZE_LOGIC_SIGNAL:
                    m_bCustomizeLogicSignal = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;
                case XML_TAG_DIGITAL_OUT_INDEX:             // タグ : 表示端子デジタル値
                    m_nDigitalOutIndex = ConversionFunc.toInt(xmlReader.ReadElementString(), -1);
                    break;
                case XML_TAG_ANALOG_OUT_INDEX:              // タグ : 表示端子アナログ値
                    m_nAnalogOutIndex = ConversionFunc.toInt(xmlReader.ReadElementString(), -1);
                    break;
                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }

        /// <summary>
        /// デバッグ用コントロールの情報文字列一覧を取得する。
        /// </summary>
        /// <returns>デバッグ用コントロールの情報文字列一覧</returns>
        protected override List<string> GetDebugToolTipTextList()
        {
            // Appends this class's fields after the base entries, with a header line to separate
            // them.
            List<string> debugToolTipTextList = base.GetDebugToolTipTextList();

            debugToolTipTextList.Add("<CustomizableLogicInOutControl>");
            debugToolTipTextList.Add(string.Format("InOutType: {0}", m_eInOutType));
            debugToolTipTextList.Add(string.Format("SymbolType: {0}", this.SymbolType));
            debugToolTipTextList.Add(string.Format("SymbolDetailType: {0}", this.SymbolDetailType));
            debugToolTipTextList.Add(string.Format("InOutNo: {0}", m_strInOutNo));
            debugToolTipTextList.Add(string.Format("FbInOutNo: {0}", m_nFbInOutNo));
            debugToolTipTextList.Add(string.Format("ConnectNo: {0}", m_nConnectNo));
            debugToolTipTextList.Add(string.Format("FunctionCode: {0}", m_strFunctionCode));
            debugToolTipTextList.Add(string.Format("OutputSelection: {0}", m_nOutputSelection));
            debugToolTipTextList.Add(string.Format("StepNo: {0}", m_nStepNo));
            debugToolTipTextList.Add(string.Format("ConnectIndex: {0}", m_nConnectIndex));

            // Added only for FB terminals on an FB tab page, the only case where
            // FunctionBlockSymbol is non-null.
            if (this.FunctionBlockSymbol != null)
            {
                debugToolTipTextList.Add(string.Format("Reference FB to: {0}", this.FunctionBlockSymbol.SymbolPath));
            }

            return debugToolTipTextList;
        }

        #endregion

        /// <summary>
        /// 入出力記号を描画する
        /// </summary>
        /// <returns>入出力記号</returns>
        private Bitmap DrawInOut(bool bDrawMolnitorValue, string strMonitorValue)
        {
            Bitmap bitmap;

            // Extra width taken by the comment; stays 0 for every symbol without a comment.
            int commentWidth = 0;

            // Only link symbols can grow beyond 100×20, and only they move themselves; all other
            // kinds use a fixed 100×20 bitmap.
            switch (this.SymbolType)
            {
                case SymbolTypes.LinkProgramInOut:
                case SymbolTypes.LinkFbInOut:
                    {
                        Size orgSize = Size;
                        string comment = string.Empty;

                        // A Link In shows its target's comment, or none when no target is set; a
                        // Link Out shows its own.
                        if (this.InOut == InOuts.Input)
                        {
                            if (m_lLinkOutSymbol != null)
                            {
                                comment = m_lLinkOutSymbol.Comment;
                            }
                        }
                        else
                        {
                            comment = this.Comment;
                        }

                        if (!string.IsNullOrEmpty(comment))
                        {
                            // The bitmap widens by the comment label width; a label 70 wide gives
                            // a 170×20 bitmap and commentWidth 70.
                            bitmap = CreateBitmapWithComment(100, 20, comment);
                            commentWidth = bitmap.Width - 100;
                        }
                        else
                        {
                            bitmap = new Bitmap(100, 20);
                        }

                        // The control size is the bitmap size converted to the display scale;
                        // Scale100Size stores the same size back in grid units.
                        Size = (Size)CustomizableLogicFunc.Convert_ViewPoint(new Point(bitmap.Width, bitmap.Height), DisplayScale);
                        Draggable.Scale100Size = (Size)CustomizableLogicFunc.Convert_GridPoint((Point)this.Size, DisplayScale);

                        if (this.InOut == InOuts.Input)
                        {

                            // 線を長くしためオフセットを調整する
                            int offset = Size.Width - orgSize.Width;
                            // Inputs grow to the left: X moves back by the growth so the right
                            // edge and its connector stay put, e.g. widening by 70 on screen moves
                            // X by -70.
                            Location = new Point(Location.X - offset, Location.Y);
                            Draggable.Scale100Location = CustomizableLogicFunc.Convert_GridPoint(Location, DisplayScale);

                            // 出力端子の位置を調整する
                            foreach (CustomizableLogicConnectInfo info in m_outList)
                            {
                                // The output connector moves to the new right middle edge; a
                                // connected line's left edge is placed 5 pixels inside the
                                // symbol's right edge.
                                info.Move(info.Direction, new Point(Width, Height / 2));
                                if (info.IsConnected)
                                {
                                    info.LineConnector.Left = this.Left + this.Width - 5; // 中心からの幅ではなく切れ目からの幅とするために箱の横幅(5)を引く 
                                }
                            }

                            // 位置が座標最小値を超えたら調整する
                            int x = Location.X < 0 ? -Location.X : 0;
                            int y = 0;
                            Draggable.Move(Rectangle.Empty, ref x, ref y, false);
                        }
                        else
                        {
                            // 位置が座標最大値を超えたら調整する
                            if (CanvasControl != null)
                            {
                                // Outputs grow to the right: when the right edge reaches the
                                // canvas width the symbol moves left by the overflow, e.g. X 900,
                                // width 170, canvas 1000 gives x = -70.
                                if (Location.X + Width >= CanvasControl.Width)
                                {
                                    int x = CanvasControl.Width - (Location.X + Width);
                                    int y = 0;
                                    Draggable.Move(Rectangle.Empty, ref x, ref y, false);
                                }
                            }
                        }
                    }
                    break;
                default:
                    bitmap = new Bitmap(100, 20);
                    break;
            }

            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // Inputs draw the kind image at commentWidth + 60, outputs at 0, so the image
                // keeps its place relative to the connector side.
                graphics.DrawImage(CustomizableLogicGlobal.GetInOutImage(m_eInOutType), new Point(GetImageLeft(commentWidth), 0));

                switch (this.SymbolType)
                {
                    case SymbolTypes.InOut:
                        DrawSignalName(bitmap);
                        break;
                    case SymbolTypes.FbInOut:
                        DrawFbInOutNo(bitmap);
                        break;
                    case SymbolTypes.LinkProgramInOut:
                        DrawConnectNo(bitmap, commentWidth);
                        break;
                    case SymbolTypes.LinkFbInOut:
                        DrawConnectNo(bitmap, commentWidth);
                        break;
                }

                // Monitor text is drawn only when DisplayMonitorValue asks for it; LoadImage
                // passes false.
                if (bDrawMolnitorValue)
                {
                    DrawMonitorValue(bitmap, strMonitorValue, commentWidth);
                }
            }

            return bitmap;
        }

        /// <summary>
        /// 表示用の文字列を描画する。
        /// </summary>
        /// <param name="strText">描画対象文字列</param>
        private void DrawDisplayText(Bitmap bitmap, string strText, int commentWidth)
        {
            // The label is only used as a renderer: drawn into the bitmap, then its font released
            // and the label disposed.
            CustomizableLogicDrawingLabel label = new CustomizableLogicDrawingLabel(BackColor);
            // Text starts after the comment for inputs and at 40 for outputs, as GetSignalNameLeft
            // returns.
            label.Location = new Point(GetSignalNameLeft(commentWidth), 0);
            label.Size = CustomizableLogicDef.INOUT_SYMBOL_SIGNAL_NAME_SIZE;
            label.TextAlign = this.SignalNameTextAlign;
            label.Font = CustomizableLogicIni.LAYOUT.GetInOutSignalNameFont().ChangeFont(label.Font);
            label.Text = strText;
            label.DrawToBitmap(bitmap, new Rectangle(label.Location, label.Size));

            // Fonts come from ChangeFont and are returned through the font manager; each drawing
            // helper here does the same after drawing.
            CustomizableLogicFontManager.DeleteFont(label.Font);
            label.Dispose();
            label = null;
        }

        /// <summary>
        /// コメント用のラベルを作成
        /// </summary>
        private CustomizableLogicDrawingLabel CreateCommentLabel(string strText)
        {
            // Inputs put the comment at the left, before the image; outputs put it at X 100, after
            // the base 100-pixel area.
            CustomizableLogicDrawingLabel label = new CustomizableLogicDrawingLabel(BackColor);
            if (this.InOut == InOuts.Input)
            {
                // 入力 : 左からコメント表示
                label.Location = new Point(0, 0);
            }
            else
            {
                // 出力 : 右からコメント表示
                label.Location = new Point(100, 0);
            }
            label.TextAlign = System.Drawing.ContentAlignment.TopLeft;

            label.Font = CustomizableLogicIni.LAYOUT.GetInOutSignalNameFont().ChangeFont(label.Font);
            // One point smaller than the signal name font.
            label.SetFontSize(label.Font.Size - 1);
            label.Text = strText;

            if (!string.IsNullOrEmpty(strText))
            {
                // Width is the preferred text width capped at 400, height two preferred line
                // heights; an empty text keeps the label's own size.
                label.Size = new Size(Math.Min(label.PreferredWidth, 400), label.PreferredHeight * 2);
            }

            // Width is rounded up to a multiple of 10, e.g. 143 becomes 150, which then sets
            // commentWidth.
            label.Width = (int)Math.Ceiling((decimal)label.Width / 10) * 10;

            return label;
        }

        /// <summary>
        /// 検算結果表示用の文字列を描画する。
        /// </summary>
        /// <param name="strText">描画対象文字列</param>
        private void DrawMonitorValue(Bitmap bitmap, string strText, int commentWidth)
        {
            CustomizableLogicMonitorValueLabel label = new CustomizableLogicMonitorValueLabel(BackColor, this.SignalNameTextAlign);
            // Drawn 10 pixels down, in the lower half of the 20-pixel symbol, below the signal
            // name.
            label.Location = new Point(GetSignalNameLeft(commentWidth), 10);
            label.Size = CustomizableLogicDef.INOUT_SYMBOL_SIGNAL_NAME_SIZE;
            label.Font = CustomizableLogicIni.LAYOUT.GetInOutMonitorValueFont().ChangeFont(label.Font);
            label.DrawToBitmap(bitmap, strText);

            CustomizableLogicFontManager.DeleteFont(label.Font);
            label.Dispose();
            label = null;
        }

        /// <summary>
        /// Plain symbols never have a comment, so the text offset is always 0.
        /// </summary>
        private void DrawSignalName(Bitmap bitmap)
        {
            DrawDisplayText(bitmap, SignalName, 0);
        }

        /// <summary>
        /// FB terminals show the short text for their FB number instead of a signal name.
        /// </summary>
        private void DrawFbInOutNo(Bitmap bitmap)
        {
            DrawDisplayText(bitmap, CustomizableLogicInOutItemSetting.GetFbInOutShortString(FileType, m_nFbInOutNo), 0);
        }

        /// <summary>
        /// The link number shifts right by the comment width, so it stays next to the image on
        /// inputs.
        /// </summary>
        private void DrawConnectNo(Bitmap bitmap, int commentWidth)
        {
            DrawDisplayText(bitmap, m_nConnectNo.ToString(), commentWidth);
        }

        /// <summary>
        /// The bitmap is base width plus label width and keeps the base height; the label is drawn
        /// at the position CreateCommentLabel gave it.
        /// </summary>
        private Bitmap CreateBitmapWithComment(int baseWidth, int baseHeight, string comment)
        {
            CustomizableLogicDrawingLabel label = CreateCommentLabel(comment);
            Bitmap bitmap = new Bitmap(baseWidth + label.Width, baseHeight);

            label.DrawToBitmap(bitmap, new Rectangle(label.Location, label.Size));

            CustomizableLogicFontManager.DeleteFont(label.Font);
            label.Dispose();
            label = null;

            return bitmap;
        }

        /// <summary>
        /// Inputs place the image after the comment plus 60, e.g. comment 70 gives 130; outputs
        /// always place it at 0.
        /// </summary>
        private int GetImageLeft(int commentWidth)
        {
            int result = 0;
            switch (this.InOut)
            {
                case InOuts.Input:
                    result = commentWidth + 60;
                    break;
                case InOuts.Output:
                    result = 0;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Input text starts right after the comment; output text starts at 40, to the right of the
        /// image drawn at 0.
        /// </summary>
        private int GetSignalNameLeft(int commentWidth)
        {
            int result = 0;
            switch (this.InOut)
            {
                case InOuts.Input:
                    result = commentWidth;
                    break;
                case InOuts.Output:
                    result = 40;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Input text is right-aligned toward the image on its right, output text left-aligned next
        /// to the image on its left.
        /// </summary>
        private ContentAlignment SignalNameTextAlign
        {
            get
            {
                ContentAlignment result = ContentAlignment.MiddleCenter;
                switch (this.InOut)
                {
                    case InOuts.Input:
                        result = ContentAlignment.MiddleRight;
                        break;
                    case InOuts.Output:
                        result = ContentAlignment.MiddleLeft;
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// Only plain IN/OUT symbols have a signal name; FB and link symbols get an empty string
        /// here.
        /// </summary>
        private string SignalName
        {
            get
            {
                string strResult = string.Empty;
                CustomizableLogicInOutItemSetting itemSetting;
                bool bInversion;

                if (this.SymbolType == SymbolTypes.InOut)
                {
                    // An Out with no INOUT number, or with the specific number tested here, shows
                    // its output number when it is 1 or more, and nothing when it is 0.
                    if (this.SymbolDetailType == SymbolDetailTypes.Out
                        && (string.IsNullOrEmpty(this.m_strInOutNo) || this.InOutNo == "0100"))
                    {
                        if (m_nOutputSelection >= 1)
                        {
                            strResult = string.Format(CustomizableLogicResources.OutputSelection_Cl_Format, m_nOutputSelection);
                        }
                    }
                    else if (CustomizableLogicForm.FindInOutSettingItem2(FileType, m_strInOutNo, out itemSetting, out bInversion))
                    {
                        // Other numbers are looked up through the form; the returned inversion
                        // flag picks the normal or inverted name text.
                        strResult = itemSetting.GetSignalNameText(bInversion);
                    }
                }

                return strResult;
            }
        }

        /// <summary>
        /// 対象品種かどうか
        /// </summary>
        /// <param name="kisyuInfo">対象品種情報</param>
        /// <returns>対象品種ならtrue、対象外品種ならfalse</returns>
        public bool IsTargetKisyu(CustomizableLogicKisyuInfo kisyuInfo)
        {
            // An INOUT number missing from the setting table makes the symbol count as not for
            // this model.
            CustomizableLogicInOutItemSetting itemSetting = CustomizableLogicGlobal.GetInOutSettingItem(FileType, m_strInOutNo);
            return (itemSetting != null) && itemSetting.IsTargetKisyu(kisyuInfo);
        }

        /// <summary>
        /// 選択された信号の始動信号"1"時、常閉の場合の状態を文字列で返す
        /// </summary>
        public string GetSelectedSignalNormalOpenText()
        {
            // An unknown INOUT number gives an empty string, not null.
            var itemSetting = CustomizableLogicGlobal.GetInOutSettingItem(FileType, m_strInOutNo);
            if (itemSetting != null)
            {
                return itemSetting.SelectedSignalNormalOpenText;
            }
            return string.Empty;
        }

        /// <summary>
        /// 記号の種類に応じたプロパティダイアログを作成する
        /// </summary>
        /// <returns>プロパティダイアログ</returns>
        private CustomizableLogicPropertyDialog CreatePropertyDialog()
        {
            CustomizableLogicPropertyDialog dialog = null;

            // Plain and FB terminals share one dialog family; all four link kinds share the
            // program link dialog.
            switch (m_eInOutType)
            {
                case CustomizableLogicDef.InOutTypes.In:
                case CustomizableLogicDef.InOutTypes.Out:
                    dialog = CreateInOutPropertyDialog();
                    break;
                case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                case CustomizableLogicDef.InOutTypes.LinkProgramOut:
                case CustomizableLogicDef.InOutTypes.LinkFbIn:
                case CustomizableLogicDef.InOutTypes.LinkFbOut:
                    dialog = CreateProgramInOutPropertyDialog();
                    break;
            }

            return dialog;
        }

        /// <summary>
        /// 入力・出力記号のプロパティダイアログを作成する
        /// </summary>
        /// <returns>プロパティダイアログ</returns>
        private CustomizableLogicInOutPropertyDialog CreateInOutPropertyDialog()
        {
            CustomizableLogicInOutPropertyDialog dialog = null;
            int fbInOutCount = 0;
            Dictionary<int, CustomizableLogicInOutControl> fbInOutControlDictionary = null;

            // On an FB tab page the dialog gets the block's terminal count and existing terminals
            // for the same direction; elsewhere the count stays 0 and the dictionary null.
            if (CanvasControl != null && TabPage != null)
            {
                CustomizableLogicFunctionBlockTabPage fbTab = TabPage as CustomizableLogicFunctionBlockTabPage;
                if (fbTab != null)
                {
                    switch (FileType)
                    {
                        case CustomizableLogicInOutSetting.FileTypes.StepInput:
                            fbInOutCount = fbTab.FunctionBlockInfo.InCount;
                            fbInOutControlDictionary = fbTab.GetFunctionBlockInOutControlDictionary(CustomizableLogicDef.InOutTypes.In);
                            break;
                        case CustomizableLogicInOutSetting.FileTypes.OutputFunction:
                            fbInOutCount = fbTab.FunctionBlockInfo.OutCount;
                            fbInOutControlDictionary = fbTab.GetFunctionBlockInOutControlDictionary(CustomizableLogicDef.InOutTypes.Out);
                            break;
                    }
                }
            }

            // FileType is one of these two values for every kind, so an In/Out symbol always gets
            // a dialog.
            switch (FileType)
            {
                case CustomizableLogicInOutSetting.FileTypes.StepInput:
                    dialog = new CustomizableLogicInputPropertyDialog(this, FileType, fbInOutCount);
                    dialog.FbInOutControlDictionary = fbInOutControlDictionary;
                    break;
                case CustomizableLogicInOutSetting.FileTypes.OutputFunction:
                    dialog = new CustomizableLogicOutputPropertyDialog(this, FileType, fbInOutCount);
                    dialog.FbInOutControlDictionary = fbInOutControlDictionary;
                    break;
            }

            return dialog;
        }

        /// <summary>
        /// 中継記号のプロパティダイアログを作成する
        /// </summary>
        /// <returns>プロパティダイアログ</returns>
        private CustomizableLogicProgramInOutPropertyDialog CreateProgramInOutPropertyDialog()
        {
            return new CustomizableLogicProgramInOutPropertyDialog(this);
        }

        /// <summary>
        /// The signal type of the symbols an FB input terminal drives (or that drive an FB output
        /// terminal) inside the block; None while it is asked already (a terminal wired to a terminal).
        /// </summary>
        private CustomizableLogicDef.SignalTypes GetFbTerminalSignalType()
        {
            CustomizableLogicDef.SignalTypes signalType = CustomizableLogicDef.SignalTypes.None;
            // FbIn follows its output connector forward into the block; FbOut follows its input
            // connector backward.
            bool bForward = this.SymbolDetailType == SymbolDetailTypes.FbIn;
            CustomizableLogicConnectInfoList list = bForward ? m_outList : m_inList;
            // A request already running on this terminal, or a terminal without a connector,
            // yields None.
            if (m_bSignalTypeAsked || list.Count == 0)
            {
                return signalType;
            }
            // Raised before the walk and cleared in finally, so an exception cannot leave the
            // terminal stuck returning None.
            m_bSignalTypeAsked = true;
            try
            {
                CustomizableLogicSymbolControl loopSymbol = null;
                CustomizableLogicSymbolConnectList connectList = list[0].GetReferenceConnectInfoList(bForward, this.CustomizableLogicForm, ref loopSymbol);
                if (connectList != null)
                {
                    foreach (CustomizableLogicSymbolConnect connect in connectList.SymbolConnectList)
                    {
                        // The first connected connector with a type other than None decides; if
                        // all are None, None is returned.
                        signalType = connect.ConnectInfo.SignalType;
                        if (signalType != CustomizableLogicDef.SignalTypes.None)
                        {
                            break;
                        }
                    }
                }
            }
            finally
            {
                m_bSignalTypeAsked = false;
            }
            return signalType;
        }

        /// <summary>
        /// None when the INOUT number is not in the given table; otherwise the item's function
        /// type.
        /// </summary>
        private CustomizableLogicDef.SignalTypes GetInOutSignalType(CustomizableLogicInOutSetting.FileTypes eFileType)
        {
            CustomizableLogicDef.SignalTypes signalType = CustomizableLogicDef.SignalTypes.None;
            CustomizableLogicInOutItemSetting itemSetting = CustomizableLogicGlobal.GetInOutSettingItem(eFileType, m_strInOutNo);

            if (itemSetting != null)
            {
                signalType = itemSetting.FunctionType;
            }

            return signalType;
        }

        #region プロパティ

        private CustomizableLogicInOutSetting.FileTypes FileType
        {
            get
            {
                // Only a raw Out maps to the output-function table; every other kind, link kinds
                // included, uses the step-input table.
                return m_eInOutType == CustomizableLogicDef.InOutTypes.Out ? CustomizableLogicInOutSetting.FileTypes.OutputFunction : CustomizableLogicInOutSetting.FileTypes.StepInput;
            }
        }

        #endregion

        #region 設定値取得

        /// <summary>
        /// インバータに設定する設定値一覧を設定する
        /// </summary>
        /// <returns>設定成功か</returns>
        private bool SetWriteFunctionCode()
        {
            bool result = false;

            // Cleared first, so a failed attempt does not keep codes from an earlier assignment.
            m_writeFuncCodeList.Clear(WRITE_FUNC_NUM);

            if (KisyuIni != null)
            {
                ushort u71no = 0;
                ushort u81no = 0;

                // The output setting is found by step number and the function-code pair by output
                // number; both must exist.
                CustomizableLogicOutputOperationOutput outputSetting = CustomizableLogicGlobal.GetOutputSetting(m_nStepNo);
                CustomizableLogicOutputFunctionCode functionCode = KisyuIni.OutputFunctionCodeGroup.GetFunctionCode(m_nOutputSelection);

                // U71 needs a numeric U71No in the output setting as well as a function code for
                // the output number.
                if (outputSetting != null && ushort.TryParse(outputSetting.U71No, out u71no)
                    && functionCode != null)
                {
                    SetWriteFunctionCode(INDEX_WRITE_U71, functionCode.U71FunctionCode, u71no, 1, m_nStepNo);
                    // An empty INOUT number succeeds with U71 alone. A numeric one also fills U81.
                    // A non-numeric, non-empty one returns false although the U71 slot is already
                    // filled.
                    if (String.IsNullOrEmpty(m_strInOutNo))
                    {
                        result = true;
                    }
                    else if (ushort.TryParse(m_strInOutNo, out u81no))
                    {
                        SetWriteFunctionCode(INDEX_WRITE_U81, functionCode.U81FunctionCode, u81no, 1, m_nStepNo);
                        result = true;
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// 監視モニタ値特定に必要なファンクションコードを設定する
        /// </summary>
        /// <returns>設定成功か</returns>
        private bool SetMonitorFunctionCode()
        {
            bool result = false;

            // Cleared first; without monitor codes for the step the slots stay cleared and false
            // is returned.
            m_monitorFuncCodeList.Clear(MONITOR_FUNC_NUM);

            CustomizableLogicMonitorFunctionCode monitorFuncCode = GetMonitorFunctionCode(m_nStepNo);

            if (monitorFuncCode != null)
            {
                // Slot order follows the INDEX_MONITOR constants, which DisplayMonitorValue uses
                // to read the values back.
                SetMonitorFunctionCode(INDEX_MONITOR_WA00, monitorFuncCode.WA00FunctionCode);
                SetMonitorFunctionCode(INDEX_MONITOR_WA02, monitorFuncCode.WA02FunctionCode);
                SetMonitorFunctionCode(INDEX_MONITOR_WA03, monitorFuncCode.WA03FunctionCode);
                SetMonitorFunctionCode(INDEX_MONITOR_WA04, monitorFuncCode.WA04FunctionCode);

                result = true;
            }

            return result;
        }

        /// <summary>
        /// FB 入出力監視対象の監視ファンクションコードを設定する
        /// </summary>
        /// <param name="eConnectType">端子方向</param>
        /// <param name="nConnectIndex">対象端子</param>
        private void SetFbInOutMonitorFunctionCode(CustomizableLogicConnectInfo.Types eConnectType, int nConnectIndex)
        {
            var connectedList = new List<CustomizableLogicConnectInfo>();
            // Collects the monitor codes of the steps connected on the given side, plus the
            // connectors that lead to them.
            List<CustomizableLogicMonitorFunctionCode> monitorFuncCodeList = CustomizableLogicStepControl.GetConnectedMonitorFunctionCodeList(this.CustomizableLogicForm, this, eConnectType, ref connectedList);

            m_monitorFuncCodeList.Clear(MONITOR_FUNC_NUM);
            // With nothing connected the slots stay cleared and the monitor shows nothing useful
            // for this terminal.
            if (monitorFuncCodeList != null && monitorFuncCodeList.Count >= 1)
            {
                int index = 0;
                // Both lists are read from their last entry, so the last connected step found is
                // the one monitored.
                CustomizableLogicConnectInfo connectInfo = connectedList[connectedList.Count - 1];
                CustomizableLogicMonitorFunctionCode setCode = monitorFuncCodeList[monitorFuncCodeList.Count - 1];

                switch (eConnectType)
                {
                    case CustomizableLogicConnectInfo.Types.In:
                        {
                            // FbOut: with nConnectIndex 0, the only value passed in, the offsets
                            // give slots 0 and 3, the WA00 and WA04 positions that
                            // GetOutputMonitorValue reads.
                            index = nConnectIndex * WRITE_FUNC_NUM;
                            m_monitorFuncCodeList[index].Code = setCode.WA00FunctionCode;                  // あ
                            m_monitorFuncCodeList[index + 3].Code = setCode.WA04FunctionCode;              // え
                        }
                        break;
                    case CustomizableLogicConnectInfo.Types.Out:
                        {
                            // FbIn: with nConnectIndex 0 the offsets give slots 0, 1 and 2, the
                            // WA00, WA02 and WA03 positions that GetInputMonitorValue reads.
                            index = nConnectIndex * 3;
                            m_monitorFuncCodeList[index].Code = setCode.WA00FunctionCode;                  // あ
                            m_monitorFuncCodeList[index + 1].Code = setCode.WA02FunctionCode;              // う
                            m_monitorFuncCodeList[index + 2].Code = setCode.WA03FunctionCode;              // え

                            // The monitored index and inversion come from the connector the
                            // terminal drives; a normally closed connector means the displayed
                            // value is inverted.
                            m_nConnectIndex = connectInfo.Index;
                            m_bDigitalInversion = !connectInfo.IsNormalOpen;
                            // Index 0 on a logic symbol whose setting has WriteU02ToU03 is
                            // monitored as index 1 instead.
                            if (connectInfo.Index == 0)
                            {
                                // 2入力ユーザー機能、FBの場合、常閉の場合は、二つ目の端子が必要
                                CustomizableLogicLogicControl customizableLogicControl = connectInfo.ParentSymbol as CustomizableLogicLogicControl;
                                if (customizableLogicControl != null
                                    && customizableLogicControl.Setting != null
                                    && customizableLogicControl.Setting.WriteU02ToU03)
                                {
                                    m_nConnectIndex = 1;
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 検索文字列に一致する項目設定を検索する
        /// </summary>
        /// <param name="eTarget">検索対象項目</param>
        /// <param name="strSearch">検索文字列</param>
        /// <param name="strResultString">検索にて当てはまった場合は、検索結果表示用の文字列を出力する</param>
        /// <returns>検索文字列と一致する場合は true</returns>
        private bool SeatchSignalSetting(SeadchTargets eTarget, String strSearch, out String strResultString)
        {
            // The result text is empty unless a match is found.
            strResultString = string.Empty;

            CustomizableLogicInOutItemSetting findItemSetting;
            bool bNormalOpen;

            // An INOUT number missing from the setting table cannot match by number or by name.
            if (CustomizableLogicForm.FindInOutSettingItem2(FileType, m_strInOutNo, out findItemSetting, out bNormalOpen))
            {
                switch (eTarget)
                {
                    case SeadchTargets.InOutNo:
                        // The number search compares against the stored INOUT number string.
                        if (CustomizableLogicFunc.SearchNumber(m_strInOutNo, strSearch))
                        {
                            strResultString = findItemSetting.GetSearchResultText(bNormalOpen);
                            return true;
                        }
                        break;
                    case SeadchTargets.InOutName:
                        // The name search uses the same name text that SignalName would draw.
                        if (CustomizableLogicFunc.SearchString(findItemSetting.GetSignalNameText(bNormalOpen), strSearch))
                        {
                            strResultString = findItemSetting.GetSearchResultText(bNormalOpen);
                            return true;
                        }
                        break;
                }
            }

            return false;
        }

        private bool GetInputFunctionCodeValueForInput(CustomizableLogicSymbolControl sender, int nIndex, bool bNonrmalOpen, ref ushort usValue)
        {
            // 入力
            if (bNonrmalOpen)
            {
                // Normally open: the INOUT number itself is the value, and a non-numeric number
                // gives false.
                return ushort.TryParse(m_strInOutNo, out usValue);
            }

            // 反転信号の場合は同じ No の反転元を探す
            var itemSettings = CustomizableLogicGlobal.GetInOutSetting(CustomizableLogicInOutSetting.FileTypes.StepInput).GroupList
                               .SelectMany(g => g.ItemList)
                               .Where(s => s.No == m_strInOutNo || s.InverseNo == m_strInOutNo);

            // Takes the first item in the step-input table whose number or inverse number equals
            // this symbol's number.
            var itemSetting = itemSettings.FirstOrDefault();

            if (itemSetting != null)
            {
                // Uses the other half of the pair: if the item's No equals this number its
                // InverseNo is used, otherwise its No; a non-numeric result is logged against
                // sender and its 1-based connector position.
                if (!ushort.TryParse(itemSetting.No == m_strInOutNo ? itemSetting.InverseNo : itemSetting.No, out usValue))
                {
                    this.CustomizableLogicForm.LogWriter(new CustomizableLogicLog(
                        string.Format(CustomizableLogicResources.AssignFunctionCode_InvertedCodeNotFound, sender.SymbolName, (nIndex + 1)),
                        CustomizableLogicLog.LogTypes.NotFound, 0, string.Empty, CanvasControl, sender));

                    return false;
                }
                return true;
            }

            // No paired item at all returns false without a log entry.
            return false;
        }

        #endregion

        /// <summary>
        /// ダブルクリックイベント処理
        /// </summary>
        /// <param name="e">イベント項目</param>
        protected override void OnDoubleClick(EventArgs e)
        {
            // プロパティを表示する
            ShowPropertyDialog();

            // The dialog is shown before the base double-click handling runs.
            base.OnDoubleClick(e);
        }

        public override void OnAfterLayout()
        {
            // Only plain Out symbols outside master FB editing are numbered automatically; every
            // other case returns at once.
            if (this.SymbolDetailType != SymbolDetailTypes.Out || this.IsInMasterFB)
            {
                return;
            }

            List<int> outSelections = GetOutputSelections();

            // Without model settings up to 10 output numbers are tried; otherwise the model's
            // MaxTerms.
            int maxSelectNo = 10;
            if (KisyuIni != null)
            {
                maxSelectNo = KisyuIni.OutputFunctionCodeGroup.MaxTerms;
            }

            // Picks the lowest number from 1 up that no listed output uses, e.g. with 1, 2 and 4
            // taken it picks 3; this symbol's own number counts as taken when it is listed, and if
            // all are taken OutputSelection is left unchanged.
            for (int i = 1; i <= maxSelectNo; i++)
            {
                if (!outSelections.Contains(i))
                {
                    this.OutputSelection = i;
                    LoadImage();
                    return;
                }
            }
        }
    }
}
