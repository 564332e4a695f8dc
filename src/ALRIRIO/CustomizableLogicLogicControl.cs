/*
 * Models one logic step on the diagram canvas. It keeps the step's logic definition, two
 * parameters and a normal-open flag per input, plus a conversion group or a function code property
 * list depending on the definition type. It draws itself as a bitmap and saves or restores this
 * state as XML. Assigning function codes fills a 12-slot write list and a 10-slot monitor list
 * from the tables for the step number, using the input values that SetInOutFunctionCode last
 * gathered from connected symbols. A parameter driven by a function code gets a hidden companion
 * step of this same class, which points back through HostLogicControl and takes its written values
 * from that host.
 */
using CommonParts;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Linq;

namespace ALRIRIO
{
	/// <summary>
	/// Each instance is either a visible symbol or a hidden parameter-link step with
	/// IsHiddenControl set. AssignFunctionCode, SetInOutFunctionCode and CollectWriteFunctionCode
	/// branch on that role, and a host gathers its hidden steps' write codes together with its own.
	/// </summary>
	public class CustomizableLogicLogicControl : CustomizableLogicStepControl, ICustomizableLogicWriteToInverterTarget
	{
		#region メンバ変数

		/// <summary>
		/// Returned by the InnerType override as this symbol's kind string.
		/// </summary>
		public const string INNER_TYPE = "Logic";

		/// <summary>
		/// Element names written by WriteXmlElement and matched by ReadXmlElement; renaming one
		/// stops files saved under the old name from being read back.
		/// </summary>
		private const string XML_TAG_STEP_FUNCTION_NO = "StepFunctionNo";
		private const string XML_TAG_INPUT_NORMAL_OPEN = "InputNormalOpen";
		private const string XML_TAG_PARAMETER1 = "Parameter1";
		private const string XML_TAG_PARAMETER2 = "Parameter2";

		/// <summary>
		/// Parameter-link elements. The IsFunCode flags decide whether a hidden step exists, and
		/// the code string and H/L values describe what that hidden step writes.
		/// </summary>
		private const string XML_TAG_PARAMETER1_IS_CODE = "Parameter1IsFunCode";
		private const string XML_TAG_PARAMETER2_IS_CODE = "Parameter2IsFunCode";
		private const string XML_TAG_PARAMETER1_CODE = "Parameter1FunCode";
		private const string XML_TAG_PARAMETER1_CODE_H = "Parameter1FunCodeH";
		private const string XML_TAG_PARAMETER1_CODE_L = "Parameter1FunCodeL";
		private const string XML_TAG_PARAMETER2_CODE = "Parameter2FunCode";
		private const string XML_TAG_PARAMETER2_CODE_H = "Parameter2FunCodeH";
		private const string XML_TAG_PARAMETER2_CODE_L = "Parameter2FunCodeL";
		/// <summary>
		/// Indexed through m_xmlHiddenStepNoTag, so element 0 holds the step number of hidden slot
		/// 0 and element 1 that of slot 1.
		/// </summary>
		private const string XML_TAG_HIDDEN1_SETEP_NO = "Hidden1StepNo";
		private const string XML_TAG_HIDDEN2_SETEP_NO = "Hidden2StepNo";

		private const string XML_TAG_SPECIAL_INPUT_COMPLETE = "SpecialInputComplete";
		private const string XML_TAG_CONVERSION_FUNCTIONCODE_GROUP = "ConversionFunctionCodeGroup";

		/// <summary>
		/// ReadXmlElement hands these elements to the write or monitor list of the hidden step in
		/// the matching slot, and skips them when that slot is empty.
		/// </summary>
		private const string XML_TAG_WRITE_HIDDEN1_CODE = "WriteHidden1Codes";
		private const string XML_TAG_WRITE_HIDDEN2_CODE = "WriteHidden2Codes";
		private const string XML_TAG_MONITOR_HIDDEN1_CODE = "MonitorHidden1Codes";
		private const string XML_TAG_MONITOR_HIDDEN2_CODE = "MonitorHidden2Codes";

		/// <summary>
		/// Logic number whose decimal string is looked up with GetStepFunctionChildBlock; that
		/// definition backs every hidden parameter-link step and the availability check in
		/// ShowPropertyDialog.
		/// </summary>
		private const short PARAM_LINK_LOGIC_NO = 6004;

		/// <summary>
		/// Layout variant derived from CustomPropertyType by the CustomType property; Input3StepNo
		/// adds a third input connector and 20 pixels of symbol height.
		/// </summary>
		public enum CustomTypes
		{
			Normal,
			UnconnectedKA0,
			Input3StepNo,
		}

		/// <summary>
		/// Write list layout: slots 0 to 4 are U01 to U05, slots 5 to 10 take conversion items and
		/// slot 11 takes the automatic calculation item. IsWriteTarget, SetInOutFunctionCode and
		/// CollectWriteFunctionCode require exactly this count.
		/// </summary>
		private const int WRITE_FUNC_NUM = 12;
		/// <summary>
		/// Monitor list layout: slots 0 to 4 are WA00 to WA04 and slots 5 to 9 are U01 to U05; the
		/// monitor getters require exactly this count.
		/// </summary>
		private const int MONITOR_FUNC_NUM = 10;

		private const int INDEX_WRITE_U01 = 0;
		private const int INDEX_WRITE_U02 = 1;
		private const int INDEX_WRITE_U03 = 2;
		private const int INDEX_WRITE_U04 = 3;
		private const int INDEX_WRITE_U05 = 4;
		/// <summary>
		/// The range is inclusive, so at most six conversion items (slots 5 through 10) are written
		/// and any further ones are dropped.
		/// </summary>
		private const int INDEX_WRITE_CONVERSION_STRAT = 5;
		private const int INDEX_WRITE_CONVERSION_END = 10;
		private const int INDEX_WRITE_CONVERSION_AUTOMATIC = 11;

		private const int INDEX_MONITOR_WA00 = 0;
		private const int INDEX_MONITOR_WA01 = 1;
		private const int INDEX_MONITOR_WA02 = 2;
		private const int INDEX_MONITOR_WA03 = 3;
		private const int INDEX_MONITOR_WA04 = 4;
		private const int INDEX_MONITOR_U01 = 5;
		private const int INDEX_MONITOR_U02 = 6;
		private const int INDEX_MONITOR_U03 = 7;
		private const int INDEX_MONITOR_U04 = 8;
		private const int INDEX_MONITOR_U05 = 9;

		/// <summary>
		/// Logic definition this symbol was built from. It can be null, so most getters fall back
		/// to defaults; ReadXmlElement replaces it when a StepFunctionNo element is read.
		/// </summary>
		private CustomizableLogicStepFunctionChildBlock m_setting;

		/// <summary>
		/// Values written to U04 and U05 when those are enabled. For Input3StepNo types,
		/// SetInOutFunctionCode overwrites Parameter1 with the step number found on the third
		/// input. For function code types, the pair selects the code that is shown and checked.
		/// </summary>
		private double m_dParameter1;
		private double m_dParameter2;

		/// <summary>
		/// When a flag is true, a hidden step is expected in the matching slot of
		/// m_HiddenLogicControl, and the pre-monitor image shows the code string instead of the
		/// number.
		/// </summary>
		private bool m_bParameter1IsFunCode;
		private bool m_bParameter2IsFunCode;
		private string m_strParameter1FunCode = "";
		private string m_strParameter2FunCode = "";
		/// <summary>
		/// The H and L values become the U04 and U05 values of the hidden step in the matching
		/// slot, see SetHiddenStepFunctionCode.
		/// </summary>
		private double m_dParameter1FunCodeH;
		private double m_dParameter1FunCodeL;
		private double m_dParameter2FunCodeH;
		private double m_dParameter2FunCodeL;

		private string[] m_xmlHiddenStepNoTag = { XML_TAG_HIDDEN1_SETEP_NO, XML_TAG_HIDDEN2_SETEP_NO };
		private bool m_bHiddenControl;
		/// <summary>
		/// Slot 0 links parameter 1 and slot 1 links parameter 2; null means the parameter is
		/// entered directly.
		/// </summary>
		private CustomizableLogicLogicControl[] m_HiddenLogicControl = new CustomizableLogicLogicControl[2];
		/// <summary>
		/// Set on hidden steps by CreateOrClearHiddenControl; their function code assignment reads
		/// the host's model info, step number and H/L values.
		/// </summary>
		private CustomizableLogicLogicControl m_HostLogicControl;

		/// <summary>
		/// One flag per input connector, including the third step-number connector; true means
		/// normal open. The constructor sets all three to true, and each flag is passed to the
		/// connected symbol when its value is read.
		/// </summary>
		private bool[] m_abInputNormalOpen = new bool[3];

		/// <summary>
		/// The conversion group exists only for Conversion definitions (see
		/// InitializeCustomMember); the property list is filled by
		/// SetSpecialFunctionCodePropertyList for the three function code types.
		/// </summary>
		private CustomizableLogicConversionFunctionCodeGroup m_conversionFunctionCodeGroup;
		private CustomizableLogicFunctionCodePropertyList m_functionCodePropertyList;

		/// <summary>
		/// Input values cached by SetInOutFunctionCode and written to U02 or U03 by
		/// SetWriteFunctionCode, so they are current only after that call.
		/// </summary>
		private ushort m_usU02WriteValue;
		private ushort m_usU03WriteValue;

		/// <summary>
		/// True once DisplayMonitorValue has enlarged the symbol to its monitoring view. It stops
		/// ShowPropertyDialog from redrawing the plain image over the monitor values; Initialize
		/// resets it.
		/// </summary>
		private bool m_bDisplayMonitor;
		private char INPUT_NORMAL_OPEN_SEPARATOR = ',';
		/// <summary>
		/// Receives the result of PrdParaFuncCode.GetInitial by reference in
		/// SpecialFunctionCodeType and keeps the last value between reads.
		/// </summary>
		private string m_strSpecialFunctionCodeType = string.Empty;


		#endregion メンバ変数

		#region 読み取り専用プロパティ

		/// <summary>
		/// データ設定先のラッチ変数(ロジック番号)
		/// </summary>
		public CustomizableLogicStepFunctionChildBlock Setting
		{
			get { return m_setting; }
		}
		/// <summary>
		/// 通常ノードに表示される文字列
		/// </summary>
		public string PropertyText
		{
			get
			{
				if (m_setting == null) return string.Empty;
				// The logic number is zero-padded to four digits, so 12 becomes "0012", and is
				// combined with the name through the menu format resource.
				return string.Format(CustomizableLogicResources.Menu_Format, m_setting.LogicNum.ToString("D04"), m_setting.Name);
			}
		}
		/// <summary>
		/// U01設定ファンクションコード
		/// </summary>
		public string U01FunctionCode
		{
			get
			{
				// Empty until AssignFunctionCode has filled the write list; slot 0 holds the U01
				// code.
				if (m_writeFuncCodeList.Count <= 0) return string.Empty;
				return m_writeFuncCodeList[0].Code;
			}
		}
		/// <summary>
		/// 出力演算条件：U04有効
		/// </summary>
		public bool IsU04Enabled
		{
			// Both the U04 and U05 flags report false when no definition is set.
			get { return m_setting != null && m_setting.U04.Enabled; }
		}
		/// <summary>
		/// 出力演算条件：U05有効
		/// </summary>
		public bool IsU05Enabled
		{
			get { return m_setting != null && m_setting.U05.Enabled; }
		}
		/// <summary>
		/// 出力演算条件：U05が無くてもパラメータ２の値が入る
		/// </summary>
		public bool IsParam2Copy
		{
			get { return m_setting != null && m_setting.IsParam2Copy; }
		}

		#endregion 読み取り専用プロパティ

		#region 読み取り／書き込み可能プロパティ

