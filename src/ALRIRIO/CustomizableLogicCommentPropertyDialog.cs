/*
 * A modal editor for the Comment text of a CustomizableLogicCommentControl. The constructor loads
 * the control's current comment and caps typing at the configured maximum. OK checks the text and
 * writes it back to the control only if the checks pass, then closes with DialogResult.OK. Cancel
 * closes without touching the control. When ReadOnly is set, the text box and OK are locked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CommonParts;

namespace ALRIRIO
{
	public class CustomizableLogicCommentPropertyDialog : CustomizableLogicPropertyDialog
	{
		private CustomizableLogicCommentControl m_control;

		private IContainer components;

		private Button button_Cancel;

		private Button button_OK;

		private TextBox textBox_Comment;

		private Label label_Comment;

		public CustomizableLogicCommentPropertyDialog(CustomizableLogicCommentControl control)
		{
			InitializeComponent();
			m_control = control;
			// MaxLength limits only what the user types, so a longer stored comment still loads in
			// full here; CheckInputData reports it on OK.
			textBox_Comment.MaxLength = CustomizableLogicIni.CSTMINF.MaxExplanation;
			textBox_Comment.Text = m_control.Comment;
		}

		protected override void UpdateUIMask()
		{
			base.UpdateUIMask();
			textBox_Comment.ReadOnly = ReadOnly;
			button_OK.Enabled = !ReadOnly;
		}

		/// <summary>
		/// The encoding check runs before the length check, so only the first failure is reported.
		/// On failure it warns, refocuses the box and returns false, which keeps the dialog open.
		/// </summary>
		private bool CheckInputData()
		{
			if (!Common.IsAllowMultiByteText(textBox_Comment.Text, true))
			{
				Common.dispWarning(Properties.Resources.WarnMsg_EncodingMiss);
				ControlFunc.SetFocus(textBox_Comment);
				return false;
			}
			if (!ControlFunc.IsInnerLength(textBox_Comment))
			{
				CustomizableLogicMsgBox.ShowStringLengthOver(textBox_Comment.MaxLength);
				ControlFunc.SetFocus(textBox_Comment);
				return false;
			}
			return true;
		}

		private void button_OK_Click(object sender, EventArgs e)
		{
			if (CheckInputData())
			{
				// The control is updated only after validation passes, so rejected or cancelled
				// edits never reach it.
				m_control.Comment = textBox_Comment.Text;
				base.DialogResult = DialogResult.OK;
				Close();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicCommentPropertyDialog));
			button_Cancel = new System.Windows.Forms.Button();
			button_OK = new System.Windows.Forms.Button();
			textBox_Comment = new System.Windows.Forms.TextBox();
			label_Comment = new System.Windows.Forms.Label();
			SuspendLayout();
			resources.ApplyResources(button_Cancel, "button_Cancel");
			button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			button_Cancel.Name = "button_Cancel";
			button_Cancel.UseVisualStyleBackColor = true;
			resources.ApplyResources(button_OK, "button_OK");
			button_OK.Name = "button_OK";
			button_OK.UseVisualStyleBackColor = true;
			button_OK.Click += new System.EventHandler(button_OK_Click);
			textBox_Comment.AcceptsReturn = true;
			resources.ApplyResources(textBox_Comment, "textBox_Comment");
			textBox_Comment.Name = "textBox_Comment";
			resources.ApplyResources(label_Comment, "label_Comment");
			label_Comment.Name = "label_Comment";
			base.AcceptButton = button_OK;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = button_Cancel;
			base.Controls.Add(label_Comment);
			base.Controls.Add(textBox_Comment);
			base.Controls.Add(button_Cancel);
			base.Controls.Add(button_OK);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "CustomizableLogicCommentPropertyDialog";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
