/*
 * Asks for the display language at startup and stores the choice in MainSetting. The combo box
 * offers Japanese and English, and English is preselected. On OK the selection is mapped to a
 * language code and the form closes. The form has no control box, so OK (or Enter, the accept key)
 * is the intended way out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ALRIRIO.Properties;

namespace ALRIRIO.FormSource.MainForm.Dialog
{
	/// <summary>
	/// 起動時に言語設定
	/// </summary>
	public class InitializationLanguageForm : Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox LanguagecomboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button OK_button;

		public InitializationLanguageForm()
		{
			InitializeComponent();
            LanguagecomboBox.Items.Add(Resources.Str_Japanese);
            LanguagecomboBox.Items.Add(Resources.Str_English);
			// Index 1 is English, the second item added above.
			LanguagecomboBox.SelectedIndex = 1;				// 指定しないで、起動する場合を想定し、Defaultを英語に
		}

		/// <summary>
		/// Index 0 maps to "ja" and any other index maps to "us". Language and SelectLanguage both
		/// get the same value. They are only assigned here; no Save call is made in this form.
		/// </summary>
		private void OKbutton_Click(object sender, EventArgs e)
		{
			//買取店などから、言語が勝手に設定され、使用者が英語を使いたい場合があるため、合わせた。
			int selindex = 0;
			selindex = LanguagecomboBox.SelectedIndex;
				switch (selindex)
				{
					case 0:
						ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language = "ja";							// 起動時の言語指定 現在日本語 https://go.microsoft.com/fwlink/?LinkId=786461を参考に
						ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.SelectLanguage = "ja";						// Readしてから、閉じたら反映することを考慮した。
						break;
					case 1:
						ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language = "us";							// 起動時の言語指定
						ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.SelectLanguage = "us";						// Readしてから、閉じたら反映することを考慮した。
						break;
					default:
						ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language = "us";							// 起動時の言語指定
						ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.SelectLanguage = "us";						// Readしてから、閉じたら反映することを考慮した。
						break;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitializationLanguageForm));
			this.LanguagecomboBox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.OK_button = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// LanguagecomboBox
			// 
			this.LanguagecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LanguagecomboBox.Location = new System.Drawing.Point(31, 33);
			this.LanguagecomboBox.Name = "LanguagecomboBox";
			this.LanguagecomboBox.Size = new System.Drawing.Size(149, 20);
			this.LanguagecomboBox.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(29, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(151, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "Please select your language.";
			// 
			// OK_button
			// 
			this.OK_button.Location = new System.Drawing.Point(63, 59);
			this.OK_button.Name = "OK_button";
			this.OK_button.Size = new System.Drawing.Size(86, 23);
			this.OK_button.TabIndex = 2;
			this.OK_button.Text = "OK";
			this.OK_button.UseVisualStyleBackColor = true;
			this.OK_button.Click += new System.EventHandler(this.OKbutton_Click);
			// 
			// InitializationLanguageForm
			// 
			this.AcceptButton = this.OK_button;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(209, 95);
			this.ControlBox = false;
			this.Controls.Add(this.OK_button);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.LanguagecomboBox);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InitializationLanguageForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select language";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
