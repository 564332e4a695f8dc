/*
 * Shows one non-modal window per editor form, listing user function codes in a grid bound to a
 * code list. The values can be edited, read from or written to the drive, and loaded from or saved
 * to CSV. A static map ties each editor form to its open window: ShowOrActive creates or brings
 * back the window, and OnFormClosed drops it from the map. SetDataSource is expected after
 * creation to supply the communication value, the drive text and the list. Each drive operation
 * locks the port through BeginCommunication and releases it in a finally block. UpdateData then
 * rebinds the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// The user function codes of an editor window (one window per editor, not modal): edit the
    /// values, read them from and write them to the drive, load and save them as CSV.
    /// </summary>
    public class CustomizableLogicUserFunctionDialog : Form
    {
        /// <summary>
        /// FindOpenForm treats an entry whose window is disposed as absent, so a stale entry can
        /// never be returned.
        /// </summary>
        private static readonly Dictionary<CustomizableLogicForm, CustomizableLogicUserFunctionDialog> s_openForms = new Dictionary<CustomizableLogicForm, CustomizableLogicUserFunctionDialog>();

        private readonly CustomizableLogicForm m_form;
        /// <summary>
        /// Starts as an empty list so the grid can bind before SetDataSource is called.
        /// </summary>
        private CustomizableLogicUserFunctionCodeList m_userFuncCodeList = new CustomizableLogicUserFunctionCodeList();
        /// <summary>
        /// Passed to every communication call; it stays 1 until SetDataSource sets it.
        /// </summary>
        private short m_sKyoku = 1;
        private int m_nInverterIndex = 0;
        private string m_strInverterText = string.Empty;
        private Label label_Inverter;
        private Label label_LogicVersion;
        private DataGridView dataGridView;

        private CustomizableLogicUserFunctionDialog(CustomizableLogicForm form)
        {
            m_form = form;
            this.Text = CustomizableLogicResources.UserFunction_Title;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(520, 400);

            label_Inverter = new Label();
            label_Inverter.Dock = DockStyle.Top;
            label_Inverter.Height = 22;
            label_LogicVersion = new Label();
            label_LogicVersion.Dock = DockStyle.Top;
            label_LogicVersion.Height = 22;

            dataGridView = new DataGridView();
            dataGridView.Dock = DockStyle.Fill;
            // With AutoGenerateColumns off, only the three columns below appear. They bind by
            // DataPropertyName to Code, Name and Value, and only Value is editable.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.RowHeadersVisible = false;
            dataGridView.Columns.Add(CreateColumn("Code", CustomizableLogicResources.UserFunction_Column_Code, true, 70));
            dataGridView.Columns.Add(CreateColumn("Name", CustomizableLogicResources.Assign_DataGrid_Name, true, 230));
            dataGridView.Columns.Add(CreateColumn("Value", CustomizableLogicResources.FunctionCode_Value, false, 120));
            dataGridView.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridView_CellValidating);

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Bottom;
            panel.Height = 36;
            // In right-to-left flow the first button added sits rightmost, so Close ends up at the
            // right and the read button at the left.
            panel.FlowDirection = FlowDirection.RightToLeft;
            panel.Controls.Add(CreateButton(Properties.Resources.Str_ButtonClose, delegate { this.Close(); }));
            panel.Controls.Add(CreateButton(CustomizableLogicResources.UserFunction_SaveCsv, delegate { SaveCsv(); }));
            panel.Controls.Add(CreateButton(CustomizableLogicResources.UserFunction_LoadCsv, delegate { LoadCsv(); }));
            panel.Controls.Add(CreateButton(CustomizableLogicResources.WriteToInverter_Button_Write, delegate { WriteValuesToInverterWithConfirm(); }));
            panel.Controls.Add(CreateButton(CustomizableLogicResources.Online_Read, delegate {
                // A busy port makes ReadValuesFromInverter show its own warning and then return
                // false, so the user sees both the warning and this error.
                if (!ReadValuesFromInverter()) {
                    Common.dispError(CustomizableLogicResources.UserFunction_ReadFromInverter_Failed);
                }
            }));

            // Docked controls added later are laid out first, so label_Inverter sits above
            // label_LogicVersion and the panel takes the bottom. The grid, added first, fills what
            // remains.
            this.Controls.Add(dataGridView);
            this.Controls.Add(panel);
            this.Controls.Add(label_LogicVersion);
            this.Controls.Add(label_Inverter);
        }

        private static DataGridViewColumn CreateColumn(string strProperty, string strHeader, bool bReadOnly, int nWidth)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = strProperty;
            column.Name = strProperty;
            column.HeaderText = strHeader;
            column.ReadOnly = bReadOnly;
            column.Width = nWidth;
            return column;
        }

        private static Button CreateButton(string strText, EventHandler handler)
        {
            Button button = new Button();
            button.Text = strText;
            button.AutoSize = true;
            button.Click += handler;
            return button;
        }

        public CustomizableLogicUserFunctionCodeList UserFunctionCodeList
        {
            get { return m_userFuncCodeList; }
        }

        public static CustomizableLogicUserFunctionDialog FindOpenForm(CustomizableLogicForm form)
        {
            CustomizableLogicUserFunctionDialog dialog;
            // Returns null for a null form, for a form with no entry and for a disposed window.
            if (form != null && s_openForms.TryGetValue(form, out dialog) && !dialog.IsDisposed)
            {
                return dialog;
            }
            return null;
        }

        public static CustomizableLogicUserFunctionDialog ShowOrActive(CustomizableLogicForm form)
        {
            CustomizableLogicUserFunctionDialog dialog = FindOpenForm(form);
            if (dialog == null) {
                dialog = new CustomizableLogicUserFunctionDialog(form);
                // The form must not be null, because the dictionary indexer throws on a null key.
                // The owner is the MDI parent when there is one, so the window stays above the
                // main frame.
                s_openForms[form] = dialog;
                dialog.Show(form.MdiParent != null ? (IWin32Window)form.MdiParent : form);
            } else {
                // A minimized window is restored first, because Activate alone would leave it
                // minimized.
                if (dialog.WindowState == FormWindowState.Minimized) {
                    dialog.WindowState = FormWindowState.Normal;
                }
                dialog.Activate();
            }
            return dialog;
        }

        public static void Close(CustomizableLogicForm form)
        {
            CustomizableLogicUserFunctionDialog dialog = FindOpenForm(form);
            if (dialog != null)
            {
                dialog.Close();
            }
        }

        public void SetDataSource(short sKyoku, int nInverterIndex, string strInverterText, Form mdiParent, CustomizableLogicUserFunctionCodeList userFuncCodeList)
        {
            m_sKyoku = sKyoku;
            m_nInverterIndex = nInverterIndex;
            m_strInverterText = strInverterText ?? string.Empty;
            // A null list keeps the current one, and a null text becomes empty.
            if (userFuncCodeList != null)
            {
                m_userFuncCodeList = userFuncCodeList;
            }
            label_Inverter.Text = CustomizableLogicResources.UserFunction_TargetDrive + m_strInverterText;
            UpdateData();
        }

        private void UpdateData()
        {
            // Clearing DataSource first forces a full rebind even when the same list instance is
            // set again, so in-place changes from a read or a CSV load show up.
            dataGridView.DataSource = null;
            dataGridView.DataSource = m_userFuncCodeList;
            label_LogicVersion.Text = string.Format(CustomizableLogicResources.UserFunction_LogicVersion_Format, m_userFuncCodeList.LogicVersionHValue, m_userFuncCodeList.LogicVersionLValue);
        }

        private bool IsTPConnection
        {
            get
            {
                // Only a result of 1 counts as connected, and any exception is treated as not
                // connected.
                try {
                    return API.TouchPanel_Connect_Check() == 1;
                } catch (Exception) {
                    return false;
                }
            }
        }

        private bool BeginCommunication()
        {
            // On failure the port was not locked, so callers return without calling
            // EndCommunication. EndCommunication runs only after a successful start.
            if (!PrdAdaptor.StartCommunicationWithPortLock(m_form, m_sKyoku)) {
                Common.dispWarning(CustomizableLogicResources.Communicating_PortUsed);
                return false;
            }
            return true;
        }

        public bool ReadValuesFromInverter()
        {
            bool bResult = false;
            if (!BeginCommunication())
            {
                return false;
            }
            // The finally block releases the port even if the read throws, though UpdateData then
            // does not run.
            try {
                using (new CommonParts.WaitCursor()) {
                    bResult = m_userFuncCodeList.ReadFromInverter(m_form, m_sKyoku, IsTPConnection);
                }
            } finally {
                PrdAdaptor.EndCommunication(m_form);
            }
            UpdateData();
            return bResult;
        }

        public void ReadLogicVersuinFromInverter()
        {
            if (!BeginCommunication())
            {
                return;
            }
            try {
                // The result of the version read is not checked, and the version label is
                // refreshed whether or not it succeeded.
                m_userFuncCodeList.ReadLogicVersionFromInverter(m_form, m_sKyoku, IsTPConnection);
            } finally {
                PrdAdaptor.EndCommunication(m_form);
            }
            UpdateData();
        }

        public bool WriteValuesToInverterWithConfirm()
        {
            // EndEdit commits a cell still being edited, running its validation, so a value still
            // being typed is written too. An empty list returns false without any prompt.
            dataGridView.EndEdit();
            if (m_userFuncCodeList.Count == 0)
            {
                return false;
            }
            if (Common.dispInfoOKCancel(string.Format(CustomizableLogicResources.UserFunction_Write_Confirm_Format, m_strInverterText)) != DialogResult.OK)
            {
                return false;
            }
            bool bResult = false;
            if (!BeginCommunication())
            {
                return false;
            }
            try {
                using (new CommonParts.WaitCursor()) {
                    bResult = m_userFuncCodeList.WriteToInverter(m_form, m_sKyoku);
                }
            } finally {
                PrdAdaptor.EndCommunication(m_form);
            }
            // Modify flags are cleared only after a successful write, so a failed write keeps the
            // values marked as changed.
            if (bResult) {
                m_userFuncCodeList.ResetModify();
                Common.dispInfoOK(CustomizableLogicResources.UserFunction_Written);
            } else {
                Common.dispError(CustomizableLogicResources.UserFunction_WriteFailed);
            }
            UpdateData();
            return bResult;
        }

        private void LoadCsv()
        {
            using (OpenFileDialog dialog = new OpenFileDialog()) {
                dialog.Filter = CustomizableLogicResources.UserFunction_CsvFilter;
                if (dialog.ShowDialog(this) != DialogResult.OK) {
                    return;
                }
                // A file that fails the CSV check and a failed read get the same message. The grid
                // is refreshed in both cases.
                if (!CustomizableLogicUserFunctionCodeList.IsCsvFile(dialog.FileName) || !m_userFuncCodeList.ReadFromFile(dialog.FileName)) {
                    CommonParts.CustomizableLogicMsgBox.ShowFileReadFailed(dialog.FileName);
                }
                UpdateData();
            }
        }

        private void SaveCsv()
        {
            // A pending cell edit is committed so the saved CSV holds what the grid shows.
            dataGridView.EndEdit();
            using (SaveFileDialog dialog = new SaveFileDialog()) {
                dialog.Filter = CustomizableLogicResources.UserFunction_CsvSaveFilter;
                dialog.DefaultExt = "csv";
                if (dialog.ShowDialog(this) != DialogResult.OK) {
                    return;
                }
                if (!m_userFuncCodeList.WriteToCsv(dialog.FileName)) {
                    CommonParts.CustomizableLogicMsgBox.ShowFileWriteFailed(dialog.FileName);
                }
            }
        }

        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only Value cells of real rows are checked; header cells and rows outside the list
            // pass unchecked.
            if (dataGridView.Columns[e.ColumnIndex].Name != "Value" || e.RowIndex < 0 || e.RowIndex >= m_userFuncCodeList.Count)
            {
                return;
            }
            double dValue;
            CustomizableLogicUserFunctionCode code = m_userFuncCodeList[e.RowIndex];
            string strText = Convert.ToString(e.FormattedValue);
            // The text is parsed in the current culture, and both bounds are inclusive. With
            // MinValue 0 and MaxValue 100, "100" passes, while "100.5" and "abc" are rejected.
            // Setting Cancel keeps focus in the cell until a valid value is entered.
            if (!double.TryParse(strText, out dValue) || dValue < code.MinValue || dValue > code.MaxValue) {
                Common.dispWarning(string.Format(CustomizableLogicResources.Parameter_Range_Format, code.MinValue, code.MaxValue));
                e.Cancel = true;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The entry is removed only if it maps to this window, so a newer window registered
            // for the same form stays in the map.
            if (m_form != null && s_openForms.ContainsKey(m_form) && s_openForms[m_form] == this)
            {
                s_openForms.Remove(m_form);
            }
            base.OnFormClosed(e);
        }
    }
}
