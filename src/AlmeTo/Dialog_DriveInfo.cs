/*
 * A resizable text window with a single shared instance: Instance creates a new form whenever the
 * previous one is null or disposed. Its size is read from the application's window-size settings
 * in the constructor and written back on closing. Text and title are write-only properties for the
 * caller to fill before showing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeTo
{
	public class Dialog_DriveInfo : Form
	{
		private static Dialog_DriveInfo _instance;

		private IContainer components;

		private Label FuncInfo_TextBox;

		public static Dialog_DriveInfo Instance
		{
			get
			{
				// Closing a form that is not modal disposes it, so the next Instance call builds a
				// fresh window instead of returning a dead one.
				if (_instance == null || _instance.IsDisposed)
				{
					_instance = new Dialog_DriveInfo();
				}
				return _instance;
			}
		}

		public Dialog_DriveInfo()
		{
			InitializeComponent();
			Size = ALRIRIO.FormSource.MainForm.SettingFile.WindowSize.Default.FuncCodeInfoForm_size;
			base.FormClosing += new FormClosingEventHandler(Dialog_PrmInfo_FormClosing);
		}

		private void Dialog_PrmInfo_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Saves the current size so that the next instance, which reads the same setting in
			// its constructor, reopens at this size.
			ALRIRIO.FormSource.MainForm.SettingFile.WindowSize.Default.FuncCodeInfoForm_size = Size;
		}

		~Dialog_DriveInfo()
		{
			Owner = null;
			base.Dispose();
		}

		public string SetText
		{
			set
			{
				FuncInfo_TextBox.Text = value;
			}
		}

		public string SetTitle
		{
			set
			{
				Text = value;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Dialog_DriveInfo));
			FuncInfo_TextBox = new Label();
			SuspendLayout();
			resources.ApplyResources(FuncInfo_TextBox, "FuncInfo_TextBox");
			FuncInfo_TextBox.Name = "FuncInfo_TextBox";
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			Controls.Add(FuncInfo_TextBox);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "Dialog_DriveInfo";
			ShowIcon = false;
			ShowInTaskbar = false;
			SizeGripStyle = SizeGripStyle.Hide;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