		/// <summary>
		/// パラメーター１
		/// </summary>
		public double Parameter1
		{
			get { return m_dParameter1; }
			set { m_dParameter1 = value; }
		}
		/// <summary>
		/// パラメーター２
		/// </summary>
		public double Parameter2
		{
			get { return m_dParameter2; }
			set { m_dParameter2 = value; }
		}
		/// <summary>
		/// Parameter1CondがFunctionCodeかどうかの判定フラグ取得、設定
		/// </summary>
		public bool Parameter1IsFunCode
		{
			get { return m_bParameter1IsFunCode; }
			set { m_bParameter1IsFunCode = value; }
		}
		/// <summary>
		/// Parameter2CondがFunctionCodeかどうかの判定フラグ取得、設定
		/// </summary>
		public bool Parameter2IsFunCode
		{
			get { return m_bParameter2IsFunCode; }
			set { m_bParameter2IsFunCode = value; }
		}
		/// <summary>
		/// パラメータ１のファンクションコード化選択時の文字列取得、設定
		/// </summary>
		public string Parameter1FunCode
		{
			get { return m_strParameter1FunCode; }
			set { m_strParameter1FunCode = value; }
		}
		/// <summary>
		/// パラメータ１のアップファンクションコード化選択時のアップ値
		/// </summary>
		public double Parameter1FunCodeH
		{
			get { return m_dParameter1FunCodeH; }
			set { m_dParameter1FunCodeH = value; }
		}
		/// <summary>
		/// パラメータ１のダウンファンクションコード化選択時のダウン値
		/// </summary>
		public double Parameter1FunCodeL
		{
			get { return m_dParameter1FunCodeL; }
			set { m_dParameter1FunCodeL = value; }
		}
		/// <summary>
		/// パラメータ２のファンクションコード化選択時の文字列取得、設定
		/// </summary>
		public string Parameter2FunCode
		{
			get { return m_strParameter2FunCode; }
			set { m_strParameter2FunCode = value; }
		}
		/// <summary>
		/// パラメータ２のアップファンクションコード化選択時のアップ値
		/// </summary>
		public double Parameter2FunCodeH
		{
			get { return m_dParameter2FunCodeH; }
			set { m_dParameter2FunCodeH = value; }
		}
		/// <summary>
		/// パラメータ２のアップファンクションコード化選択時のダウン値
		/// </summary>
		public double Parameter2FunCodeL
		{
			get { return m_dParameter2FunCodeL; }
			set { m_dParameter2FunCodeL = value; }
		}
		/// <summary>
		/// XmlHiddenStepNoTag
		/// </summary>
		public string[] XmlHiddenStepNoTag
		{
			get { return m_xmlHiddenStepNoTag; }
		}
		/// <summary>
		/// シンボルコントローラ含む
		/// </summary>
		public bool IsHiddenControl
		{
			get { return m_bHiddenControl; }
			set { m_bHiddenControl = value; }
		}
		/// <summary>
		/// シンボルコントローラ含む　
		/// </summary>
		public CustomizableLogicLogicControl HostLogicControl
		{
			get { return m_HostLogicControl; }
			set { m_HostLogicControl = value; }
		}
		/// <summary>
		/// シンボルコントローラ含まない　
		/// </summary>
		public CustomizableLogicLogicControl[] HiddenLogicControl
		{
			get { return m_HiddenLogicControl; }
		}
		/// <summary>
		/// 入力接点メニューのチェック状態
		/// </summary>
		public bool[] InputNormalOpen
		{
			get { return m_abInputNormalOpen; }
		}

		/// <summary>
		/// カスタム種別
		/// </summary>
		public CustomTypes CustomType
		{
			get
			{
				// LinearConversion maps to UnconnectedKA0, and VariableLimiter, Selection3 and
				// Selection4 map to Input3StepNo. Every other type, and a missing definition,
				// gives Normal.
				CustomTypes eType = CustomTypes.Normal;
				switch (CustomPropertyType)
				{
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.LinearConversion:
						eType = CustomTypes.UnconnectedKA0;
						break;
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.VariableLimiter:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Selection3:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Selection4:
						eType = CustomTypes.Input3StepNo;
						break;
				}
				return eType;
			}
		}
		/// <summary>
		/// プロパティ画面：ロジック入力条件入力がロジックステップロックの式
		/// </summary>
		public bool IsU04Readonly
		{
			get
			{
				// Both read-only properties return false in every case.
				bool bResult = false;
				return bResult;
			}
		}
		/// <summary>
		/// プロパティ画面：ロジック時定数のロジックステップロックの式
		/// </summary>
		public bool IsU05Readonly
		{
			get
			{
				bool bResult = false;
				return bResult;
			}
		}
		/// <summary>
		/// カスタム設定値が入力済みかどうか
		/// </summary>
		public bool SpecialInputComplete
		{
			get
			{
				// Conversion asks the conversion group. The three function code types ask the
				// property list whether the Parameter1/Parameter2 pair is valid, which needs
				// SetSpecialFunctionCodePropertyList to have created the list first.
				// PidDancerOutputGainFrequency is always complete, and every other type reports
				// false.
				bool bResult = false;
				switch (CustomPropertyType)
				{
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion:
						bResult = m_conversionFunctionCodeGroup.InputComplete;
						break;
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeRead:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeSwitch:
						bResult = m_functionCodePropertyList.IsEnabled(m_dParameter1, m_dParameter2);
						break;
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.PidDancerOutputGainFrequency:
						bResult = true;
						break;
				}
				return bResult;
			}
		}
		public CustomizableLogicConversionFunctionCodeGroup ConversionFunctionCodeGroup
		{
			get { return m_conversionFunctionCodeGroup; }
		}
		/// <summary>
		/// シンボル自体がＵ０６を定義しているもの(Ｅ３ブロック)はその値を返す。それ以外(Ｅ４ブロック)はパラメータ１からの固有情報を返す
		/// </summary>
		public string SpecialFunctionCodeType
		{
			get
			{
				// Needs both inverter info and its model. Parameter1 is cast to a byte and passed
				// with the loader model code, and the resulting prefix is stored in
				// m_strSpecialFunctionCodeType. Without model info the result is empty.
				if (InverterInfo != null && InverterInfo.Kisyu != null)
				{
					PrdParaFuncCode.GetInitial((byte)m_dParameter1, (int)InverterInfo.Kisyu.GetLoaderKisyuCode(), ref m_strSpecialFunctionCodeType);
					return m_strSpecialFunctionCodeType;
				}
				else
				{
					return "";
				}
			}
		}
		public string SpecialFunctionCode
		{
			get
			{
				string code = string.Empty;
				// Both parts must be non-empty; the type prefix is placed before the zero-filled
				// number taken from Parameter2.
				if (!string.IsNullOrEmpty(SpecialFunctionCodeNumber) && !string.IsNullOrEmpty(SpecialFunctionCodeType))
				{
					code = SpecialFunctionCodeType + SpecialFunctionCodeNumber;
				}
				return code;
			}
		}
		/// <summary>
		/// カスタム設定値から生成されるファンクションコードの番号(パラメータ2)
		/// </summary>
		public string SpecialFunctionCodeNumber
		{
			get
			{
				string numberName;
				// Parameter2 is truncated to an int before formatting; a failed conversion yields
				// an empty string, which also blanks SpecialFunctionCode.
				if (!CustomizableLogicFunc.GetFunctionCodeNumberZeroFill((int)Parameter2, out numberName))
				{
					return string.Empty;
				}
				return numberName;
			}
		}
		public CustomizableLogicFunctionCodePropertyList FunctionCodePropertyList
		{
			get { return m_functionCodePropertyList; }
		}

		#endregion 読み取り／書き込み可能プロパティ

		#region オーバーライドプロパティ

		/// <summary>
		/// プロパティ画面をサポートするか
		/// </summary>
		public override bool IsSupportProperty
		{
			get { return true; }
		}
		/// <summary>
		/// モニタ選択をサポートするか
		/// </summary>
		public override bool IsSupportMonitorSelect
		{
			get { return true; }
		}
		/// <summary>
		/// トレース選択をサポートするか
		/// </summary>
		public override bool IsSupportTraceSelect
		{
			get
			{
				bool bResult = false;
				// Trace selection is offered only when model settings exist and the monitor
				// function code group does not need a step selection.
				if (KisyuIni != null)
				{
					bResult = !KisyuIni.MonitorFunctionCodeGroup.IsNeededStepSelect;
				}
				return bResult;
			}
		}
		/// <summary>
		/// シンボル名
		/// </summary>
		public override string SymbolName
		{
			get
			{
				// With no definition the name is empty, which also makes LoadImage skip the name
				// strip and values. Under a locked ancestor, the locked-symbol text replaces the
				// real name.
				if (m_setting == null) return string.Empty;
				if (!IsAncestorLocked) return m_setting.Name;
				return CustomizableLogicResources.Locked_Symbol;
			}
		}
		/// <summary>
		/// インバータへの書込み対象かどうか
		/// </summary>
		public bool IsWriteTarget
		{
			// The write list reaches this count only after AssignFunctionCode has cleared it to
			// WRITE_FUNC_NUM slots; a symbol pending undo deletion is not a write target.
			get { return !IsPossibleUndoDeleted && m_writeFuncCodeList.Count == WRITE_FUNC_NUM; }
		}
		protected override string InnerType
		{
			get { return INNER_TYPE; }
		}
		protected override Size StepNoLabelSize
		{
			get { return CustomizableLogicDef.LOGIC_SYMBOL_STEP_NO_SIZE; }
		}
		protected override CustomizableLogicFontManager StepNoLabelFont
		{
			get { return CustomizableLogicIni.LAYOUT.GetLogicStepNoFont(); }
		}

		#endregion オーバーライドプロパティ

		#region プライベートプロパティ

		private int InputCount
		{
			get
			{
				// Without a definition the symbol still lays out two inputs and one output.
				if (m_setting == null) return 2;
				return m_setting.InputCount;
			}
		}

		private int OutputCount
		{
			get
			{
				if (m_setting == null) return 1;
				return m_setting.OutputCount;
			}
		}

		private CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes CustomPropertyType
		{
			get
			{
				// Falls back to Normal when no definition is set, so type switches take their
				// default path.
				if (m_setting == null)
					return CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Normal;
				return m_setting.CustomPropertyType;
			}
		}

		private bool IsWriteU02FunctionCode
		{
			get
			{
				bool result = false;
				// U02 is written only when there is at least one input and the first connector is
				// not an unconnected KA=0 input. The && order keeps m_inList[0] from being read
				// when the definition has no inputs.
				if (m_setting != null && m_setting.InputCount >= 1 && !CustomizableLogicErrorCheck.IsUnconnectedKA0(m_inList[0]))
				{
					result = true;
				}
				return result;
			}
		}
		private bool IsWriteU03FunctionCode
		{
			get
			{
				bool result = false;
				// Unlike U02, writing U03 depends only on the definition having two or more
				// inputs.
				if (m_setting != null && m_setting.InputCount >= 2)
				{
					result = true;
				}
				return result;
			}
		}

		private int CustomSymbolImageYCenter
		{
			get
			{
				// Y coordinate of a single input and of the output connector: 40 normally, and 50
				// for Input3StepNo symbols, which are 20 pixels taller.
				int nY = 40;
				if (CustomType == CustomTypes.Input3StepNo) nY = 50;
				return nY;
			}
		}

		#endregion プライベートプロパティ



		#region CustomizableLogicLogicControl メソッド

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="setting">ロジック定義</param>
		public CustomizableLogicLogicControl(CustomizableLogicStepFunctionChildBlock setting)
		{
			// m_setting must be stored before InitializeCustomMember runs, because that method
			// decides what to create from the definition's CustomPropertyType.
			m_setting = setting;

			InitializeCustomMember();
			for (int i = 0; i < m_abInputNormalOpen.Length; i++) m_abInputNormalOpen[i] = true;
		}
		/// <summary>
		/// 指定された入力コネクターのオープンクローズ設定が可能か判定する
		/// </summary>
		/// <param name="nConnectIndex">入力コネクタインデックス</param>
		/// <returns>判定結果(true:可能)</returns>
		public bool CanInputOpenCloseSetting(int nConnectIndex)
		{
			bool bResult = false;
			// The index must lie inside both the connector list and the definition's input count,
			// which excludes the extra step-number connector of Input3StepNo symbols; only digital
			// inputs can be switched. m_setting is read only after the list range check passes.
			if (0 <= nConnectIndex && nConnectIndex < m_inList.Count && nConnectIndex < m_setting.InputCount)
			{
				bResult = (m_setting.GetInputType(nConnectIndex) == CustomizableLogicDef.SignalTypes.Digital);
			}
			return bResult;
		}

		/// <summary>
		/// ファンクションコードコレクションを取得する
		/// </summary>
		/// <returns>ファンクションコードコレクション</returns>
		public CustomizableLogicWrapFuncCodeCollection GetFuncCodeCollection()
		{
			// Null when the symbol is not placed on a form; SetSpecialFunctionCodePropertyList
			// then leaves the property list unchanged.
			if (CustomizableLogicForm == null) return null;
			return CustomizableLogicForm.GetFuncCodeCollection();
		}

