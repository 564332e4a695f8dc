/*
 * Shows a logic form's step assignment list in a grid, lets the user edit priority, user step
 * number, the fixed flag and the reserved step count for each row, and writes those values back to
 * the form's step controls. The constructor builds the columns and calls UpdateData, which runs
 * the form's assignment, binds a clone of its AssignList and lets DataBindingComplete set per-cell
 * colours and read-only state. Edits are checked cell by cell in CellValidating through CellCheck,
 * and the fixed checkbox is spread across FB tab groups in CellValueChanged. Auto assign runs
 * CheckListOrder, ListSaveData and UpdateData in that order, and FormClosing compares the grid
 * with the step controls and offers to save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonParts;
using Microsoft.VisualBasic;
using ALRIRIO.Properties;

namespace ALRIRIO
{
    public class CustomizableLogicStepNoSettingDialog : Form
    {
        /// <summary>
        /// Each name is used as both the column Name and its DataPropertyName, so it must match a
        /// property of the bound assign objects; cells are read back by these names throughout the
        /// class.
        /// </summary>
        private const string DGV_COLUMN_INDEX = "Column_Index";
        private const string DGV_COLUMN_TYPE = "Column_Type";
        private const string DGV_COLUMN_NAME = "Column_Name";
        private const string DGV_COLUMN_PRIORITY = "Column_Priority";
        private const string DGV_COLUMN_STEPNO_USER = "Column_StepNoUserAssign";
        private const string DGV_COLUMN_STEPNO_AUTO = "Column_StepNoAutoAssign";
        private const string DGV_COLUMN_STEPNO_DEFAULT = "Column_StepNoDefault";
        private const string DGV_COLUMN_FIX = "Column_Fix";
        private const string DGV_COLUMN_ASSIGN_TYPE = "Column_AssignType";
        private const string DGV_COLUMN_TABPAGE = "Column_TabPage";
        private const string DGV_COLUMN_STEPCONTROL = "Column_Stepcontrol";
        /// <summary>
        /// Passed with MaxNumOfStep to the step-number context menu each time the menu is
        /// initialised.
        /// </summary>
        private const int nStepNoGroupRange = 20;
        private const string DGV_COLUMN_RESERVED_STEP_COUNT = "Column_ReservedStepCount";

        /// <summary>
        /// Owning logic form; it supplies the assignment run, the master AssignList, the error list
        /// and MaxNumOfStep.
        /// </summary>
        private CustomizableLogicForm m_form;
        /// <summary>
        /// Clone of the form's AssignList that the grid is bound to, so grid edits land here until
        /// ListSaveData copies them onto the step controls.
        /// </summary>
        private CustomizableLogicAssignList m_assignlist;
        /// <summary>
        /// Passed as the check-only flag for the first assignment run in the constructor.
        /// </summary>
        private bool m_CheckOnly = true;
        /// <summary>
        /// Shared style instances: every cell given one of them holds the same object, so setting
        /// Style.ForeColor afterwards changes that object for all such cells.
        /// </summary>
        private DataGridViewCellStyle defaultCellStyle;
        private DataGridViewCellStyle readOnlyCellStyle;
        /// <summary>
        /// Background colours written straight onto a cell's style for the name and fix columns,
        /// instead of swapping in a style object.
        /// </summary>
        private Color cellColorDefault = Color.White;
        private Color cellColorReadOnly = Color.LightGray;
        /// <summary>
        /// Alias of dataGridView_StepPrioritySetting set in the constructor; both names refer to
        /// the same grid.
        /// </summary>
        private DataGridView m_dgv;
        /// <summary>
        /// Re-entrancy guard, true while CellValueChanged is spreading fix values; this stops the
        /// changes it makes from being spread again and stops CurrentCellDirtyStateChanged from
        /// committing.
        /// </summary>
        private bool m_bCheckBoxControl;
        public int qqq;
        /// <summary>
        /// 位置メニューのポインタ
        /// </summary>
        private Point m_pointCellContextMenu = Point.Empty;

        private IContainer components;
        private Label label_Explanation;
        private Button button_AutoAssign;
        private Button button_Cancel;
        private TextBox textBox_StepStatus;
        public DataGridView dataGridView_StepPrioritySetting;
        private Button button_LayoutReadIn;
        private CustomizableLogicStepNoContextMenuStrip contextMenuStrip_StepNo;
        private Button button_AllFixCancel;

        /// <summary>
        /// Selects which range rules CellCheck applies: StepNo for the user step number column,
        /// Priority for the priority column and ReservedStepCount for the reserved count column.
        /// </summary>
        public enum RowType : sbyte
        {
            StepNo,
            Priority,
            ReservedStepCount,
        }


        /// <summary>
        /// Read by FindOpenForm to match an open dialog to its logic form.
        /// </summary>
        public CustomizableLogicForm ParentCustomizableLogicForm
        {
            get { return m_form; }
        }

        /// <summary>
        /// Order matters: controls must exist before the alias and columns are set up, and the
        /// columns must exist before UpdateData binds data, because column auto-generation is
        /// turned off.
        /// </summary>
        public CustomizableLogicStepNoSettingDialog(CustomizableLogicForm form)
        {
            InitializeComponent();
            m_form = form;
            m_dgv = dataGridView_StepPrioritySetting;
            // The file name goes into Form_Text_Format first, and that result goes into
            // Assign_window_name to form the title.
            this.Text = string.Format(CustomizableLogicResources.Assign_window_name, string.Format(CustomizableLogicResources.Form_Text_Format, form.FileName));
            ColumnControl();
            int nDummy1 = 0;
            int nDummy2 = 0;
            // First run in check-only startup mode; the error and warning counts it returns are
            // not used here.
            UpdateData(m_CheckOnly, true, ref nDummy1, ref nDummy2);
            defaultCellStyle = new DataGridViewCellStyle();
            readOnlyCellStyle = new DataGridViewCellStyle();
            readOnlyCellStyle.BackColor = Color.LightGray;
            // Header visual styles must be off for the custom header colours to take effect.
            m_dgv.EnableHeadersVisualStyles = false;
            // Selection colours equal to the normal colours keep headers from highlighting when
            // their column's cells are selected.
            m_dgv.ColumnHeadersDefaultCellStyle.SelectionBackColor = m_dgv.ColumnHeadersDefaultCellStyle.BackColor;
            m_dgv.ColumnHeadersDefaultCellStyle.SelectionForeColor = m_dgv.ColumnHeadersDefaultCellStyle.ForeColor;
        }

        //*****************
        // ビジュアル関係
        //*****************
        #region ビジュアル関係

        private void ColumnControl()
        {
            // With auto-generation off, only the columns added below appear, bound by
            // DataPropertyName, and they are shown in the order they are added.
            dataGridView_StepPrioritySetting.AutoGenerateColumns = false;

            AddColumnText(DGV_COLUMN_INDEX, CustomizableLogicResources.Assign_DataGrid_No, true, true, 40);
            AddColumnText(DGV_COLUMN_TYPE, CustomizableLogicResources.Assign_DataGrid_Type, true, true, 80);
            AddColumnText(DGV_COLUMN_NAME, CustomizableLogicResources.Assign_DataGrid_Name, true, true, 200);
            // Whether the default step number column is shown comes from the ini setting; it stays
            // in the grid either way.
            AddColumnText(DGV_COLUMN_STEPNO_DEFAULT, CustomizableLogicResources.Assign_DataGrid_StepNoDefault, false, CustomizableLogicIni.CSTMINF.IsDefaultStepNoView(), 100);
            AddColumnText(DGV_COLUMN_STEPNO_AUTO, CustomizableLogicResources.Assign_DataGrid_StepNoAuto, false, true, 100);
            AddColumnCheck(DGV_COLUMN_FIX, CustomizableLogicResources.Assign_DataGrid_Fixed, false, true, 100);
            AddColumnText(DGV_COLUMN_STEPNO_USER, CustomizableLogicResources.Assign_DataGrid_StepNoUser, false, true, 100);
            AddColumnText(DGV_COLUMN_PRIORITY, CustomizableLogicResources.Assign_DataGrid_Priority, false, true, 100);
            // Hidden, but SetDataGridViewCellReadOnly, CheckListOrder and CellPainting read each
            // row's assign type from it, so it must stay in the grid.
            AddColumnText(DGV_COLUMN_ASSIGN_TYPE, CustomizableLogicResources.Assign_DataGrid_AssignType, true, false, 70);
            // Its text is summed by GetReservedStepCount for the status line and for the limit
            // check in CellCheck.
            AddColumnText(DGV_COLUMN_RESERVED_STEP_COUNT, CustomizableLogicResources.Assign_DataGrid_ReservedStepCount, false, true, 90);
            
            dataGridView_StepPrioritySetting.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dataGridView_StepPrioritySetting.AllowUserToResizeRows = false;
            // The row header width leaves room for the error icon that CellValidating raises
            // through the row's ErrorText.
            dataGridView_StepPrioritySetting.RowHeadersWidth = 45;
        }

        /// <summary>
        /// The width is also used as the fill weight, which only matters if the grid is set to fill
        /// mode.
        /// </summary>
        private void AddColumnText(string strName, string strHeader, bool bReadOnly, bool bVisible, int nWidth)
        {
            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = strName;
            column.Name = strName;
            column.HeaderText = strHeader;
            column.ReadOnly = bReadOnly;
            column.Visible = bVisible;
            column.FillWeight = nWidth;
            column.Width = nWidth;
            dataGridView_StepPrioritySetting.Columns.Add(column);
        }

        /// <summary>
        /// Checkbox column; code elsewhere casts its cell values straight to bool, so the bound
        /// property must yield a non-null bool.
        /// </summary>
        private void AddColumnCheck(string strName, string strHeader, bool bReadOnly, bool bVisible, int nWidth)
        {
            DataGridViewColumn column = new DataGridViewCheckBoxColumn();
            column.DataPropertyName = strName;
            column.Name = strName;
            column.HeaderText = strHeader;
            column.ReadOnly = bReadOnly;
            column.Visible = bVisible;
            column.FillWeight = nWidth;
            column.Width = nWidth;
            dataGridView_StepPrioritySetting.Columns.Add(column);
        }

        /// <summary>
        /// Reruns the form's assignment, rebinds the grid to a fresh clone of the form's list and
        /// refreshes the status, returning the assignment result along with the error and warning
        /// counts.
        /// </summary>
        private CustomizableLogicForm.AssignResults UpdateData(bool bCheckOnly, bool bStartup, ref int nErrorCount, ref int nWarningCount)
        {
            // Runs before the clone below so the grid shows the list as this assignment left it.
            CustomizableLogicForm.AssignResults result = m_form.AssignStepFunction(bCheckOnly, bStartup, ref nErrorCount, ref nWarningCount);
            // The grid is detached before the old clone is cleared, so it never shows a list that
            // is being emptied.
            dataGridView_StepPrioritySetting.DataSource = null;
            if (m_assignlist != null)
            {
                m_assignlist.Clear();
            }
            m_assignlist = null;
            // The grid is bound to a Clone of the form's list, not to the list itself, so grid
            // edits stay out of the form's list.
            m_assignlist = (CustomizableLogicAssignList)m_form.AssignList.Clone();
            m_assignlist.HiddenNameLocked();
            // Setting DataSource raises DataBindingComplete, which applies the per-row colours and
            // read-only rules.
            dataGridView_StepPrioritySetting.DataSource = m_assignlist.AssignData;
            UpdateUIMask();
            // Enabled only while at least one row is fixed.
            button_AllFixCancel.Enabled = !Check_FixCheckBox_AllOff();
            return result;
        }

        /// <summary>
        /// Turns on automatic sorting for every column, reapplies the name and fix rules to rows
        /// with a selected cell, and rewrites the status text.
        /// </summary>
        private void UpdateUIMask()
        {
            foreach (DataGridViewColumn column in dataGridView_StepPrioritySetting.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.Automatic;
            }
            foreach (DataGridViewCell cell in m_dgv.SelectedCells)
            {
                SetDataGridViewCellReadOnly(DGV_COLUMN_NAME, cell.RowIndex, false);
                SetDataGridViewCellReadOnly(DGV_COLUMN_FIX, cell.RowIndex, false);
            }
            // The reserved count here includes every row (no exclusion), so it matches the total
            // that CellCheck compares against MaxNumOfStep.
            textBox_StepStatus.Text = string.Format(CustomizableLogicResources.Assign_StepNosetting_StepNoStatus,
                                                     m_assignlist.GetStepCount().ToString(),
                                                     GetReservedStepCount(false).ToString(),
                                                     m_form.MaxNumOfStep.ToString());
            this.BringToFront();


        }

        /// <summary>
        /// A fixed row locks priority and opens the user step number; an unfixed row does the
        /// reverse. Passing false goes through the type rules, so a ProgramTab row, for example,
        /// stays read-only.
        /// </summary>
        private void SetDataGridViewCellReadOnlyByCheckBox(int nRowIndex, bool bCheck)
        {
            if (bCheck)
            {
                SetDataGridViewCellReadOnly(DGV_COLUMN_PRIORITY, nRowIndex, true);
                SetDataGridViewCellReadOnly(DGV_COLUMN_STEPNO_USER, nRowIndex, false);
            }
            else
            {
                SetDataGridViewCellReadOnly(DGV_COLUMN_PRIORITY, nRowIndex, false);
                SetDataGridViewCellReadOnly(DGV_COLUMN_STEPNO_USER, nRowIndex, true);
            }
        }

        /// <summary>
        /// true forces the cell read-only with the grey style; false applies per-column rules that
        /// depend on the row's assign type and on whether its tab page or function block is
        /// ancestor-locked.
        /// </summary>
        private void SetDataGridViewCellReadOnly(string strColumnName, int nRowIndex, bool bCheck)
        {
            if (bCheck)
            {
                m_dgv[strColumnName, nRowIndex].Style = readOnlyCellStyle;
                m_dgv[strColumnName, nRowIndex].ReadOnly = true;
                return;
            }

            CustomizableLogicAssign.Types assignType = (CustomizableLogicAssign.Types)m_dgv[DGV_COLUMN_ASSIGN_TYPE, nRowIndex].Value;
            // The assign index is read from the grid row, since the row position changes when the
            // user sorts.
            int nRowIndex2 = (int)m_dgv[DGV_COLUMN_INDEX, nRowIndex].Value;
            CustomizableLogicTabPage tabPage = null;
            CustomizableLogicStepControl stepControl = null;
            // The lookup uses the form's master list, not the clone. An index of 0 or less leaves
            // the tab page and step control null, so the lock checks below are skipped.
            if (nRowIndex2 > 0)
            {
                tabPage = m_form.AssignList.GetAssign(nRowIndex2).Column_TabPage;
                stepControl = m_form.AssignList.GetAssign(nRowIndex2).Column_StepControl;
            }

            // On an ancestor-locked tab every numeric column is locked and greyed; the name and
            // fix columns are handled further down.
            if (tabPage != null && tabPage.IsAncestorLocked)
            {
                if (DGV_COLUMN_PRIORITY == strColumnName || DGV_COLUMN_STEPNO_USER == strColumnName || DGV_COLUMN_RESERVED_STEP_COUNT == strColumnName || DGV_COLUMN_STEPNO_AUTO == strColumnName || DGV_COLUMN_STEPNO_DEFAULT == strColumnName)
                {
                    m_dgv[strColumnName, nRowIndex].Style = readOnlyCellStyle;
                    m_dgv[strColumnName, nRowIndex].ReadOnly = true;
                    m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Gray;
                    return;
                }
            }

            // Priority is locked for the four tab-type rows and editable for FB and Step rows;
            // other types keep their current style.
            if (DGV_COLUMN_PRIORITY == strColumnName)
            {
                switch (assignType)
                {
                    case CustomizableLogicAssign.Types.ProgramTab:
                    case CustomizableLogicAssign.Types.ProgramTabReturn:
                    case CustomizableLogicAssign.Types.FBTab:
                    case CustomizableLogicAssign.Types.FBTabReturn:
                        m_dgv[strColumnName, nRowIndex].Style = readOnlyCellStyle;
                        m_dgv[strColumnName, nRowIndex].ReadOnly = true;
                        m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Gray;
                        break;
                    case CustomizableLogicAssign.Types.FB:
                    case CustomizableLogicAssign.Types.Step:
                        if (bCheck)
                        {
                            m_dgv[strColumnName, nRowIndex].Style = readOnlyCellStyle;
                            m_dgv[strColumnName, nRowIndex].ReadOnly = true;
                            m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Gray;

                        }
                        else
                        {
                            m_dgv[strColumnName, nRowIndex].Style = defaultCellStyle;
                            m_dgv[strColumnName, nRowIndex].ReadOnly = false;
                            m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Black;
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (DGV_COLUMN_STEPNO_USER == strColumnName)
            {
                // Same rules as priority: tab-type rows are locked, FB and Step rows are editable.
                switch (assignType)
                {
                    case CustomizableLogicAssign.Types.ProgramTab:
                    case CustomizableLogicAssign.Types.ProgramTabReturn:
                    case CustomizableLogicAssign.Types.FBTab:
                    case CustomizableLogicAssign.Types.FBTabReturn:
                        m_dgv[strColumnName, nRowIndex].Style = readOnlyCellStyle;
                        m_dgv[strColumnName, nRowIndex].ReadOnly = true;
                        m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Gray;
                        break;
                    case CustomizableLogicAssign.Types.FB:
                    case CustomizableLogicAssign.Types.Step:
                        if (bCheck)
                        {
                            m_dgv[strColumnName, nRowIndex].Style = readOnlyCellStyle;
                            m_dgv[strColumnName, nRowIndex].ReadOnly = true;
                            m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Gray;

                        }
                        else
                        {
                            m_dgv[strColumnName, nRowIndex].Style = defaultCellStyle;
                            m_dgv[strColumnName, nRowIndex].ReadOnly = false;
                            m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Black;
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (DGV_COLUMN_STEPNO_AUTO == strColumnName || DGV_COLUMN_STEPNO_DEFAULT == strColumnName)
            {
                // Only Step rows are made editable here, and without a fore colour change;
                // DataBindingComplete sets these two columns read-only again right after calling
                // this.
                switch (assignType)
                {
                    case CustomizableLogicAssign.Types.ProgramTab:
                    case CustomizableLogicAssign.Types.ProgramTabReturn:
                    case CustomizableLogicAssign.Types.FB:
                    case CustomizableLogicAssign.Types.FBTab:
                    case CustomizableLogicAssign.Types.FBTabReturn:
                        m_dgv[strColumnName, nRowIndex].Style = readOnlyCellStyle;
                        m_dgv[strColumnName, nRowIndex].ReadOnly = true;
                        break;
                    case CustomizableLogicAssign.Types.Step:
                        m_dgv[strColumnName, nRowIndex].Style = defaultCellStyle;
                        m_dgv[strColumnName, nRowIndex].ReadOnly = false;
                        break;
                    default:
                        break;
                }
            }
            else if (DGV_COLUMN_RESERVED_STEP_COUNT == strColumnName)
            {
                // Reserved count is locked for tab-type rows and editable for FB and Step rows.
                switch (assignType)
                {
                    case CustomizableLogicAssign.Types.ProgramTab:
                    case CustomizableLogicAssign.Types.ProgramTabReturn:
                    case CustomizableLogicAssign.Types.FBTab:
                    case CustomizableLogicAssign.Types.FBTabReturn:
                        m_dgv[strColumnName, nRowIndex].Style = readOnlyCellStyle;
                        m_dgv[strColumnName, nRowIndex].ReadOnly = true;
                        m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Gray;
                        break;
                    case CustomizableLogicAssign.Types.FB:
                    case CustomizableLogicAssign.Types.Step:
                        m_dgv[strColumnName, nRowIndex].Style = defaultCellStyle;
                        m_dgv[strColumnName, nRowIndex].ReadOnly = false;
                        m_dgv[strColumnName, nRowIndex].Style.ForeColor = Color.Black;
                        break;
                    default:
                        break;
                }
            }
            else if (DGV_COLUMN_NAME == strColumnName)
            {
                // && binds tighter than ||, so this reads as a locked tab page, or a function
                // block control whose node exists and is ancestor-locked. Only the background
                // changes, because the name column itself is read-only.
                if ((tabPage != null && tabPage.IsAncestorLocked) || stepControl is CustomizableLogicFunctionBlockControl
                        && (stepControl as CustomizableLogicFunctionBlockControl).FunctionBlockNode != null
                        && (stepControl as CustomizableLogicFunctionBlockControl).FunctionBlockNode.IsAncestorLocked)
                {
                    m_dgv[strColumnName, nRowIndex].Style.BackColor = cellColorReadOnly;
                }
                else
                {
                    m_dgv[strColumnName, nRowIndex].Style.BackColor = cellColorDefault;
                }
            }
            else if (DGV_COLUMN_FIX == strColumnName)
            {
                // A locked tab locks the checkbox; otherwise FB rows are locked and every other
                // type, tab rows included, is editable.
                if (tabPage != null && tabPage.IsAncestorLocked)
                {
                    m_dgv[strColumnName, nRowIndex].Style.BackColor = cellColorReadOnly;
                    m_dgv[strColumnName, nRowIndex].ReadOnly = true;
                }
                else
                {
                    switch (assignType)
                    {
                        case CustomizableLogicAssign.Types.FB:
                            m_dgv[strColumnName, nRowIndex].Style.BackColor = cellColorReadOnly;
                            m_dgv[strColumnName, nRowIndex].ReadOnly = true;
                            break;
                        default:
                            m_dgv[strColumnName, nRowIndex].Style.BackColor = cellColorDefault;
                            m_dgv[strColumnName, nRowIndex].ReadOnly = false;
                            break;
                    }
                }
            }
            else
            {
                // Any column without a rule gets the default style and is made editable.
                m_dgv[strColumnName, nRowIndex].Style = defaultCellStyle;
                m_dgv[strColumnName, nRowIndex].ReadOnly = false;
            }
        }
        /// <summary>
        /// Matches rows by the assign index stored in the grid, not by row position, and sets every
        /// row carrying that index. Each write raises CellValueChanged.
        /// </summary>
        private void ChengeDataGridViewFixed(int nIndex, bool bCheck)
        {
            for (int i = 0; i < m_dgv.RowCount; i++)
            {
                if ((int)m_dgv.Rows[i].Cells[DGV_COLUMN_INDEX].Value == nIndex)
                {
                    m_dgv.Rows[i].Cells[DGV_COLUMN_FIX].Value = bCheck;
                }
            }
        }
        /// <summary>
        /// Returns true for an empty grid or when no fix cell is checked; each fix value is cast
        /// straight to bool.
        /// </summary>
        private bool Check_FixCheckBox_AllOff()
        {
            for (int i = 0; i < m_dgv.RowCount; i++)
            {
                if ((bool)m_dgv.Rows[i].Cells[DGV_COLUMN_FIX].Value)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns true when any error is found, and shows a dialog for each problem. Only fixed
        /// rows are checked. Example: fixed user steps "5", "0", "5", "x" give the zero warning,
        /// the overlap warning for 5, and the positive-integer error.
        /// </summary>
        private bool CheckListOrder()
        {
            bool bErrFlg = false;
            bool bManualStepLost = false;
            List<int> lStepNoList = new List<int>();
            for (int i = 0; i < m_dgv.RowCount; i++)
            {
                //固定化STEP-FBチェック
                CustomizableLogicAssign.Types assignType = (CustomizableLogicAssign.Types)m_dgv[DGV_COLUMN_ASSIGN_TYPE, i].Value;
                // A fixed Step or FB row with no user step number is noted here and reported once
                // after the loop.
                if ((bool)m_dgv[DGV_COLUMN_FIX, i].Value)
                {
                    if (assignType == CustomizableLogicAssign.Types.Step || assignType == CustomizableLogicAssign.Types.FB)
                    {
                        if (m_dgv[DGV_COLUMN_STEPNO_USER, i].Value == null || (string)m_dgv[DGV_COLUMN_STEPNO_USER, i].Value == "")
                        {
                            bManualStepLost = true;
                        }
                    }
                }
                //STEP番号整合性チェック
                if ((bool)m_dgv[DGV_COLUMN_FIX, i].Value == true && m_dgv[DGV_COLUMN_STEPNO_USER, i].Value != null && (string)m_dgv[DGV_COLUMN_STEPNO_USER, i].Value != "")
                {
                    int nTemp;

                    // Zero and negative numbers are reported and never stored, so they cannot also
                    // raise the duplicate message; only positive numbers are checked for repeats.
                    if (int.TryParse(CommonFunc.ToString(m_dgv[DGV_COLUMN_STEPNO_USER, i].Value), out nTemp))
                    {
                        if (nTemp == 0)
                        {
                            bErrFlg = true;
                            Common.dispWarning(CustomizableLogicResources.Assign_StepNosetting_ErrorZero);
                        }
                        else if (nTemp < 0)
                        {
                            bErrFlg = true;
                            Common.dispWarning(CustomizableLogicResources.Assign_StepNosetting_ErrorNegativeNum);
                        }
                        if (nTemp > 0)
                        {
                            if (lStepNoList.Contains(nTemp))
                            {
                                bErrFlg = true;
                                Common.dispWarning(string.Format(CustomizableLogicResources.Assign_StepNosetting_ErrorNotOverlap, nTemp));
                            }
                            else
                            {
                                lStepNoList.Add(nTemp);
                            }
                        }
                    }
                    else
                    {
                        bErrFlg = true;
                        Common.dispError(CustomizableLogicResources.Assign_StepNosetting_ErrorOnlyPositiveint);
                    }
                }
            }
            //手動設定STEP番号が未設定だったら設定前の状態に戻すよう促す
            if (bManualStepLost)
            {
                bErrFlg = true;
                Common.dispWarning(CustomizableLogicResources.Assign_StepNosetting_ErrorNotFind);
            }
            return bErrFlg;
        }
        #endregion

        //*****************
        // データ処理
        //*****************
        #region　データ処理関係

        private bool ListSaveData()
        {
            // Writes the priority, user step, fixed flag and reserved count of each Step and FB
            // row onto the matching step control in the form's master list. It returns false only
            // when an index is missing; an exception is logged and still yields true, keeping the
            // rows written before it.
            try
            {
                List<CustomizableLogicTabPage> lTabPage = new List<CustomizableLogicTabPage>();

                for (int i = 0; i < m_dgv.RowCount; i++)
                {

                    int nIndex = (int)m_dgv[DGV_COLUMN_INDEX, i].Value;
                    // Rows with an index of 0 or less have no master entry and are skipped.
                    if (nIndex > 0)
                    {
                        CustomizableLogicAssign al = m_form.AssignList.GetAssign(nIndex);
                        if (al == null)
                        {
                            Common.dispError(CustomizableLogicResources.Assign_StepNosetting_ErrorNotFound);
                            return false;
                        }
                        switch (al.Column_AssignType)
                        {
                            case CustomizableLogicAssign.Types.Step:
                            case CustomizableLogicAssign.Types.FB:
                                CustomizableLogicStepControl sc = al.Column_StepControl;
                                // Inside the switch, continue moves on to the next grid row.
                                if (sc == null) continue;

                                // An empty priority is stored as -1; text is converted with -1 as
                                // the second argument, which matches the empty case.
                                if (m_dgv[DGV_COLUMN_PRIORITY, i].Value != null && (string)m_dgv[DGV_COLUMN_PRIORITY, i].Value != "")
                                {
                                    sc.Priority = ConversionFunc.toInt(CommonFunc.ToString(m_dgv[DGV_COLUMN_PRIORITY, i].Value), -1);
                                }
                                else
                                {
                                    sc.Priority = -1;
                                }
                                // User step numbers follow the same rule: empty means -1.
                                if (m_dgv[DGV_COLUMN_STEPNO_USER, i].Value != null && (string)m_dgv[DGV_COLUMN_STEPNO_USER, i].Value != "")
                                {
                                    sc.StepNoUserAssign = ConversionFunc.toInt(CommonFunc.ToString(m_dgv[DGV_COLUMN_STEPNO_USER, i].Value), -1);
                                }
                                else
                                {
                                    sc.StepNoUserAssign = -1;
                                }
                                if ((bool)m_dgv[DGV_COLUMN_FIX, i].Value)
                                {
                                    sc.StepNoFixed = true;
                                }
                                else
                                {
                                    sc.StepNoFixed = false;
                                }

                                // The reserved count uses 0 for empty instead of -1, matching the
                                // "0" that FormClosing compares against.
                                if (m_dgv[DGV_COLUMN_RESERVED_STEP_COUNT, i].Value != null && (string)m_dgv[DGV_COLUMN_RESERVED_STEP_COUNT, i].Value != "")
                                {
                                    sc.ReservedStepCount = ConversionFunc.toInt(CommonFunc.ToString(m_dgv[DGV_COLUMN_RESERVED_STEP_COUNT, i].Value), 0);
                                }
                                else
                                {
                                    sc.ReservedStepCount = 0;
                                }

                                // Each distinct tab page that owned a written row is collected so
                                // its flags are reset once after the loop.
                                if (al.Column_TabPage != null && !lTabPage.Contains(al.Column_TabPage))
                                {
                                    lTabPage.Add(al.Column_TabPage);
                                }
                                break;
                        }
                    }
                }
                foreach (CustomizableLogicTabPage t in lTabPage)
                {
                    // Sets the Execute and Assigned layout flags to false on each collected tab
                    // page.
                    t.SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Execute | CustomizableLogicDef.LayoutFlags.Assigned, false);
                }
            }
            catch
            {
                // The failure is logged at level 1 and not shown to the user.
                m_form.LogWriterDebug("StepNo.AssignWindows:SaveDataError", 1);
            }
            return true;
        }

        /// <summary>
        /// Returns an empty string when the text is acceptable, or else the message to show. Null
        /// and empty text are accepted, so a cell can be cleared. Non-integers such as "1.5" get
        /// the positive-integer message; the upper limit is checked before the lower one.
        /// </summary>
        private string CellCheck(string strTemp, RowType rowType)
        {
            int nTemp;
            if (strTemp == null) return string.Empty;
            if (strTemp == "") return string.Empty;

            bool bGood = int.TryParse(strTemp, out nTemp);
            if (!bGood)
            {
                return CustomizableLogicResources.Assign_StepNosetting_ErrorOnlyPositiveint;
            }
            switch (rowType)
            {
                case RowType.StepNo:
                    // Example: with MaxNumOfStep 1000, "1200" gives the max-over message, while
                    // "0" passes here and is rejected by the lower-bound switch below.
                    if (nTemp > m_form.MaxNumOfStep)
                    {
                        return string.Format(CustomizableLogicResources.OutputText_StepNoUserMaxOver, m_form.MaxNumOfStep);
                    }
                    break;
                case RowType.Priority:
                    if (nTemp > CustomizableLogicIni.CSTMINF.MaxPriority)
                    {
                        return string.Format(CustomizableLogicResources.OutputText_PriorityMaxOver, CustomizableLogicIni.CSTMINF.MaxPriority);
                    }
                    break;
                case RowType.ReservedStepCount:
                    // The new value is added to the other rows' reserved counts (rows of selected
                    // cells excluded) and the step count. Example: 50 + 60 + 900 = 1010 > 1000, so
                    // the message reports 1010 and 1000.
                    if ((nTemp + GetReservedStepCount(true) + m_assignlist.GetStepCount()) > m_form.MaxNumOfStep)
                    {
                        //シンボル数を確定させる為に，ここで取得する
                        int nReservedStepCount = GetReservedStepCount(true);
                        int nStepCount = m_assignlist.GetStepCount();
                        return string.Format(CustomizableLogicResources.OutputText_ReservedStepCount, (nTemp + nReservedStepCount + nStepCount).ToString(), m_form.MaxNumOfStep.ToString());
                    }
                    break;
                default:
                    break;
            }


            // Priority and step number must be at least 1, while a reserved count may be 0; for
            // example "-5" as a reserved count reaches this switch and gets the negative-number
            // message.
            switch (rowType)
            {
                case RowType.StepNo:
                case RowType.Priority:
                    if (nTemp < 1)
                    {
                        return CustomizableLogicResources.Assign_NoSetting_ErrorNegativeNumAndZero;
                    }
                    break;
                case RowType.ReservedStepCount:
                    if (nTemp < 0)
                    {
                        return CustomizableLogicResources.Assign_NoSetting_ErrorNegativeNum;
                    }
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Sums the reserved count column, treating unconvertible text as 0. When excluding, every
        /// row that has any selected cell is skipped, so a value being validated is not counted
        /// twice. Example: values 10, 20, 30 with the second row selected give 40 when excluding
        /// and 60 when not.
        /// </summary>
        private int GetReservedStepCount(bool bExcludeTargetRow)
        {
            int nReservedStepCount = 0;
            for (int i = 0; i < m_dgv.RowCount; i++)
            {
                bool isTargetRow = false;
                // 対象外のRow番号は列挙させない
                foreach (DataGridViewCell cell in m_dgv.SelectedCells)
                {
                    if (cell.RowIndex == i)
                    {
                        isTargetRow = true;
                    }
                }
                if (!(isTargetRow && bExcludeTargetRow))
                {
                    nReservedStepCount += ConversionFunc.toInt((string)m_dgv.Rows[i].Cells[DGV_COLUMN_RESERVED_STEP_COUNT].Value, 0);
                }
            }
            return nReservedStepCount;
        }
        #endregion

        #region staticメソッド
        /// <summary>
        /// Returns the first open dialog whose owning form is formTarget, or null when there is
        /// none.
        /// </summary>
        public static CustomizableLogicStepNoSettingDialog FindOpenForm(CustomizableLogicForm formTarget)
        {
            CustomizableLogicStepNoSettingDialog instance = null;
            foreach (Form frm in Application.OpenForms)
            {
                instance = frm as CustomizableLogicStepNoSettingDialog;
                if (instance != null)
                {
                    if (instance.ParentCustomizableLogicForm == formTarget)
                    {
                        return instance;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reports whether any dialog of this type is open, whatever its owning form.
        /// </summary>
        public static bool FindOpenForm()
        {
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is CustomizableLogicStepNoSettingDialog)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Applies to the read-in, auto-assign and cancel buttons; the all-fix-cancel button keeps
        /// its own state.
        /// </summary>
        public void UpdateButtonMask(bool bEnabled)
        {
            button_LayoutReadIn.Enabled = bEnabled;
            button_AutoAssign.Enabled = bEnabled;
            button_Cancel.Enabled = bEnabled;
        }
        #region イベント
        /// <summary>
        /// Runs after each binding. For each row whose index parses, it paints rows that appear in
        /// the form's AssignErrorList, applies the read-only rules, right-aligns the numeric cells
        /// and sets how the fix checkbox is aligned.
        /// </summary>
        private void dataGridView_StepPrioritySetting_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int row = 0; row < m_dgv.RowCount; row++)
            {
                int nAssignIndex;
                if (int.TryParse(CommonFunc.ToString(m_dgv.Rows[row].Cells[DGV_COLUMN_INDEX].Value), out nAssignIndex))
                {
                    CustomizableLogicStepControl stepControl = m_assignlist.GetStepControl(nAssignIndex);
                    if (stepControl != null)
                    {
                        // Rows are matched to errors by SymbolId, so a row is highlighted when any
                        // error entry refers to the same symbol.
                        foreach (CustomizableLogicStepInfo info in m_form.AssignErrorList)
                        {
                            if (info.StepControl.SymbolId == stepControl.SymbolId)
                            {
                                m_dgv.Rows[row].Cells[DGV_COLUMN_NAME].Style.BackColor = Color.LightSalmon;
                                m_dgv.Rows[row].Cells[DGV_COLUMN_TYPE].Style.BackColor = Color.LightSalmon;
                                m_dgv.Rows[row].Cells[DGV_COLUMN_INDEX].Style.BackColor = Color.LightSalmon;
                            }
                        }
                    }
                    SetDataGridViewCellReadOnly(DGV_COLUMN_NAME, row, false);
                    SetDataGridViewCellReadOnly(DGV_COLUMN_FIX, row, false);
                    // A fixed row locks priority; the next call passes the inverted flag, so an
                    // unfixed row locks the user step number.
                    SetDataGridViewCellReadOnly(DGV_COLUMN_PRIORITY, row, (bool)m_dgv.Rows[row].Cells[DGV_COLUMN_FIX].Value);
                    SetDataGridViewCellReadOnly(DGV_COLUMN_STEPNO_USER, row, !((bool)m_dgv.Rows[row].Cells[DGV_COLUMN_FIX].Value));
                    SetDataGridViewCellReadOnly(DGV_COLUMN_STEPNO_AUTO, row, false);
                    SetDataGridViewCellReadOnly(DGV_COLUMN_STEPNO_DEFAULT, row, false);
                    SetDataGridViewCellReadOnly(DGV_COLUMN_RESERVED_STEP_COUNT, row, false);
                    // Auto and default step numbers always end up read-only, even for Step rows
                    // that the rule above made editable.
                    m_dgv[DGV_COLUMN_STEPNO_AUTO, row].ReadOnly = true;
                    m_dgv[DGV_COLUMN_STEPNO_DEFAULT, row].ReadOnly = true;
                    m_dgv.Rows[row].Cells[DGV_COLUMN_INDEX].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    m_dgv.Rows[row].Cells[DGV_COLUMN_PRIORITY].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    m_dgv.Rows[row].Cells[DGV_COLUMN_STEPNO_USER].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    m_dgv.Rows[row].Cells[DGV_COLUMN_STEPNO_AUTO].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    m_dgv.Rows[row].Cells[DGV_COLUMN_STEPNO_DEFAULT].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    m_dgv.Rows[row].Cells[DGV_COLUMN_RESERVED_STEP_COUNT].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    CustomizableLogicAssign.Types type = m_assignlist.GetAssignType(nAssignIndex);
                    switch (type)
                    {
                        case CustomizableLogicAssign.Types.FB:
                        case CustomizableLogicAssign.Types.Step:
                            CustomizableLogicTabPage tabPage = m_assignlist.GetTabPage(nAssignIndex);
                            // The fix checkbox is right-aligned for Step and FB rows whose tab
                            // page has an FB tab index, and centred for every other row.
                            if (m_assignlist.GetFBTabIndex(tabPage) != null)
                            {
                                m_dgv.Rows[row].Cells[DGV_COLUMN_FIX].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                            }
                            else
                            {
                                m_dgv.Rows[row].Cells[DGV_COLUMN_FIX].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            }
                            break;
                        default:
                            m_dgv.Rows[row].Cells[DGV_COLUMN_FIX].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            break;
                    }
                }
            }
        }
        private void dataGridView_StepPrioritySetting_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int row = e.RowIndex;
            int col = e.ColumnIndex;
            if (col < 0) return;
        }



        /// <summary>
        /// Committing at once makes CellValueChanged fire as soon as the box is clicked instead of
        /// when the cell loses focus; it is skipped while the guard is set.
        /// </summary>
        private void dataGridView_StepPrioritySetting_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            //CurrentCellDirtyStateChangedイベントとCheckBoxColumnの組み合わせでValueChangedを使用可能にします。
            if (dataGridView_StepPrioritySetting.CurrentCellAddress.X == dataGridView_StepPrioritySetting.Columns[DGV_COLUMN_FIX].Index)
            { 
                if (dataGridView_StepPrioritySetting.IsCurrentCellDirty && !m_bCheckBoxControl)
                {
                    dataGridView_StepPrioritySetting.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>
        /// Any value change reapplies the priority and user step lock for that row. A change in the
        /// fix column then spreads to related rows, with the guard set so that the writes it makes
        /// are not spread again.
        /// </summary>
        private void dataGridView_StepPrioritySetting_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;
            int col = e.ColumnIndex;
            if (col < 0) return;
            if (row < 0) return;

            SetDataGridViewCellReadOnlyByCheckBox(row, (bool)m_dgv.Rows[row].Cells[DGV_COLUMN_FIX].Value);

            if (dataGridView_StepPrioritySetting.Columns[col].Name == DGV_COLUMN_FIX)
            {
                if (!m_bCheckBoxControl)
                {
                    m_bCheckBoxControl = true;
                    List<int> lFBTabIndex = new List<int>();
                    List<int> lFollowerIndex = new List<int>();
                    int nAssignIndex;
                    if (!int.TryParse(CommonFunc.ToString(m_dgv.Rows[row].Cells[DGV_COLUMN_INDEX].Value), out nAssignIndex)) return;
                    CustomizableLogicAssign.Types type = m_assignlist.GetAssignType(nAssignIndex);
                    switch (type)
                    {
                        case CustomizableLogicAssign.Types.FBTab:
                            // Example: checking an FBTab row whose tab page has followers 5, 6 and
                            // 7 writes the same checked value into the rows for 5, 6 and 7.
                            lFollowerIndex = m_assignlist.GetFollowerIndexList(m_assignlist.GetTabPage(nAssignIndex));
                            bool bFixCheckBoxValue = (bool)m_dgv.Rows[row].Cells[DGV_COLUMN_FIX].Value;
                            foreach (int i in lFollowerIndex)
                            {
                                ChengeDataGridViewFixed(i, bFixCheckBoxValue);
                            }
                            break;
                        case CustomizableLogicAssign.Types.Step:
                            CustomizableLogicTabPage tabPage = m_assignlist.GetTabPage(nAssignIndex);
                            // Only Step rows whose tab page has FB tab rows spread their fix
                            // state; a plain Step row changes only itself.
                            lFBTabIndex = m_assignlist.GetFBTabIndexList(tabPage);
                            if (lFBTabIndex.Count > 0)
                            {
                                lFollowerIndex = m_assignlist.GetFollowerIndexList(m_assignlist.GetTabPage(nAssignIndex));
                                // Fixをfalseにする場合は、Step以外の固定を維持する
                                if (!((bool)m_dgv.Rows[row].Cells[DGV_COLUMN_FIX].Value))
                                {
                                    // Follower fix values are captured first, the FB tab rows are
                                    // unchecked, and then the captured values are written back to
                                    // the follower rows.
                                    Dictionary<int, bool> m_FollowerChecklist = new Dictionary<int, bool>();

                                    foreach (int i in lFollowerIndex)
                                    {
                                        for (int j = 0; j < m_dgv.RowCount; j++)
                                        {
                                            if ((int)m_dgv.Rows[j].Cells[DGV_COLUMN_INDEX].Value == i)
                                            {
                                                m_FollowerChecklist[i] = (bool)m_dgv.Rows[j].Cells[DGV_COLUMN_FIX].Value;
                                            }
                                        }
                                    }

                                    foreach (int i in lFBTabIndex)
                                    {
                                        ChengeDataGridViewFixed(i, false);
                                    }

                                    foreach (var item in m_FollowerChecklist)
                                    {
                                        ChengeDataGridViewFixed(item.Key, item.Value);
                                    }
                                }

                                // すべてのStepControlのFixがTrueになってる場合は，FB-TAB-INをTrueにする
                                if ((bool)m_dgv.Rows[row].Cells[DGV_COLUMN_FIX].Value)
                                {
                                    // Every follower other than the changed row must already be
                                    // fixed. Example: followers 5, 6 and 7 with 6 just checked and
                                    // 5 and 7 fixed mark the FB tab rows fixed; if 7 is unfixed,
                                    // nothing more changes.
                                    bool bAllFollowerFixed = true;
                                    foreach (int i in lFollowerIndex)
                                    {
                                        for (int j = 0; j < m_dgv.RowCount; j++)
                                        {
                                            if ((int)m_dgv.Rows[j].Cells[DGV_COLUMN_INDEX].Value == i)
                                            {
                                                if ((int)m_dgv.Rows[j].Cells[DGV_COLUMN_INDEX].Value != nAssignIndex)
                                                {
                                                    if (!((bool)m_dgv.Rows[j].Cells[DGV_COLUMN_FIX].Value))
                                                    {
                                                        bAllFollowerFixed = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (bAllFollowerFixed)
                                    {
                                        foreach (int i in lFBTabIndex)
                                        {
                                            ChengeDataGridViewFixed(i, true);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                    // Updated after the spreading, since it can change several rows at once.
                    button_AllFixCancel.Enabled = !Check_FixCheckBox_AllOff();
                    m_bCheckBoxControl = false;
                }
            }
        }

        /// <summary>
        /// Checks the edited text of the priority, user step and reserved count columns through
        /// CellCheck. On failure it puts the message in the row's ErrorText, shows a warning and
        /// cancels, which keeps the cell in edit mode.
        /// </summary>
        private void dataGridView_StepPrioritySetting_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int row = e.RowIndex;
            int col = e.ColumnIndex;
            if (col < 0) return;
            if (row < 0) return;

            // Nothing is checked unless the current cell has changed; with adding rows turned off,
            // NewRowIndex is -1 and never equals a real row.
            if (row == m_dgv.NewRowIndex || !m_dgv.IsCurrentCellDirty)
            {
                return;
            }

            if (m_dgv.Columns[col].Name == DGV_COLUMN_PRIORITY)
            {
                string strMessage = CellCheck(CommonFunc.ToString(e.FormattedValue), RowType.Priority);
                if (strMessage != "")
                {
                    m_dgv.Rows[row].ErrorText = strMessage;
                    Common.dispWarning(strMessage);
                    e.Cancel = true;
                }
            }

            if (m_dgv.Columns[col].Name == DGV_COLUMN_STEPNO_USER)
            {
                string strMessage = CellCheck(CommonFunc.ToString(e.FormattedValue), RowType.StepNo);
                if (strMessage != "")
                {
                    m_dgv.Rows[row].ErrorText = strMessage;
                    Common.dispWarning(strMessage);
                    e.Cancel = true;
                }
            }


            if (m_dgv.Columns[col].Name == DGV_COLUMN_RESERVED_STEP_COUNT)
            {
                string strMessage = CellCheck(CommonFunc.ToString(e.FormattedValue), RowType.ReservedStepCount);
                if (strMessage != "")
                {
                    m_dgv.Rows[row].ErrorText = strMessage;
                    Common.dispWarning(strMessage);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Clears the error icon and refreshes the status line, so the reserved total includes the
        /// value just accepted.
        /// </summary>
        private void dataGridView_StepPrioritySetting_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            m_dgv.Rows[e.RowIndex].ErrorText = null;
            UpdateUIMask();
        }

        /// <summary>
        /// Each write raises CellValueChanged, which updates the lock state of each row and the
        /// button's enabled state; since every row becomes unchecked, spreading to followers gives
        /// the same result.
        /// </summary>
        private void button_AllFixCancel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_dgv.RowCount; i++)
            {
                m_dgv.Rows[i].Cells[DGV_COLUMN_FIX].Value = false;
            }
        }

        private void dataGridView_StepPrioritySetting_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case (Keys.Delete):
                    int ncol;
                    int nrow;
                    foreach (DataGridViewCell c in dataGridView_StepPrioritySetting.SelectedCells)
                    {
                        ncol = c.ColumnIndex;
                        nrow = c.RowIndex;
                        // Only editable cells whose value is a string are cleared, so checkboxes
                        // keep their state; the empty text is later read as -1 or 0 by
                        // ListSaveData.
                        if (0 <= nrow && 0 <= ncol && !(m_dgv[ncol, nrow].ReadOnly)
                            && m_dgv[ncol, nrow].Value is string)
                        {
                            // デリートが押されたらクリアーするのは文字列列のみ
                            m_dgv[ncol, nrow].Value = "";
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Validates fixed rows, asks for confirmation, writes the grid to the step controls and
        /// then reruns assignment for real. The finally block enables the buttons again even on an
        /// early return.
        /// </summary>
        private void button_AutoAssign_Click(object sender, EventArgs e)
        {

            try
            {
                UpdateButtonMask(false);
                if (CheckListOrder())
                {
                    return;
                }
                if (Common.dispInfoOKCancel(CustomizableLogicResources.Assign_AutomaticAssignmentStart) == DialogResult.OK)
                {
                    if (ListSaveData())
                    {
                        int nErrorCount = 0, nWarningCount = 0;
                        // A full run that is not check-only; the grid is rebound to the new
                        // result, which replaces any unsaved edits, and the counts feed the
                        // messages below.
                        CustomizableLogicForm.AssignResults result = UpdateData(false, false, ref nErrorCount, ref nWarningCount);
                        switch (result)
                        {
                            case CustomizableLogicForm.AssignResults.Succeeded:
                                Common.dispInfoOK(CustomizableLogicResources.AssignFunctionCode_End);
                                break;
                            case CustomizableLogicForm.AssignResults.Failed_NotLogicSymbol:
                                Common.dispWarning(CustomizableLogicResources.OutputText_ProjectLogicSymbolNotSet);
                                break;
                            case CustomizableLogicForm.AssignResults.Failed_ErrorCheck:
                                Common.dispWarning(string.Format(CustomizableLogicResources.AssignFunctionCode_Error_Check, nErrorCount.ToString(), nWarningCount.ToString()));
                                break;
                            case CustomizableLogicForm.AssignResults.Failed_StepNoAssign:
                            case CustomizableLogicForm.AssignResults.Failed_FunctionCodeAssign:
                                Common.dispWarning(string.Format(CustomizableLogicResources.AssignFunctionCode_Error_StepNo, nErrorCount.ToString(), nWarningCount.ToString()));
                                break;
                        }
                    }
                }
            }
            finally
            {
                UpdateButtonMask(true);
            }
        }

        /// <summary>
        /// After confirmation, reruns the check-only startup assignment and rebinds, so unsaved
        /// grid edits are replaced by the form's current list.
        /// </summary>
        private void button_LayoutReadIn_Click(object sender, EventArgs e)
        {
            UpdateButtonMask(false);

            if (Common.dispInfoOKCancel(CustomizableLogicResources.Assign_LayoutRead) == DialogResult.OK)
            {
                int nErrorCount = 0, nWarningCount = 0;
                UpdateData(true, true, ref nErrorCount, ref nWarningCount);
            }

            UpdateButtonMask(true);
        }

        private void button_EmptyStepList_Click(object sender, EventArgs e)
        {
            // The point is stored as the target cell for the menu pick, with X as the column and Y
            // as the row.
            ShowContextMenuStrip_StepNo(new Point(4, 4));
        }


        /// <summary>
        /// StepNoContextMenuStripを表示する
        /// </summary>
        /// <param name="p">位置に対応したポイント</param>
        private void ShowContextMenuStrip_StepNo(Point p)
        {
            // The menu is rebuilt from the current clone each time before it is shown.
            contextMenuStrip_StepNo.Initialize(m_form.MaxNumOfStep, nStepNoGroupRange, true, m_assignlist);
            m_pointCellContextMenu = p;
            // Shown at the mouse position, not at the target cell.
            contextMenuStrip_StepNo.Show(Control.MousePosition);
        }

        /// <summary>
        /// Compares each clone row with its step control: an empty user step or priority counts as
        /// "-1" and an empty reserved count as "0", compared as text, so "05" against 5 counts as a
        /// change. If anything differs, Yes saves (keeping the dialog open on failure), No closes
        /// without saving, and Cancel keeps it open.
        /// </summary>
        private void CustomizableLogicStepNoSettingDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool bDataChecker = false;
            foreach (CustomizableLogicAssign a in m_assignlist.AssignData)
            {
                CustomizableLogicStepControl vc = a.Column_StepControl;

                if (vc != null)
                {
                    string sA, sV;
                    if (a.Column_StepNoUserAssign == "")
                    {
                        sA = (-1).ToString();
                    }
                    else
                    {
                        sA = a.Column_StepNoUserAssign;
                    }
                    if (sA != vc.StepNoUserAssign.ToString())
                    {
                        bDataChecker = true;
                    }
                    if (a.Column_Priority == "")
                    {
                        sA = (-1).ToString();
                    }
                    else
                    {
                        sA = a.Column_Priority;
                    }
                    if (sA != vc.Priority.ToString())
                    {
                        bDataChecker = true;
                    }
                    if (a.Column_Fix != vc.StepNoFixed)
                    {
                        bDataChecker = true;
                    }
                    if (a.Column_ReservedStepCount == "")
                    {
                        sV = (0).ToString();
                    }
                    else
                    {
                        sV = a.Column_ReservedStepCount;
                    }
                    if (sV != vc.ReservedStepCount.ToString())
                    {
                        bDataChecker = true;
                    }

                }
            }

            if (bDataChecker)
            {
                switch (Common.dispInfoYesNoCancel(CustomizableLogicResources.Assign_FormCancel))
                {

                    case DialogResult.Yes:
                        // Validation errors keep the dialog open so the user can correct the fixed
                        // rows.
                        if (CheckListOrder())
                        {
                            e.Cancel = true;
                            return;
                        }
                        if (!ListSaveData())
                        {
                            e.Cancel = true;
                            return;
                        }
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Closing goes through FormClosing, so unsaved edits are offered for saving; the Escape
        /// key reaches this button as the form's CancelButton.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// In the fix column, rows other than FBTab, FB and Step get only their background painted,
        /// which hides the checkbox.
        /// </summary>
        private void dataGridView_StepPrioritySetting_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            if (m_dgv.Columns[e.ColumnIndex].Name == DGV_COLUMN_FIX
                && e.Value.GetType() == typeof(Boolean))
            {
                CustomizableLogicAssign.Types assignType = (CustomizableLogicAssign.Types)m_dgv[DGV_COLUMN_ASSIGN_TYPE, e.RowIndex].Value;
                switch (assignType)
                {
                    case CustomizableLogicAssign.Types.FBTab:
                    case CustomizableLogicAssign.Types.FB:
                    case CustomizableLogicAssign.Types.Step:
                        break;
                    default:
                        e.PaintBackground(e.CellBounds, true);
                        e.Handled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the tag of the picked item, as text, into the cell remembered when the menu was
        /// opened.
        /// </summary>
        private void contextMenuStrip_StepNo_MenuItemClick(object sender, CustomizableLogicStepNoContextMenuStrip.MenuItemEventArgs e)
        {
            m_dgv[m_pointCellContextMenu.X, m_pointCellContextMenu.Y].Value = CommonFunc.ToString(e.MenuItem.Tag);
        }

        /// <summary>
        /// The step-number menu appears only on editable user step cells, and the clicked cell is
        /// remembered as the target.
        /// </summary>
        private void dataGridView_StepPrioritySetting_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            if (m_dgv.Columns[e.ColumnIndex].Name == DGV_COLUMN_STEPNO_USER
                && !m_dgv[DGV_COLUMN_STEPNO_USER, e.RowIndex].ReadOnly)
            {
                ShowContextMenuStrip_StepNo(new Point(e.ColumnIndex, e.RowIndex));
            }
        }
        #endregion

        /// <summary>
        /// Disposes the component container, which holds the context menu, and then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies the layout and text from the form's resources, and wires
        /// every grid, button and menu handler; rows cannot be added or deleted by the user.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomizableLogicStepNoSettingDialog));
            this.label_Explanation = new Label();
            this.button_AutoAssign = new Button();
            this.button_Cancel = new Button();
            this.textBox_StepStatus = new TextBox();
            this.dataGridView_StepPrioritySetting = new DataGridView();
            this.button_LayoutReadIn = new Button();
            this.button_AllFixCancel = new Button();
            this.contextMenuStrip_StepNo = new CustomizableLogicStepNoContextMenuStrip(this.components);
            ((ISupportInitialize)(this.dataGridView_StepPrioritySetting)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Explanation
            // 
            resources.ApplyResources(this.label_Explanation, "label_Explanation");
            this.label_Explanation.Name = "label_Explanation";
            // 
            // button_AutoAssign
            // 
            resources.ApplyResources(this.button_AutoAssign, "button_AutoAssign");
            this.button_AutoAssign.Name = "button_AutoAssign";
            this.button_AutoAssign.UseVisualStyleBackColor = true;
            this.button_AutoAssign.Click += new EventHandler(this.button_AutoAssign_Click);
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
            // 
            // textBox_StepStatus
            // 
            resources.ApplyResources(this.textBox_StepStatus, "textBox_StepStatus");
            this.textBox_StepStatus.Name = "textBox_StepStatus";
            this.textBox_StepStatus.ReadOnly = true;
            this.textBox_StepStatus.TabStop = false;
            // 
            // dataGridView_StepPrioritySetting
            // 
            this.dataGridView_StepPrioritySetting.AllowUserToAddRows = false;
            this.dataGridView_StepPrioritySetting.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridView_StepPrioritySetting, "dataGridView_StepPrioritySetting");
            this.dataGridView_StepPrioritySetting.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_StepPrioritySetting.Name = "dataGridView_StepPrioritySetting";
            this.dataGridView_StepPrioritySetting.RowTemplate.Height = 21;
            this.dataGridView_StepPrioritySetting.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridView_StepPrioritySetting_CellBeginEdit);
            this.dataGridView_StepPrioritySetting.CellContextMenuStripNeeded += new DataGridViewCellContextMenuStripNeededEventHandler(this.dataGridView_StepPrioritySetting_CellContextMenuStripNeeded);
            this.dataGridView_StepPrioritySetting.CellPainting += new DataGridViewCellPaintingEventHandler(this.dataGridView_StepPrioritySetting_CellPainting);
            this.dataGridView_StepPrioritySetting.CellValidated += new DataGridViewCellEventHandler(this.dataGridView_StepPrioritySetting_CellValidated);
            this.dataGridView_StepPrioritySetting.CellValidating += new DataGridViewCellValidatingEventHandler(this.dataGridView_StepPrioritySetting_CellValidating);
            this.dataGridView_StepPrioritySetting.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView_StepPrioritySetting_CellValueChanged);
            this.dataGridView_StepPrioritySetting.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridView_StepPrioritySetting_CurrentCellDirtyStateChanged);
            this.dataGridView_StepPrioritySetting.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView_StepPrioritySetting_DataBindingComplete);
            this.dataGridView_StepPrioritySetting.KeyDown += new KeyEventHandler(this.dataGridView_StepPrioritySetting_KeyDown);
            // 
            // button_LayoutReadIn
            // 
            resources.ApplyResources(this.button_LayoutReadIn, "button_LayoutReadIn");
            this.button_LayoutReadIn.Name = "button_LayoutReadIn";
            this.button_LayoutReadIn.UseVisualStyleBackColor = true;
            this.button_LayoutReadIn.Click += new EventHandler(this.button_LayoutReadIn_Click);
            // 
            // button_AllFixCancel
            // 
            resources.ApplyResources(this.button_AllFixCancel, "button_AllFixCancel");
            this.button_AllFixCancel.Name = "button_AllFixCancel";
            this.button_AllFixCancel.UseVisualStyleBackColor = true;
            this.button_AllFixCancel.Click += new EventHandler(this.button_AllFixCancel_Click);
            // 
            // contextMenuStrip_StepNo
            // 
            this.contextMenuStrip_StepNo.ImageScalingSize = new Size(24, 24);
            this.contextMenuStrip_StepNo.Name = "contextMenuStrip_StepNo";
            resources.ApplyResources(this.contextMenuStrip_StepNo, "contextMenuStrip_StepNo");
            this.contextMenuStrip_StepNo.MenuItemClick += new CustomizableLogicStepNoContextMenuStrip.MenuItemEventHandler(this.contextMenuStrip_StepNo_MenuItemClick);
            // 
            // CustomizableLogicStepNoSettingDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.button_AllFixCancel);
            this.Controls.Add(this.textBox_StepStatus);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_LayoutReadIn);
            this.Controls.Add(this.label_Explanation);
            this.Controls.Add(this.button_AutoAssign);
            this.Controls.Add(this.dataGridView_StepPrioritySetting);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicStepNoSettingDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.CustomizableLogicStepNoSettingDialog_FormClosing);
            ((ISupportInitialize)(this.dataGridView_StepPrioritySetting)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
