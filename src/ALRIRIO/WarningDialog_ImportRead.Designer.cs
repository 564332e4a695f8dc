namespace ALRIRIO
{
    partial class WarningDialog_ImportRead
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningDialog_ImportRead));
            this.button_Continue = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_Warning = new System.Windows.Forms.Label();
            this.checkVoltCapa = new System.Windows.Forms.CheckBox();
            this.checkReadonly = new System.Windows.Forms.CheckBox();
            this.checkHide = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // button_Continue
            // 
            resources.ApplyResources(this.button_Continue, "button_Continue");
            this.button_Continue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Continue.Name = "button_Continue";
            this.button_Continue.UseVisualStyleBackColor = true;
            this.button_Continue.Click += new System.EventHandler(this.WarningDialog_ImportRead_OK_Click);
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.WarningDialog_ImportRead_Cancel_Click);
            // 
            // label_Warning
            // 
            resources.ApplyResources(this.label_Warning, "label_Warning");
            this.label_Warning.Name = "label_Warning";
            // 
            // checkVoltCapa
            // 
            resources.ApplyResources(this.checkVoltCapa, "checkVoltCapa");
            this.checkVoltCapa.Name = "checkVoltCapa";
            this.checkVoltCapa.UseVisualStyleBackColor = true;
            // 
            // checkReadonly
            // 
            resources.ApplyResources(this.checkReadonly, "checkReadonly");
            this.checkReadonly.Name = "checkReadonly";
            this.checkReadonly.UseVisualStyleBackColor = true;
            // 
            // checkHide
            // 
            resources.ApplyResources(this.checkHide, "checkHide");
            this.checkHide.Name = "checkHide";
            this.checkHide.UseVisualStyleBackColor = true;
            // 
            // WarningDialog_ImportRead
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkHide);
            this.Controls.Add(this.checkReadonly);
            this.Controls.Add(this.checkVoltCapa);
            this.Controls.Add(this.label_Warning);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Continue);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WarningDialog_ImportRead";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button button_Continue;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_Warning;
        private System.Windows.Forms.CheckBox checkVoltCapa;
        private System.Windows.Forms.CheckBox checkReadonly;
        private System.Windows.Forms.CheckBox checkHide;
    }
}
