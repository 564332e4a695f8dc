/*
 * Edits the conversion settings of one logic step held by a CustomizableLogicLogicControl. The
 * settings are two numeric parameters, each of which can instead link to a user function code, and
 * two grids of conversion values: manual factors and automatic reference points. The constructor
 * first copies function code limits and data formats into the control's conversion items
 * (ReadCsvData), then fills the widgets from the control (UpdateData), then applies the enable and
 * read-only rules (UpdateUIMask). UpdateUIMask runs again on every radio button change and at the
 * start of OK. OK validates the parameters and the grid of the selected mode, and writes back to
 * the control only when every check passes. The control is shared state: grid items are updated in
 * place while they are being validated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// Dialog whose inherited ReadOnly flag decides whether grids, parameters, mode buttons and OK
    /// can be edited; the control passed in supplies every value shown and receives every value
    /// saved.
    /// </summary>
    public class CustomizableLogicConversionPropertyDialog : CustomizableLogicPropertyDialog
    {
        /// <summary>
        /// The logic block being edited; most members dereference it without a null check, so the
        /// constructor must be given a non-null control.
        /// </summary>
        private CustomizableLogicLogicControl m_control;
        /// <summary>
        /// Working list of function code properties, built and narrowed in ReadCsvData; it is only
        /// used there, to look up code, data format and limits by function code string.
        /// </summary>
        private CustomizableLogicFunctionCodePropertyList m_functionCodePropertyList = new CustomizableLogicFunctionCodePropertyList();

        /// <summary>
        /// Order matters: ReadCsvData sets item limits and formats before DataGridViewSet (via
        /// UpdateData) builds cell formats from them, and UpdateUIMask reads the radio button that
        /// DataGridViewSet checks.
        /// </summary>
        public CustomizableLogicConversionPropertyDialog(CustomizableLogicLogicControl control)
        {
            InitializeComponent();

            this.m_control = control;

            ReadCsvData();
            UpdateData();
            UpdateUIMask();
        }

        /// <summary>
        /// True when the dialog is read-only and the conversion group reports the automatic type,
        /// the same flag DataGridViewSet uses to check the automatic radio button; OnShown then
        /// shows monitored values in the factor grid.
        /// </summary>
        private bool IsConversionPropertyMonitoring
        {
            get { return ReadOnly && m_control.ConversionFunctionCodeGroup.GetConversionType(); }
        }

        /// <summary>
        /// Copies code, parsed data format, upper and lower limit from the function code list into
        /// the conversion items. Manual-list codes fill factor items in order; automatic-list codes
        /// fill reference items, except the seventh found one, which goes to the automatic
        /// calculation item. Codes not found do not advance index, so items pair with found codes
        /// only. Example: with eight automatic codes all found, codes 0–5 fill reference items 0–5,
        /// code 6 the automatic calculation item, code 7 reference item 7.
        /// </summary>
        private void ReadCsvData()
        {
            CustomizableLogicWrapFuncCodeCollection funcCodeCollection = m_control.GetFuncCodeCollection();
            // Without a collection nothing is copied and the items keep whatever data they already
            // hold.
            if (funcCodeCollection == null)
            {
                return;
            }

            m_functionCodePropertyList.CreateListFromFuncCodeCollection(funcCodeCollection);

            List<string> funCodeList = new List<string>();
            funCodeList.AddRange(m_control.KisyuIni.SpecialFuncConversionManualList.SpecialFunctionCodeList);
            funCodeList.AddRange(m_control.KisyuIni.SpecialFuncConversionAutoList.SpecialFunctionCodeList);

            // Narrows the list using the combined manual and automatic special code lists before
            // the lookups below.
            m_functionCodePropertyList.RemoveFunctionCodeWithoutList(funCodeList);

            List<CustomizableLogicConversionFunctionCodeItem> conversionFactorList =
                m_control.ConversionFunctionCodeGroup.GetConversionFactorList();

            int index = 0;
            foreach (string funCode in m_control.KisyuIni.SpecialFuncConversionManualList.SpecialFunctionCodeList)
            {
                CustomizableLogicFunctionCodePropertyInfo functionCode = m_functionCodePropertyList.GetFunctionCode(funCode);

                if (functionCode != null)
                {
                    conversionFactorList[index].SetFunctionCodeData(functionCode.Code, ConversionFunc.parse<UInt16>(functionCode.DataFormat, 1), functionCode.UpperLimit, functionCode.LowerLimit);
                    index++;
                }
            }

            List<CustomizableLogicConversionFunctionCodeItem> conversionReferenceList =
                m_control.ConversionFunctionCodeGroup.GetConversionReferenceList();

            index = 0;
            foreach (string funCode in m_control.KisyuIni.SpecialFuncConversionAutoList.SpecialFunctionCodeList)
            {
                CustomizableLogicFunctionCodePropertyInfo functionCode = m_functionCodePropertyList.GetFunctionCode(funCode);
                if (functionCode != null)
                {
                    // Index 6 is routed to the automatic calculation item; if
                    // GetAutomaticCalculationItem returns null that code is dropped, but index
                    // still advances so the following codes keep their positions.
                    if (index == 6)
                    {
                        CustomizableLogicConversionFunctionCodeItem item = 
                            m_control.ConversionFunctionCodeGroup.GetAutomaticCalculationItem();
                        if (item != null)
                        {
                            item.SetFunctionCodeData(functionCode.Code, ConversionFunc.parse<UInt16>(functionCode.DataFormat, 1), functionCode.UpperLimit, functionCode.LowerLimit);
                        }
                    }
                    else
                    {
                        conversionReferenceList[index].SetFunctionCodeData(functionCode.Code, ConversionFunc.parse<UInt16>(functionCode.DataFormat, 1), functionCode.UpperLimit, functionCode.LowerLimit);
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Fills the header, both parameter slots, the explanation and the grids from m_control.
        /// The comboboxes are populated before SetParameterControl so that selecting index 0 or
        /// setting Text can match an existing item.
        /// </summary>
        private void UpdateData()
        {
            logicProperty.StepNo = m_control.StepNo;
            logicProperty.FunctionCode = m_control.U01FunctionCode;
            logicProperty.FunctionName = m_control.PropertyText;
            List<string> userFunCodeList = m_control.KisyuIni.UserFunctionSetting.GetUserFunCodeList();
            SetFunCodeCombobox(m_control.IsU04Enabled, comboBox_Paramter1FunCode, userFunCodeList);
            SetFunCodeCombobox(m_control.IsU05Enabled, comboBox_Paramter2FunCode, userFunCodeList);
            SetParameterControl(numericUpDown_Parameter1, label_Parameter1Name, m_control.IsU04Enabled, m_control.Setting.U04, m_control.Parameter1, checkBox_Paramter1IsFunCode, comboBox_Paramter1FunCode, m_control.Parameter1IsFunCode, m_control.Parameter1FunCode);
            SetParameterControl(numericUpDown_Parameter2, label_Parameter2Name, m_control.IsU05Enabled, m_control.Setting.U05, m_control.Parameter2, checkBox_Paramter2IsFunCode, comboBox_Paramter2FunCode, m_control.Parameter2IsFunCode, m_control.Parameter2FunCode);
            // An empty explanation is shown when there is no Setting.
            textBox_Explanation.Text = m_control != null && m_control.Setting != null ?
                                        m_control.Setting.Explanation : string.Empty;
            DataGridViewSet();
        }

        /// <summary>
        /// Overwrites the value column of the factor grid: items read from the inverter show their
        /// Value, the rest show the not-read resource text. The loop stops at the shorter of item
        /// count and row count.
        /// </summary>
        private void DisplayConversionMonitorValue()
        {
            List<CustomizableLogicConversionFunctionCodeItem> conversionFactorList =
                m_control.ConversionFunctionCodeGroup.GetConversionFactorList();

            for (int i = 0; i < conversionFactorList.Count && i < dataGridView_ConversionFactor.Rows.Count; i++)
            {
                if (conversionFactorList[i].ReadFromInverter)
                {
                    dataGridView_ConversionFactor.Rows[i].Cells[1].Value = conversionFactorList[i].Value;
                }
                else
                {
                    dataGridView_ConversionFactor.Rows[i].Cells[1].Value = CustomizableLogicResources.Property_ConversionNoRead;
                }
            }
        }

        /// <summary>
        /// Rebuilds both grids from the conversion group: rows cleared, columns recreated, then one
        /// row per item holding name and value, with a per-cell number format when GetDecimalPoint
        /// returns zero or more. Finally the radio button matching GetConversionType is checked;
        /// when that changes its state, CheckedChanged fires and UpdateUIMask runs.
        /// </summary>
        private void DataGridViewSet()
        {
            dataGridView_ConversionFactor.Rows.Clear();
            dataGridView_ConversionReferencePoint.Rows.Clear();

            // 変換時の補正係数を表示
            DataGridAddColumn(this.dataGridView_ConversionFactor);
            foreach (CustomizableLogicConversionFunctionCodeItem item in m_control.ConversionFunctionCodeGroup.GetConversionFactorList())
            {
                dataGridView_ConversionFactor.Rows.Add(new object[] { item.Name, item.Value });
                // 小数点書式設定
                string strFormat = string.Empty;
                int decimalPoint = CustomizableLogicFunc.GetDecimalPoint(m_control.InverterInfo, item.DataFormat);
                if (decimalPoint >= 0)
                {
                    strFormat = string.Format(CustomizableLogicResources.StringFormat, decimalPoint.ToString());
                }
                // When no decimal point is known the factor cell keeps its column's default
                // format, whereas the reference grid below always assigns strFormat, even when it
                // is empty.
                if (strFormat != string.Empty && this.dataGridView_ConversionFactor.RowCount > 0)
                {
                    // The row just added is the last row, so RowCount - 1 addresses it.
                    this.dataGridView_ConversionFactor["ColumnValue", this.dataGridView_ConversionFactor.RowCount - 1].Style.Format = strFormat;
                }
            }

            // 変換時の基準点を表示
            DataGridAddColumn(this.dataGridView_ConversionReferencePoint);
            foreach (CustomizableLogicConversionFunctionCodeItem item in m_control.ConversionFunctionCodeGroup.GetConversionReferenceList())
            {
                dataGridView_ConversionReferencePoint.Rows.Add(new object[] { item.Name, item.Value });
                // 小数点書式設定
                string strFormat = string.Empty;
                int nDecimalPoint = CustomizableLogicFunc.GetDecimalPoint(m_control.InverterInfo, item.DataFormat);
                if (nDecimalPoint >= 0)
                {
                    strFormat = string.Format(CustomizableLogicResources.StringFormat, nDecimalPoint.ToString());
                }
                if (this.dataGridView_ConversionReferencePoint.RowCount > 0)
                {
                    this.dataGridView_ConversionReferencePoint["ColumnValue", this.dataGridView_ConversionReferencePoint.RowCount - 1].Style.Format = strFormat;
                }
            }

            // The mode shown comes from the stored group, not from any earlier radio button state.
            if (m_control.ConversionFunctionCodeGroup.GetConversionType())
            {
                this.radioButton_ConversionAutoCalculation.Checked = true;
            }
            else
            {
                this.radioButton_ConversionManual.Checked = true;
            }
        }

        /// <summary>
        /// Clears and recreates the read-only name column (180 wide) and the editable value column
        /// (80 wide). Their names ColumnName and ColumnValue are the keys used by the cell lookups
        /// in this dialog. Sorting is disabled so row order stays aligned with item list order,
        /// which the validation and monitor code index by row.
        /// </summary>
        private void DataGridAddColumn(DataGridView dataGridView)
        {
            dataGridView.Columns.Clear();

            AddColumnText(dataGridView, "ColumnName", CustomizableLogicResources.FunctionCode_Name, true, true, 180, DataGridViewContentAlignment.MiddleCenter);
            AddColumnText(dataGridView, "ColumnValue", CustomizableLogicResources.FunctionCode_Value, false, true, 80, DataGridViewContentAlignment.MiddleRight);

            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Returns without change if a column of that name already exists, so a repeated call
        /// cannot duplicate it. nWidth is used for both FillWeight and Width.
        /// </summary>
        private void AddColumnText(DataGridView dataGridView, string strName, string strHeader, bool bReadOnly, bool bVisible, int nWidth, DataGridViewContentAlignment alignment)
        {
            if (dataGridView.Columns.Contains(strName))
            {
                return;
            }

            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = strName;
            column.Name = strName;
            column.HeaderText = strHeader;
            column.ReadOnly = bReadOnly;
            column.Visible = bVisible;
            column.FillWeight = nWidth;
            column.Width = nWidth;
            column.DefaultCellStyle.Alignment = alignment;

            dataGridView.Columns.Add(column);
        }

        /// <summary>
        /// Manual mode enables the factor grid and disables the reference grid; automatic mode does
        /// the reverse. In read-only mode only the checked radio button stays enabled, so the
        /// current mode is still visible but cannot be switched. A parameter's numeric box and
        /// label are enabled only when its U04/U05 slot is enabled and it is not linked to a
        /// function code; its combo is enabled only when it is linked.
        /// </summary>
        protected override void UpdateUIMask()
        {
            base.UpdateUIMask();

            if (this.radioButton_ConversionManual.Checked)
            {
                this.dataGridView_ConversionFactor.EnabledDataGrid(true);
                this.dataGridView_ConversionReferencePoint.EnabledDataGrid(false);
            }
            else
            {
                this.dataGridView_ConversionFactor.EnabledDataGrid(false);
                this.dataGridView_ConversionReferencePoint.EnabledDataGrid(true);
            }

            this.dataGridView_ConversionFactor.ReadOnly = ReadOnly;
            this.dataGridView_ConversionReferencePoint.ReadOnly = ReadOnly;
            this.numericUpDown_Parameter1.ReadOnly = ReadOnly;
            this.numericUpDown_Parameter2.ReadOnly = ReadOnly;
            // The explanation stays read-only whatever ReadOnly is, and wraps.
            this.textBox_Explanation.ReadOnly = true;
            this.textBox_Explanation.WordWrap = true;

            this.radioButton_ConversionManual.Enabled = (ReadOnly == false || this.radioButton_ConversionManual.Checked == true);
            this.radioButton_ConversionAutoCalculation.Enabled = (ReadOnly == false || this.radioButton_ConversionAutoCalculation.Checked == true);

            this.button_OK.Enabled = !this.ReadOnly;
            // These enable states come from the stored values on m_control, not from the
            // checkboxes, so they reflect what was last saved or set by ParameterIsFunCodeChange.
            this.numericUpDown_Parameter1.Enabled = m_control.IsU04Enabled && !m_control.Parameter1IsFunCode;
            this.label_Parameter1Name.Enabled = m_control.IsU04Enabled && !m_control.Parameter1IsFunCode;
            checkBox_Paramter1IsFunCode.Enabled = m_control.IsU04Enabled;
            comboBox_Paramter1FunCode.Enabled = m_control.IsU04Enabled && m_control.Parameter1IsFunCode;
            this.numericUpDown_Parameter2.Enabled = m_control.IsU05Enabled && !m_control.Parameter2IsFunCode;
            this.label_Parameter2Name.Enabled = m_control.IsU05Enabled && !m_control.Parameter2IsFunCode;
            checkBox_Paramter2IsFunCode.Enabled = m_control.IsU05Enabled;
            comboBox_Paramter2FunCode.Enabled = m_control.IsU05Enabled && m_control.Parameter2IsFunCode;

            // When the control reports the parameter link invalid for the child block looked up
            // with this code, the linking checkboxes and combos are hidden for both parameters.
            const int conversionFunCode = 6004;
            CustomizableLogicStepFunctionChildBlock stepFunctionChildBlock =
                CustomizableLogicGlobal.GetStepFunctionChildBlock(conversionFunCode.ToString());
            if (!m_control.IsParamLinkValid(stepFunctionChildBlock))
            {
                checkBox_Paramter1IsFunCode.Visible = false;
                comboBox_Paramter1FunCode.Visible = false;
                checkBox_Paramter2IsFunCode.Visible = false;
                comboBox_Paramter2FunCode.Visible = false;
            }
        }

        /// <summary>
        /// Checks each row's ColumnValue against its item, in list order. A value must parse as a
        /// double, lie within LowerLimit..UpperLimit, and have no more decimal places than
        /// GetDecimalPoint allows. Failing cells are painted red; passing values are stored in
        /// item.Value at once, even when another row fails. Returns true on any error so callers
        /// abort. It also returns true early, with no warning, once the grid has fewer rows than
        /// items.
        /// </summary>
        private bool CheckInputData(CustomizableLogicLogConversionDataGridView conversionDataGridView, List<CustomizableLogicConversionFunctionCodeItem> conversionFunctionCodeList, bool bTypeFlg)
        {
            bool bError = false;
            bool bRowError = false;
            int index = 0;
            double x1 = 0, x2 = 0, y1 = 0, y2 = 0;
            int nPlace1 = 0;
            int nPlace2 = 0;
            foreach (CustomizableLogicConversionFunctionCodeItem item in conversionFunctionCodeList)
            {
                bRowError = false;
                if (conversionDataGridView.RowCount <= index)
                {
                    return true;
                }

                // 小数点桁数
                int nDecimalPlaceItem = CustomizableLogicFunc.GetDecimalPoint(m_control.InverterInfo, item.DataFormat);

                // エラーメッセージ内容
                if (index == 0)
                {
                    // The limits of the first two items feed the warning text: item 0 gives the x
                    // range and item 1 the y range, each with its own decimal places. Example:
                    // item 0 allowing 0..100 with 2 places and item 1 allowing -50..50 with 1
                    // place give x1=0, x2=100, nPlace1=2 and y1=-50, y2=50, nPlace2=1.
                    x1 = item.LowerLimit;
                    x2 = item.UpperLimit;
                    nPlace1 = nDecimalPlaceItem;
                }
                else if (index == 1)
                {
                    y1 = item.LowerLimit;
                    y2 = item.UpperLimit;
                    nPlace2 = nDecimalPlaceItem;
                }

                // The three checks run in order and the first failure marks the row; the precision
                // check fails when GetDecimalPrecision of the value exceeds the allowed places.
                double dblValue = 0;
                // 入力データチェック
                if (!double.TryParse(conversionDataGridView["ColumnValue", index].Value.ToString(), out dblValue))
                {
                    // エラー
                    bRowError = true;
                }
                else if (item.LowerLimit > dblValue || dblValue > item.UpperLimit)
                {
                    // エラー
                    bRowError = true;
                }
                else if (nDecimalPlaceItem < CustomizableLogicFunc.GetDecimalPrecision(dblValue))
                {
                    // エラー
                    bRowError = true;
                }

                // エラー時は文字色を赤く設定
                if (bRowError)
                {
                    // bError records that at least one row failed, so a single warning is shown
                    // after the loop rather than one per row.
                    bError = true;
                    conversionDataGridView["ColumnValue", index].Style.ForeColor = Color.Red;
                }
                else
                {
                    // 入力値の設定
                    item.Value = dblValue;
                }
                ++index;
            }

            if (bError)
            {
                // bTypeFlg picks the message: factor mode reports both the x and y ranges,
                // reference mode only the x range taken from item 0.
                if (bTypeFlg)
                {
                    Common.dispWarning(string.Format(CustomizableLogicResources.FunctionCode_ConversionFactorError, PlaceChange(x1, nPlace1), PlaceChange(x2, nPlace1), PlaceChange(y1, nPlace2), PlaceChange(y2, nPlace2)));
                }
                else
                {
                    Common.dispWarning(string.Format(CustomizableLogicResources.FunctionCode_ConversionReferenceError, PlaceChange(x1, nPlace1), PlaceChange(x2, nPlace1)));
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Formats a limit for the warning with the resource format string filled with the place
        /// count, the same pattern DataGridViewSet uses for cell formats.
        /// </summary>
        private string PlaceChange(double dValue, int nPlace)
        {
            return dValue.ToString(string.Format(CustomizableLogicResources.StringFormat, nPlace));
        }

        /// <summary>
        /// Adds the user function codes only when the slot is enabled, so a disabled slot's combo
        /// stays empty; items are appended, so calling it twice lists the codes twice.
        /// </summary>
        private void SetFunCodeCombobox(bool bEnabled, ComboBox comboBoxFunCode, List<string> funCodeList)
        {
            if (bEnabled)
            {
                foreach (string funCode in funCodeList)
                {
                    comboBoxFunCode.Items.Add(funCode);
                }
            }
        }


        /// <summary>
        /// Runs when a link checkbox toggles. It clears the control's CheckCompleted flag, swaps
        /// whether the numeric box or the combo is enabled, and has the control create or clear its
        /// hidden control for slot hiddenIndex (0 for parameter 1, 1 for parameter 2).
        /// </summary>
        private void ParameterIsFunCodeChange(bool isFunCode, CustomizableLogicParameterNumericUpDown numericUpDownParameter, Label labelParameterName, ComboBox comboBoxFunCode, int hiddenIndex)
        {
            m_control.CheckCompleted = false;

            numericUpDownParameter.Enabled = !isFunCode;
            labelParameterName.Enabled = !isFunCode;
            comboBoxFunCode.Enabled = isFunCode;
            m_control.CreateOrClearHiddenControl(isFunCode, hiddenIndex);
        }

        /// <summary>
        /// Loads one parameter slot. When it is enabled, decimal places, range and data format are
        /// applied before Value is assigned. Setting the checkbox raises its handler when the state
        /// changes, which clears CheckCompleted and creates or clears the hidden control. An empty
        /// stored code selects the first combo item, if there is one; otherwise the stored code is
        /// put in the combo's Text. A disabled slot is blanked.
        /// </summary>
        private static void SetParameterControl(CustomizableLogicParameterNumericUpDown numericUpDownParameter, Label labelParameterName, bool bEnabled, CustomizableLogicStepFunctionParameter parameterSetting, double dValue, CheckBox checkBoxParameterIsFunCode, ComboBox comboBoxFunCode, bool isFunCode, string strFunCode)
        {
            if (bEnabled)
            {
                numericUpDownParameter.DecimalPlaces = parameterSetting.GetDecimalPlaces();
                numericUpDownParameter.UpDownMaximum = (decimal)parameterSetting.UpperLimit;
                numericUpDownParameter.UpDownMinimum = (decimal)parameterSetting.LowerLimit;
                numericUpDownParameter.DataFormat = parameterSetting.DataFormat;
                numericUpDownParameter.Value = (decimal)dValue;
                labelParameterName.Text = parameterSetting.Name;

                checkBoxParameterIsFunCode.Checked = isFunCode;
                if ("".Equals(strFunCode))
                {
                    if (comboBoxFunCode.Items.Count > 0)
                    {
                        comboBoxFunCode.SelectedIndex = 0;
                    }
                }
                else
                {
                    comboBoxFunCode.Text = strFunCode;
                }
            }
            else
            {
                numericUpDownParameter.Text = string.Empty;
                labelParameterName.Text = string.Empty;
                checkBoxParameterIsFunCode.Checked = false;
                comboBoxFunCode.Text = string.Empty;
            }
        }



        /// <summary>
        /// Variant without the linking widgets. Exceptions while applying range or value are caught
        /// and logged with WriteTrapMessage, and the label is set either way.
        /// </summary>
        private static void SetParameterControl(CustomizableLogicParameterNumericUpDown numericUpDownParameter, Label labelParameterName, bool bEnabled, CustomizableLogicStepFunctionParameter parameterSetting, double dValue)
        {
            if (bEnabled)
            {
                try
                {
                    numericUpDownParameter.DecimalPlaces = parameterSetting.GetDecimalPlaces();
                    numericUpDownParameter.UpDownMaximum = (decimal)parameterSetting.UpperLimit;
                    numericUpDownParameter.UpDownMinimum = (decimal)parameterSetting.LowerLimit;
                    numericUpDownParameter.DataFormat = parameterSetting.DataFormat;
                    numericUpDownParameter.Value = (decimal)dValue;
                }
                catch (Exception ex)
                {
                    Common.WriteTrapMessage(ex.ToString());
                }

                labelParameterName.Text = parameterSetting.Name;
            }
            else
            {
                numericUpDownParameter.Text = string.Empty;
                labelParameterName.Text = string.Empty;
            }
        }

        /// <summary>
        /// Checks the numeric box value against the setting's lower and upper limits, then against
        /// the box's own decimal place rule. On the first failure it warns using the caption,
        /// focuses the box and returns false. Example: with limits 0..100, a value of 120 passes
        /// the lower check and fails the upper one.
        /// </summary>
        private static bool CheckParameter(CustomizableLogicParameterNumericUpDown numericUpDownParameter, CustomizableLogicStepFunctionParameter parameterSetting, string strCaption)
        {
            if (decimal.ToDouble(numericUpDownParameter.Value) < parameterSetting.LowerLimit)
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Parameter_BelowLowerLimit_Format, strCaption));
                ControlFunc.SetFocus(numericUpDownParameter);
                return false;
            }

            if (decimal.ToDouble(numericUpDownParameter.Value) > parameterSetting.UpperLimit)
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Parameter_ExceedsUpperLimit_Format, strCaption));
                ControlFunc.SetFocus(numericUpDownParameter);
                return false;
            }

            if (numericUpDownParameter.IsEnableDecimalPlaces() == false)
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Parameter_Invalid_Format, strCaption));
                ControlFunc.SetFocus(numericUpDownParameter);
                return false;
            }

            return true;
        }

        /// <summary>
        /// In monitoring mode the factor grid values are replaced with monitored values before
        /// focus is handed to ControlFunc.Focus with the parameter boxes and the explanation.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (IsConversionPropertyMonitoring)
            {
                DisplayConversionMonitorValue();
            }
            Control[] list = { numericUpDown_Parameter1, numericUpDown_Parameter2, textBox_Explanation };
            ControlFunc.Focus(list);

            base.OnShown(e);
        }

        /// <summary>
        /// Clears the current cell of both grids on load so neither starts with a cell selected.
        /// </summary>
        private void CustomizableLogicConversionPropertyDialog_Load(object sender, EventArgs e)
        {
            this.dataGridView_ConversionFactor.CurrentCell = null;
            this.dataGridView_ConversionReferencePoint.CurrentCell = null;
        }

        /// <summary>
        /// UpdateUIMask first re-syncs enable states. Each enabled parameter is then checked,
        /// followed only by the grid of the selected mode; any failure returns and the dialog stays
        /// open. SetCheckCompletion receives false for manual and true for automatic. Parameters
        /// are written to m_control only after every check passes.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            UpdateUIMask();
            if (m_control.IsU04Enabled && !CheckParameter(numericUpDown_Parameter1, m_control.Setting.U04, m_control.Setting.U04.Name))
            {
                return;
            }
            if (m_control.IsU05Enabled && !CheckParameter(numericUpDown_Parameter2, m_control.Setting.U05, m_control.Setting.U05.Name))
            {
                return;
            }
            if (this.radioButton_ConversionManual.Checked)
            {
                // 入力データチェック
                if (CheckInputData(dataGridView_ConversionFactor, m_control.ConversionFunctionCodeGroup.GetConversionFactorList(), true))
                {
                    return;
                }
                m_control.ConversionFunctionCodeGroup.SetCheckCompletion(false);
            }
            else
            {
                if (CheckInputData(dataGridView_ConversionReferencePoint, m_control.ConversionFunctionCodeGroup.GetConversionReferenceList(), false))
                {
                    return;
                }
                m_control.ConversionFunctionCodeGroup.SetCheckCompletion(true);
            }

            if (m_control.IsU04Enabled)
            {
                m_control.Parameter1 = decimal.ToDouble(numericUpDown_Parameter1.Value);
                m_control.Parameter1IsFunCode = checkBox_Paramter1IsFunCode.Checked;
                m_control.Parameter1FunCode = comboBox_Paramter1FunCode.Text;
                // PrdParaFuncCode is built from the combo text even when the parameter is not
                // linked; its AddressH and FuncNo become the stored H and L values.
                PrdParaFuncCode prdParaFuncCode1 = new PrdParaFuncCode(comboBox_Paramter1FunCode.Text);
                m_control.Parameter1FunCodeH = decimal.ToDouble(prdParaFuncCode1.AddressH);
                m_control.Parameter1FunCodeL = decimal.ToDouble(prdParaFuncCode1.FuncNo);
            }
            if (m_control.IsU05Enabled)
            {
                m_control.Parameter2 = decimal.ToDouble(numericUpDown_Parameter2.Value);
                m_control.Parameter2IsFunCode = checkBox_Paramter2IsFunCode.Checked;
                m_control.Parameter2FunCode = comboBox_Paramter2FunCode.Text;
                PrdParaFuncCode prdParaFuncCode2 = new PrdParaFuncCode(comboBox_Paramter2FunCode.Text);
                m_control.Parameter2FunCodeH = decimal.ToDouble(prdParaFuncCode2.AddressH);
                m_control.Parameter2FunCodeL = decimal.ToDouble(prdParaFuncCode2.FuncNo);
            }

            DialogResult = DialogResult.OK;
            Close();
        }
        
        /// <summary>
        /// Checking manual unchecks automatic; the masks are refreshed on every change.
        /// </summary>
        private void radioButton_ConversionManual_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton_ConversionManual.Checked)
            {
                this.radioButton_ConversionAutoCalculation.Checked = false;
            }
            UpdateUIMask();
        }

        /// <summary>
        /// Refreshes the masks when the automatic option changes, and clears automatic only when
        /// manual is also checked.
        /// </summary>
        private void radioButton_ConversionAutoCalculation_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton_ConversionManual.Checked)
            {
                this.radioButton_ConversionAutoCalculation.Checked = false;
            }
            UpdateUIMask();
        }

        private void checkBox_Paramter1IsFunCode_CheckedChanged(object sender, EventArgs e)
        {
            ParameterIsFunCodeChange(checkBox_Paramter1IsFunCode.Checked, numericUpDown_Parameter1, label_Parameter1Name, comboBox_Paramter1FunCode, 0);
        }

        private void checkBox_Paramter2IsFunCode_CheckedChanged(object sender, EventArgs e)
        {
        	ParameterIsFunCodeChange(checkBox_Paramter2IsFunCode.Checked, numericUpDown_Parameter2, label_Parameter2Name, comboBox_Paramter2FunCode, 1);
        }
        
        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when disposing, then lets the base dialog
            // dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicConversionPropertyDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.textBox_Explanation = new System.Windows.Forms.TextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.label_Explanation = new System.Windows.Forms.Label();
            this.logicProperty = new CustomizableLogicLogicPropertyControl();
            this.radioButton_ConversionManual = new System.Windows.Forms.RadioButton();
            this.groupBox_ConversionFactor = new System.Windows.Forms.GroupBox();
            this.dataGridView_ConversionFactor = new CustomizableLogicLogConversionDataGridView();
            this.groupBox_ConversionReferencePoint = new System.Windows.Forms.GroupBox();
            this.dataGridView_ConversionReferencePoint = new CustomizableLogicLogConversionDataGridView();
            this.radioButton_ConversionAutoCalculation = new System.Windows.Forms.RadioButton();
            this.label_Parameter2Name = new System.Windows.Forms.Label();
            this.label_Parameter1Name = new System.Windows.Forms.Label();
            this.numericUpDown_Parameter2 = new CustomizableLogicParameterNumericUpDown();
            this.numericUpDown_Parameter1 = new CustomizableLogicParameterNumericUpDown();
            this.label_Parameter2 = new System.Windows.Forms.Label();
            this.label_Parameter1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox_Paramter2IsFunCode = new System.Windows.Forms.CheckBox();
            this.checkBox_Paramter1IsFunCode = new System.Windows.Forms.CheckBox();
            this.comboBox_Paramter1FunCode = new System.Windows.Forms.ComboBox();
            this.comboBox_Paramter2FunCode = new System.Windows.Forms.ComboBox();
            this.groupBox_ConversionFactor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ConversionFactor)).BeginInit();
            this.groupBox_ConversionReferencePoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ConversionReferencePoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Parameter2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Parameter1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_Explanation
            // 
            this.textBox_Explanation.AcceptsReturn = true;
            resources.ApplyResources(this.textBox_Explanation, "textBox_Explanation");
            this.textBox_Explanation.Name = "textBox_Explanation";
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label_Explanation
            // 
            resources.ApplyResources(this.label_Explanation, "label_Explanation");
            this.label_Explanation.Name = "label_Explanation";
            // 
            // logicProperty
            // 
            this.logicProperty.FunctionCode = "";
            this.logicProperty.FunctionName = "";
            resources.ApplyResources(this.logicProperty, "logicProperty");
            this.logicProperty.Name = "logicProperty";
            this.logicProperty.StepNo = -1;
            // 
            // radioButton_ConversionManual
            // 
            resources.ApplyResources(this.radioButton_ConversionManual, "radioButton_ConversionManual");
            this.radioButton_ConversionManual.Name = "radioButton_ConversionManual";
            this.radioButton_ConversionManual.UseVisualStyleBackColor = true;
            this.radioButton_ConversionManual.CheckedChanged += new System.EventHandler(this.radioButton_ConversionManual_CheckedChanged);
            // 
            // groupBox_ConversionFactor
            // 
            this.groupBox_ConversionFactor.Controls.Add(this.dataGridView_ConversionFactor);
            resources.ApplyResources(this.groupBox_ConversionFactor, "groupBox_ConversionFactor");
            this.groupBox_ConversionFactor.Name = "groupBox_ConversionFactor";
            this.groupBox_ConversionFactor.TabStop = false;
            // 
            // dataGridView_ConversionFactor
            // 
            this.dataGridView_ConversionFactor.AllowUserToAddRows = false;
            this.dataGridView_ConversionFactor.AllowUserToResizeColumns = false;
            this.dataGridView_ConversionFactor.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_ConversionFactor.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView_ConversionFactor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView_ConversionFactor, "dataGridView_ConversionFactor");
            this.dataGridView_ConversionFactor.Name = "dataGridView_ConversionFactor";
            this.dataGridView_ConversionFactor.RowHeadersVisible = false;
            this.dataGridView_ConversionFactor.RowTemplate.Height = 21;
            this.dataGridView_ConversionFactor.TabStop = false;
            // 
            // groupBox_ConversionReferencePoint
            // 
            this.groupBox_ConversionReferencePoint.Controls.Add(this.dataGridView_ConversionReferencePoint);
            resources.ApplyResources(this.groupBox_ConversionReferencePoint, "groupBox_ConversionReferencePoint");
            this.groupBox_ConversionReferencePoint.Name = "groupBox_ConversionReferencePoint";
            this.groupBox_ConversionReferencePoint.TabStop = false;
            // 
            // dataGridView_ConversionReferencePoint
            // 
            this.dataGridView_ConversionReferencePoint.AllowUserToAddRows = false;
            this.dataGridView_ConversionReferencePoint.AllowUserToResizeColumns = false;
            this.dataGridView_ConversionReferencePoint.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_ConversionReferencePoint.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView_ConversionReferencePoint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView_ConversionReferencePoint, "dataGridView_ConversionReferencePoint");
            this.dataGridView_ConversionReferencePoint.Name = "dataGridView_ConversionReferencePoint";
            this.dataGridView_ConversionReferencePoint.RowHeadersVisible = false;
            this.dataGridView_ConversionReferencePoint.RowTemplate.Height = 21;
            this.dataGridView_ConversionReferencePoint.TabStop = false;
            // 
            // radioButton_ConversionAutoCalculation
            // 
            resources.ApplyResources(this.radioButton_ConversionAutoCalculation, "radioButton_ConversionAutoCalculation");
            this.radioButton_ConversionAutoCalculation.Name = "radioButton_ConversionAutoCalculation";
            this.radioButton_ConversionAutoCalculation.UseVisualStyleBackColor = true;
            this.radioButton_ConversionAutoCalculation.CheckedChanged += new System.EventHandler(this.radioButton_ConversionAutoCalculation_CheckedChanged);
            // 
            // label_Parameter2Name
            // 
            resources.ApplyResources(this.label_Parameter2Name, "label_Parameter2Name");
            this.label_Parameter2Name.Name = "label_Parameter2Name";
            // 
            // label_Parameter1Name
            // 
            resources.ApplyResources(this.label_Parameter1Name, "label_Parameter1Name");
            this.label_Parameter1Name.Name = "label_Parameter1Name";
            // 
            // numericUpDown_Parameter2
            // 
            this.numericUpDown_Parameter2.DataFormat = 0;
            resources.ApplyResources(this.numericUpDown_Parameter2, "numericUpDown_Parameter2");
            this.numericUpDown_Parameter2.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            131072});
            this.numericUpDown_Parameter2.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147352576});
            this.numericUpDown_Parameter2.Name = "numericUpDown_Parameter2";
            this.numericUpDown_Parameter2.UpDownMaximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown_Parameter2.UpDownMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDown_Parameter2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // numericUpDown_Parameter1
            // 
            this.numericUpDown_Parameter1.DataFormat = 0;
            resources.ApplyResources(this.numericUpDown_Parameter1, "numericUpDown_Parameter1");
            this.numericUpDown_Parameter1.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            131072});
            this.numericUpDown_Parameter1.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147352576});
            this.numericUpDown_Parameter1.Name = "numericUpDown_Parameter1";
            this.numericUpDown_Parameter1.UpDownMaximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown_Parameter1.UpDownMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDown_Parameter1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label_Parameter2
            // 
            resources.ApplyResources(this.label_Parameter2, "label_Parameter2");
            this.label_Parameter2.Name = "label_Parameter2";
            // 
            // label_Parameter1
            // 
            resources.ApplyResources(this.label_Parameter1, "label_Parameter1");
            this.label_Parameter1.Name = "label_Parameter1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBox_Paramter2IsFunCode
            // 
            resources.ApplyResources(this.checkBox_Paramter2IsFunCode, "checkBox_Paramter2IsFunCode");
            this.checkBox_Paramter2IsFunCode.Name = "checkBox_Paramter2IsFunCode";
            this.checkBox_Paramter2IsFunCode.UseVisualStyleBackColor = true;
            this.checkBox_Paramter2IsFunCode.CheckedChanged += new System.EventHandler(this.checkBox_Paramter2IsFunCode_CheckedChanged);
            // 
            // checkBox_Paramter1IsFunCode
            // 
            resources.ApplyResources(this.checkBox_Paramter1IsFunCode, "checkBox_Paramter1IsFunCode");
            this.checkBox_Paramter1IsFunCode.Name = "checkBox_Paramter1IsFunCode";
            this.checkBox_Paramter1IsFunCode.UseVisualStyleBackColor = true;
            this.checkBox_Paramter1IsFunCode.CheckedChanged += new System.EventHandler(this.checkBox_Paramter1IsFunCode_CheckedChanged);
            // 
            // comboBox_Paramter1FunCode
            // 
            this.comboBox_Paramter1FunCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Paramter1FunCode.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Paramter1FunCode, "comboBox_Paramter1FunCode");
            this.comboBox_Paramter1FunCode.Name = "comboBox_Paramter1FunCode";
            // 
            // comboBox_Paramter2FunCode
            // 
            this.comboBox_Paramter2FunCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Paramter2FunCode.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Paramter2FunCode, "comboBox_Paramter2FunCode");
            this.comboBox_Paramter2FunCode.Name = "comboBox_Paramter2FunCode";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox_Paramter2FunCode);
            this.Controls.Add(this.comboBox_Paramter1FunCode);
            this.Controls.Add(this.checkBox_Paramter1IsFunCode);
            this.Controls.Add(this.checkBox_Paramter2IsFunCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label_Parameter2Name);
            this.Controls.Add(this.label_Parameter1Name);
            this.Controls.Add(this.numericUpDown_Parameter2);
            this.Controls.Add(this.numericUpDown_Parameter1);
            this.Controls.Add(this.label_Parameter2);
            this.Controls.Add(this.label_Parameter1);
            this.Controls.Add(this.radioButton_ConversionAutoCalculation);
            this.Controls.Add(this.groupBox_ConversionReferencePoint);
            this.Controls.Add(this.groupBox_ConversionFactor);
            this.Controls.Add(this.radioButton_ConversionManual);
            this.Controls.Add(this.textBox_Explanation);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_Explanation);
            this.Controls.Add(this.logicProperty);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicConversionPropertyDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CustomizableLogicConversionPropertyDialog_Load);
            this.groupBox_ConversionFactor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ConversionFactor)).EndInit();
            this.groupBox_ConversionReferencePoint.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ConversionReferencePoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Parameter2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Parameter1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Designer-created controls; the grid columns are not set up here but built at runtime by
        /// DataGridAddColumn.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox_Explanation;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_Explanation;
        private CustomizableLogicLogicPropertyControl logicProperty;
        private System.Windows.Forms.RadioButton radioButton_ConversionManual;
        private System.Windows.Forms.GroupBox groupBox_ConversionFactor;
        private System.Windows.Forms.GroupBox groupBox_ConversionReferencePoint;
        /// <summary>
        /// Both grids are indexed by row in the same order as GetConversionFactorList and
        /// GetConversionReferenceList.
        /// </summary>
        private CustomizableLogicLogConversionDataGridView dataGridView_ConversionFactor;
        private CustomizableLogicLogConversionDataGridView dataGridView_ConversionReferencePoint;
        private System.Windows.Forms.RadioButton radioButton_ConversionAutoCalculation;
        private System.Windows.Forms.Label label_Parameter2Name;
        private System.Windows.Forms.Label label_Parameter1Name;
        private CustomizableLogicParameterNumericUpDown numericUpDown_Parameter2;
        private CustomizableLogicParameterNumericUpDown numericUpDown_Parameter1;
        private System.Windows.Forms.Label label_Parameter2;
        private System.Windows.Forms.Label label_Parameter1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBox_Paramter2IsFunCode;
		private System.Windows.Forms.CheckBox checkBox_Paramter1IsFunCode;
		private System.Windows.Forms.ComboBox comboBox_Paramter1FunCode;
		private System.Windows.Forms.ComboBox comboBox_Paramter2FunCode;
    }
}
