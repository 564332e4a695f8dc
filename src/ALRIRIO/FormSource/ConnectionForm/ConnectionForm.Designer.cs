namespace ALRIRIO.FormSource.ConnectionForm
{
    partial class ConnectionForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionForm));
            this.Connect_dataGridView = new System.Windows.Forms.DataGridView();
            this.Col_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Col_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_State = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Model = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OK_button = new System.Windows.Forms.Button();
            this.Cancel_button = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Connect_dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // Connect_dataGridView
            // 
            resources.ApplyResources(this.Connect_dataGridView, "Connect_dataGridView");
            this.Connect_dataGridView.AllowUserToAddRows = false;
            this.Connect_dataGridView.AllowUserToDeleteRows = false;
            this.Connect_dataGridView.AllowUserToResizeRows = false;
            this.Connect_dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Connect_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_No,
            this.Col_Check,
            this.Col_ID,
            this.Col_Name,
            this.Col_State,
            this.Col_Model});
            this.Connect_dataGridView.Name = "Connect_dataGridView";
            this.Connect_dataGridView.RowHeadersVisible = false;
            this.Connect_dataGridView.RowTemplate.Height = 21;
            // 
            // Col_No
            // 
            resources.ApplyResources(this.Col_No, "Col_No");
            this.Col_No.Name = "Col_No";
            this.Col_No.ReadOnly = true;
            // 
            // Col_Check
            // 
            resources.ApplyResources(this.Col_Check, "Col_Check");
            this.Col_Check.Name = "Col_Check";
            // 
            // Col_ID
            // 
            resources.ApplyResources(this.Col_ID, "Col_ID");
            this.Col_ID.Name = "Col_ID";
            this.Col_ID.ValueType = typeof(int);
            // 
            // Col_Name
            // 
            resources.ApplyResources(this.Col_Name, "Col_Name");
            this.Col_Name.Name = "Col_Name";
            // 
            // Col_State
            // 
            resources.ApplyResources(this.Col_State, "Col_State");
            this.Col_State.Name = "Col_State";
            this.Col_State.ReadOnly = true;
            // 
            // Col_Model
            // 
            resources.ApplyResources(this.Col_Model, "Col_Model");
            this.Col_Model.Name = "Col_Model";
            this.Col_Model.ReadOnly = true;
            // 
            // OK_button
            // 
            resources.ApplyResources(this.OK_button, "OK_button");
            this.OK_button.Name = "OK_button";
            this.OK_button.UseVisualStyleBackColor = true;
            this.OK_button.Click += new System.EventHandler(this.OK_button_Click);
            // 
            // Cancel_button
            // 
            resources.ApplyResources(this.Cancel_button, "Cancel_button");
            this.Cancel_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_button.Name = "Cancel_button";
            this.Cancel_button.UseVisualStyleBackColor = true;
            // 
            // ConnectionForm
            // 
            this.AcceptButton = this.OK_button;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel_button;
            this.Controls.Add(this.Cancel_button);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.Connect_dataGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.Connect_dataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView Connect_dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_No;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Col_Check;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_State;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Model;
        private System.Windows.Forms.Button OK_button;
        private System.Windows.Forms.Button Cancel_button;
    }
}
