/*
 * Binds one grid row to one function-code entry and copies the entry's fields into the row's
 * cells. Column gives the fixed cell index of each field, so the grid needs at least 18 columns in
 * that order. Update writes every column in turn, showing a flag of 1 as "*" or "Yes" and any
 * other value as an empty string. Nothing is read back from the cells. Swapping the entry through
 * Data changes nothing on screen until Update runs again. Visible and GetSecret let a row
 * collection hide rows by secret level.
 */
using System.Windows.Forms;

namespace ALRIRIO
{
    public class FuncCodeRow
    {
        /// <summary>
        /// These are cell indices within the row. Changing a value here moves the cell that field
        /// is written to.
        /// </summary>
        private enum Column
        {
            Change               = 0,
            No                   = 1,
            Name                 = 2,
            Value                = 3,
            ComparisonValue      = 4,
            ErrorMessage         = 5,
            Range                = 6,
            InitValue            = 7,
            MinValue             = 8,
            MaxValue             = 9,
            Step                 = 10,
            Unit                 = 11,
            ChangableWhileDriving = 12,
            ReadOnly             = 13,
            CapacityAndVoltage   = 14,
            Cancel = 15,
            DataFormat           = 16,
            Hex                  = 17
        }

        private DataGridViewRow view;
        private WrapFuncCode data;

        public DataGridViewRow View => view;
        /// <summary>
        /// Write-only, so the bound entry can be swapped from outside but never read back.
        /// </summary>
        public WrapFuncCode Data { set => data = value; }
        public bool Visible { get => view.Visible; set => view.Visible = value; }

        /// <summary>
        /// Private, so outside code must use the constructor that binds a row and an entry.
        /// </summary>
        private FuncCodeRow() { }

        public FuncCodeRow(DataGridViewRow view, WrapFuncCode data)
        {
            this.view = view;
            this.data = data;
        }

        /// <summary>
        /// Writes all 18 columns from the bound entry. Call it again after the entry's values
        /// change.
        /// </summary>
        public void Update()
        {
            UpdateChange();
            UpdateNo();
            UpdateName();
            UpdateValue();
            UpdateComparisonValue();
            UpdateErrorMessage();
            UpdateRange();
            UpdateInitValue();
            UpdateMinValue();
            UpdateMaxValue();
            UpdateStep();
            UpdateUnit();
            UpdateChangableWhileDriving();
            UpdateReadOnly();
            UpdateCapacityAndVoltage();
            UpdateCancel();
            UpdateDataFormat();
            UpdateHex();
        }

        private void UpdateChange()
        {
            // A change flag of 1 shows an asterisk. 0 or any other value clears the cell.
            view.Cells[(int)Column.Change].Value =
                this.data.getChangeFlg() == 1 ? "*" : "";
        }

        private void UpdateNo()
        {
            view.Cells[(int)Column.No].Value = 
                this.data.getCode();
        }

        private void UpdateName()
        {
            view.Cells[(int)Column.Name].Value =
                this.data.getName();
        }
       
        private void UpdateValue()
        {
            view.Cells[(int)Column.Value].Value =
                this.data.getValue();
        }

        private void UpdateComparisonValue()
        {
            view.Cells[(int)Column.ComparisonValue].Value =
                this.data.getComparisonValue();
        }

        private void UpdateErrorMessage()
        {
            // The error column is always cleared here, whatever the entry holds.
            view.Cells[(int)Column.ErrorMessage].Value = "";
        }

        private void UpdateRange()
        {
            // The Range column shows the entry's information text.
            view.Cells[(int)Column.Range].Value =
                this.data.getInfomation();
        }

        private void UpdateInitValue()
        {
            view.Cells[(int)Column.InitValue].Value =
                this.data.getDefaltValue();
        }

        private void UpdateMinValue() {
            this.view.Cells[(int)Column.MinValue].Value =
                this.data.getMinValue();
        }

        private void UpdateMaxValue() {
            this.view.Cells[(int)Column.MaxValue].Value = 
                this.data.getMaxValue();
        }

        private void UpdateStep()
        {
            view.Cells[(int)Column.Step].Value =
                this.data.getStep();
        }

        private void UpdateUnit()
        {
            this.view.Cells[(int)Column.Unit].Value = 
                this.data.getUnit();
        }

        private void UpdateChangableWhileDriving() {
            this.view.Cells[(int)Column.ChangableWhileDriving].Value =
                (this.data.getNoChangableWhileDrivingFlg() == 1 ? "Yes" : "");
        }

        private void UpdateReadOnly()
        {
            this.view.Cells[(int)Column.ReadOnly].Value =
                this.data.getReadOnlyFlg() == 1 ? "Yes" : "";
        }

        private void UpdateCapacityAndVoltage()
        {
            // The capacity and voltage column shows the entry's data copy value.
            view.Cells[(int)Column.CapacityAndVoltage].Value =
                this.data.getDataCopy();
        }

        private void UpdateCancel()
        {
            // Shows "Yes" only when the cancel bit array value equals 1.
            view.Cells[(int)Column.Cancel].Value =
                (this.data.getCancelBitArray() == 1 ? "Yes" : "");
        }

        private void UpdateDataFormat()
        {
            view.Cells[(int)Column.DataFormat].Value =
                this.data.getDataFormat();
        }

        private void UpdateHex()
        {
            view.Cells[(int)Column.Hex].Value =
                (this.data.getHexFlg() == 1 ? "Yes" : "");
        }

        public short GetSecret()
        {
            // Exposes the entry's secret level so that the row collection can decide visibility.
            return this.data.getSecret();
        }
    }
}
