/*
 * Shows the define files found by WrapDefineFileFilter for the model number passed in, in a
 * read-only, single-select grid of ROM version, file name and full path. The caller can set
 * SelectedFilePath before showing the dialog so that the matching row starts selected. After
 * DialogResult.OK, the caller reads the chosen file's full path from the same property. OnLoad
 * fills the grid, and the OK button stays disabled while the grid has no current row. Cancel
 * closes the dialog through CancelButton and its DialogResult.Cancel, without changing the stored
 * path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeTo
{
	public class Dialog_DefineFileSelect : Form
	{
		private int m_nKisyuEnum;

		private IContainer components;

		private TableLayoutPanel tableLayoutPanel_Button;

		private Button button_OK;

		private Button button_Cancel;

		private DataGridView dataGridView_DefineFile;

		private DataGridViewTextBoxColumn Column_RomVersion;

		private DataGridViewTextBoxColumn Column_FileName;

		private DataGridViewTextBoxColumn Column_FullPath;

		/// <summary>
		/// Starts empty, so no row is preselected unless the caller sets a path; it is overwritten
		/// only when OK validates.
		/// </summary>
		private string m_strSelectedFilePath = string.Empty;

		[Browsable(false)]
		public string SelectedFilePath
		{
			get
			{
				return m_strSelectedFilePath;
			}
			set
			{
				m_strSelectedFilePath = value;
			}
		}

		public Dialog_DefineFileSelect(int nKisyuEnum)
		{
			InitializeComponent();
			// Header visual styles are turned off so that the custom header style applies. The
			// selection colours are then copied from the normal colours, so clicking a header does
			// not highlight it.
			dataGridView_DefineFile.EnableHeadersVisualStyles = false;
			dataGridView_DefineFile.ColumnHeadersDefaultCellStyle.SelectionBackColor = dataGridView_DefineFile.ColumnHeadersDefaultCellStyle.BackColor;
			dataGridView_DefineFile.ColumnHeadersDefaultCellStyle.SelectionForeColor = dataGridView_DefineFile.ColumnHeadersDefaultCellStyle.ForeColor;
			m_nKisyuEnum = nKisyuEnum;
		}

		private void UpdateUiMask()
		{
			button_OK.Enabled = dataGridView_DefineFile.CurrentRow != null;
		}

		private void UpdateData()
		{
			// Rebuilds from scratch on each call, so rows never duplicate. The filter is disposed
			// by the using block once the rows are copied.
			dataGridView_DefineFile.Rows.Clear();
			using (WrapDefineFileFilter wrapDefineFileFilter = new WrapDefineFileFilter(m_nKisyuEnum))
			{
				WrapDefineFileInfo[] array = wrapDefineFileFilter.SearchDefineFiles();
				int num = -1;
				WrapDefineFileInfo[] array2 = array;
				foreach (WrapDefineFileInfo wrapDefineFileInfo in array2)
				{
					int num2 = dataGridView_DefineFile.Rows.Add();
					// Each new row is explicitly deselected so that only the row matching the
					// stored path ends up selected.
					dataGridView_DefineFile.Rows[num2].Selected = false;
					dataGridView_DefineFile[Column_FileName.Index, num2].Value = wrapDefineFileInfo.FileName;
					dataGridView_DefineFile[Column_RomVersion.Index, num2].Value = wrapDefineFileInfo.RomVer;
					// The full path is SearchDirectory joined with FileName. It is compared
					// exactly against m_strSelectedFilePath, so differences in case or separators
					// prevent a match.
					string text = System.IO.Path.Combine(wrapDefineFileFilter.SearchDirectory, wrapDefineFileInfo.FileName);
					dataGridView_DefineFile[Column_FullPath.Index, num2].Value = text;
					if (text == m_strSelectedFilePath)
					{
						// If several rows match, the last one wins; -1 means no match, and then
						// nothing is selected.
						num = num2;
					}
				}
				if (num >= 0 && dataGridView_DefineFile.RowCount > num)
				{
					dataGridView_DefineFile.Rows[num].Selected = true;
				}
			}
		}

		private bool SaveAndValidate()
		{
			bool result = false;
			// With no selected row the indexer throws; button_OK_Click's catch swallows the
			// exception and the dialog stays open.
			if (dataGridView_DefineFile.SelectedRows[0] != null)
			{
				m_strSelectedFilePath = dataGridView_DefineFile.SelectedRows[0].Cells[Column_FullPath.Index].Value.ToString();
				// Succeeds only when the row holds a non-empty path, and only then does OK set
				// DialogResult.
				result = !string.IsNullOrEmpty(m_strSelectedFilePath);
			}
			return result;
		}

		protected override void OnLoad(EventArgs e)
		{
			try
			{
				UpdateData();
				UpdateUiMask();
			}
			catch
			{
			}
			// base.OnLoad runs even if loading the grid failed, so Load handlers still fire on an
			// empty grid.
			base.OnLoad(e);
		}

		private void control_UpdateUiMask(object sender, EventArgs e)
		{
			try
			{
				UpdateUiMask();
			}
			catch
			{
			}
		}

		private void button_OK_Click(object sender, EventArgs e)
		{
			try
			{
				if (SaveAndValidate())
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch
			{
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Dialog_DefineFileSelect));
			DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
			tableLayoutPanel_Button = new TableLayoutPanel();
			button_OK = new Button();
			button_Cancel = new Button();
			dataGridView_DefineFile = new DataGridView();
			Column_RomVersion = new DataGridViewTextBoxColumn();
			Column_FileName = new DataGridViewTextBoxColumn();
			Column_FullPath = new DataGridViewTextBoxColumn();
			tableLayoutPanel_Button.SuspendLayout();
			((ISupportInitialize)dataGridView_DefineFile).BeginInit();
			SuspendLayout();
			resources.ApplyResources(tableLayoutPanel_Button, "tableLayoutPanel_Button");
			tableLayoutPanel_Button.Controls.Add(button_OK, 1, 0);
			tableLayoutPanel_Button.Controls.Add(button_Cancel, 3, 0);
			tableLayoutPanel_Button.Name = "tableLayoutPanel_Button";
			resources.ApplyResources(button_OK, "button_OK");
			button_OK.Name = "button_OK";
			button_OK.UseVisualStyleBackColor = true;
			button_OK.Click += new EventHandler(button_OK_Click);
			button_Cancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(button_Cancel, "button_Cancel");
			button_Cancel.Name = "button_Cancel";
			button_Cancel.UseVisualStyleBackColor = true;
			dataGridView_DefineFile.AllowUserToAddRows = false;
			dataGridView_DefineFile.AllowUserToDeleteRows = false;
			dataGridView_DefineFile.AllowUserToResizeRows = false;
			resources.ApplyResources(dataGridView_DefineFile, "dataGridView_DefineFile");
			headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			headerStyle.BackColor = SystemColors.Control;
			headerStyle.Font = new Font("MS UI Gothic", 9f);
			headerStyle.ForeColor = SystemColors.WindowText;
			headerStyle.SelectionBackColor = SystemColors.Highlight;
			headerStyle.SelectionForeColor = SystemColors.HighlightText;
			headerStyle.WrapMode = DataGridViewTriState.True;
			dataGridView_DefineFile.ColumnHeadersDefaultCellStyle = headerStyle;
			dataGridView_DefineFile.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridView_DefineFile.Columns.AddRange(new DataGridViewColumn[] { Column_RomVersion, Column_FileName, Column_FullPath });
			dataGridView_DefineFile.MultiSelect = false;
			dataGridView_DefineFile.Name = "dataGridView_DefineFile";
			dataGridView_DefineFile.ReadOnly = true;
			dataGridView_DefineFile.RowHeadersVisible = false;
			dataGridView_DefineFile.RowTemplate.Height = 21;
			dataGridView_DefineFile.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			resources.ApplyResources(Column_RomVersion, "Column_RomVersion");
			Column_RomVersion.Name = "Column_RomVersion";
			Column_RomVersion.ReadOnly = true;
			resources.ApplyResources(Column_FileName, "Column_FileName");
			Column_FileName.Name = "Column_FileName";
			Column_FileName.ReadOnly = true;
			resources.ApplyResources(Column_FullPath, "Column_FullPath");
			Column_FullPath.Name = "Column_FullPath";
			Column_FullPath.ReadOnly = true;
			AcceptButton = button_OK;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = button_Cancel;
			Controls.Add(dataGridView_DefineFile);
			Controls.Add(tableLayoutPanel_Button);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "Dialog_DefineFileSelect";
			ShowIcon = false;
			ShowInTaskbar = false;
			tableLayoutPanel_Button.ResumeLayout(false);
			((ISupportInitialize)dataGridView_DefineFile).EndInit();
			ResumeLayout(false);
		}
	}
}
