namespace AlmeTo
{
	partial class Dialog_FuncCodeSetWide
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_FuncCodeSetWide));
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.FuncCodeSet_SpinBox = new AlmeTo.Dialog_FuncCodeSetWide.ExtendedNumericUpDown();
			this.label_Code = new System.Windows.Forms.Label();
			this.checkSpValue = new System.Windows.Forms.CheckBox();
			this.lblFuncHi = new System.Windows.Forms.Label();
			this.lblFuncLo = new System.Windows.Forms.Label();
			this.lblValueHi = new System.Windows.Forms.Label();
			this.lblValueLo = new System.Windows.Forms.Label();
			this.txtDecValue = new AlmeTo.Dialog_FuncCodeSetWide.ExtendedNumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.FuncCodeSet_SpinBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDecValue)).BeginInit();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			resources.ApplyResources(this.button_OK, "button_OK");
			this.button_OK.Name = "button_OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			resources.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// FuncCodeSet_SpinBox
			// 
			resources.ApplyResources(this.FuncCodeSet_SpinBox, "FuncCodeSet_SpinBox");
			this.FuncCodeSet_SpinBox.Name = "FuncCodeSet_SpinBox";
			this.FuncCodeSet_SpinBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FuncCodeSet_SpinBox_KeyDown);
			this.FuncCodeSet_SpinBox.Leave += new System.EventHandler(this.FuncCodeSet_SpinBox_Leave);
			// 
			// label_Code
			// 
			resources.ApplyResources(this.label_Code, "label_Code");
			this.label_Code.Name = "label_Code";
			// 
			// checkSpValue
			// 
			resources.ApplyResources(this.checkSpValue, "checkSpValue");
			this.checkSpValue.Name = "checkSpValue";
			this.checkSpValue.UseVisualStyleBackColor = true;
			// 
			// lblFuncHi
			// 
			resources.ApplyResources(this.lblFuncHi, "lblFuncHi");
			this.lblFuncHi.Name = "lblFuncHi";
			// 
			// lblFuncLo
			// 
			resources.ApplyResources(this.lblFuncLo, "lblFuncLo");
			this.lblFuncLo.Name = "lblFuncLo";
			// 
			// lblValueHi
			// 
			resources.ApplyResources(this.lblValueHi, "lblValueHi");
			this.lblValueHi.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblValueHi.Name = "lblValueHi";
			// 
			// lblValueLo
			// 
			resources.ApplyResources(this.lblValueLo, "lblValueLo");
			this.lblValueLo.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblValueLo.Name = "lblValueLo";
			// 
			// txtDecValue
			// 
			resources.ApplyResources(this.txtDecValue, "txtDecValue");
			this.txtDecValue.Maximum = new decimal(new int[] {
			2147483647,
			0,
			0,
			0});
			this.txtDecValue.Minimum = new decimal(new int[] {
			2147483647,
			0,
			0,
			-2147483648});
			this.txtDecValue.Name = "txtDecValue";
			this.txtDecValue.Value = new decimal(new int[] {
			2147483647,
			0,
			0,
			-2147483648});
			this.txtDecValue.ValueChanged += new System.EventHandler(this.txtDecValue_TextChanged);
			this.txtDecValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FuncCodeSet_SpinBox_KeyDown);
			this.txtDecValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDecValue_KeyPress);
			this.txtDecValue.Leave += new System.EventHandler(this.FuncCodeSet_SpinBox_Leave);
			// 
			// Dialog_FuncCodeSetWide
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtDecValue);
			this.Controls.Add(this.lblValueLo);
			this.Controls.Add(this.lblFuncLo);
			this.Controls.Add(this.lblValueHi);
			this.Controls.Add(this.lblFuncHi);
			this.Controls.Add(this.checkSpValue);
			this.Controls.Add(this.label_Code);
			this.Controls.Add(this.FuncCodeSet_SpinBox);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Dialog_FuncCodeSetWide";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.FuncCodeSet_SpinBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDecValue)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Label label1;
		private Dialog_FuncCodeSetWide.ExtendedNumericUpDown FuncCodeSet_SpinBox;
		private System.Windows.Forms.Label label_Code;
		private System.Windows.Forms.CheckBox checkSpValue;
		private System.Windows.Forms.Label lblFuncHi;
		private System.Windows.Forms.Label lblFuncLo;
		private System.Windows.Forms.Label lblValueHi;
		private System.Windows.Forms.Label lblValueLo;
		private Dialog_FuncCodeSetWide.ExtendedNumericUpDown txtDecValue;
	}
}
