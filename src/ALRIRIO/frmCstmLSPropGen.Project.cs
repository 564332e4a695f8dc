/*
 * Shows a project's file name, explanation, logic version and inverter details, and lets the user
 * edit the explanation and the two version numbers and pick another inverter through a selection
 * dialog. The inverter info is loaded with CopyFrom into an instance the dialog creates itself,
 * and the caller reads that instance back through InverterInfo and IsInverterChanged. UpdateData
 * refreshes the read-only model, region, voltage, capacity, step count and function code set
 * version boxes from that instance. On OK, CheckInputData checks the explanation's encoding and
 * length and requires each version box to parse as an integer from 0 to 9999. Only then is the
 * explanation written to the project node and the dialog closed with OK. The versions are not
 * written back here; the caller reads them through VersionHigh and VersionLow.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// 汎用ロジック プロジェクト プロパティ ダイアログ
    /// </summary>
    public partial class CustomizableLogicProjectPropertyDialog : CustomizableLogicPropertyDialog
    {
        #region local data

        /// <summary>プロジェクトツリーノード</summary>
        private CustomizableLogicProjectNode m_tvnProject;
        /// <summary>インバーター情報</summary>
        private CustomizableLogicInverterInfo m_inverterInfo = new CustomizableLogicInverterInfo();
        /// <summary>インバーター情報を変更したか？</summary>
        private bool m_bInverterChanged = false;

        #endregion


        #region public 関数

        /// <summary>
        /// 構築
        /// </summary>
        public CustomizableLogicProjectPropertyDialog(CustomizableLogicProjectNode tvnProject, CustomizableLogicInverterInfo inverterInfo)
        {
            InitializeComponent();

            this.m_tvnProject = tvnProject;
            // CopyFrom fills the dialog's own object from the argument, rather than the dialog
            // keeping the caller's reference.
            this.m_inverterInfo.CopyFrom(inverterInfo);
            this.textBox_Explanation.MaxLength = CustomizableLogicIni.CSTMINF.MaxExplanation;

            this.textBox_FileName.Text = this.m_tvnProject.ProjectName;
            this.textBox_Explanation.Text = this.m_tvnProject.Explanation;
            this.textBox_VersionHigh.Text = this.m_inverterInfo.LogicVersionH.ToString();
            this.textBox_VersionLow.Text = this.m_inverterInfo.LogicVersionL.ToString();
            // Fills the read-only inverter boxes once at construction; the Edit button calls this
            // again after a new selection.
            this.UpdateData();
        }


        /// <summary>
        /// インバーター情報
        /// </summary>
        public CustomizableLogicInverterInfo InverterInfo
        {
            get { return this.m_inverterInfo; }
        }


        /// <summary>
        /// インバーター情報を変更したか？
        /// </summary>
        public bool IsInverterChanged
        {
            get { return this.m_bInverterChanged; }
        }


        /// <summary>
        /// Version(High)
        /// </summary>
        public ushort VersionHigh
        {
            // Reads the box text on every call, with 0 passed as the second argument of
            // ConversionFunc.parse. After a successful OK, the text has passed the 0 to 9999
            // check, so it fits in a ushort.
            get { return ConversionFunc.parse<ushort>(this.textBox_VersionHigh.Text, 0); }
        }


        /// <summary>
        /// Version(Low)
        /// </summary>
        public ushort VersionLow
        {
            get { return ConversionFunc.parse<ushort>(this.textBox_VersionLow.Text, 0); }
        }

        #endregion



        #region protected 関数

        /// <summary>
        /// UIマスク更新
        /// </summary>
        protected override void UpdateUIMask()
        {
            base.UpdateUIMask();

            this.textBox_Explanation.ReadOnly = this.ReadOnly;
            this.textBox_VersionHigh.ReadOnly = this.ReadOnly;
            this.textBox_VersionLow.ReadOnly = this.ReadOnly;
            // When the dialog is read-only, OK is disabled outright, so neither the explanation
            // nor the versions can be committed.
            this.button_OK.Enabled = !this.ReadOnly;
            this.button_Edit.Enabled = !this.ReadOnly;
        }

        #endregion


        #region private 関数

        /// <summary>
        /// データを更新
        /// </summary>
        private void UpdateData()
        {
            // The inverter info is converted once into loader indices. The lookups below take them
            // in a nested order: region with model, then voltage, then capacity.
            API.LoaderInternalIndex li = CustomizableLogicFunc.ToLoaderInternalIndex(this.m_inverterInfo);

            this.textBox_Model.Text = this.m_inverterInfo.Kisyu.GetKisyuName();
            // Each lookup has its own try block, so a failing index leaves only that box with its
            // previous text while the other boxes still update.
            try { this.textBox_Region.Text = API.ToRegionString(li.RegionIndex, li.ModelIndex); }
            catch { }
            try { this.textBox_Voltage.Text = API.ToVoltageString(li.VoltageIndex, li.RegionIndex, li.ModelIndex); }
            catch { }
            try { this.textBox_Capacity.Text = API.ToCapacityString(li.CapacityIndex, li.RegionIndex, li.ModelIndex, li.VoltageIndex); }
            catch { }
            this.textBox_StepNum.Text = this.m_inverterInfo.MaxNumStep.ToString();

            this.textBox_FuncCodeSetVersion.Text = this.m_inverterInfo.FuncCodeSetVersion.ToString();
        }


        /// <summary>
        /// 入力チェック
        /// </summary>
        private bool CheckInputData()
        {
            if (!Common.IsAllowMultiByteText(this.textBox_Explanation.Text, true))
            {
                Common.dispWarning(Properties.Resources.WarnMsg_EncodingMiss);
                ControlFunc.SetFocus(this.textBox_Explanation);
                return false;
            }

            if (!ControlFunc.IsInnerLength(this.textBox_Explanation))
            {
                CustomizableLogicMsgBox.ShowStringLengthOver(this.textBox_Explanation.MaxLength);
                ControlFunc.SetFocus(this.textBox_Explanation);
                return false;
            }

            int versionHigh;
            // For example, "abc" or an empty box fails the parse, "-1" and "12345" parse but fall
            // outside the range, and "2" passes. Every failure shows the same 0 to 9999 message.
            if (!int.TryParse(this.textBox_VersionHigh.Text, out versionHigh) ||    // int変換
                (0 > versionHigh) || (9999 < versionHigh))                          // 範囲外
            {
                CustomizableLogicMsgBox.ShowRangeOver(0, 9999);
                ControlFunc.SetFocus(this.textBox_VersionHigh);
                return false;
            }

            int versionLow;
            if (!int.TryParse(this.textBox_VersionLow.Text, out versionLow) ||  // int変換
                (0 > versionLow) || (9999 < versionLow))                        // 範囲外
            {
                CustomizableLogicMsgBox.ShowRangeOver(0, 9999);
                ControlFunc.SetFocus(this.textBox_VersionLow);
                return false;
            }

            return true;
        }

        #endregion



        #region その他のイベントハンドラ

        /// <summary>
        /// 表示時
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // Focus goes to the explanation before base.OnShown raises the Shown event.
            ControlFunc.Focus(this.textBox_Explanation);

            base.OnShown(e);
        }


        /// <summary>
        /// 「OK」ボタンクリック
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            if (!this.CheckInputData())
            {
                return;
            }

            // Only the explanation is written to the project node here; the inverter info and the
            // versions are left for the caller to read.
            this.m_tvnProject.Explanation = this.textBox_Explanation.Text;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        /// <summary>
        /// 「編集」ボタンクリック
        /// </summary>
        private void button_Edit_Click(object sender, EventArgs e)
        {
            using (CustomizableLogicInverterSelectDialog fOls = new CustomizableLogicInverterSelectDialog(this.m_inverterInfo, false))
            {
                if (fOls.ShowDialog() == DialogResult.OK)
                {
                    // The flag is set whenever the selection dialog returns OK, even if the same
                    // inverter was chosen again. UpdateData then refreshes the display from the
                    // updated info.
                    this.m_bInverterChanged = true;
                    this.m_inverterInfo.CopyFrom(fOls.InverterInfo);
                    this.UpdateData();
                }
            }
        }
        #endregion
    }
}
