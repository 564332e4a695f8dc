/*
 * Keeps an ordered registry of the tab markers and symbols placed on logic tabs, and answers
 * lookups over it. AddTabSymbol sorts each tab page or symbol control into a Types value. It
 * copies the control's step numbers, priority, fixed flag, custom property type and I/O number
 * into the record at that moment. The query methods scan the list in order, mostly matching the
 * symbol control, tab page or canvas by reference. GetStepTargetTab supplies the step set used by
 * the fixed-step, priority and logic-presence queries, and it recurses into function block tabs
 * through GetStepTargetTabNest. The file also holds an export info holder and three Windows Forms
 * controls: a name/value grid that can be greyed out, a log grid bound to a BindingList, and a
 * combo box filled from function codes.
 */
using CommonParts;
using CommonParts.UndoRedo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace ALRIRIO
{
	// CustomizableLogicTabSymbol.
	public class CustomizableLogicTabSymbolItem
	{
		/// <summary>
		/// AddTabSymbol sets this to the list's count before the record is added, so the first
		/// record gets 0 and the third gets 2.
		/// </summary>
		private int m_index;
		private Types m_objectType;
		/// <summary>
		/// The tab the record belongs to; query methods such as GetSymbolByTabpage and
		/// GetStepByTabpage compare it by reference.
		/// </summary>
		private CustomizableLogicTabPage m_tabPage;		// Program Tab or Function block tab.
		/// <summary>
		/// AddTabSymbol stores null here; SetFBSymbolToTabpage fills it in later, and
		/// GetFBSymbolByTabpage searches on it.
		/// </summary>
		private CustomizableLogicTabPage m_fbtabPage;		// FunctionBlock Tab.
		private CustomizableLogicCanvasControl m_canvasControl;
		/// <summary>
		/// Null for the tab marker records (ProgramTab, FBTab and their Return forms), since those
		/// are added without a symbol control.
		/// </summary>
		private CustomizableLogicSymbolControl m_symbolControl;        // FB or Pass or Step or Branch or InOut
		/// <summary>
		/// Supplied by the caller of AddTabSymbol; GetStepTargetTab keeps a step only when this
		/// value is greater than 0 or equal to -1.
		/// </summary>
		private Int32 m_stepNoDefault;
		/// <summary>
		/// The step fields below are copied from the step control when the record is added, and
		/// stay -1 or false for other kinds of record. The step queries further down read the live
		/// control properties rather than these copies.
		/// </summary>
		private Int32 m_stepNoAuto;
		private Int32 m_priority;
		private Int32 m_stepNoUser;
		private bool m_fix;
		private bool m_autoAssginPass;
		/// <summary>
		/// Set only for Step records whose control is a logic control; FB, Branch, InOut and tab
		/// marker records keep null.
		/// </summary>
		private CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes? m_logicCustomPropertyType;
		private CustomizableLogicInOutControl.SymbolDetailTypes? m_inoutDetailTypes;
		/// <summary>
		/// Holds a number whose source depends on the I/O detail type (FbInOutNo, StepNo or
		/// ConnectNo); it stays 0 for other records and for detail types that none of those cases
		/// covers.
		/// </summary>
		private int m_inoutNo;
		private CustomizableLogicSymbolControl m_inoutMoveSymbolControl;

		public int Index
		{
			get { return m_index; }
			set { m_index = value; }
		}
		public Types ObjectType
		{
			get { return m_objectType; }
			set { m_objectType = value; }
		}
		public CustomizableLogicTabPage TabPage
		{
			get { return m_tabPage; }
			set { m_tabPage = value; }
		}
		public CustomizableLogicTabPage FBTabPage
		{
			get { return m_fbtabPage; }
			set { m_fbtabPage = value; }
		}
		public CustomizableLogicCanvasControl Canvas
		{
			get { return m_canvasControl; }
			set { m_canvasControl = value; }
		}
		public CustomizableLogicSymbolControl SymbolControl
		{
			get { return m_symbolControl; }
			set { m_symbolControl= value; }
		}
		public Int32 StepNoDefault
		{
			get { return m_stepNoDefault; }
			set { m_stepNoDefault = value; }
		}
		public Int32 StepNoAuto
		{
			get { return m_stepNoAuto; }
			set { m_stepNoAuto = value; }
		}
		public Int32 Priority
		{
			get { return m_priority; }
			set { m_priority = value; }
		}
		public Int32 StepNoUser
		{
			get { return m_stepNoUser; }
			set { m_stepNoUser = value; }
		}
		public bool Fix
		{
			get { return m_fix; }
			set { m_fix = value; }
		}
		public bool AutoAssginPassFlg
		{
			get { return m_autoAssginPass; }
			set { m_autoAssginPass = value; }
		}
		public CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes? LogicCustomPropertyType
		{
			get { return m_logicCustomPropertyType; }
			set { m_logicCustomPropertyType = value; }
		}
		public CustomizableLogicInOutControl.SymbolDetailTypes? InOutDetailTypes//　I/O ModeType
		{
			get { return m_inoutDetailTypes; }
			set { m_inoutDetailTypes = value; }
		}
		public int InOutNo      // I/O in/out No
		{
			get { return m_inoutNo; }
			set { m_inoutNo = value; }
		}
		public CustomizableLogicSymbolControl InOutMoveSymbolControl		// Output
		{
			get { return m_inoutMoveSymbolControl; }
			set { m_inoutMoveSymbolControl = value; }
		}

		/// <summary>
		/// AddTabSymbol never stores Non. The two Return values are the ones GetAssignList reports
		/// as return entries.
		/// </summary>
		public enum Types : sbyte
		{
			Non = 0,
			ProgramTab = 1,
			ProgramTabReturn = 2,
			FBTab = 3,
			FBTabReturn = 4,
			FB = 5,
			Step = 6,
			Branch = 7,
			InOut = 8,
		}

		/// <summary>
		/// Copies every argument into its field unchanged; AddTabSymbol is the caller in this file,
		/// and it works out the values.
		/// </summary>
		public CustomizableLogicTabSymbolItem(int index,
                                                                               Types objectType,
                                                                               CustomizableLogicTabPage tabPage,
                                                                               CustomizableLogicTabPage fBtabPage,
                                                                               CustomizableLogicCanvasControl CanvasControl,
                                                                               CustomizableLogicSymbolControl symbolControl, 
                                                                               int stepNoDefault, 
                                                                               int stepNoAuto,
                                                                               int priority,
                                                                               int stepNoUser,
                                                                               bool fix,
                                                                               bool autoAssginPass,
                                                                               CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes? logicCustomPropertyType,
                                                                               CustomizableLogicInOutControl.SymbolDetailTypes? inoutDetailTypes,
                                                                               Int32 inoutNo,
                                                                               CustomizableLogicSymbolControl inoutMoveSymbolControl)
		{
			m_index = index;
			m_objectType = objectType;
			m_tabPage = tabPage;
			m_fbtabPage = fBtabPage;
			m_canvasControl = CanvasControl;
			m_symbolControl = symbolControl;
			m_stepNoDefault = stepNoDefault;
			m_stepNoAuto = stepNoAuto;
			m_priority = priority;
			m_stepNoUser = stepNoUser;
			m_fix = fix;
			m_autoAssginPass = autoAssginPass;
			m_logicCustomPropertyType = logicCustomPropertyType;
			m_inoutDetailTypes = inoutDetailTypes;
			m_inoutNo = inoutNo;
			m_inoutMoveSymbolControl = inoutMoveSymbolControl;
		}
		~CustomizableLogicTabSymbolItem()
		{
			m_tabPage = null;
			m_fbtabPage = null;
			m_canvasControl = null;
			m_symbolControl = null;
			m_inoutMoveSymbolControl = null;
		}
	}

	// CustomizableLogicTabSymbolList.
	public class CustomizableLogicTabSymbolList
	{
		/// <summary>
		/// Records are held in the order they were added, and lookups that stop at the first match
		/// rely on that order.
		/// </summary>
		private List<CustomizableLogicTabSymbolItem> m_tabSymbolList = new List<CustomizableLogicTabSymbolItem>();
		/// <summary>
		/// Returns the list itself, not a copy, so callers that add or remove entries change what
		/// every query sees.
		/// </summary>
		public List<CustomizableLogicTabSymbolItem> TabSymbolList
		{
			get { return m_tabSymbolList; }
		}

		public void Clear()
		{
			m_tabSymbolList.Clear();
		}

		/// <summary>
		/// Classifies the target and appends one record; if it cannot classify the target, nothing
		/// is added. For example, a null symbol on a program tab page with bRetrun true gives
		/// ProgramTabReturn. A function block control gives FB, even on a function block tab.
		/// </summary>
		public void AddTabSymbol(CustomizableLogicTabPage tabPageTarget, CustomizableLogicSymbolControl symbolControlTarget, CustomizableLogicCanvasControl canvasControlTarget, bool bRetrun, int stepNoDefault)
		{
			// Taken before the Add call, so it equals the new record's position in the list.
			int nIndex = m_tabSymbolList.Count;
			CustomizableLogicTabSymbolItem.Types objectType = CustomizableLogicTabSymbolItem.Types.Non;
			CustomizableLogicTabPage tabPage = tabPageTarget;
			CustomizableLogicTabPage fBtabPage = null;
			CustomizableLogicCanvasControl CanvasControl = canvasControlTarget;
			CustomizableLogicSymbolControl symbolControl = symbolControlTarget;
			int stepNoDefault2 = stepNoDefault;
			int stepNoAuto = -1;
			int priority = -1;
			int stepNoUser = -1;
			bool fix = false;
			bool autoAssginPass = false;
			CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes? logicCustomPropertyType = null;
			CustomizableLogicInOutControl.SymbolDetailTypes? inoutDetailTypes = null;
			int inoutNo = 0;
			CustomizableLogicSymbolControl inoutMoveSymbolControl = null;
			// With no symbol control, the record is a tab marker, and its kind depends only on the
			// tab page type and the return flag.
			if (symbolControl == null) {
				if (tabPage is CustomizableLogicProgramTabPage) {
					if (bRetrun) {
						objectType = CustomizableLogicTabSymbolItem.Types.ProgramTabReturn;
					}
					else {
						objectType = CustomizableLogicTabSymbolItem.Types.ProgramTab;
					}
				} else if (tabPage is CustomizableLogicFunctionBlockTabPage) {
					if (bRetrun) {
						objectType = CustomizableLogicTabSymbolItem.Types.FBTabReturn;
					}
					else {
						objectType = CustomizableLogicTabSymbolItem.Types.FBTab;
					}
				} else {
					objectType = CustomizableLogicTabSymbolItem.Types.Non;
				}
			} else {
				// The is-checks are tried in this order, and the first type that matches decides
				// the kind.
				if (symbolControl is CustomizableLogicFunctionBlockControl) {
					objectType = CustomizableLogicTabSymbolItem.Types.FB;
				} else if (symbolControl is CustomizableLogicLogicControl) {
					objectType = CustomizableLogicTabSymbolItem.Types.Step;
				} else if (symbolControl is CustomizableLogicBranchControl) {
					objectType = CustomizableLogicTabSymbolItem.Types.Branch;
				} else if (symbolControl is CustomizableLogicInOutControl) {
					objectType = CustomizableLogicTabSymbolItem.Types.InOut;
				} else {
					objectType = CustomizableLogicTabSymbolItem.Types.Non;
				}
			}
			// Unclassified input is dropped here, so no stored record carries Non.
			if (objectType == CustomizableLogicTabSymbolItem.Types.Non) {
				return;
			}
			else if ((objectType == CustomizableLogicTabSymbolItem.Types.FB) ||
				(objectType == CustomizableLogicTabSymbolItem.Types.Step)) {
				// FB and Step records need a step control to supply step data. If the cast fails,
				// the method returns without adding anything.
				var symbolItem = symbolControl as CustomizableLogicStepControl;
				if (symbolItem != null) {
					stepNoUser = symbolItem.StepNoUserAssign;
					priority = symbolItem.Priority;
					stepNoAuto = symbolItem.StepNo;
					fix = symbolItem.StepNoFixed;

					// Only logic controls have a Setting, so FB records keep a null custom
					// property type.
					var logicItem = symbolItem as CustomizableLogicLogicControl;
					if (logicItem != null) {
						logicCustomPropertyType = logicItem.Setting.CustomPropertyType;
					}
				} else {
					return;
				}
			}
			else if (objectType == CustomizableLogicTabSymbolItem.Types.InOut) {// I/O	in/out No
				// If this cast fails, the record is still added with a null detail type and
				// InOutNo 0.
				var symbolItem = symbolControl as CustomizableLogicInOutControl;
				if (symbolItem != null) {
					//Modeの指定はないけどFbInの場合はFbInのNo、そうでない場合はのNoを入れておく
					switch (symbolItem.SymbolDetailType) {
						case CustomizableLogicInOutControl.SymbolDetailTypes.FbIn:
						case CustomizableLogicInOutControl.SymbolDetailTypes.FbOut:
							inoutNo = symbolItem.FbInOutNo;
							break;
						case CustomizableLogicInOutControl.SymbolDetailTypes.In:
						case CustomizableLogicInOutControl.SymbolDetailTypes.Out:
							inoutNo = symbolItem.StepNo;
							break;
						case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn:
						case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut:
						case CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn:
						case CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut:
							inoutNo = symbolItem.ConnectNo;
							break;
						default:
							break;
					}
					inoutDetailTypes = symbolItem.SymbolDetailType;
				}
			}
			CustomizableLogicTabSymbolItem tabSymbolItem = new CustomizableLogicTabSymbolItem(nIndex, objectType, tabPage, fBtabPage, CanvasControl, symbolControl, stepNoDefault2, stepNoAuto, priority, stepNoUser, fix, autoAssginPass, logicCustomPropertyType, inoutDetailTypes, inoutNo, inoutMoveSymbolControl);
			m_tabSymbolList.Add(tabSymbolItem);
		}
		/// <summary>
		/// Builds the assignment list from tab marker records and step-control records in list
		/// order, leaving out Branch and InOut records. Tab markers are passed with a null step
		/// symbol. The bReturn flag is true only for the two Return marker kinds.
		/// </summary>
		public CustomizableLogicAssignList GetAssignList()
		{
			CustomizableLogicAssignList assignList = new CustomizableLogicAssignList();

			for (int i = 0; i < m_tabSymbolList.Count; i++) {
				CustomizableLogicStepControl logicSymbol = m_tabSymbolList[i].SymbolControl as CustomizableLogicStepControl;
				// A record passes if it has no control (a tab marker) or its control is a step
				// control, so Branch and InOut controls fail both tests.
				if ((m_tabSymbolList[i].SymbolControl == null) || (logicSymbol != null)) {
					bool bReturn = false;
					if ((m_tabSymbolList[i].ObjectType == CustomizableLogicTabSymbolItem.Types.FBTabReturn) ||
						(m_tabSymbolList[i].ObjectType == CustomizableLogicTabSymbolItem.Types.ProgramTabReturn)) {
						bReturn = true;
					}
					assignList.Add(m_tabSymbolList[i].TabPage, logicSymbol, bReturn, m_tabSymbolList[i].StepNoDefault);
				}
			}
			return assignList;
		}
		/// <summary>
		/// Updates only the first record whose symbol matches by reference; if none matches,
		/// nothing changes. A null symbolControl matches the first tab marker record.
		/// </summary>
		public void SetFBSymbolToTabpage(CustomizableLogicSymbolControl symbolControl, CustomizableLogicFunctionBlockTabPage functionBlockTabPage)
		{
			for (int i = 0; i < m_tabSymbolList.Count; i++) {
				if (symbolControl == m_tabSymbolList[i].SymbolControl) {
					m_tabSymbolList[i].FBTabPage = functionBlockTabPage;
					break;
				}
			}
		}
		/// <summary>
		/// Returns the symbol of the first record whose FBTabPage is this page. The result is null
		/// if there is no match, or if that record's control is not a function block control. A
		/// null page matches the first record whose FBTabPage was never set.
		/// </summary>
		public CustomizableLogicFunctionBlockControl GetFBSymbolByTabpage(CustomizableLogicTabPage functionBlockTabPage)
		{
			foreach (var tabSymbol in m_tabSymbolList) {
				if (functionBlockTabPage == tabSymbol.FBTabPage) {
					return tabSymbol.SymbolControl as CustomizableLogicFunctionBlockControl;
				}
			}
			return null;
		}
		/// <summary>
		/// Returns the tab of the first record holding this control, or null when the control is
		/// not registered.
		/// </summary>
		public CustomizableLogicTabPage GetTabpageBySymbol(CustomizableLogicSymbolControl symbolControl)
		{
			foreach (var tabSymbol in m_tabSymbolList) {
				if (symbolControl == tabSymbol.SymbolControl) {
					return tabSymbol.TabPage;
				}
			}
			return null;
		}
		/// <summary>
		/// Same first-match search as GetTabpageBySymbol, but returns the canvas stored with the
		/// record.
		/// </summary>
		public CustomizableLogicCanvasControl GetCanvasBySymbol(CustomizableLogicSymbolControl symbolControl)
		{
			foreach (var tabSymbol in m_tabSymbolList) {
				if (symbolControl == tabSymbol.SymbolControl) {
					return tabSymbol.Canvas;
				}
			}
			return null;
		}
		/// <summary>
		/// Same as the three-argument overload without the canvas filter, so matches from every
		/// canvas are returned.
		/// </summary>
		public List<CustomizableLogicInOutControl> GetInOutSymbolList(CustomizableLogicInOutControl.SymbolDetailTypes symbolDetailTypes, int nInOutNo)
		{
			return GetInOutSymbolList(symbolDetailTypes, nInOutNo, null);
		}
		/// <summary>
		/// Matches on the InOutNo and detail type copied when each record was added. When fbCanvas
		/// is given, records on any other canvas are skipped.
		/// </summary>
		public List<CustomizableLogicInOutControl> GetInOutSymbolList(CustomizableLogicInOutControl.SymbolDetailTypes symbolDetailTypes, int nInOutNo, CustomizableLogicCanvasControl fbCanvas)
		{
			List<CustomizableLogicInOutControl> symbols = new List<CustomizableLogicInOutControl>();
			foreach (var tabSymbol in m_tabSymbolList) {
				if (tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.InOut && tabSymbol.InOutNo == nInOutNo && tabSymbol.InOutDetailTypes == symbolDetailTypes) {
					if (fbCanvas != null && tabSymbol.Canvas != fbCanvas) continue;
					symbols.Add(tabSymbol.SymbolControl as CustomizableLogicInOutControl);
				}
			}
			return symbols;
		}
		/// <summary>
		/// Returns FB, Step, InOut and Branch controls that sit directly on this tab, in list
		/// order; tab marker records are skipped.
		/// </summary>
		public List<CustomizableLogicSymbolControl> GetSymbolByTabpage(CustomizableLogicTabPage tabPage)
		{
			List<CustomizableLogicSymbolControl> symbols = new List<CustomizableLogicSymbolControl>();

			foreach (var tabSymbol in m_tabSymbolList) {
				if (tabSymbol.SymbolControl == null)
					continue;
				if ((tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.FB) ||
					(tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.Step) ||
					(tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.InOut) ||
					(tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.Branch)) {
					if (tabPage == tabSymbol.TabPage) {
						symbols.Add(tabSymbol.SymbolControl);
					}
				}
			}
			return symbols;
		}
		/// <summary>
		/// Returns an empty list unless the tab is a function block tab. Otherwise it filters that
		/// tab's InOut records by copied detail type and number.
		/// </summary>
		public List<CustomizableLogicInOutControl> GetInOutSymbolListInFB(CustomizableLogicInOutControl.SymbolDetailTypes symbolDetailTypes, int nInOutNo, CustomizableLogicTabPage tabPage)
		{
			List<CustomizableLogicInOutControl> symbols = new List<CustomizableLogicInOutControl>();
			if (tabPage is CustomizableLogicFunctionBlockTabPage) {
				foreach (var tabSymbol in m_tabSymbolList) {
					if (tabSymbol.TabPage == tabPage && tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.InOut && tabSymbol.InOutDetailTypes == symbolDetailTypes && tabSymbol.InOutNo == nInOutNo) {
						symbols.Add(tabSymbol.SymbolControl as CustomizableLogicInOutControl);
					}
				}
			}
			return symbols;
		}
		/// <summary>
		/// Only FB and Step records whose TabPage is this exact tab are included; steps inside
		/// nested function block tabs are not.
		/// </summary>
		public List<CustomizableLogicStepControl> GetStepByTabpage(CustomizableLogicTabPage tabPage)
		{
			List<CustomizableLogicStepControl> stepSymbols = new List<CustomizableLogicStepControl>();
			foreach (var tabSymbol in m_tabSymbolList) {
				if (tabSymbol.SymbolControl == null)
					continue;
				if ((tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.FB) || (tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.Step)) {
					if (tabPage == tabSymbol.TabPage) {
						stepSymbols.Add(tabSymbol.SymbolControl as CustomizableLogicStepControl);
					}
				}
			}
			return stepSymbols;
		}
		/// <summary>
		/// Collects the tab's own steps and then, depth first, the steps of every function block
		/// tab reached from them. For example, tab A holds step s1 and block f1, and f1's tab holds
		/// s2; the result is s1, f1, s2. The recursion ends only if no function block tab leads
		/// back to a tab already being visited.
		/// </summary>
		public List<CustomizableLogicStepControl> GetStepTargetTabNest(CustomizableLogicTabPage tabPage)
		{
			List<CustomizableLogicStepControl> stepSymbols = new List<CustomizableLogicStepControl>();
			List<CustomizableLogicStepControl> stepSymbols2 = new List<CustomizableLogicStepControl>();

			stepSymbols = GetStepByTabpage(tabPage);
			foreach (var stepSymbol in stepSymbols) {
				if (stepSymbol is CustomizableLogicFunctionBlockControl) {
					// The nested tab comes from CustomizableLogicFunc, not from the FBTabPage
					// field stored in these records.
					CustomizableLogicTabPage fbTabPage = CustomizableLogicFunc.GetFunctionBlockTabPageFromStepControl(stepSymbol); //FunctionBlockTabPage
					if (fbTabPage != null) {
						stepSymbols2.AddRange(GetStepTargetTabNest(fbTabPage));
					}
				}
			}
			// Nested steps are appended after all of the tab's own steps, so direct children
			// always come first.
			foreach (var stepSymbol in stepSymbols2) {
				stepSymbols.Add(stepSymbol);
			}
			return stepSymbols;
		}
		/// <summary>
		/// On a function block tab, this takes that tab and its nested tabs. On any other tab it
		/// takes every FB and Step record in the whole list, whatever tab they are on.
		/// </summary>
		public List<CustomizableLogicStepControl> GetStepTargetTab(CustomizableLogicTabPage tabPage, int nStepNoDefault)
		{
			List<CustomizableLogicStepControl> stepSymbols = new List<CustomizableLogicStepControl>();
			List<CustomizableLogicStepControl> stepSymbols2 = new List<CustomizableLogicStepControl>();
			if (tabPage is CustomizableLogicFunctionBlockTabPage) {
				stepSymbols2 = GetStepTargetTabNest(tabPage); //FB Tabの場合は表示内と中のタブもはいる
			}
			else {
				foreach (var tabSymbol in m_tabSymbolList) {
					if ((tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.FB) || (tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.Step)) {
						stepSymbols2.Add(tabSymbol.SymbolControl as CustomizableLogicStepControl);
					}
				}
			}
			// Filters on the stored default step number. With stored values 5, 0 and -1, the
			// symbols with 5 and -1 are kept and the one with 0 is dropped.
			foreach (var stepSymbol in stepSymbols2) {
				int stepNoDefault = GetSymbolDefaultStepNo(stepSymbol);
				if ((stepNoDefault > 0) || (stepNoDefault == -1)) {
					// tabの中にあるStep or 未割付
					stepSymbols.Add(stepSymbol);
				}
			}
			return stepSymbols;
		}
		/// <summary>
		/// Returns the stored default of the first record holding this control. It returns -1 when
		/// none does, which looks the same as a stored -1.
		/// </summary>
		public int GetSymbolDefaultStepNo(CustomizableLogicStepControl stepControl)
		{
			foreach (var symbolItem in m_tabSymbolList) {
				if (stepControl == symbolItem.SymbolControl) {
					return symbolItem.StepNoDefault;
				}
			}
			return -1;
		}
		/// <summary>
		/// Searches the steps chosen by GetStepTargetTab and returns the first whose live
		/// user-assigned number equals nStepNoAuto and that is fixed. Passing -1 never matches,
		/// because that value is skipped.
		/// </summary>
		public CustomizableLogicStepControl GetFixedSymbolTargetTab(int nStepNoAuto, CustomizableLogicTabPage tabPage)
		{
			List<CustomizableLogicStepControl> stepSymbols = new List<CustomizableLogicStepControl>();

			var stepControls = GetStepTargetTab(tabPage, 0);
			foreach (var stepSymbol in stepControls) {
				if (stepSymbol.StepNoUserAssign != -1) {
					if (stepSymbol.StepNoUserAssign == nStepNoAuto) {
						// 固定している
						if (stepSymbol.StepNoFixed) {
							return stepSymbol;
						}
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Keeps steps whose live priority is not -1 and is at least priorityNo, then drops the
		/// fixed ones. For priorityNo 3 and priorities 2, 3, 5 and -1, the steps with 3 and 5
		/// remain unless they are fixed.
		/// </summary>
		public List<CustomizableLogicStepControl> GetPrioritySymbolTargetTab(int priorityNo, CustomizableLogicTabPage tabPage)
		{
			List<CustomizableLogicStepControl> stepSymbols = new List<CustomizableLogicStepControl>();
			List<CustomizableLogicStepControl> stepSymbols2 = new List<CustomizableLogicStepControl>();

			var stepControls = GetStepTargetTab(tabPage, 0);
			foreach (var stepSymbol in stepControls) {
				if (stepSymbol.Priority != -1) {
					if (stepSymbol.Priority >= priorityNo) {
						// 割り当て済みもOK
						stepSymbols2.Add(stepSymbol);
					}
				}
			}

			foreach (var stepSymbol in stepSymbols2) {
				if (stepSymbol.StepNoFixed == false) {
					stepSymbols.Add(stepSymbol);
				}
			}
			return stepSymbols;
		}
		/// <summary>
		/// Counts InOut symbols by their live detail type and FbInOutNo. A null tabPage counts
		/// across all tabs; otherwise only records on that exact tab are counted.
		/// </summary>
		public int GetTargetInOutFbCount(CustomizableLogicInOutControl.SymbolDetailTypes symbolDetailTypes, int nFbInOutNo, CustomizableLogicTabPage tabPage)
		{
			int count = 0;
			foreach (var tabSymbol in m_tabSymbolList) {
				if (tabSymbol.SymbolControl == null)
					continue;
				if (tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.InOut) {
					var inoutSymbol = tabSymbol.SymbolControl as CustomizableLogicInOutControl;
					if (inoutSymbol.SymbolDetailType == symbolDetailTypes) {
						if (inoutSymbol.FbInOutNo == nFbInOutNo) {
							if ((tabPage == null) || (tabPage == tabSymbol.TabPage)) {
								count++;
							}
						}
					}
				}
			}
			return count;
		}
		/// <summary>
		/// Counts registered InOut controls whose current detail type is Out, on every tab.
		/// </summary>
		public int GetOutCount()
		{
			int count = 0;
			foreach (var tabSymbol in m_tabSymbolList) {
				if (tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.InOut) {
					var inoutSymbol = tabSymbol.SymbolControl as CustomizableLogicInOutControl;
					if (inoutSymbol != null) {
						if (inoutSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out) {
							count++;
						}
					}
				}
			}
			return count;
		}
		/// <summary>
		/// Returns the largest OutputSelection among Out symbols, starting from 0. So it returns 0
		/// when there are no Out symbols or every selection is 0 or less.
		/// </summary>
		public int GetMaxOutNo()
		{
			int max = 0;
			foreach (var tabSymbol in m_tabSymbolList) {
				if (tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.InOut) {
					var inoutSymbol = tabSymbol.SymbolControl as CustomizableLogicInOutControl;
					if (inoutSymbol != null) {
						if (inoutSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out) {
							if (inoutSymbol.OutputSelection > max) {
								max = inoutSymbol.OutputSelection;
							}
						}
					}
				}
			}
			return max;
		}
		/// <summary>
		/// Works like GetTargetInOutFbCount but matches the live ConnectNo, which the link detail
		/// types use.
		/// </summary>
		public int GetTargetInOutLinkCount(CustomizableLogicInOutControl.SymbolDetailTypes symbolDetailTypes, int nConnectNo, CustomizableLogicTabPage tabPage)
		{
			int count = 0;
			foreach (var tabSymbol in m_tabSymbolList) {
				if (tabSymbol.SymbolControl == null)
					continue;
				if (tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.InOut) {
					var inoutSymbol = tabSymbol.SymbolControl as CustomizableLogicInOutControl;
					if (inoutSymbol.SymbolDetailType == symbolDetailTypes) {
						if (inoutSymbol.ConnectNo == nConnectNo) {
							if ((tabPage == null) || (tabPage == tabSymbol.TabPage)) {
								count++;
							}
						}
					}
				}
			}
			return count;
		}
		/// <summary>
		/// Compares every pair of Step records holding logic controls and returns the first StepNo
		/// shared by two different controls. Unassigned steps (-1) are ignored, and -1 is returned
		/// when there are no duplicates. With step numbers 1, 4, 4 it returns 4. FB records are not
		/// checked.
		/// </summary>
		public int GetStepNoDoubling()
		{
			int nStepNo = -1;
			foreach (var tabSymbol in m_tabSymbolList) {
				if (tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.Step) {
					var logicSymbol1 = tabSymbol.SymbolControl as CustomizableLogicLogicControl;
					if (logicSymbol1 != null) {
						if (logicSymbol1.StepNo != -1) {
							foreach (var tabSymbol2 in m_tabSymbolList) {
								if (tabSymbol2.ObjectType == CustomizableLogicTabSymbolItem.Types.Step) {
									var logicSymbol2 = tabSymbol2.SymbolControl as CustomizableLogicLogicControl;
									if (logicSymbol2 != null) {
										// Excludes comparing a control with itself, so a control
										// registered twice does not count as a duplicate of
										// itself.
										if (logicSymbol1 != logicSymbol2) {
											if (logicSymbol1.StepNo == logicSymbol2.StepNo) {
												return logicSymbol1.StepNo;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return nStepNo;
		}
		/// <summary>
		/// True when the step set chosen by GetStepTargetTab contains at least one logic control.
		/// On a non-function-block tab, that set covers the whole list.
		/// </summary>
		public bool IsLogicTargeTab(CustomizableLogicTabPage tabPage)
		{
			List<CustomizableLogicStepControl> stepSymbols = new List<CustomizableLogicStepControl>();

			var stepControls = GetStepTargetTab(tabPage, 0);
			foreach (var stepSymbol in stepControls) {
				if (stepSymbol is CustomizableLogicLogicControl) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// True when any FB, Step, InOut or Branch control sits directly on this tab. Nested
		/// function block tabs are not searched.
		/// </summary>
		public bool IsSymbolTargeTab(CustomizableLogicTabPage tabPage)
		{
			List<CustomizableLogicSymbolControl> symbols = new List<CustomizableLogicSymbolControl>();

			symbols = GetSymbolByTabpage(tabPage);
			foreach (var symbol in symbols) {
				if (symbol is CustomizableLogicLogicControl) {
					return true;
				}
				if (symbol is CustomizableLogicFunctionBlockControl) {
					return true;
				}
				if (symbol is CustomizableLogicInOutControl) {
					return true;
				}
				if (symbol is CustomizableLogicBranchControl) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// True as soon as any Step record exists, on any tab.
		/// </summary>
		public bool IsLogic()
		{
			foreach (var tabSymbol in m_tabSymbolList) {
                if (tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.Step) {
					return true;
                }
            }
            return false;
		}
		/// <summary>
		/// Counts Step records whose stored property type is FunctionCodeWrite and whose control's
		/// current SpecialFunctionCode equals the given string, compared by ordinal string
		/// equality. Two or more such records count as a duplicate.
		/// </summary>
		public bool IsLogicSpecialWriteFuncCodeDoubling(string strFunctionCode)
		{
			int nCnt = 0;
			foreach (var tabSymbol in m_tabSymbolList) {
				if (tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.Step) {
					if (tabSymbol.LogicCustomPropertyType == CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite) {
						var logicSymbol = tabSymbol.SymbolControl as CustomizableLogicLogicControl;
						if (logicSymbol != null) {
							if (logicSymbol.SpecialFunctionCode == strFunctionCode) {
								nCnt += 1;
							}
						}
					}
				}
            }
			if (nCnt >= 2) {
				return true;
            }
			return false;
		}
		/// <summary>
		/// True when two or more Step records were stored with the Conversion property type; the
		/// function code plays no part here.
		/// </summary>
		public bool IsLogicSpecialConversionDoubling()
		{
			int nCnt = 0;
			foreach (var tabSymbol in m_tabSymbolList) {
				if (tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.Step) {
					if (tabSymbol.LogicCustomPropertyType == CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion) {
						var logicSymbol = tabSymbol.SymbolControl as CustomizableLogicLogicControl;
						if (logicSymbol != null) {
							nCnt += 1;
						}
					}
				}
			}
			if (nCnt >= 2) {
				return true;
			}
			return false;
		}
		/// <summary>
		/// Counts logic steps whose Setting.No equals strFunctionCode and returns true once the
		/// count reaches nCount. An nCount of 0 or less therefore always gives true.
		/// </summary>
		public bool IsLogicDoubling(string strFunctionCode, int nCount)
		{
			int nCnt = 0;
			foreach (var tabSymbol in m_tabSymbolList) {
				if (tabSymbol.ObjectType == CustomizableLogicTabSymbolItem.Types.Step) {
					var logicSymbol = tabSymbol.SymbolControl as CustomizableLogicLogicControl;
					if (logicSymbol != null) {
						if (logicSymbol.Setting.No == strFunctionCode) {
							nCnt += 1;
						}
					}
				}
			}
			if (nCnt >= nCount) {
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Holds a target index, an inverter info object and a list of function code values. The two
	/// collections have no setter, so callers change their contents in place.
	/// </summary>
	public class CustomizableLogicExportInfo
	{
		private int m_nInvTargetIndex;
		private CustomizableLogicInverterInfo m_inverterInfo = new CustomizableLogicInverterInfo();
		private List<KeyValuePair<string, UInt16>> m_functionCodeValues = new List<KeyValuePair<string, UInt16>>();

		public int InvTargetIndex
		{
			get { return m_nInvTargetIndex; }
			set { m_nInvTargetIndex = value; }
		}
		public CustomizableLogicInverterInfo InverterInfo
		{
			get { return m_inverterInfo; }
		}
		public List<KeyValuePair<string, UInt16>> FunctionCodeValues
		{
			get { return m_functionCodeValues; }
		}
	}
	class CustomizableLogicLogConversionDataGridView : DataGridView
	{
		/// <summary>
		/// Column names that EnabledDataGrid uses to reach value cells, so a column named
		/// DGV_COLUMN_VALUE must exist whenever the grid has rows.
		/// </summary>
		public const string DGV_COLUMN_NAME = "ColumnName";
		public const string DGV_COLUMN_VALUE = "ColumnValue";
		public CustomizableLogicLogConversionDataGridView()
		{
			RowHeadersVisible = false;
			ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			AllowUserToAddRows = false;
			AllowUserToResizeColumns = false;
			AllowUserToResizeRows = false;
			SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
		}
		/// <summary>
		/// Toggles the grid between enabled with a white background and disabled with a light grey
		/// background. The value column text is set to black in both states. Disabling also clears
		/// the current cell so no cell stays focused.
		/// </summary>
		public void EnabledDataGrid(bool bEnabled)
		{
			if (bEnabled) {
				this.Enabled = true;
				Color c = Color.White;
				this.DefaultCellStyle.BackColor = c;
				for (int i = 0; i < RowCount; i++) {
					this[DGV_COLUMN_VALUE, i].Style.ForeColor = Color.Black;
				}
			}
			else {
				this.Enabled = false;
				Color c = Color.LightGray;
				this.DefaultCellStyle.BackColor = c;
				for (int i = 0; i < RowCount; i++) {
					this[DGV_COLUMN_VALUE, i].Style.ForeColor = Color.Black;
				}
				this.CurrentCell = null;
			}
		}
	}
	class CustomizableLogicLogOutputDataGridView : DataGridView
	{
		/// <summary>
		/// Bound as the grid's DataSource on the first Add; because AutoGenerateColumns is off, the
		/// grid needs columns set up to show its fields.
		/// </summary>
		private BindingList<CustomizableLogicLog> m_logList = new BindingList<CustomizableLogicLog>();

		public CustomizableLogicLogOutputDataGridView()
		{
			this.AutoGenerateColumns = false;
		}

		/// <summary>
		/// Rebinds the list whenever the DataSource has been changed elsewhere, then appends the
		/// log and refreshes its row. It then selects the new last row so the latest entry is in
		/// view.
		/// </summary>
		public void Add(CustomizableLogicLog log)
		{
			if (this.DataSource != m_logList) {
				this.DataSource = m_logList;
			}
			m_logList.Add(log);

			// ログ用列に再描画
			m_logList.ResetItem(m_logList.Count - 1);

			// リストの最後にジャンプ.
			JumpTo(this.Rows.Count - 1);
		}
		/// <summary>
		/// Empties the bound list and tells bound controls to refresh their rows; DataSource is
		/// left as it is.
		/// </summary>
		public void Clear()
		{
			m_logList.Clear();

			m_logList.ResetBindings();
		}
		/// <summary>
		/// An index outside the current rows is ignored. Otherwise the selection is replaced by
		/// that one row, and its first cell becomes current.
		/// </summary>
		public void JumpTo(int nRowIndex)
		{
			if (nRowIndex < 0 || nRowIndex >= this.Rows.Count) { return; }
			this.ClearSelection();
			this.Rows[nRowIndex].Selected = true;
			this.CurrentCell = this[0, nRowIndex];
		}
		/// <summary>
		/// Indexes the backing list rather than the grid rows, and returns null for an index
		/// outside the list.
		/// </summary>
		public CustomizableLogicLog GetLog(int nRowIndex)
		{
			if (nRowIndex < 0 || nRowIndex >= m_logList.Count) { return null; }

			return m_logList[nRowIndex];
		}
	}
	class CustomizableLogicFunctionCodeTypeComboBox : ComboBox
	{
		/// <summary>
		/// Builds a new data source on each call, so earlier items are replaced. A code is left out
		/// when PrdParaFuncCode.GetAddressH returns false; each kept code is paired with the byte
		/// it wrote, widened to double.
		/// </summary>
		public void SetItem(List<string> functionCodeList)
		{
			ListControlDataSource<double> src = new ListControlDataSource<double>();
			foreach (var functionCode in functionCodeList) {
				byte h = 0;
				if (PrdParaFuncCode.GetAddressH(functionCode, ref h)) src.Add(functionCode, (double)h);
			}
			src.SetDataSource(this);
		}
	}
}
