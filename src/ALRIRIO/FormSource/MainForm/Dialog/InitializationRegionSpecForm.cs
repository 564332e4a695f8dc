/*
 * Lets the user pick one installed region and stores its text in MainSetting.RegionSpecText. The
 * constructor fills the combo box from API.GetInstallRegionList and selects the first entry. When
 * exactly one region is installed, that region is stored at once. OK stores the current selection
 * and closes.
 */
using System;
using System.Windows.Forms;
using ALRIRIO.Class;
using ALRIRIO.Properties;

namespace ALRIRIO.FormSource.MainForm.Dialog
{
	//VGStudio起動時にRegion設定がメニュー表示と異なる場合に表示される。
	public class InitializationRegionSpecForm : Form
	{
		/// <summary>
		/// Number of regions that the last fill returned; RegionCount exposes it.
		/// </summary>
		private int m_RegionCount;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button OK_button;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox RegionSpacecomboBox;

		public int RegionCount
		{
			get { return m_RegionCount; }
		}

		/// <summary>
		/// Region設定がメニュー表示と異なる場合に表示
		/// </summary>
		public InitializationRegionSpecForm()
		{
			InitializeComponent();
			//Region[Select]の表示は1番目にする。
			AddComboBox_Select(0);
			// With a single region the value is stored immediately, before the form is shown.
			if (m_RegionCount == 1)
			{
				ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.RegionSpecText = RegionSpacecomboBox.Text;
			}
		}

		private void AddComboBox_Select(int index)
		{
			RegionSpacecomboBox.Items.Clear();
			string[] InstallRegionList = API.GetInstallRegionList();
			m_RegionCount = InstallRegionList.Length;
			foreach (string file in InstallRegionList)
			{
				RegionSpacecomboBox.Items.Add(file);
			}
			// The index is guarded: an empty region list leaves nothing selected and the combo box
			// text empty.
			if (index<RegionSpacecomboBox.Items.Count)
			{
				RegionSpacecomboBox.SelectedIndex = index;
			}
		}

		private void OK_button_Click(object sender, EventArgs e)
		{
			//ユーザーがRegioを変更するかもしれないのでここで比較。
			if (ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.RegionSpecText != RegionSpacecomboBox.Text)
			{
				ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.RegionSpecText = RegionSpacecomboBox.Text;
			}
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitializationRegionSpecForm));
			this.OK_button = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.RegionSpacecomboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// OK_button
			// 
			resources.ApplyResources(this.OK_button, "OK_button");
			this.OK_button.Name = "OK_button";
			this.OK_button.UseVisualStyleBackColor = true;
			this.OK_button.Click += new System.EventHandler(this.OK_button_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// RegionSpacecomboBox
			// 
			this.RegionSpacecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.RegionSpacecomboBox.DropDownWidth = 149;
			this.RegionSpacecomboBox.FormattingEnabled = true;
			resources.ApplyResources(this.RegionSpacecomboBox, "RegionSpacecomboBox");
			this.RegionSpacecomboBox.Name = "RegionSpacecomboBox";
			// 
			// InitializationRegionSpecForm
			// 
			this.AcceptButton = this.OK_button;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.RegionSpacecomboBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.OK_button);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InitializationRegionSpecForm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
