/*
 * Lets the user pick a drive model from those listed in the KISYU ini, then a capacity and a step
 * setting for it. The choice is written into the dialog's own inverter info, which InverterInfo
 * returns after OK. Picking a model refills the step and capacity lists. The capacity list and the
 * saved values depend on SelectedIndex: it keeps the project's loader indexes while the project
 * model is chosen, and otherwise uses the current region with the first voltage and capacity. OK
 * checks the choice and, for another model, also rewrites the region and voltage codes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Chooses the target drive of the project: model, capacity and step setting.
    /// </summary>
    public class CustomizableLogicInverterSelectDialog : Form
    {
        /// <summary>
        /// The dialog's own info, filled from the start values through CopyFrom. It keeps its
        /// initial values when null is passed.
        /// </summary>
        private readonly CustomizableLogicInverterInfo m_inverterInfo = new CustomizableLogicInverterInfo();
        private ComboBox comboBox_Kisyu;
        private ComboBox comboBox_Capacity;
        private ComboBox comboBox_StepNum;
        private Button button_OK;
        /// <summary>
        /// Kept in the same order as comboBox_Kisyu's items, so a combo index picks the matching
        /// model here.
        /// </summary>
        private readonly List<CustomizableLogicKisyuInfo> m_kisyuList = new List<CustomizableLogicKisyuInfo>();
        private readonly bool m_bForceSelect;

        /// <param name="inverterInfo">Start values.</param>
        /// <param name="bForceSelect">True when the project's drive is not usable and one must be chosen.</param>
        public CustomizableLogicInverterSelectDialog(CustomizableLogicInverterInfo inverterInfo, bool bForceSelect)
        {
            if (inverterInfo != null)
            {
                m_inverterInfo.CopyFrom(inverterInfo);
            }
            m_bForceSelect = bForceSelect;
            CustomizableLogicDialogLayout layout = new CustomizableLogicDialogLayout(this, CustomizableLogicResources.InverterSelect_Title, 260);
            if (bForceSelect) {
                Label label = layout.AddRow(null, new Label(), 34);
                label.Text = CustomizableLogicResources.InverterSelect_ForceSelect;
            }
            comboBox_Kisyu = layout.AddRow(CustomizableLogicResources.InverterSelect_Model, new ComboBox());
            comboBox_Kisyu.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Capacity = layout.AddRow(CustomizableLogicResources.InverterSelect_Capacity, new ComboBox());
            comboBox_Capacity.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_StepNum = layout.AddRow(CustomizableLogicResources.InverterSelect_StepNum, new ComboBox());
            comboBox_StepNum.DropDownStyle = ComboBoxStyle.DropDownList;
            button_OK = CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonOK, DialogResult.None);
            layout.Finish(button_OK, CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonCancel, DialogResult.Cancel));

            if (CustomizableLogicIni.KISYU.Ini != null) {
                foreach (CustomizableLogicKisyuInfo kisyu in CustomizableLogicIni.KISYU.Ini.Keys) {
                    m_kisyuList.Add(kisyu);
                    comboBox_Kisyu.Items.Add(kisyu.GetDisplayKisyuName());
                }
            }
            // Preselects the project's model. If that model is not listed, the first model is
            // taken; with no models, nothing is selected.
            int nIndex = m_kisyuList.FindIndex(k => k.Equals(m_inverterInfo.Kisyu));
            if (nIndex < 0 && m_kisyuList.Count > 0)
            {
                nIndex = 0;
            }
            // Attached before SelectedIndex is set, so the preselection fills the step and
            // capacity lists. The step list is refilled before the capacity list.
            comboBox_Kisyu.SelectedIndexChanged += delegate { UpdateStepNum(); UpdateCapacity(); };
            if (nIndex >= 0)
            {
                comboBox_Kisyu.SelectedIndex = nIndex;
            }
            button_OK.Click += new EventHandler(button_OK_Click);
        }

        public CustomizableLogicInverterInfo InverterInfo
        {
            get { return m_inverterInfo; }
        }

        private CustomizableLogicKisyuInfo SelectedKisyu
        {
            get { return comboBox_Kisyu.SelectedIndex >= 0 ? m_kisyuList[comboBox_Kisyu.SelectedIndex] : null; }
        }

        /// <summary>
        /// True while the chosen model is the project's own usable one: the project's codes stay.
        /// A forced choice always takes the codes of the current region.
        /// </summary>
        private bool IsProjectModel
        {
            get { return !m_bForceSelect && SelectedKisyu != null && SelectedKisyu.Equals(m_inverterInfo.Kisyu); }
        }

        /// <summary>Loader indexes of the chosen model: the project's voltage and capacity, or the first ones of another model.</summary>
        private API.LoaderInternalIndex SelectedIndex()
        {
            if (IsProjectModel)
            {
                return CustomizableLogicFunc.ToLoaderInternalIndex(m_inverterInfo);
            }
            int nRegion = CustomizableLogicIni.FUNCCODESETVERSION.GetNowRegion();
            return new API.LoaderInternalIndex(nRegion, API.ToModelIndex(SelectedKisyu.GetLoaderKisyuCode()), 0, 0);
        }

        /// <summary>The capacities of the chosen model at its voltage.</summary>
        private void UpdateCapacity()
        {
            comboBox_Capacity.Items.Clear();
            try
            {
                API.LoaderInternalIndex li = SelectedIndex();
                // Asks for capacity strings by index until one comes back empty. For example, if
                // indexes 0 to 2 give text and 3 gives none, three entries are listed.
                for (int i = 0; API.ToCapacityString(i, li.RegionIndex, li.ModelIndex, li.VoltageIndex).Length > 0; i++)
                {
                    comboBox_Capacity.Items.Add(API.ToCapacityString(i, li.RegionIndex, li.ModelIndex, li.VoltageIndex));
                }
                // A negative capacity index falls back to the first entry. With no entries, or an
                // index past the end, setting SelectedIndex throws and the catch below leaves
                // nothing selected.
                comboBox_Capacity.SelectedIndex = Math.Max(li.CapacityIndex, 0);
            }
            catch
            {
                // a model without capacities in this region leaves the list empty
            }
        }

        private void UpdateStepNum()
        {
            comboBox_StepNum.Items.Clear();
            CustomizableLogicKisyuInfo kisyu = SelectedKisyu;
            CustomizableLogicKisyuIni ini = kisyu != null ? CustomizableLogicIni.KISYU.GetIni(kisyu) : null;
            if (ini == null || ini.StepNumList == null)
            {
                return;
            }
            int nSelect = -1;
            for (int i = 0; i < ini.StepNumList.Count; i++) {
                CustomizableLogicSelectableStepNum stepNum = ini.StepNumList[i];
                comboBox_StepNum.Items.Add(stepNum);
                // Needs an exact match on both version and step count. The loop does not stop at a
                // match, so with several matches the last one is selected.
                if (stepNum.FuncCodeSetVersion == m_inverterInfo.FuncCodeSetVersion && stepNum.MaxNumStep == m_inverterInfo.MaxNumStep) {
                    nSelect = i;
                }
            }
            if (nSelect < 0) {
                // Without an exact match, the entry returned by Find is used. If Find returns null
                // the first entry is taken, and an empty list selects nothing.
                CustomizableLogicSelectableStepNum nearest = ini.StepNumList.Find(m_inverterInfo.FuncCodeSetVersion, m_inverterInfo.MaxNumStep);
                nSelect = nearest != null ? ini.StepNumList.IndexOf(nearest) : (comboBox_StepNum.Items.Count > 0 ? 0 : -1);
            }
            if (nSelect >= 0)
            {
                comboBox_StepNum.SelectedIndex = nSelect;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            CustomizableLogicKisyuInfo kisyu = SelectedKisyu;
            // Both a model and a capacity must be chosen; a missing step setting does not block
            // OK.
            if (kisyu == null || comboBox_Capacity.SelectedIndex < 0) {
                Common.dispWarning(CustomizableLogicResources.InverterSelect_ModelNotSelected);
                return;
            }
            API.LoaderInternalIndex li = SelectedIndex();
            // The capacity value is looked up with the same indexes that filled the list, so the
            // selected position maps to the capacity shown.
            m_inverterInfo.Capacity = API.ToCapacityValue(comboBox_Capacity.SelectedIndex, li.RegionIndex, li.ModelIndex, li.VoltageIndex);
            if (!IsProjectModel)
            {
                // another model takes the region and first voltage codes as the editor does for a changed model
                m_inverterInfo.Kisyu.CopyFrom(kisyu);
                // Region and voltage come from the indexes of SelectedIndex, here the current
                // region and voltage index 0.
                m_inverterInfo.Kisyu.RegionCode = CustomizableLogicForm.GetKisyuRegion_u96(kisyu.GetLoaderKisyuCode(), li.RegionIndex);
                m_inverterInfo.Kisyu.VoltageCode = API.ToFormat17Voltage(0, li.RegionIndex, li.ModelIndex);
            }
            CustomizableLogicSelectableStepNum stepNum = comboBox_StepNum.SelectedItem as CustomizableLogicSelectableStepNum;
            // With no step setting selected, the version and step count from the start values
            // stay.
            if (stepNum != null) {
                m_inverterInfo.FuncCodeSetVersion = stepNum.FuncCodeSetVersion;
                m_inverterInfo.MaxNumStep = stepNum.MaxNumStep;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