		/// <summary>
		/// 使用しているリソースを解除する
		/// </summary>
		/// <param name="disposing">アンマネージリソースを開放する場合はtrue、それ以外はfalse</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// This symbol's references are dropped before the base class releases its own
				// resources.
				m_setting = null;
				m_abInputNormalOpen = null;
				m_conversionFunctionCodeGroup = null;
				m_functionCodePropertyList = null;
			}
			base.Dispose(disposing);
		}

		#endregion CustomizableLogicLogicControl メソッド

		#region CustomizableLogicStepControl メソッド

		/// <summary>
		/// 対象機種か調べる
		/// </summary>
		/// <param name="kisyuInfo">機種情報</param>
		/// <returns>対象機種ならtrue</returns>
		public virtual bool IsTargetKisyu(CustomizableLogicKisyuInfo kisyuInfo)
		{
			if (m_setting == null) return false;
			return m_setting.IsTargetKisyu(kisyuInfo);
		}

		/// <summary>
		/// 指定した入力・出力のデジタル・アナログ区分を取得する
		/// </summary>
		/// <param name="eConnectType">接続型種別</param>
		/// <param name="nConnectIndex">入出力</param>
		/// <returns>データ種別</returns>
		public override CustomizableLogicDef.SignalTypes GetSignalType(CustomizableLogicConnectInfo.Types eConnectType, int nConnectIndex)
		{
			// Inputs use the per-index type from the definition, while every output index reports
			// the single output type. An unknown connect type or a missing definition gives None.
			CustomizableLogicDef.SignalTypes type = CustomizableLogicDef.SignalTypes.None;
			if (m_setting != null)
			{
				switch (eConnectType)
				{
					case CustomizableLogicConnectInfo.Types.In:
						type = m_setting.GetInputType(nConnectIndex);
						break;
					case CustomizableLogicConnectInfo.Types.Out:
						type = m_setting.OutputType;
						break;
				}
			}
			return type;
		}
		/// <summary>
		/// 指定した接続情報のB接設定状態を取得する
		/// </summary>
		/// <param name="connectInfo">指定接続情報</param>
		/// <returns>B接かどうかの判定結果(true:A接点 false:B接点)</returns>
		public override bool IsNormalOpenConnector(CustomizableLogicConnectInfo connectInfo)
		{
			bool bNormalOpen = true;
			// Only this symbol's own input connectors consult the flags, indexed by the
			// connector's Index; outputs and connectors of other symbols report normal open.
			if (m_inList.Contains(connectInfo))
			{
				bNormalOpen = m_abInputNormalOpen[connectInfo.Index];
			}
			return bNormalOpen;
		}
		/// <summary>
		/// 初期化
		/// </summary>
		public override void Initialize()
		{
			// The monitor flag is cleared before drawing, so later dialog edits redraw the plain
			// image. LoadImage then resizes the symbol to monitoring height, and connectors are
			// placed last using CustomType.
			this.Size = GetCustomSymbolSize(false);
			m_bDisplayMonitor = false;
			LoadImage();
			CreateConnector();
		}
		/// <summary>
		/// シンボルのプロパティ設定画面を表示する
		/// </summary>
		public override void ShowPropertyDialog()
		{
			// The dialog opens only when an inverter model is known and the definition targets it;
			// otherwise an error message names the symbol.
			if (InverterInfo == null || InverterInfo.Kisyu == null || !IsTargetKisyu(InverterInfo.Kisyu))
			{
				Common.dispError(string.Format(CustomizableLogicResources.OutputText_NotUsedSymbol, SymbolName));
				return;
			}
			bool isFunCode = false;
			// When either parameter is linked to a function code, the parameter-link logic must
			// also be usable on the current inverter. The temporary control is built only to get
			// that logic's name for the error message.
			if (!m_bParameter1IsFunCode.Equals(true) && !m_bParameter2IsFunCode.Equals(true))
			{
			}
			else
			{
				CustomizableLogicStepFunctionChildBlock setting = CustomizableLogicGlobal.GetStepFunctionChildBlock(PARAM_LINK_LOGIC_NO.ToString());
				CustomizableLogicLogicControl LibSymbol = new CustomizableLogicLogicControl(setting);
				isFunCode = IsParamLinkValid(setting);
				if (!isFunCode.Equals(true))
				{
					Common.dispError(string.Format(CustomizableLogicResources.OutputText_NotUsedSymbol, LibSymbol.SymbolName));
					return;
				}
			}
			using (CustomizableLogicPropertyDialog dialog = CreatePropertyDialog())
			{
				// A null dialog, returned for any type CreatePropertyDialog does not map, ends the
				// call without a message.
				if (dialog == null) return;
				dialog.ReadOnly = !IsEditable;
				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// After OK, the plain image is redrawn only outside monitor view; connector
					// images are then refreshed and the symbol is marked modified.
					if (!m_bDisplayMonitor) LoadImage();
					UpdateConnectorImage();
					SetModify();
				}
			}

		}
		/// <summary>
		/// このインスタンスのコピーを作成します。
		/// </summary>
		/// <returns>コピーされたインスタンス</returns>
		public override CustomizableLogicSymbolControl CreateClone()
		{
			// The clone shares the definition, copies both parameters and the normal-open flags,
			// and gets its own copy of the conversion group. The parameter-link flags, codes, H/L
			// values and hidden steps keep the clone's defaults.
			CustomizableLogicLogicControl control = new CustomizableLogicLogicControl(m_setting);
			control.m_dParameter1 = m_dParameter1;
			control.m_dParameter2 = m_dParameter2;
			for (int i = 0; i < m_abInputNormalOpen.Length; i++)
			{
				control.m_abInputNormalOpen[i] = m_abInputNormalOpen[i];
			}
			if (m_conversionFunctionCodeGroup != null)
			{
				control.m_conversionFunctionCodeGroup = new CustomizableLogicConversionFunctionCodeGroup();
				control.m_conversionFunctionCodeGroup.CopyFrom(m_conversionFunctionCodeGroup);
			}
			return control;
		}
		/// <summary>
		/// 接続元へ入力側ファンクションコードの値を返す
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="nIndex">接続先のコネクタインデックス</param>
		/// <param name="nStepNo">送信先のステップ番号</param>
		/// <param name="strFunctionCode">ファンクションコード</param>
		/// <param name="bNonrmalOpen">A接点/B接点</param>
		/// <param name="usValue">取得した値</param>
		/// <returns>取得できたらtrue</returns>
		public override bool GetInputFunctionCodeValue(CustomizableLogicSymbolControl sender, int nIndex, int nStepNo, string strFunctionCode, bool bNonrmalOpen, out ushort usValue)
		{
			bool bRet = base.GetInputFunctionCodeValue(sender, nIndex, nStepNo, strFunctionCode, bNonrmalOpen, out usValue);
			// Starts from the base result. A step numbered 1 or more replaces the value with the
			// U02 number from its output operation setting for the given contact type, parsed with
			// 0 as the fallback argument, and then reports success.
			if (m_nStepNo >= 1)
			{
				CustomizableLogicOutputOperationOutput outoutSetting = CustomizableLogicGlobal.GetOutputSetting(m_nStepNo);
				if (outoutSetting != null)
				{
					usValue = ConversionFunc.parse<ushort>(outoutSetting.GetU02No(bNonrmalOpen), 0);
					bRet = true;
				}
				else
				{
					// Without an output setting the base result stands, and an error log names the
					// output operation file and the step number.
					CustomizableLogicForm.LogWriter(new CustomizableLogicLog(
						string.Format(CustomizableLogicResources.FunctionCodeAssign_Logic_Failed3,
						SymbolPath,
						CustomizableLogicIni.SIGNALINF.GetOutputOperationFilePath(),
						m_nStepNo
					), CustomizableLogicLog.LogTypes.Error, 0, string.Empty, CanvasControl, this));
				}
			}

			return bRet;
		}
		/// <summary>
		/// 出力先に対してファンクションコード書き込み通知
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="nStepNo">送信先のステップ番号</param>
		/// <returns>処理を成功したらtrue</returns>
		public override bool SetOutputFunctionCode(CustomizableLogicSymbolControl sender, int nStepNo)
		{
			// Output notifications from other symbols need no action here and always report
			// success.
			return true;
		}

		/// <summary>
		/// モニタリングに必要なファンクションコードを収集する
		/// </summary>
		/// <param name="monitorFuncCodeMng">モニタファンクションコードマネージャ</param>
		public override void CollectNecessaryReadFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
		{
			// A symbol pending undo deletion adds nothing. Only Conversion symbols need extra read
			// codes, and their conversion group supplies them.
			if (IsPossibleUndoDeleted)
			{
				return;
			}
			if (CustomPropertyType == CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion)
			{
				m_conversionFunctionCodeGroup.CollectNecessaryReadFunctionCode(monitorFuncCodeMng);
			}
		}

		/// <summary>
		/// 検索対象かどうか
		/// </summary>
		/// <param name="search">検索条件</param>
		/// <param name="strResultString">結果文字列</param>
		/// <returns>検索対象ならTrue、対象外はFalse</returns>
		public override bool IsSeatchTarget(ICustomizableLogicSearch search, out string strResultString)
		{
			// The base criteria are tried first. Then the logic name and the logic number are
			// matched when those searches are enabled, and a hit reports PropertyText.
			if (base.IsSeatchTarget(search, out strResultString)) return true;

			if (search.IsSearchLogicName && m_setting != null)
			{
				if (CustomizableLogicFunc.SearchString(m_setting.Name, search.SearchString))
				{
					strResultString = PropertyText;
					return true;
				}
			}
			if (search.IsSearchLogicNo && m_setting != null)
			{
				if (CustomizableLogicFunc.SearchNumber(m_setting.No, search.SearchString))
				{
					strResultString = PropertyText;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// インバータ情報が変更される時呼ばれる処理
		/// </summary>
		/// <param name="newInverterInfo">変更後の情報</param>
		public override void OnInverterChanged(CustomizableLogicInverterInfo newInverterInfo)
		{
			// Rebuilds the property list for the new model without resetting the parameters to
			// defaults.
			SetSpecialFunctionCodePropertyList(false);
		}

		public override bool AssignFunctionCode(CustomizableLogicKisyuIni kisyuIni)
		{
			bool result = false;
			// Visible steps fill their write list and then their monitor list; && skips the
			// monitor list when the write list fails. Hidden steps fill both from their host, so
			// HostLogicControl must be set.
			if (m_bHiddenControl.Equals(false))
			{
				result = SetWriteFunctionCode() && SetMonitorFunctionCode();
			}
			else
			{
				result = SetHiddenStepFunctionCode(m_HostLogicControl) && SetHiddenStepMonitorFunctionCode(m_HostLogicControl);
			}
			return result;
		}

		/// <summary>
		/// ファンクションコード化の有無に応じて非表示ロジックステップを生成または破棄する
		/// </summary>
		/// <param name="isFunCode">ファンクションコード化するか</param>
		/// <param name="hiddenIndex">非表示ロジックステップのインデックス</param>
		/// <returns>ファンクションコード化するならtrue</returns>
		public bool CreateOrClearHiddenControl(bool isFunCode, int hiddenIndex)
		{
			if (isFunCode.Equals(true))
			{
				// An existing hidden step is reused rather than replaced, keeping its step number
				// and code lists. Clearing only drops the reference and does not dispose the
				// control.
				if (HiddenLogicControl[hiddenIndex] == null)
				{
					CustomizableLogicStepFunctionChildBlock LibSetting = CustomizableLogicGlobal.GetStepFunctionChildBlock(PARAM_LINK_LOGIC_NO.ToString());
					CustomizableLogicLogicControl addSymbol = new CustomizableLogicLogicControl(LibSetting);
					HiddenLogicControl[hiddenIndex] = addSymbol;
					addSymbol.IsHiddenControl = true;
					addSymbol.HostLogicControl = this;
				}
				return true;
			}
			else
			{
				HiddenLogicControl[hiddenIndex] = null;
				return false;
			}
		}
		/// <summary>
		/// パラメータリンクが使用可能か判別
		/// </summary>
		/// <param name="setting">パラメータリンクのロジック定義</param>
		/// <returns>使用可能ならtrue</returns>
		public bool IsParamLinkValid(CustomizableLogicStepFunctionChildBlock setting)
		{
			bool canUse = false;
			// The link logic must target the current model. The matching model entry's ParamLink
			// must then be 0 or more and not above the inverter's function code set version:
			// ParamLink 3 fails with version 2 and succeeds with version 3.
			if (setting != null && InverterInfo != null && InverterInfo.Kisyu != null && setting.IsTargetKisyu(InverterInfo.Kisyu))
			{
				foreach (CustomizableLogicKisyuInfo kisyuInfo in CustomizableLogicIni.KISYU.Ini.Keys)
				{
					if (kisyuInfo.Equals(InverterInfo.Kisyu))
					{
						// The cast to ushort is reached only after values of -1 and below have
						// been excluded by the || short-circuit.
						if (kisyuInfo.ParamLink <= -1 || (ushort)kisyuInfo.ParamLink > InverterInfo.FuncCodeSetVersion)
						{
							break;
						}
						canUse = true;
						break;
					}
				}
			}
			return canUse;
		}

		/// <summary>
		/// IN/OUTにチェックされたファンクションコードをインバータに書き込みをする
		/// </summary>
		/// <returns>処理に成功したらtrue</returns>
		public override bool SetInOutFunctionCode()
		{
			bool bResult = false;
			// Hidden steps take their values from the host, so they have no connections to
			// resolve.
			if (m_bHiddenControl.Equals(true))
			{
				return true;
			}
			// Without a fully sized write list the method returns false and caches nothing.
			if (m_setting != null && m_writeFuncCodeList.Count == WRITE_FUNC_NUM)
			{
				// Each input check runs even after an earlier one fails, so every unresolved input
				// is logged in one pass. Input 1 fills the U02 cache and input 2 fills the U03
				// cache.
				bResult = true;
				// 入力側
				if (m_setting.InputCount >= 1
					&& !GetInputFunctionCodeValue(0, m_writeFuncCodeList[INDEX_WRITE_U02].Code, out m_usU02WriteValue)) bResult = false; // 接続先に関するIN処理
				if (m_setting.InputCount >= 2
					&& !GetInputFunctionCodeValue(1, m_writeFuncCodeList[INDEX_WRITE_U03].Code, out m_usU03WriteValue)) bResult = false; // 接続先に関するIN処理

				// 特殊ケース
				if (CustomType == CustomTypes.Input3StepNo)
				{
					// For Input3StepNo symbols, the third connector carries the number of the
					// connected step, which becomes Parameter1 and is redrawn at once.
					ushort usStepNo = 0;
					if (GetInputFunctionCodeValue(2, string.Empty, out usStepNo))
					{
						m_dParameter1 = usStepNo;
						LoadImage();
					}
					else bResult = false;
				}

				// 出力側
				foreach (CustomizableLogicConnectInfo connectInfo in m_outList)
				{
					// All outputs are notified, and &= keeps a single failure in the result.
					bResult &= SetOutputFunctionCode(connectInfo.Index); // 接続先に関するOUT処理
				}
			}


			return bResult;
		}
		/// <summary>
		/// トレースで収集するファンクションコードをRtmWaveInfoに追加する
		/// </summary>
		/// <param name="rtmWaveInfo">RtmWave機能向けの書込み定義情報</param>
		/// <returns>処理に成功したらtrue、そうでなければfalse</returns>
		public override bool CollectTraceFunctionCode(CstmzRtmWaveInfo rtmWaveInfo)
		{
			// ロジックブロックデジタル
			CustomizableLogicFunc.CreateDigitalBlock(m_nStepNo);
			// 入力側タイマー　u01
			rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogTimer(
				m_nStepNo, m_monitorFuncCodeList[INDEX_MONITOR_WA01].Code,
				KisyuIni.MonitorFunctionCodeGroup.WA01Format,
				KisyuIni.TraceMonitorSeting.Analog.WA01
			));
			// 入力側	u02
			switch (m_setting.U02InputType)
			{
				// Trace channels are added in a fixed order (WA01 timer, U02 input, U03 input,
				// output), which needs the monitor list filled and model settings loaded. A
				// single-input digital logic that writes U02 into U03 is traced as DI2, matching
				// the U03 slot SetWriteFunctionCode uses for it.
				case CustomizableLogicDef.SignalTypes.Digital:
					if (m_setting.InputCount == 1 && m_setting.WriteU02ToU03)
					{
						// DI2
						rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogDi(
							m_nStepNo, 2, m_monitorFuncCodeList[INDEX_MONITOR_WA00].Code,
							KisyuIni.MonitorFunctionCodeGroup.WA00Format,
							KisyuIni.TraceMonitorSeting.Analog.DI2,
							m_setting
						));
					}
					else
					{
						// DI1
						rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogDi(
							m_nStepNo, 1, m_monitorFuncCodeList[INDEX_MONITOR_WA00].Code,
							KisyuIni.MonitorFunctionCodeGroup.WA00Format,
							KisyuIni.TraceMonitorSeting.Analog.DI1,
							m_setting
						));
					}
					break;
				// Analog inputs use their own channels, WA02 for the first input; inputs of any
				// other signal type add no channel.
				case CustomizableLogicDef.SignalTypes.Analog:
					// WA02
					rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogInput(
						m_nStepNo, 1, m_monitorFuncCodeList[INDEX_MONITOR_WA02].Code,
						KisyuIni.MonitorFunctionCodeGroup.WA02Format,
						KisyuIni.TraceMonitorSeting.Analog.WA02
					));
					break;
			}
			// 入力側　u03
			switch (m_setting.U03InputType)
			{
				// A digital second input is traced as DI2 from WA00, and an analog one as WA03.
				case CustomizableLogicDef.SignalTypes.Digital:
					// DI2
					rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogDi(
						m_nStepNo, 2, m_monitorFuncCodeList[INDEX_MONITOR_WA00].Code,
						KisyuIni.MonitorFunctionCodeGroup.WA00Format,
						KisyuIni.TraceMonitorSeting.Analog.DI2,
						m_setting
					));
					break;
				case CustomizableLogicDef.SignalTypes.Analog:
					// WA03
					rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogInput(
						m_nStepNo, 2, m_monitorFuncCodeList[INDEX_MONITOR_WA03].Code,
						KisyuIni.MonitorFunctionCodeGroup.WA03Format,
						KisyuIni.TraceMonitorSeting.Analog.WA03
					));
					break;
			}
			// 出力側
			switch (m_setting.OutputType)
			{
				// A digital output is traced as DO from WA00 and an analog output as WA04; other
				// output types add nothing.
				case CustomizableLogicDef.SignalTypes.Digital:
					// DO
					rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogDo(
						m_nStepNo, m_monitorFuncCodeList[INDEX_MONITOR_WA00].Code,
						KisyuIni.MonitorFunctionCodeGroup.WA00Format,
						KisyuIni.TraceMonitorSeting.Analog.DO,
						m_setting
					));
					break;
				case CustomizableLogicDef.SignalTypes.Analog:
					// WA04
					rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogOutput(
						m_nStepNo, m_monitorFuncCodeList[INDEX_MONITOR_WA04].Code,
						KisyuIni.MonitorFunctionCodeGroup.WA04Format,
						KisyuIni.TraceMonitorSeting.Analog.WA04
					));
					break;
			}
			return true;
		}

		/// <summary>
		/// 収集したモニタリング結果を表示する
		/// </summary>
		/// <param name="monitorFuncCodeMng">モニタファンクションコードマネージャ</param>
		public override void DisplayMonitorValue(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
		{
			// Without monitor values, nothing is redrawn.
			PrdParaMonFuncList funcCodeList = GetMonitorFuncList(monitorFuncCodeMng);
			if (funcCodeList == null) return;

			// Layout from the top: logic image and step number, then a 30-pixel name strip, then
			// the values area starting 30 pixels below the image.
			Bitmap bitmap = new Bitmap(100, GetCustomSymbolHeight(true));

			// ログ出力
			// 注意：このタイミングでロギングしないとステップ番号が取得できず、±で同期しなくなるので一箇所で纏めて行う
			// ●モニタ状態
			LoggingMonitorFunctionCode(funcCodeList[INDEX_MONITOR_WA00], KisyuIni.MonitorFunctionCodeGroup.WA00Format, m_nStepNo);
			LoggingMonitorFunctionCode(funcCodeList[INDEX_MONITOR_WA01], KisyuIni.MonitorFunctionCodeGroup.WA01Format, m_nStepNo);
			LoggingMonitorFunctionCode(funcCodeList[INDEX_MONITOR_WA02], KisyuIni.MonitorFunctionCodeGroup.WA02Format, m_nStepNo);
			LoggingMonitorFunctionCode(funcCodeList[INDEX_MONITOR_WA03], KisyuIni.MonitorFunctionCodeGroup.WA03Format, m_nStepNo);
			LoggingMonitorFunctionCode(funcCodeList[INDEX_MONITOR_WA04], KisyuIni.MonitorFunctionCodeGroup.WA04Format, m_nStepNo);

			using (Graphics gra = Graphics.FromImage(bitmap))
			{
				using (Bitmap image = DrawLogic())
				{
					gra.DrawImage(image, Point.Empty);
				}

				using (Bitmap image = DrawFuncName())
				{
					gra.DrawImage(image, new Point(0, GetCustomSymbolHeight(false)));
				}

				using (Bitmap image = DrawMonitor(funcCodeList))
				{
					gra.DrawImage(image, new Point(0, GetCustomSymbolHeight(false) + 30));
				}

				// 出力単子の値表示
				if (m_setting.OutputCount == 1)
				{
					// Only single-output logics show an output value; both the WA00 and WA04
					// readings are passed to GetOutputMonitorValue.
					string strValue = GetOutputMonitorValue(0, funcCodeList[INDEX_MONITOR_WA00].Value, funcCodeList[INDEX_MONITOR_WA04].Value);
					DrawOutputValue(bitmap, strValue);
				}
			}

			SetImage(bitmap);
			// The first monitor update enlarges the control to monitoring height and records the
			// 100% grid size; the flag stops later updates from repeating this.
			if (!m_bDisplayMonitor)
			{
				this.Size = CustomizableLogicFunc.Convert_ViewPoint(GetCustomSymbolSize(true), DisplayScale);
				this.Draggable.Scale100Size = CustomizableLogicFunc.Convert_GridPoint(this.Size, DisplayScale);
				m_bDisplayMonitor = true;
			}
		}
		public override bool GetInputMonitorFunctionCode(CustomizableLogicMonitorFunctionCode monitorFunctionCode)
		{
			bool bResult = false;
			// Input-side codes are WA00, WA02 and WA03, and output-side codes are WA00 and WA04;
			// both need the monitor list sized by AssignFunctionCode.
			if (m_monitorFuncCodeList.Count == MONITOR_FUNC_NUM)
			{
				monitorFunctionCode.WA00FunctionCode = m_monitorFuncCodeList[INDEX_MONITOR_WA00].Code;
				monitorFunctionCode.WA02FunctionCode = m_monitorFuncCodeList[INDEX_MONITOR_WA02].Code;
				monitorFunctionCode.WA03FunctionCode = m_monitorFuncCodeList[INDEX_MONITOR_WA03].Code;
				bResult = true;
			}
			return bResult;
		}
		public override bool GetOutputMonitorFunctionCode(CustomizableLogicMonitorFunctionCode monitorFunctionCode)
		{
			bool bResult = false;
			if (m_monitorFuncCodeList.Count == MONITOR_FUNC_NUM)
			{
				monitorFunctionCode.WA00FunctionCode = m_monitorFuncCodeList[INDEX_MONITOR_WA00].Code;
				monitorFunctionCode.WA04FunctionCode = m_monitorFuncCodeList[INDEX_MONITOR_WA04].Code;
				bResult = true;
			}
			return bResult;
		}

		#endregion CustomizableLogicStepControl メソッド

		#region CustomizableLogicCompareToBitInverterSymbolControl メソッド

		/// <summary>
		/// 書込予定機能コードを取得(Collectを呼び出したときと同じ順序が正常)
		/// </summary>
		/// <param name="writeFuncCodeList">収集結果</param>
		/// <returns>収集に成功したらtrue</returns>
		public bool CollectWriteFunctionCode(CustomizableLogicInverterFunctionCodeList writeFuncCodeList)
		{
			// A symbol pending undo deletion reports success with nothing added. Enabled codes of
			// this symbol come first in slot order, followed by those of hidden slot 0 and then
			// slot 1, all attributed to this host.
			if (IsPossibleUndoDeleted)
			{
				return true;
			}
			bool bReturn = false;
			if (m_writeFuncCodeList.Count == WRITE_FUNC_NUM)
			{
				foreach (CustomizableLogicSymbolWriteFunctionCode code in m_writeFuncCodeList)
				{
					if (code.IsEnabled)
						writeFuncCodeList.Add(code, this);
				}
				bReturn = true;
			}
			for (int i = 0; i < m_HiddenLogicControl.Length; i++)
			{
				if (m_HiddenLogicControl[i] != null)
				{
					foreach (CustomizableLogicSymbolWriteFunctionCode code in m_HiddenLogicControl[i].m_writeFuncCodeList)
					{
						if (code.IsEnabled)
							writeFuncCodeList.Add(code, this);
					}
					// The result is true when this symbol's list was sized or any hidden step
					// exists.
					bReturn = true;
				}
			}
			return bReturn;
		}

		/// <summary>
		/// 比較時：差分のある場合視覚的に知らせる
		/// </summary>
		/// <param name="bDifference">差分有無(true:有り、false:無し)</param>
		public void SetCompareResult(bool bDifference)
		{
			// Pink marks a difference; otherwise the layout's normal symbol background is
			// restored.
			this.BackColor = (bDifference) ?
				Color.Pink : CustomizableLogicIni.LAYOUT.SymbolBackRGB;
		}

		#endregion CustomizableLogicCompareToBitInverterSymbolControl メソッド

		#region CustomizableLogicLogicControl プライベートメソッド

		/// <summary>
		/// コネクター項目生成
		/// </summary>
		protected override void CreateConnector()
		{
			// Lists are trimmed to the definition's counts before positions are set. One input
			// sits on the symbol's centre line and two inputs sit at 30 and 50; other counts get
			// no positioned input.
			m_inList.ReduceCount(InputCount);
			m_outList.ReduceCount(OutputCount);

			switch (InputCount)
			{
				case 1:
					m_inList.MoveOrAdd(0, CustomizableLogicConnectInfo.Directions.Left, this, new Point(0, CustomSymbolImageYCenter));
					break;
				case 2:
					m_inList.MoveOrAdd(0, CustomizableLogicConnectInfo.Directions.Left, this, new Point(0, 30));
					m_inList.MoveOrAdd(1, CustomizableLogicConnectInfo.Directions.Left, this, new Point(0, 50));
					break;
			}

			switch (OutputCount)
			{
				case 1:
					// The output sits at the right edge, x 100, on the same centre line as a
					// single input.
					m_outList.MoveOrAdd(0, CustomizableLogicConnectInfo.Directions.Right, this, new Point(100, CustomSymbolImageYCenter));
					break;
			}

			CreateCustomConnectInfo();
		}
		/// <summary>
		/// CommonPartsのHitTest用　特殊ケースの接続情報を生成する
		/// </summary>
		private void CreateCustomConnectInfo()
		{
			if (CustomType == CustomTypes.Input3StepNo)
			{
				// The step-number connector is appended after the regular inputs, 10 pixels above
				// the bottom of the plain symbol: 80 - 10 = 70 for Input3StepNo.
				m_inList.Add(new CustomizableLogicConnectInfo(m_inList.Count, CustomizableLogicConnectInfo.Types.In, CustomizableLogicConnectInfo.Directions.Left, this, new Point(0, GetCustomSymbolHeight(false) - 10)));
			}
		}
		/// <summary>
		/// 画像読み込み
		/// </summary>
		protected override void LoadImage()
		{
			// The control is always sized to monitoring height, so the value area is visible
			// before monitoring starts.
			this.Size = CustomizableLogicFunc.Convert_ViewPoint(GetCustomSymbolSize(true), DisplayScale);
			Draggable.Scale100Size = CustomizableLogicFunc.Convert_GridPoint(this.Size, DisplayScale);

			Bitmap bitmap = new Bitmap(100, GetCustomSymbolHeight(true));

			using (Graphics gra = Graphics.FromImage(bitmap))
			{
				using (Bitmap image = DrawLogic())
				{
					gra.DrawImage(image, Point.Empty);
				}

				// The name and values are drawn only when SymbolName is non-empty, which requires
				// a definition.
				if (!string.IsNullOrEmpty(SymbolName))
				{
					using (Bitmap image = DrawFuncName())
					{
						gra.DrawImage(image, new Point(0, GetCustomSymbolHeight(false)));
					}

					using (Bitmap image = DrawMonitor())
					{
						gra.DrawImage(image, new Point(0, GetCustomSymbolHeight(false) + 30));
					}
				}
			}

			SetImage(bitmap);
		}

		/// <summary>
		/// 実装依存のxmlデータを書込み。
		/// </summary>
		/// <param name="xmlWriter">書込先 XMLライター</param>
		protected override void WriteXmlElement(XmlWriter xmlWriter)
		{
			base.WriteXmlElement(xmlWriter);

			if (m_setting != null)
			{
				// Only the definition's item number is saved; ReadXmlElement looks the definition
				// up again from it.
				xmlWriter.WriteElementString(XML_TAG_STEP_FUNCTION_NO, m_setting.No);                  // ロジック設定値の項目番号
			}
			// The flags are joined with the comma separator in connector order, and reading splits
			// on the same character.
			xmlWriter.WriteElementString(XML_TAG_INPUT_NORMAL_OPEN, CommonFunc.Join(m_abInputNormalOpen, INPUT_NORMAL_OPEN_SEPARATOR.ToString()));
			// Numbers and flags are written with ToString and read back through ConversionFunc,
			// which falls back to 0 or false.
			xmlWriter.WriteElementString(XML_TAG_PARAMETER1, m_dParameter1.ToString());         // ステップ変数
			xmlWriter.WriteElementString(XML_TAG_PARAMETER2, m_dParameter2.ToString());         // ステップ変数

			xmlWriter.WriteElementString(XML_TAG_PARAMETER1_IS_CODE, m_bParameter1IsFunCode.ToString()); //Funコード化or直接入力
			xmlWriter.WriteElementString(XML_TAG_PARAMETER2_IS_CODE, m_bParameter2IsFunCode.ToString()); //Funコード化or直接入力
			xmlWriter.WriteElementString(XML_TAG_PARAMETER1_CODE, m_strParameter1FunCode); //パラメータ１設定ファンクションコード文字列
			xmlWriter.WriteElementString(XML_TAG_PARAMETER1_CODE_H, m_dParameter1FunCodeH.ToString()); //パラメータ１アップ値
			xmlWriter.WriteElementString(XML_TAG_PARAMETER1_CODE_L, m_dParameter1FunCodeL.ToString()); //パラメータ１ダウン値
			xmlWriter.WriteElementString(XML_TAG_PARAMETER2_CODE, m_strParameter2FunCode); //パラメータ２設定ファンクションコード文字列
			xmlWriter.WriteElementString(XML_TAG_PARAMETER2_CODE_H, m_dParameter2FunCodeH.ToString()); //パラメータ２アップ値
			xmlWriter.WriteElementString(XML_TAG_PARAMETER2_CODE_L, m_dParameter2FunCodeL.ToString()); //パラメータ２ダウン値

			for (int i = 0; i < HiddenLogicControl.Length; i++)
			{
				if (HiddenLogicControl[i] != null)
				{
					// Hidden step numbers and their write and monitor lists are left out during a
					// tree node or symbol copy-paste, so a pasted copy carries only the link
					// flags, codes and values.
					if (!CustomizableLogicGlobal.TreeNodeCopyPaste && !CustomizableLogicGlobal.FbSymbolCopyPaste)
					{
						xmlWriter.WriteElementString(m_xmlHiddenStepNoTag[i], HiddenLogicControl[i].StepNo.ToString());
					}
					if (!CustomizableLogicGlobal.TreeNodeCopyPaste && !CustomizableLogicGlobal.FbSymbolCopyPaste)
					{
						HiddenLogicControl[i].m_writeFuncCodeList.WriteHiddenXml(xmlWriter, i); //ハイド書込みファンクションコード
					}
					if (!CustomizableLogicGlobal.TreeNodeCopyPaste && !CustomizableLogicGlobal.FbSymbolCopyPaste)
					{
						HiddenLogicControl[i].m_monitorFuncCodeList.WriteHiddenXml(xmlWriter, i); //ハイドモニタファンクションコード
					}
				}
			}

			// ロジック独自パラメータ
			if (CustomPropertyType == CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion)
			{
				// Conversion data follows the common elements and is written only for Conversion
				// definitions, whose group InitializeCustomMember has created.
				m_conversionFunctionCodeGroup.WriteXmlElement(xmlWriter);
			}
		}
		/// <summary>
		/// 実装依存のxmlデータを読み込む
		/// </summary>
		/// <param name="xmlReader">読込み元 XmlReader</param>
		protected override void ReadXmlElement(XmlReader xmlReader)
		{
			// Each handled element consumes itself and returns; any other element goes to the
			// conversion group, then to the base class.
			string name = xmlReader.Name;

			int nIndex;

			switch (name)
			{
				case XML_TAG_STEP_FUNCTION_NO:
					{
						// Replacing the definition re-initialises the custom members. Conversion
						// elements reach the group only once it exists, which for a symbol built
						// without a Conversion definition means after StepFunctionNo has been
						// read.
						m_setting = CustomizableLogicGlobal.GetStepFunctionChildBlock(xmlReader.ReadElementString());
						InitializeCustomMember();
					}
					return;
				case XML_TAG_INPUT_NORMAL_OPEN:
					{
						// Entries beyond three are ignored, unparsable ones become true, and
						// missing ones keep their previous value.
						string[] InputNormalOpens = xmlReader.ReadElementString().Split(INPUT_NORMAL_OPEN_SEPARATOR);
						for (nIndex = 0; nIndex < InputNormalOpens.Length; nIndex++)
						{
							if (nIndex >= m_abInputNormalOpen.Length) break;
							m_abInputNormalOpen[nIndex] = ConversionFunc.toBool(InputNormalOpens[nIndex], true);
						}
					}
					return;
				case XML_TAG_PARAMETER1:
					{
						// ステップ変数
						m_dParameter1 = ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
					}
					return;
				case XML_TAG_PARAMETER2:
					{
						// ステップ変数
						m_dParameter2 = ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
					}
					return;
				case XML_TAG_PARAMETER1_IS_CODE:
					{
						//　直接入力かFunコード化
						m_bParameter1IsFunCode = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
						// The hidden step is created here, so the IsFunCode elements must come
						// before the hidden step-number and code-list elements, which are skipped
						// while the slot is null.
						CreateOrClearHiddenControl(m_bParameter1IsFunCode, 0); //ここでハイドをつける
					}
					return;
				case XML_TAG_PARAMETER2_IS_CODE:
					{
						//　直接入力かFunコード化
						m_bParameter2IsFunCode = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
						CreateOrClearHiddenControl(m_bParameter2IsFunCode, 1);
					}
					return;
				case XML_TAG_PARAMETER1_CODE:
					{
						//ファンクションコード文字列
						m_strParameter1FunCode = xmlReader.ReadElementString();
					}
					return;
				case XML_TAG_PARAMETER1_CODE_H:
					{
						//ファンクションコードアップ値
						m_dParameter1FunCodeH = ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
					}
					return;
				case XML_TAG_PARAMETER1_CODE_L:
					{
						//ファンクションコードダウン値
						m_dParameter1FunCodeL = ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
					}
					return;
				case XML_TAG_PARAMETER2_CODE:
					{
						//ファンクションコード文字列
						m_strParameter2FunCode = xmlReader.ReadElementString();
					}
					return;
				case XML_TAG_PARAMETER2_CODE_H:
					{
						//ファンクションコードアップ値
						m_dParameter2FunCodeH = ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
					}
					return;
				case XML_TAG_PARAMETER2_CODE_L:
					{
						//ファンクションコードダウン値
						m_dParameter2FunCodeL = ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
					}
					return;
				case XML_TAG_HIDDEN1_SETEP_NO:
					if (HiddenLogicControl[0] != null)
					{
						// An unparsable number becomes -1, which the pre-monitor image shows as
						// "(Err)".
						HiddenLogicControl[0].StepNo = ConversionFunc.toInt(xmlReader.ReadElementString(), -1);
					}
					return;
				case XML_TAG_HIDDEN2_SETEP_NO:
					if (HiddenLogicControl[1] != null)
					{
						HiddenLogicControl[1].StepNo = ConversionFunc.toInt(xmlReader.ReadElementString(), -1);
					}
					return;
				case XML_TAG_WRITE_HIDDEN1_CODE:
					if (HiddenLogicControl[0] != null)
					{
						HiddenLogicControl[0].m_writeFuncCodeList.ReadXml(xmlReader);
					}
					return;
				case XML_TAG_WRITE_HIDDEN2_CODE:
					if (HiddenLogicControl[1] != null)
					{
						HiddenLogicControl[1].m_writeFuncCodeList.ReadXml(xmlReader);
					}
					return;

				case XML_TAG_MONITOR_HIDDEN1_CODE:
					if (HiddenLogicControl[0] != null)
					{
						HiddenLogicControl[0].m_monitorFuncCodeList.ReadXml(xmlReader);
					}
					return;
				case XML_TAG_MONITOR_HIDDEN2_CODE:
					if (HiddenLogicControl[1] != null)
					{
						HiddenLogicControl[1].m_monitorFuncCodeList.ReadXml(xmlReader);
					}
					return;
			}

			// The conversion group gets the first chance at an unknown element, and the base class
			// reads whatever the group declines.
			if (m_conversionFunctionCodeGroup == null || !m_conversionFunctionCodeGroup.ReadXmlElement(xmlReader))
			{
				base.ReadXmlElement(xmlReader);
			}
		}
		/// <summary>
		/// ツールチップ用テキストを取得
		/// </summary>
		/// <returns>設定されたツールチップテキスト</returns>
		protected override List<string> GetToolTipTextList()
		{
			List<string> ttList = base.GetToolTipTextList();
			// The definition's tooltip text follows the base entries.
			if (m_setting != null) ttList.Add(m_setting.ToolTipText);
			return ttList;
		}

		/// <summary>
		/// デバッグ動作用ツールチップ文字列取得
		/// </summary>
		/// <returns>デバッグ動作用文字列</returns>
		protected override List<string> GetDebugToolTipTextList()
		{
			List<string> ttList = base.GetDebugToolTipTextList();
			ttList.Add("<CustomizableLogicLogicControl>");
			if (m_setting != null)
				ttList.Add(string.Format("CustomPropertyType: {0}", m_setting.CustomPropertyType));
			foreach (CustomizableLogicConnectInfo connectInfo in GetConnectInfoList(CustomizableLogicConnectInfo.Types.InOut))
			{
				// Connectors are listed with one-based numbers, for example "Connector: In1 /
				// Digital".
				ttList.Add(string.Format("Connector: {0}{1} / {2}", connectInfo.Type, connectInfo.Index + 1, connectInfo.SignalType));
			}
			return ttList;
		}
		/// <summary>
		/// ロジック画像とステップ番号を描画
		/// </summary>
		/// <returns>描画結果</returns>
		private Bitmap DrawLogic()
		{
			// The height is 60, or 80 for Input3StepNo, and the definition's image is drawn 21
			// pixels down, below the step number.
			Bitmap bitmap = new Bitmap(100, GetCustomSymbolHeight(false));

			using (Graphics gra = Graphics.FromImage(bitmap))
			{
				if (m_setting != null)
				{
					gra.DrawImage(m_setting.Image, new Point(0, 21));
				}

				DrawStepNo(bitmap);
			}

			return bitmap;
		}
		/// <summary>
		/// モニタ値描画
		/// </summary>
		/// <param name="funcCodeList">ファンクションコードリスト</param>
		/// <returns>描画結果</returns>
		private Bitmap DrawMonitor(PrdParaMonFuncList funcCodeList)
		{
			// Labels fill a 40-pixel column at the left and values a 60-pixel column beside it,
			// one line per entry, so each label needs a value entry, even an empty one.
			Bitmap bitmap = new Bitmap(100, 40);

			List<string> lstLabel = new List<string>();
			List<string> lstValue = new List<string>();

			using (Graphics gra = Graphics.FromImage(bitmap))
			{
				// 独自に追加分
				switch (m_setting.CustomPropertyType)
				{
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeRead:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeSwitch:
						if (m_functionCodePropertyList != null)
						{
							// The selected function code gets a label with an empty value, keeping
							// the two columns aligned.
							lstLabel.Add(m_functionCodePropertyList.GetFunctionCodeCode(m_dParameter1, m_dParameter2));
							lstValue.Add(string.Empty);
						}
						break;
				}
				if (m_setting.TimerCount)
				{
					if (m_setting.U05.IsMonitorVisible())
					{
						LoggingMonitorFunctionCode(funcCodeList[INDEX_MONITOR_U05], m_setting.U05.DataFormat, m_nStepNo);
					}
					lstLabel.Add(CustomizableLogicResources.Monitor_TimerCount);
					// The timer count comes from WA01, converted with the model's WA01 format.
					lstValue.Add(PrdAdaptor.ToDouble(funcCodeList[INDEX_MONITOR_WA01].Value, KisyuIni.MonitorFunctionCodeGroup.WA01Format).ToString());
				}
				// ロジック入力条件
				if (m_setting.U04.IsMonitorVisible())
				{
					// U04 is shown with its short caption and its monitored value, converted with
					// the parameter's own format.
					LoggingMonitorFunctionCode(funcCodeList[INDEX_MONITOR_U04], m_setting.U04.DataFormat, m_nStepNo);
					lstLabel.Add(CustomizableLogicFunc.ToShortParameterCaption(m_setting.U04.GetMonitorCaption()));
					lstValue.Add(PrdAdaptor.ToDouble(funcCodeList[INDEX_MONITOR_U04].Value, m_setting.U04.DataFormat).ToString());
				}
				// ロジック時定数
				if (m_setting.U05.IsMonitorVisible() && !m_setting.IsParam2Copy)
				{
					// U05 is left out when the definition copies parameter 2.
					LoggingMonitorFunctionCode(funcCodeList[INDEX_MONITOR_U05], m_setting.U05.DataFormat, m_nStepNo);
					lstLabel.Add(CustomizableLogicFunc.ToShortParameterCaption(m_setting.U05.GetMonitorCaption()));
					lstValue.Add(PrdAdaptor.ToDouble(funcCodeList[INDEX_MONITOR_U05].Value, m_setting.U05.DataFormat).ToString());
				}

				if (lstLabel.Count >= 1)
				{
					DrawMonitorValues(bitmap, 0, 40, ContentAlignment.TopLeft, lstLabel);
				}
				if (lstValue.Count >= 1)
				{
					DrawMonitorValues(bitmap, 40, 60, ContentAlignment.TopLeft, lstValue);
				}
			}

			return bitmap;
		}
		/// <summary>
		/// 設定値描画(モニタ前)
		/// </summary>
		/// <returns>描画結果</returns>
		private Bitmap DrawMonitor()
		{
			// Shows configured settings before monitoring: the timer row has no value, and each
			// parameter shows its number or, when linked, its function code string.
			Bitmap bitmap = new Bitmap(100, 40);

			List<string> lstLabel = new List<string>();
			List<string> lstValue = new List<string>();

			using (Graphics gra = Graphics.FromImage(bitmap))
			{
				// 独自に追加分
				switch (m_setting.CustomPropertyType)
				{
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeRead:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeSwitch:
						if (m_functionCodePropertyList != null)
						{
							lstLabel.Add(m_functionCodePropertyList.GetFunctionCodeCode(m_dParameter1, m_dParameter2));
							lstValue.Add(string.Empty);
						}
						break;
				}
				if (m_setting.TimerCount)
				{
					lstLabel.Add(CustomizableLogicResources.Monitor_TimerCount);
					lstValue.Add(string.Empty);
				}
				// ロジック入力条件
				int count = 0;
				// count tracks how many linked parameters received a step annotation; it can rise
				// only when step numbers are decided.
				string paramValue = "";
				if (m_setting.U04.IsMonitorVisible())
				{
					lstLabel.Add(CustomizableLogicFunc.ToShortParameterCaption(m_setting.U04.GetMonitorCaption()));
					// A linked parameter shows its code string, annotated by makeParameterFunCode;
					// a direct parameter shows its number.
					if (m_bParameter1IsFunCode.Equals(true))
					{
						paramValue = makeParameterFunCode(m_strParameter1FunCode, 0, ref count);
						lstValue.Add(paramValue);
					}
					else
					{
						lstValue.Add(this.Parameter1.ToString());
					}
				}
				// ロジック時定数
				if (m_setting.U05.IsMonitorVisible())
				{
					lstLabel.Add(CustomizableLogicFunc.ToShortParameterCaption(m_setting.U05.GetMonitorCaption()));
					if (m_bParameter2IsFunCode.Equals(true))
					{
						paramValue = makeParameterFunCode(m_strParameter2FunCode, 1, ref count);
						lstValue.Add(paramValue);
					}
					else
					{
						lstValue.Add(this.Parameter2.ToString());
					}
				}
				if (count > 0)
				{
					// With annotated entries and decided step numbers, the smaller parameter-link
					// font is used; otherwise the usual drawing applies.
					if (IsStepNoDecided.Equals(true))
					{
						DrawMonitorValuesParamLink(bitmap, 0, 40, ContentAlignment.TopLeft, lstLabel);
						DrawMonitorValuesParamLink(bitmap, 40, 60, ContentAlignment.TopLeft, lstValue);
					}
					else
					{
						if (lstLabel.Count >= 1)
						{
							DrawMonitorValues(bitmap, 0, 40, ContentAlignment.TopLeft, lstLabel);
						}
						if (lstValue.Count >= 1)
						{
							DrawMonitorValues(bitmap, 40, 60, ContentAlignment.TopLeft, lstValue);
						}
					}
				}
				else
				{
					if (lstLabel.Count >= 1)
					{
						DrawMonitorValues(bitmap, 0, 40, ContentAlignment.TopLeft, lstLabel);
					}
					if (lstValue.Count >= 1)
					{
						DrawMonitorValues(bitmap, 40, 60, ContentAlignment.TopLeft, lstValue);
					}
				}

			}

			return bitmap;
		}

		private string makeParameterFunCode(string funCode, int index, ref int count)
		{
			// Once step numbers are decided, the hidden step's number is appended: code "X" with
			// hidden step 12 becomes "X(S.12)", and -1 gives "X(Err)". This needs a hidden step in
			// the slot whenever the parameter is linked.
			string retCode = funCode;
			if (IsStepNoDecided)
			{
				if (HiddenLogicControl[index].StepNo == -1)
				{
					retCode = retCode + "(Err)";
				}
				else
				{
					retCode = retCode + "(S." + HiddenLogicControl[index].StepNo.ToString() + ")";
				}
				count += 1;
			}
			return retCode;
		}

		private Bitmap DrawFuncName()
		{
			Bitmap bitmap = new Bitmap(100, 30);

			string funcName = this.SymbolName;
			// " + [Through]" is appended when the definition is a through type and both parameters
			// are equal, for example 5 and 5. Reading this.Setting needs a definition, which
			// LoadImage ensures through its SymbolName check.
			if (this.Setting.IsThrough && this.Parameter1 - this.Parameter2 == 0)
			{
				funcName += " + [Through]";
			}
			DrawFuncNameValues(bitmap, 0, 100, ContentAlignment.TopCenter, funcName);

			return bitmap;
		}

		/// <summary>
		/// 機能名を描画
		/// </summary>
		/// <param name="bitmap">描画対象Bitmap</param>
		/// <param name="nLeft">描画開始位置(Left)</param>
		/// <param name="nWidth">描画範囲幅</param>
		/// <param name="eAlignment">文字列描画アライン</param>
		/// <param name="text">描画文字列</param>
		private void DrawFuncNameValues(Bitmap bitmap, int nLeft, int nWidth, ContentAlignment eAlignment, string text)
		{
			// Each draw helper creates a temporary label, draws it into the bitmap, then deletes
			// the font and disposes the label.
			CustomizableLogicMonitorValueLabel monValLabel = new CustomizableLogicMonitorValueLabel(BackColor, eAlignment);
			monValLabel.Location = new Point(nLeft, 0);
			monValLabel.Width = nWidth;
			monValLabel.Height = 30;
			monValLabel.Font = CustomizableLogicIni.LAYOUT.GetLogicMonitorValueFont().ChangeFont(monValLabel.Font);
			// The name strip uses a font two points smaller than the layout's monitor value font.
			monValLabel.SetFontSize(monValLabel.Font.Size - 2);
			monValLabel.DrawToBitmap(bitmap, text);
			CustomizableLogicFontManager.DeleteFont(monValLabel.Font);
			monValLabel.Dispose();
			monValLabel = null;
		}
		/// <summary>
		/// モニタ値を描画
		/// </summary>
		/// <param name="bitmap">描画対象Bitmap</param>
		/// <param name="nLeft">描画開始位置(Left)</param>
		/// <param name="nWidth">描画範囲幅</param>
		/// <param name="eAlignment">文字列描画アライン</param>
		/// <param name="textList">描画文字列</param>
		private void DrawMonitorValues(Bitmap bitmap, int nLeft, int nWidth, ContentAlignment eAlignment, List<string> textList)
		{
			CustomizableLogicMonitorValueLabel monValLabel = new CustomizableLogicMonitorValueLabel(BackColor, eAlignment);
			monValLabel.Location = new Point(nLeft, 0);
			monValLabel.Width = nWidth;
			// The label is as tall as the whole monitoring symbol, and the entries are passed
			// joined by newlines.
			monValLabel.Height = GetCustomSymbolHeight(true);
			monValLabel.Font = CustomizableLogicIni.LAYOUT.GetLogicMonitorValueFont().ChangeFont(monValLabel.Font);
			monValLabel.DrawToBitmap(bitmap, string.Join("\n", textList.ToArray()));
			CustomizableLogicFontManager.DeleteFont(monValLabel.Font);
			monValLabel.Dispose();
			monValLabel = null;
		}
		private void DrawMonitorValuesParamLink(Bitmap bitmap, int nLeft, int nWidth, ContentAlignment eAlignment, List<string> textList)
		{
			CustomizableLogicMonitorValueLabel monValLabel = new CustomizableLogicMonitorValueLabel(BackColor, eAlignment);
			monValLabel.Location = new Point(nLeft, 0);
			monValLabel.Width = nWidth;
			monValLabel.Height = GetCustomSymbolHeight(true);
			monValLabel.Font = CustomizableLogicIni.LAYOUT.GetLogicMonitorValueFont().ChangeFont(monValLabel.Font);
			float fontSize = monValLabel.Font.Size;
			// The parameter-link variant keeps the layout font's family but draws 1.5 points
			// smaller.
			monValLabel.Font = new Font(monValLabel.Font.FontFamily, fontSize - 1.5f);
			monValLabel.DrawToBitmap(bitmap, string.Join("\n", textList.ToArray()));
			CustomizableLogicFontManager.DeleteFont(monValLabel.Font);
			monValLabel.Dispose();
			monValLabel = null;
		}
		/// <summary>
		/// 出力値を描画
		/// </summary>
		/// <param name="bitmap">描画対象Bitmap</param>
		/// <param name="strValue">値String</param>
		private void DrawOutputValue(Bitmap bitmap, string strValue)
		{
			CustomizableLogicMonitorValueLabel monValLabel = new CustomizableLogicMonitorValueLabel(BackColor, ContentAlignment.BottomRight);
			// The output value is right-aligned at the bottom of a box starting at x 65, inside
			// the logic image area near the output connector.
			monValLabel.Location = new Point(65, 0);
			monValLabel.Size = CustomizableLogicDef.LOGIC_SYMBOL_OUTPUT_VALUE_SIZE;
			monValLabel.Font = CustomizableLogicIni.LAYOUT.GetLogicMonitorValueFont().ChangeFont(monValLabel.Font);
			monValLabel.DrawToBitmap(bitmap, strValue);
			CustomizableLogicFontManager.DeleteFont(monValLabel.Font);
			monValLabel.Dispose();
			monValLabel = null;
		}


		/// <summary>
		/// ダブルクリック時にプロパティ画面を表示する
		/// </summary>
		protected override void OnDoubleClick(EventArgs e)
		{
			// The dialog opens before the base double-click handling runs.
			ShowPropertyDialog();
			base.OnDoubleClick(e);
		}
		/// <summary>
		/// プロパティ画面生成(CustomPropertyTypeで独自対応)
		/// </summary>
		/// <returns>CustomizableLogicPropertyDialogかそれを継承したクラスのインスタンス</returns>
		private CustomizableLogicPropertyDialog CreatePropertyDialog()
		{
			// Each CustomPropertyType maps to a dialog class, and unlisted types return null.
			// Conversion symbols first refresh the values the dialog displays from the last
			// monitor readings. A definition must be set.
			CustomizableLogicPropertyDialog dialog = null;
			switch (m_setting.CustomPropertyType)
			{
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Normal:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.PidDancerOutputGainFrequency:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.LinearConversion:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.VariableLimiter:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Selection3:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Selection4:
					dialog = new CustomizableLogicLogicPropertyDialog(this);
					break;

				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion:
					dialog = new CustomizableLogicConversionPropertyDialog(this);
					SetConversionDisplayValue();
					break;
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeRead:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeSwitch:
					dialog = new CustomizableLogicFunctionCodeProrertyDialog(this);
					break;
			}

			return dialog;
		}
		/// <summary>
		/// 接続先のFunctionCode取得
		/// </summary>
		/// <param name="nConnectIndex">入力コネクター番号</param>
		/// <param name="strFunctionCode">FunctionCode</param>
		/// <param name="usInputWriteValue">取得結果値</param>
		/// <returns>取得結果</returns>
		private bool GetInputFunctionCodeValue(int nConnectIndex, string strFunctionCode, out ushort usInputWriteValue)
		{
			bool bRet = false;
			usInputWriteValue = 0;

			CustomizableLogicSymbolControl retSymbol = null;
			CustomizableLogicConnectInfo info = m_inList[nConnectIndex];
			CustomizableLogicSymbolConnectList lstConnectInfo = info.GetReferenceConnectInfoList(false, CustomizableLogicForm, ref retSymbol);
			// The lookup result selects the branch. A list with no retSymbol means connected
			// symbols; retSymbol equal to this makes the symbol ask itself. Otherwise an
			// unconnected KA=0 input passes with value 0, and an unconnected KA≠0 input uses its
			// parent logic's Parameter1.
			if (lstConnectInfo != null && retSymbol == null)
			{
				// ロジック条件の場合
				bRet = true;
				foreach (CustomizableLogicSymbolConnect connect in lstConnectInfo.SymbolConnectList)
				{
					// Every connected symbol must succeed because of &=, and each one overwrites
					// the out value, so with several connections the last value is kept.
					CustomizableLogicForm.LogWriter(string.Format("!!GetInputFunctionCodeValue(): {0} --> Connect to --> {1} (Input{2})", connect.SymbolControl.SymbolPath, SymbolPath, nConnectIndex + 1),
						CustomizableLogicLog.LogTypes.Debug, 1);

					// The third input of an Input3StepNo symbol takes the connected step's number,
					// so step 7 gives 7; a symbol there that is not a step makes the call fail.
					if (CustomType == CustomTypes.Input3StepNo && nConnectIndex == 2)
					{
						if (connect.SymbolControl is CustomizableLogicStepControl)
						{
							usInputWriteValue = (ushort)(connect.SymbolControl as CustomizableLogicStepControl).StepNo;
							bRet &= true;
						}
						else
						{
							bRet = false;
						}
					}
					else
					{
						// Other inputs ask the connected symbol for its value, passing this step
						// number and the input's normal-open flag.
						bRet &= connect.SymbolControl.GetInputFunctionCodeValue(this, nConnectIndex, m_nStepNo, strFunctionCode, m_abInputNormalOpen[nConnectIndex], out usInputWriteValue);
					}
				}
			}
			else if (retSymbol == this)
			{
				// 自ロジックの場合
				bRet = retSymbol.GetInputFunctionCodeValue(this, nConnectIndex, m_nStepNo, strFunctionCode, m_abInputNormalOpen[nConnectIndex], out usInputWriteValue);
			}
			else if (CustomizableLogicErrorCheck.IsUnconnectedKA0(info))
			{
				// KA=0の場合、そのまま通す
				bRet = true;
			}
			else if (CustomizableLogicErrorCheck.IsUnconnectedKANot0(info))
			{
				// KA≠0の場合、_P１の数値を使用する
				CustomizableLogicLogicControl logic = info.ParentSymbol as CustomizableLogicLogicControl;
				if (logic != null)
				{
					// The parent's Parameter1 is truncated to ushort, so 12.7 gives 12; a parent
					// that is not a logic control leaves the value at 0, still reporting success.
					usInputWriteValue = (ushort)logic.Parameter1;
				}

				bRet = true;
			}
			else
			{
				// 未接続。ネストが深すぎる場合などもここに来る
				CustomizableLogicForm.LogWriter(new CustomizableLogicLog(
					string.Format(CustomizableLogicResources.FunctionCodeAssign_Logic_Failed2, SymbolPath, nConnectIndex + 1),
					CustomizableLogicLog.LogTypes.Error, 0, string.Empty, CanvasControl, this
				));
			}
			// Any other state is logged as an error with the one-based input number and returns
			// false with the value left at 0.
			return bRet;
		}
		/// <summary>
		/// Outputの接続先に対してファンクションコードを書き込む
		/// </summary>
		/// <param name="nConnectIndex">出力コネクター番号</param>
		/// <returns>書き込み結果</returns>
		private bool SetOutputFunctionCode(int nConnectIndex)
		{
			// The result starts as true, so an output without connections counts as success.
			bool bRet = true;

			CustomizableLogicSymbolControl retSymbol = null;
			CustomizableLogicSymbolConnectList lstConnectInfo = m_outList[nConnectIndex].GetReferenceConnectInfoList(true, CustomizableLogicForm, ref retSymbol);

			if (lstConnectInfo != null && retSymbol == null)
			{
				foreach (CustomizableLogicSymbolConnect connect in lstConnectInfo.SymbolConnectList)
				{
					CustomizableLogicForm.LogWriter(string.Format("!!SetOutputFunctionCode(): {0} (Output{1}) --> Connect to --> {2}", SymbolPath, nConnectIndex + 1, connect.SymbolControl.SymbolPath),
						CustomizableLogicLog.LogTypes.Debug, 1);
					// Each connected symbol is notified with this step's number, and &= keeps any
					// failure.
					bRet &= connect.SymbolControl.SetOutputFunctionCode(this, m_nStepNo);
				}
			}

			return bRet;
		}
		/// <summary>
		/// Write用ファンクションコードセット
		/// </summary>
		/// <returns>セット結果</returns>
		private bool SetWriteFunctionCode()
		{
			bool bRet = false;
			// The list is reset to WRITE_FUNC_NUM slots before anything else, even when the later
			// checks fail.
			m_writeFuncCodeList.Clear(WRITE_FUNC_NUM);

			ushort usLogicNum = 0;
			string strLogicNum = "";
			if (m_setting != null)
			{
				strLogicNum = m_setting.LogicNum.ToString();
			}
			// The logic number must parse as a ushort (0 to 65535), and the model must have
			// function codes for this step number; otherwise nothing is set and false is returned.
			if (KisyuIni != null && m_setting != null && ushort.TryParse(strLogicNum, out usLogicNum))
			{
				CustomizableLogicStepFunctionCode funcCode = KisyuIni.StepFunctionCodeGroup.GetFunctionCode(m_nStepNo);
				if (funcCode != null)
				{
					// U01 receives the logic number itself.
					SetWriteFunctionCode(INDEX_WRITE_U01, funcCode.U01FunctionCode, usLogicNum, KisyuIni.StepFunctionCodeGroup.U01Format, m_nStepNo);
					// A single-input logic that writes U02 into U03 puts the first input's cached
					// value into the U03 slot and leaves U02 unset.
					if (m_setting.InputCount == 1 && m_setting.WriteU02ToU03)
					{
						SetWriteFunctionCode(INDEX_WRITE_U03, funcCode.U03FunctionCode, m_usU02WriteValue, KisyuIni.StepFunctionCodeGroup.U03Format, m_nStepNo);
					}
					else
					{
						// Otherwise U02 and U03 are written independently, each under its own
						// condition.
						if (IsWriteU02FunctionCode)
						{
							SetWriteFunctionCode(INDEX_WRITE_U02, funcCode.U02FunctionCode, m_usU02WriteValue, KisyuIni.StepFunctionCodeGroup.U02Format, m_nStepNo);
						}
						if (IsWriteU03FunctionCode)
						{
							SetWriteFunctionCode(INDEX_WRITE_U03, funcCode.U03FunctionCode, m_usU03WriteValue, KisyuIni.StepFunctionCodeGroup.U03Format, m_nStepNo);
						}
					}
					// U04 and U05 take Parameter1 and Parameter2 only when the definition enables
					// them; conversion items then fill slots 5 to 11.
					SetWriteFunctionCode(INDEX_WRITE_U04, m_setting.U04, funcCode.U04FunctionCode, m_dParameter1);
					SetWriteFunctionCode(INDEX_WRITE_U05, m_setting.U05, funcCode.U05FunctionCode, m_dParameter2);
					SetWriteCustomFunctionCode();

					bRet = true;
				}
			}
			return bRet;
		}
		/// <summary>
		/// 非表示ロジックステップのWrite用ファンクションコードセット
		/// </summary>
		/// <param name="HostControl">非表示ロジックステップを持つロジック</param>
		/// <returns>セット結果</returns>
		private bool SetHiddenStepFunctionCode(CustomizableLogicLogicControl HostControl)
		{
			// A hidden step writes a fixed pattern into its own list, using the host's model info
			// and the definition's item number rather than LogicNum.
			bool bRet = false;
			m_writeFuncCodeList.Clear(WRITE_FUNC_NUM);

			ushort usLogicNum = 0;
			double dParameter1 = 0;
			double dParameter2 = 0;

			if (HostControl.KisyuIni != null && Setting != null
				&& ushort.TryParse(Setting.No, out usLogicNum))
			{
				// The codes follow this hidden step's own number, so that number must be present
				// in the host model's table.
				CustomizableLogicStepFunctionCode funcCode = HostControl.KisyuIni.StepFunctionCodeGroup.GetFunctionCode(m_nStepNo);
				SetWriteFunctionCode(HostControl, INDEX_WRITE_U01, funcCode.U01FunctionCode, usLogicNum, HostControl.KisyuIni.StepFunctionCodeGroup.U01Format, m_nStepNo);
				// Slot 0 writes the host's step number plus 2000 into U02 and takes the parameter
				// 1 H and L values; slot 1 adds 3000 and takes the parameter 2 values. With host
				// step 7 that gives 2007 or 3007.
				if (this.Equals(HostControl.HiddenLogicControl[0]))
				{
					SetWriteFunctionCode(HostControl, INDEX_WRITE_U02, funcCode.U02FunctionCode, HostControl.StepNo + 2000, HostControl.KisyuIni.StepFunctionCodeGroup.U02Format, m_nStepNo);
					dParameter1 = HostControl.Parameter1FunCodeH;
					dParameter2 = HostControl.Parameter1FunCodeL;
				}
				else
				{
					SetWriteFunctionCode(HostControl, INDEX_WRITE_U02, funcCode.U02FunctionCode, HostControl.StepNo + 3000, HostControl.KisyuIni.StepFunctionCodeGroup.U02Format, m_nStepNo);
					dParameter1 = HostControl.Parameter2FunCodeH;
					dParameter2 = HostControl.Parameter2FunCodeL;
				}
				// U03 is a fixed 100, and U04 and U05 take the H and L values in this definition's
				// data formats.
				SetWriteFunctionCode(HostControl, INDEX_WRITE_U03, funcCode.U03FunctionCode, 100, HostControl.KisyuIni.StepFunctionCodeGroup.U03Format, m_nStepNo);
				SetWriteFunctionCode(HostControl, INDEX_WRITE_U04, funcCode.U04FunctionCode, dParameter1, this.Setting.U04.DataFormat, m_nStepNo);
				SetWriteFunctionCode(HostControl, INDEX_WRITE_U05, funcCode.U05FunctionCode, dParameter2, this.Setting.U05.DataFormat, m_nStepNo);
				bRet = true;
			}
			return bRet;
		}
		/// <summary>
		/// 独自のパラメータを書き込む
		/// </summary>
		private void SetWriteCustomFunctionCode()
		{
			// Only Conversion symbols write extra codes. When GetConversionType is true, the
			// reference list is used plus the automatic item in slot 11; when false, only the
			// factor list is used. Either list fills slots 5 to 10 in order, so with eight items
			// the last two are dropped.
			int nIndex = INDEX_WRITE_CONVERSION_STRAT;

			switch (m_setting.CustomPropertyType)
			{
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion:
					if (m_conversionFunctionCodeGroup.GetConversionType()) // CVMODE0
					{
						// 自動演算使用
						foreach (CustomizableLogicConversionFunctionCodeItem item in ConversionFunctionCodeGroup.GetConversionReferenceList())
						{
							if (INDEX_WRITE_CONVERSION_END >= nIndex)
							{
								SetWriteFunctionCode(nIndex, item.FunctionCode, item.Value, item.DataFormat, m_nStepNo);
								nIndex++;
							}
						}
						CustomizableLogicConversionFunctionCodeItem automaticItem = ConversionFunctionCodeGroup.GetAutomaticCalculationItem();
						if (automaticItem != null)
						{
							SetWriteFunctionCode(INDEX_WRITE_CONVERSION_AUTOMATIC,
								automaticItem.FunctionCode, automaticItem.Value, automaticItem.DataFormat, m_nStepNo);
						}
					}
					else // CVMODE 1
					{
						foreach (CustomizableLogicConversionFunctionCodeItem item in ConversionFunctionCodeGroup.GetConversionFactorList())
						{
							if (INDEX_WRITE_CONVERSION_END >= nIndex)
							{
								SetWriteFunctionCode(nIndex, item.FunctionCode, item.Value, item.DataFormat, m_nStepNo);
								nIndex++;
							}
						}

					}
					break;
			}
		}

		/// <summary>
		/// Write用ファンクションコードセット
		/// </summary>
		/// <param name="nIndex">基底リストのインデックス</param>
		/// <param name="parameter">ロジック側アイテム</param>
		/// <param name="strFunctionCode">ファンクションコード</param>
		/// <param name="dValue">設定値</param>
		private void SetWriteFunctionCode(int nIndex, CustomizableLogicStepFunctionParameter parameter, string strFunctionCode, double dValue)
		{
			// A disabled parameter leaves its slot untouched.
			if (parameter.Enabled)
			{
				SetWriteFunctionCode(nIndex, strFunctionCode, dValue,
					parameter.DataFormat, m_nStepNo);
			}
		}
		/// <summary>
		/// Write用ファンクションコードセット
		/// </summary>
		/// <param name="HostConstrol">非表示ロジックステップを持つロジック</param>
		/// <param name="nIndex">基底リストのインデックス</param>
		/// <param name="strFuncCode">ファンクションコード</param>
		/// <param name="dValue">設定値</param>
		/// <param name="usFormat">データフォーマット</param>
		/// <param name="nStepNo">ステップ番号</param>
		private void SetWriteFunctionCode(CustomizableLogicLogicControl HostConstrol, int nIndex, string strFuncCode, double dValue, ushort usFormat, int nStepNo)
		{
			// Writes into this instance's list but converts and logs through the host. The value
			// becomes a ushort using the host inverter's loader model code and the given format,
			// and a debug line names the host's symbol path and the step. Without host form or
			// inverter info, the slot stays untouched.
			if (HostConstrol.CustomizableLogicForm != null && HostConstrol.InverterInfo != null)
			{
				CustomizableLogicSymbolWriteFunctionCode item = m_writeFuncCodeList[nIndex];
				item.Code = strFuncCode;
				item.Value = PrdAdaptor.ToUInt16((int)HostConstrol.InverterInfo.Kisyu.GetLoaderKisyuCode(), dValue, usFormat);
				string logMessage = string.Format(CustomizableLogicResources.FunctionCode_SymbolAndInfo_Format,
					HostConstrol.SymbolPath, nStepNo, CustomizableLogicFunc.GetFunctionCodeLogMessage(
					item.Code, usFormat, dValue, item.Value));
				HostConstrol.CustomizableLogicForm.LogWriter(logMessage, CustomizableLogicLog.LogTypes.Debug, 1);
			}
		}

		/// <summary>
		/// Monitor用ファンクションコードセット
		/// </summary>
		/// <returns>セット結果</returns>
		private bool SetMonitorFunctionCode()
		{
			bool bRet = false;

			m_monitorFuncCodeList.Clear(MONITOR_FUNC_NUM);

			// KisyuIni is dereferenced before any check, so model settings must be loaded when
			// this runs.
			CustomizableLogicMonitorFunctionCode monitorFuncCode = KisyuIni.MonitorFunctionCodeGroup.GetFunctionCode(m_nStepNo);
			CustomizableLogicStepFunctionCode funcCode = KisyuIni.StepFunctionCodeGroup.GetFunctionCode(m_nStepNo);

			if (monitorFuncCode != null && funcCode != null && m_setting != null)
			{
				// Fixed
				SetMonitorFunctionCode(INDEX_MONITOR_WA00, monitorFuncCode.WA00FunctionCode);
				// WA00 to WA04 are always set. Models with CanPluralityRead get only the U04 and
				// U05 codes that are visible in the monitor; other models get all five U codes.
				SetMonitorFunctionCode(INDEX_MONITOR_WA01, monitorFuncCode.WA01FunctionCode);
				SetMonitorFunctionCode(INDEX_MONITOR_WA02, monitorFuncCode.WA02FunctionCode);
				SetMonitorFunctionCode(INDEX_MONITOR_WA03, monitorFuncCode.WA03FunctionCode);
				SetMonitorFunctionCode(INDEX_MONITOR_WA04, monitorFuncCode.WA04FunctionCode);

				if (KisyuIni.CanPluralityRead)
				{
					if (m_setting.U04.IsMonitorVisible()) SetMonitorFunctionCode(INDEX_MONITOR_U04, funcCode.U04FunctionCode);
					if (m_setting.U05.IsMonitorVisible()) SetMonitorFunctionCode(INDEX_MONITOR_U05, funcCode.U05FunctionCode);
				}
				else
				{
					SetMonitorFunctionCode(INDEX_MONITOR_U01, funcCode.U01FunctionCode);
					SetMonitorFunctionCode(INDEX_MONITOR_U02, funcCode.U02FunctionCode);
					SetMonitorFunctionCode(INDEX_MONITOR_U03, funcCode.U03FunctionCode);
					SetMonitorFunctionCode(INDEX_MONITOR_U04, funcCode.U04FunctionCode);
					SetMonitorFunctionCode(INDEX_MONITOR_U05, funcCode.U05FunctionCode);
				}

				bRet = true;
			}

			return bRet;
		}
		/// <summary>
		/// 非表示ロジックステップのMonitor用ファンクションコードセット
		/// </summary>
		/// <param name="HostControl">非表示ロジックステップを持つロジック</param>
		/// <returns>セット結果</returns>
		private bool SetHiddenStepMonitorFunctionCode(CustomizableLogicLogicControl HostControl)
		{
			bool bRet = false;

			m_monitorFuncCodeList.Clear(MONITOR_FUNC_NUM);
			// Same layout as SetMonitorFunctionCode, except that model settings and visibility
			// come from the host while the codes follow this hidden step's own number.
			CustomizableLogicMonitorFunctionCode monitorFuncCode = HostControl.KisyuIni.MonitorFunctionCodeGroup.GetFunctionCode(m_nStepNo);
			CustomizableLogicStepFunctionCode funcCode = HostControl.KisyuIni.StepFunctionCodeGroup.GetFunctionCode(m_nStepNo);

			if (monitorFuncCode != null && funcCode != null && HostControl.Setting != null)
			{
				// Fixed
				SetMonitorFunctionCode(INDEX_MONITOR_WA00, monitorFuncCode.WA00FunctionCode);
				SetMonitorFunctionCode(INDEX_MONITOR_WA01, monitorFuncCode.WA01FunctionCode);
				SetMonitorFunctionCode(INDEX_MONITOR_WA02, monitorFuncCode.WA02FunctionCode);
				SetMonitorFunctionCode(INDEX_MONITOR_WA03, monitorFuncCode.WA03FunctionCode);
				SetMonitorFunctionCode(INDEX_MONITOR_WA04, monitorFuncCode.WA04FunctionCode);

				if (HostControl.KisyuIni.CanPluralityRead)
				{
					if (HostControl.Setting.U04.IsMonitorVisible()) SetMonitorFunctionCode(INDEX_MONITOR_U04, funcCode.U04FunctionCode);
					if (HostControl.Setting.U05.IsMonitorVisible()) SetMonitorFunctionCode(INDEX_MONITOR_U05, funcCode.U05FunctionCode);
				}
				else
				{
					SetMonitorFunctionCode(INDEX_MONITOR_U01, funcCode.U01FunctionCode);
					SetMonitorFunctionCode(INDEX_MONITOR_U02, funcCode.U02FunctionCode);
					SetMonitorFunctionCode(INDEX_MONITOR_U03, funcCode.U03FunctionCode);
					SetMonitorFunctionCode(INDEX_MONITOR_U04, funcCode.U04FunctionCode);
					SetMonitorFunctionCode(INDEX_MONITOR_U05, funcCode.U05FunctionCode);
				}
				bRet = true;
			}

			return bRet;
		}
		/// <summary>
		/// カスタムプロパティリストを生成
		/// </summary>
		/// <param name="bSetDefaultParameter">デフォルトパラメータをセットするか</param>
		/// <returns>セット結果</returns>
		public bool SetSpecialFunctionCodePropertyList(bool bSetDefaultParameter)
		{
			// Returns true only for the three function code types, and only when both a collection
			// and a list are found. bSetDefaultParameter lets the list reset Parameter1 and
			// Parameter2 to its defaults.
			bool bRet = false;
			switch (CustomPropertyType)
			{
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeRead:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeSwitch:
					// EEPシフトとかここに来る
					CustomizableLogicWrapFuncCodeCollection funcCodeCollection = GetFuncCodeCollection();
					if (funcCodeCollection != null)
					{
						m_functionCodePropertyList = CustomizableLogicGlobal.GetCustomFunctionCodeList(funcCodeCollection, CustomPropertyType);
						// A missing list for the type leaves m_functionCodePropertyList null and
						// returns false.
						if (m_functionCodePropertyList == null) return false;
						if (bSetDefaultParameter) m_functionCodePropertyList.SetDefaultParameter(ref m_dParameter1, ref m_dParameter2);
						bRet = true;
					}
					break;
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion:
					// For Conversion the dialog is only constructed and disposed, never shown, and
					// the result stays false.
					using (CustomizableLogicConversionPropertyDialog dialog = new CustomizableLogicConversionPropertyDialog(this))
					{
						//更新表示をさせない
					}
					break;
			}

			return bRet;
		}
		/// <summary>
		/// モニタリングの値を相似変換表示で利用しているファンクションコードへセット
		/// </summary>
		private void SetConversionDisplayValue()
		{
			if (CustomizableLogicForm != null)
			{
				//相似変換表示で使うパラメータの取得
				List<string> lstDisplayFunctionCode = m_conversionFunctionCodeGroup.GetDisplayFunctionCodeList();
				// The form's last monitor readings are fetched only when the group lists display
				// codes and the symbol is on a form.
				if (lstDisplayFunctionCode.Count >= 1)
				{
					m_conversionFunctionCodeGroup.SetMonitorFunctionCodeList(
						CustomizableLogicForm.GetLastMonitorFuncCodeList(lstDisplayFunctionCode)
					);
				}
			}
		}

		/// <summary>
		/// 独自のメンバ変数初期化
		/// </summary>
		private void InitializeCustomMember()
		{
			// Conversion keeps an existing group, creates one if needed, and drops the property
			// list. Function code types drop the group but keep the list for
			// SetSpecialFunctionCodePropertyList, and other types drop both.
			switch (CustomPropertyType)
			{
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion:
					if (m_conversionFunctionCodeGroup == null) m_conversionFunctionCodeGroup = new CustomizableLogicConversionFunctionCodeGroup();
					m_functionCodePropertyList = null;
					break;

				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeRead:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeSwitch:
					m_conversionFunctionCodeGroup = null;
					break;
				default:
					m_conversionFunctionCodeGroup = null;
					m_functionCodePropertyList = null;
					break;
			}
		}

		private int GetCustomSymbolHeight(bool bMonitoring)
		{
			// The plain height is 60 and the monitoring height 130, each 20 taller for
			// Input3StepNo, giving 80 and 150.
			int nMonitoringSize = (bMonitoring) ? 130 : 60;

			if (CustomType == CustomTypes.Input3StepNo)
			{
				nMonitoringSize += 20;
			}

			return nMonitoringSize;
		}
		private Size GetCustomSymbolSize(bool bMonitoring)
		{
			// The width is 100 in both views, matching the bitmaps drawn in LoadImage and
			// DisplayMonitorValue.
			return new Size(100, GetCustomSymbolHeight(bMonitoring));
		}

		#endregion CustomizableLogicLogicControl プライベートメソッド
	}
}
