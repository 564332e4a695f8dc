namespace AlmeTo
{
	partial class InfoDialog_CommWrite
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoDialog_CommWrite));
			this.Label1 = new System.Windows.Forms.Label();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.progressBar_Comm = new System.Windows.Forms.ProgressBar();
			this.CommTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// Label1
			// 
			resources.ApplyResources(this.Label1, "Label1");
			this.Label1.Name = "Label1";
			// 
			// button_Cancel
			// 
			resources.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// progressBar_Comm
			// 
			resources.ApplyResources(this.progressBar_Comm, "progressBar_Comm");
			this.progressBar_Comm.Name = "progressBar_Comm";
			// 
			// InfoDialog_CommWrite
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.progressBar_Comm);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.Label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InfoDialog_CommWrite";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InfoDialog_CommWrite_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		public System.Windows.Forms.Label Label1;
		public System.Windows.Forms.Button button_Cancel;
		public System.Windows.Forms.ProgressBar progressBar_Comm;
		private System.Windows.Forms.Timer CommTimer;
		public int Value
		{
			get
			{
				return	progressBar_Comm.Value;
			}
			set
			{
				progressBar_Comm.Value = value;
			}
		}
		public int Minimum
		{
			get
			{
				return	progressBar_Comm.Minimum;
			}
			set
			{
				progressBar_Comm.Minimum = value;
			}
		}
		public int Maximum
		{
			get
			{
				return	progressBar_Comm.Maximum;
			}
			set
			{
				progressBar_Comm.Maximum = value;
			}
		}

	}
}
