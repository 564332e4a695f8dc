namespace ALRIRIO
{
    partial class ErrorDialog_WriteReadErr
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog_WriteReadErr));
            this.LET_dataGridView1 = new System.Windows.Forms.DataGridView();
            this.button_OK = new System.Windows.Forms.Button();
            this.LET_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_EｒｒCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_Output = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.LET_dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // LET_dataGridView1
            // 
            resources.ApplyResources(this.LET_dataGridView1, "LET_dataGridView1");
            this.LET_dataGridView1.AllowUserToAddRows = false;
            this.LET_dataGridView1.AllowUserToDeleteRows = false;
            this.LET_dataGridView1.AllowUserToResizeRows = false;
            this.LET_dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LET_dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LET_No,
            this.LET_name,
            this.LET_EｒｒCode});
            this.LET_dataGridView1.Name = "LET_dataGridView1";
            this.LET_dataGridView1.ReadOnly = true;
            this.LET_dataGridView1.RowHeadersVisible = false;
            this.LET_dataGridView1.RowTemplate.Height = 21;
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // LET_No
            // 
            resources.ApplyResources(this.LET_No, "LET_No");
            this.LET_No.Name = "LET_No";
            this.LET_No.ReadOnly = true;
            this.LET_No.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // LET_name
            // 
            resources.ApplyResources(this.LET_name, "LET_name");
            this.LET_name.Name = "LET_name";
            this.LET_name.ReadOnly = true;
            // 
            // LET_EｒｒCode
            // 
            resources.ApplyResources(this.LET_EｒｒCode, "LET_EｒｒCode");
            this.LET_EｒｒCode.Name = "LET_EｒｒCode";
            this.LET_EｒｒCode.ReadOnly = true;
            // 
            // button_Output
            // 
            resources.ApplyResources(this.button_Output, "button_Output");
            this.button_Output.Name = "button_Output";
            this.button_Output.UseVisualStyleBackColor = true;
            this.button_Output.Click += new System.EventHandler(this.button_Output_Click);
            // 
            // ErrorDialog_WriteReadErr
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_Output);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.LET_dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorDialog_WriteReadErr";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Resize += new System.EventHandler(this.ErrorDialog_WriteReadErr_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.LET_dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView LET_dataGridView1;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.DataGridViewTextBoxColumn LET_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn LET_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn LET_EｒｒCode;
        private System.Windows.Forms.Button button_Output;
    }
}
