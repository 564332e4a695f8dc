/*
 * A modal dialog lets the user choose which catalogue items appear on an I/O monitor and in what
 * order, for four groups: digital input, digital output, analog input and analog output. The
 * constructor creates one single-column DataTable per group inside a shared DataSet and binds each
 * table to its grid through a combo-box column. It then reads the current monitor file into
 * per-group selection lists and copies their IDs into the rows. Editing narrows each combo to IDs
 * not used elsewhere in the same grid and marks the dialog dirty. Saving writes the non-empty rows
 * back as an INI-style text file. Open, save and reset record the path in the file at defaultPath
 * and raise UpdateIniFile; filePath, updateFlg and the hooked editing control are the state the
 * handlers share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using static ALRIRIO.Class.CINIread;
using ALRIRIO.Properties;

namespace ALRIRIO.FormSource.DriveMonitor.Dialog
{
    public class Dialog_SelectIOMonitor : Form
    {
        /// <summary>
        /// Names of the four DataTables in dataSet. Init, load and save all look tables up by these
        /// names, so they must stay distinct.
        /// </summary>
        private const string INPUT_DS = "Input";
        private const string OUTPUT_DS = "Output";
        private const string INPUT_ANALOG_DS = "InputAnalog";//AI
        private const string OUTPUT_ANALOG_DS = "OutputAnalog";//AO
        /// <summary>
        /// ID_COL is the only column of each bound table and the value member of the combo lists.
        /// ITEM_COL holds the display name in those lists and also names the grid column.
        /// </summary>
        private const string ID_COL = "ID";
        private const string ITEM_COL = "項目";
        /// <summary>
        /// Section name used both in the monitor file and in the file at defaultPath.
        /// </summary>
        private const string KEY_IO_FILE = "IOMonitor";
        /// <summary>
        /// Read keys: a per-group entry count, plus per-entry key patterns where {0} is the
        /// zero-based position, for example DispX0, DispX1.
        /// </summary>
        private const string KEY_IO_COUNT_X ="DisplayXCount";
        private const string KEY_IO_COUNT_Y = "DisplayYCount";
        private const string KEY_IO_COUNT_AX = "DisplayAXCount";
        private const string KEY_IO_COUNT_AY = "DisplayAYCount";
        private const string KEY_IO_DISP_X = "DispX{0}";
        private const string KEY_IO_DISP_Y = "DispY{0}";
        private const string KEY_IO_DISP_AX = "DispAX{0}";
        private const string KEY_IO_DISP_AY = "DispAY{0}";
        /// <summary>
        /// Lines written at the top of a saved file, ending with the section header. The write
        /// formats below mirror the read keys, so a saved file can be reopened and passes
        /// CheckFile.
        /// </summary>
        private const string HEADER1 = ";=======================================================================";
        private const string HEADER2 = ";I/Oモニタ表示項目";
        private const string HEADER3 = ";=======================================================================";
        private const string HEADER4 = "[" + KEY_IO_FILE + "]";
        private const string KEY_IO_DISP_X_W = "DispX{0}={1}";
        private const string KEY_IO_DISP_Y_W = "DispY{0}={1}";
        private const string KEY_IO_DISP_AX_W = "DispAX{0}={1}";
        private const string KEY_IO_DISP_AY_W = "DispAY{0}={1}";
        private const string KEY_IO_COUNT_X_W = "DisplayXCount={0}";
        private const string KEY_IO_COUNT_Y_W = "DisplayYCount={0}";
        private const string KEY_IO_COUNT_AX_W = "DisplayAXCount={0}";
        private const string KEY_IO_COUNT_AY_W = "DisplayAYCount={0}";
        /// <summary>
        /// Keys in the file at defaultPath. File holds the monitor file last opened or saved;
        /// Default holds the default file name that open, save and reset compare against or fall
        /// back to.
        /// </summary>
        private const string KEY_FILE = "File";
        private const string FILE_FILTER = "txtファイル(*.txt)|*.txt|すべてのファイル(*.*)|*.*";
        private const string KEY_DEFAULT = "Default";

        /// <summary>
        /// Current selections per group, rebuilt from filePath by SetDisplayItem. Their order
        /// follows the file's Disp indexes, and IDs not found in the catalogue are dropped.
        /// </summary>
        private List<IOMonitorData> ioMonitorInputList;
        private List<IOMonitorData> ioMonitorOutputList;
        private List<IOMonitorData> ioMonitorInputAnalogList;//AI
        private List<IOMonitorData> ioMonitorOutputAnalogList;//AO
        /// <summary>
        /// Full catalogues supplied by the caller. Each Count also fixes how many rows its grid
        /// gets.
        /// </summary>
        private List<IOMonitorData> ioMonitorInputAllList;
        private List<IOMonitorData> ioMonitorOutputAllList;
        private List<IOMonitorData> ioMonitorInputAnalogAllList;//AI
        private List<IOMonitorData> ioMonitorOutputAnalogAllList;//AO
        private DataSet dataSet;
        /// <summary>
        /// Monitor file currently shown. defaultPath is the settings file holding the File and
        /// Default keys, and its parent folder name gives the model name.
        /// </summary>
        private string filePath;
        private string defaultPath;
        /// <summary>
        /// Set when a combo selection changes during editing and cleared after a successful open,
        /// save or reset. Open and close check it to warn about unsaved work.
        /// </summary>
        private bool updateFlg;
        /// <summary>
        /// Editing control currently hooked for SelectedIndexChanged. It is kept so CellEndEdit can
        /// unhook it, because the grid reuses the same control across edits.
        /// </summary>
        private DataGridViewComboBoxEditingControl dataGridViewComboBoxEditCtrl;

        /// <summary>
        /// True once this dialog has written a path into the file at defaultPath through open, save
        /// or reset. Nothing in the dialog sets it back to false after the constructor.
        /// </summary>
        public bool UpdateIniFile
        {
            get;
            private set;
        }



        #region InitializeComponent
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All four grids share the same three edit handlers. DataGridView_CellBeginEdit tells the
        /// grids apart by the Name set here, so renaming a grid needs a matching change there.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_SelectIOMonitor));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.inputDataGridView = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.button_Initialize = new System.Windows.Forms.Button();
            this.button_saveIOFile = new System.Windows.Forms.Button();
            this.button_openIOFile = new System.Windows.Forms.Button();
            this.button_closeIOForm = new System.Windows.Forms.Button();
            this.outputDataGridView = new System.Windows.Forms.DataGridView();
            this.inputAnalogDataGridView = new System.Windows.Forms.DataGridView();
            this.outputAnalogDataGridView = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputDataGridView)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outputDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputAnalogDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputAnalogDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.inputDataGridView, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.outputDataGridView, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.inputAnalogDataGridView, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.outputAnalogDataGridView, 6, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label4, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.label5, 6, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // inputDataGridView
            // 
            this.inputDataGridView.AllowUserToAddRows = false;
            this.inputDataGridView.AllowUserToDeleteRows = false;
            this.inputDataGridView.AllowUserToResizeColumns = false;
            this.inputDataGridView.AllowUserToResizeRows = false;
            this.inputDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.inputDataGridView.ColumnHeadersVisible = false;
            resources.ApplyResources(this.inputDataGridView, "inputDataGridView");
            this.inputDataGridView.Name = "inputDataGridView";
            this.inputDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.inputDataGridView.RowHeadersVisible = false;
            this.inputDataGridView.RowTemplate.Height = 21;
            this.inputDataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridView_CellBeginEdit);
            this.inputDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellEndEdit);
            this.inputDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridView_EditingControlShowing);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 3);
            this.tableLayoutPanel2.Controls.Add(this.button_Initialize, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_saveIOFile, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_openIOFile, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_closeIOForm, 3, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // button_Initialize
            // 
            resources.ApplyResources(this.button_Initialize, "button_Initialize");
            this.button_Initialize.Name = "button_Initialize";
            this.button_Initialize.UseVisualStyleBackColor = true;
            this.button_Initialize.Click += new System.EventHandler(this.button_Initialize_Click);
            // 
            // button_saveIOFile
            // 
            resources.ApplyResources(this.button_saveIOFile, "button_saveIOFile");
            this.button_saveIOFile.Name = "button_saveIOFile";
            this.button_saveIOFile.UseVisualStyleBackColor = true;
            this.button_saveIOFile.Click += new System.EventHandler(this.button_saveIOFile_Click);
            // 
            // button_openIOFile
            // 
            resources.ApplyResources(this.button_openIOFile, "button_openIOFile");
            this.button_openIOFile.Name = "button_openIOFile";
            this.button_openIOFile.UseVisualStyleBackColor = true;
            this.button_openIOFile.Click += new System.EventHandler(this.button_openIOFile_Click);
            // 
            // button_closeIOForm
            // 
            resources.ApplyResources(this.button_closeIOForm, "button_closeIOForm");
            this.button_closeIOForm.Name = "button_closeIOForm";
            this.button_closeIOForm.UseVisualStyleBackColor = true;
            this.button_closeIOForm.Click += new System.EventHandler(this.button_closeIOForm_Click);
            // 
            // outputDataGridView
            // 
            this.outputDataGridView.AllowUserToAddRows = false;
            this.outputDataGridView.AllowUserToDeleteRows = false;
            this.outputDataGridView.AllowUserToResizeColumns = false;
            this.outputDataGridView.AllowUserToResizeRows = false;
            this.outputDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.outputDataGridView.ColumnHeadersVisible = false;
            resources.ApplyResources(this.outputDataGridView, "outputDataGridView");
            this.outputDataGridView.Name = "outputDataGridView";
            this.outputDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.outputDataGridView.RowHeadersVisible = false;
            this.outputDataGridView.RowTemplate.Height = 21;
            this.outputDataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridView_CellBeginEdit);
            this.outputDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellEndEdit);
            this.outputDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridView_EditingControlShowing);
            // 
            // inputAnalogDataGridView
            // 
            this.inputAnalogDataGridView.AllowUserToAddRows = false;
            this.inputAnalogDataGridView.AllowUserToDeleteRows = false;
            this.inputAnalogDataGridView.AllowUserToResizeColumns = false;
            this.inputAnalogDataGridView.AllowUserToResizeRows = false;
            this.inputAnalogDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.inputAnalogDataGridView.ColumnHeadersVisible = false;
            resources.ApplyResources(this.inputAnalogDataGridView, "inputAnalogDataGridView");
            this.inputAnalogDataGridView.Name = "inputAnalogDataGridView";
            this.inputAnalogDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.inputAnalogDataGridView.RowHeadersVisible = false;
            this.inputAnalogDataGridView.RowTemplate.Height = 21;
            this.inputAnalogDataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridView_CellBeginEdit);
            this.inputAnalogDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellEndEdit);
            this.inputAnalogDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridView_EditingControlShowing);
            // 
            // outputAnalogDataGridView
            // 
            this.outputAnalogDataGridView.AllowUserToAddRows = false;
            this.outputAnalogDataGridView.AllowUserToDeleteRows = false;
            this.outputAnalogDataGridView.AllowUserToResizeColumns = false;
            this.outputAnalogDataGridView.AllowUserToResizeRows = false;
            this.outputAnalogDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.outputAnalogDataGridView.ColumnHeadersVisible = false;
            resources.ApplyResources(this.outputAnalogDataGridView, "outputAnalogDataGridView");
            this.outputAnalogDataGridView.Name = "outputAnalogDataGridView";
            this.outputAnalogDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.outputAnalogDataGridView.RowHeadersVisible = false;
            this.outputAnalogDataGridView.RowTemplate.Height = 21;
            this.outputAnalogDataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridView_CellBeginEdit);
            this.outputAnalogDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellEndEdit);
            this.outputAnalogDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridView_EditingControlShowing);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // Dialog_SelectIOMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_SelectIOMonitor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputDataGridView)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.outputDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputAnalogDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputAnalogDataGridView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button button_openIOFile;
        private Button button_closeIOForm;
        private Button button_saveIOFile;
        private Label label1;
        private DataGridView inputDataGridView;
        private DataGridView outputDataGridView;
        private DataGridView inputAnalogDataGridView;//AI
        private DataGridView outputAnalogDataGridView;//AO
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Button button_Initialize;

        #region Method
        /// <summary>
        /// Order matters here. The catalogues and paths must be stored before InitAllDataGridView
        /// creates the tables and combo lists, and the tables must exist before SetIOMonitorItem
        /// fills them from inFile. inFile2 becomes defaultPath.
        /// </summary>
        public Dialog_SelectIOMonitor(List<IOMonitorData> inData, List<IOMonitorData> outData
            ,List<IOMonitorData> inAnaData, List<IOMonitorData> outAnaData
            , string inFile, string inFile2)
        {
            InitializeComponent();

            this.ioMonitorInputAllList = inData;
            this.ioMonitorOutputAllList = outData;
            this.ioMonitorInputAnalogAllList = inAnaData;
            this.ioMonitorOutputAnalogAllList = outAnaData;
            this.filePath = inFile;
            this.defaultPath = inFile2;

            this.dataSet = new DataSet();

            InitAllDataGridView();
            SetIOMonitorItem();           

            UpdateIniFile = false;
        }

        /// <summary>
        /// Asks before discarding unsaved edits, then lets the user pick a file, re-prompting until
        /// it passes CheckFile. It then loads the file and records it in the file at defaultPath.
        /// Cancelling either prompt leaves the current file and grids untouched.
        /// </summary>
        private void button_openIOFile_Click(object sender, EventArgs e)
        {
            if (updateFlg)
            {
                switch (Common.dispInfoOKCancel(string.Format(Resources.WarnMsg_NoSaveOpen)))
                {
                    case DialogResult.Cancel:
                        return;
                    default:
                        break;
                }
            }

            OpenFileDialog dialog = new OpenFileDialog();
            // When the current file has the default name, the dialog starts in the user's document
            // folder rather than the default file's folder. A current path that no longer exists
            // falls back to the same place.
            if (Path.GetFileName(filePath) == GetMonitorDefault())
            {
                dialog.InitialDirectory = Common.GetUserDefaultDocument("");
            }
            else if (File.Exists(filePath))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(filePath);
            }
            else
            {
                dialog.InitialDirectory = Common.GetUserDefaultDocument("");
            }
            dialog.Filter = Resources.ErrorDlg_Text_Files + "|*.txt|" +
                               Resources.ErrorDlg_All_Files + "|*.*";
            dialog.FilterIndex = 1;
            dialog.Title = Resources.Str_Open;
            dialog.RestoreDirectory = true;
            dialog.FileOk += new System.ComponentModel.CancelEventHandler(Common.IsSaveFilePathFileOkHandler);


            while (true)
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (CheckFile(dialog.FileName))
                {
                    break;
                }

                Common.dispInfoOK(string.Format(Resources.InfoMsg_DifferentFileFormat));
            }

            // filePath must change before SetIOMonitorItem runs, because that method reads from
            // it.
            filePath = dialog.FileName;


            SetIOMonitorItem();

            WriteMonitorSet(filePath);

            updateFlg = false;
            UpdateIniFile = true;
        }

        private void button_saveIOFile_Click(object sender, EventArgs e)
        {
            SaveIOFile();
        }

        /// <summary>
        /// Yes runs the save and then closes, even when the save dialog is cancelled, because
        /// SaveIOFile returns quietly on cancel. No closes without saving, and Cancel keeps the
        /// dialog open.
        /// </summary>
        private void button_closeIOForm_Click(object sender, EventArgs e)
        {
            if (updateFlg)
            {
                switch (Common.dispInfoYesNoCancel(string.Format(Resources.WarnMsg_NoSaveClose)))
                {
                    case DialogResult.Yes:
                        SaveIOFile();
                        break;
                    case DialogResult.Cancel:
                        return;
                    default:
                        break;
                }
            }
            this.Close();
        }

        /// <summary>
        /// 編集時に既に選ばれている値を除外する
        /// </summary>
        private void DataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Collects the IDs chosen in every other row of this grid so the edited row cannot
            // pick a duplicate; the edited row's own ID stays offered. Example: rows 3, empty, 5
            // with row 0 edited gives selected = {5}, so the list offers blank, 3 and every other
            // ID except 5.
            DataGridView dg = (DataGridView)sender;
            DataTable dt = (DataTable)dg.DataSource;

            List<int> selected = new List<int>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i][ID_COL].ToString() != "" && i != e.RowIndex)
                {
                    selected.Add(int.Parse(dt.Rows[i][ID_COL].ToString()));
                }
            }

            // Chooses the catalogue by the grid's designer Name. An unmatched name leaves an empty
            // list, so only the blank entry is offered.
            List<IOMonitorData> allList = new List<IOMonitorData>();
            if (dg.Name == "inputDataGridView")
            {
                allList = ioMonitorInputAllList;
            }else if (dg.Name == "outputDataGridView")
            {
                allList = ioMonitorOutputAllList;
            }
            else if (dg.Name == "inputAnalogDataGridView")//AI
            {
                allList = ioMonitorInputAnalogAllList;
            }
            else if (dg.Name == "outputAnalogDataGridView")//AO
            {
                allList = ioMonitorOutputAnalogAllList;
            }

            DataTable allDt = new DataTable("AllData");
            allDt.Columns.Add(ITEM_COL, typeof(string));
            allDt.Columns.Add(ID_COL, typeof(string));
            // The leading blank entry lets the user clear a slot; WriteDetailFile skips blank IDs
            // on save.
            allDt.Rows.Add("", "");
            for (int i = 0; i < allList.Count; i++)
            {
                if (selected.Contains(allList[i].ID))
                {
                    continue;
                }
                allDt.Rows.Add(allList[i].DisplayName, allList[i].ID);
            }

            // Replaces the list of this one cell only; other cells keep the column-wide list set
            // in InitDataGridView. Index 0 is the grid's only column.
            DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)dg.Rows[e.RowIndex].Cells[0];
            combo.DataSource = allDt;
        }

        /// <summary>
        /// The cells hold IDs; they are shown as item names (for grids whose combo column does not
        /// show its DisplayMember by itself).
        /// </summary>
        private void DataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Empty slots (DBNull or empty text) fail the parse and keep default formatting. An ID
            // missing from the catalogue also falls through, because getDisplayName then returns
            // an empty string.
            int id;
            if (!int.TryParse(e.Value as string, out id))
            {
                return;
            }
            DataGridView dg = (DataGridView)sender;
            // Picks the catalogue by grid reference; any grid other than the first three is
            // treated as the analog output grid.
            List<IOMonitorData> allList = dg == inputDataGridView ? ioMonitorInputAllList
                : dg == outputDataGridView ? ioMonitorOutputAllList
                : dg == inputAnalogDataGridView ? ioMonitorInputAnalogAllList
                : ioMonitorOutputAnalogAllList;
            string name = getDisplayName(id, allList);
            if (name != "")
            {
                e.Value = name;
                e.FormattingApplied = true;
            }
        }

        private void DataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Hooks the shown editor so that any selection change marks the dialog dirty. The cast
            // holds because each grid's only column is the combo column.
            this.dataGridViewComboBoxEditCtrl = (DataGridViewComboBoxEditingControl)e.Control;
            this.dataGridViewComboBoxEditCtrl.SelectedIndexChanged += new System.EventHandler(this.dataGridViewComboBoxEditCtrl_SelectedIndexChanged);
        }

        private void dataGridViewComboBoxEditCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateFlg = true;
        }

        private void DataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Unhooks the handler added when editing began. Without this, the reused editing
            // control would gain one extra subscription per edit.
            if (this.dataGridViewComboBoxEditCtrl != null)
            {
                this.dataGridViewComboBoxEditCtrl.SelectedIndexChanged -= new System.EventHandler(this.dataGridViewComboBoxEditCtrl_SelectedIndexChanged);
                this.dataGridViewComboBoxEditCtrl = null;
            }
        }

        private void button_Initialize_Click(object sender, EventArgs e)
        {
            SettingFile_Initial();
        }

        /// <summary>
        /// データグリッドビュー初期化
        /// </summary>
        private void InitAllDataGridView()
        {
            // Must run only once per dialog, because adding a table whose name already exists in
            // the DataSet throws.
            InitDataGridView(inputDataGridView, INPUT_DS, ioMonitorInputAllList);
            InitDataGridView(outputDataGridView, OUTPUT_DS, ioMonitorOutputAllList);
            InitDataGridView(inputAnalogDataGridView, INPUT_ANALOG_DS, ioMonitorInputAnalogAllList);//AI
            InitDataGridView(outputAnalogDataGridView, OUTPUT_ANALOG_DS, ioMonitorOutputAnalogAllList);//AO
        }

        private void InitDataGridView(DataGridView gridView, string name, List<IOMonitorData> allList)
        {
            dataSet.Tables.Add(name);
            DataTable dt = dataSet.Tables[name];
            gridView.DataSource = dt;
            gridView.AutoGenerateColumns = false;

            // The table is new and empty, so Clear removes nothing. The string ID column is what
            // the combo column binds to through DataPropertyName.
            dt.Clear();
            dt.Columns.Add(ID_COL, typeof(string));

            DataTable allDt = new DataTable("AllData");
            allDt.Columns.Add(ITEM_COL, typeof(string));
            allDt.Columns.Add(ID_COL, typeof(string));
            allDt.Rows.Add("", "");

            for (int i = 0; i < allList.Count; i++)
            {
                allDt.Rows.Add(allList[i].DisplayName, allList[i].ID);
            }

            // With ValueMember set to ID, the cell stores the ID string while the list shows
            // names. DisplayStyle Nothing hides the drop-down button until the cell is edited.
            DataGridViewComboBoxColumn comboBoxColumn = new DataGridViewComboBoxColumn();
            comboBoxColumn.DataPropertyName = ID_COL;
            comboBoxColumn.DataSource = allDt;
            comboBoxColumn.ValueMember = ID_COL;
            comboBoxColumn.DisplayMember = ITEM_COL;
            comboBoxColumn.HeaderText = ITEM_COL;
            comboBoxColumn.Name = ITEM_COL;
            comboBoxColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            
            gridView.Columns.Add(comboBoxColumn);
            // Each grid gets the formatting handler once, here, so stored IDs are rendered as item
            // names.
            gridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.DataGridView_CellFormatting);
            gridView.Columns[ITEM_COL].SortMode = DataGridViewColumnSortMode.NotSortable;
            // Sizes the column to the grid's client width minus a vertical scrollbar and a small
            // margin.
            gridView.Columns[ITEM_COL].Width = gridView.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 4;
        }

        /// <summary>
        /// I/Oモニタ設定ファイル読み込み
        /// </summary>
        private void SetIOMonitorItem()
        {
            // SetDisplayItem first refreshes the four selection lists from filePath, then each
            // table is rebuilt from its list.
            SetDisplayItem(filePath);
            SetIOMonitorItem(INPUT_DS, ioMonitorInputAllList.Count, ioMonitorInputList);
            SetIOMonitorItem(OUTPUT_DS, ioMonitorOutputAllList.Count, ioMonitorOutputList);
            SetIOMonitorItem(INPUT_ANALOG_DS, ioMonitorInputAnalogAllList.Count, ioMonitorInputAnalogList);//AI
            SetIOMonitorItem(OUTPUT_ANALOG_DS, ioMonitorOutputAnalogAllList.Count, ioMonitorOutputAnalogList);//AO
        }

        /// <summary>
        /// Rebuilds a table with one row per catalogue item, then copies the selected IDs into the
        /// first rows in file order; the remaining rows stay empty. Example: 8 catalogue inputs
        /// with 3 selected gives 8 rows, with rows 0 to 2 filled. detailList must not be longer
        /// than allCount.
        /// </summary>
        private void SetIOMonitorItem(string tableName, int allCount, List<IOMonitorData> detailList)
        {
            DataTable dt = dataSet.Tables[tableName];

            dt.Rows.Clear();

            for (int i = 0; i < allCount; i++)
            {
                dt.Rows.Add();
            }

            for (int i = 0; i < detailList.Count; i++)
            {
                dt.Rows[i][ID_COL] = detailList[i].ID;
            }
        }

        /// <summary>
        /// I/OモニタファイルSave処理
        /// </summary>
        private void SaveIOFile()
        {
            // Builds the whole file text from the grids before the save dialog appears. Nothing is
            // written if the dialog is cancelled.
            StringBuilder txtBuffer = new StringBuilder();
            txtBuffer.AppendLine(HEADER1);
            txtBuffer.AppendLine(HEADER2);
            txtBuffer.AppendLine(HEADER3);

            txtBuffer.AppendLine(HEADER4);            
            WriteDetailFile(txtBuffer, INPUT_DS, KEY_IO_DISP_X_W, KEY_IO_COUNT_X_W, ioMonitorInputAllList);
            WriteDetailFile(txtBuffer, OUTPUT_DS, KEY_IO_DISP_Y_W, KEY_IO_COUNT_Y_W, ioMonitorOutputAllList);
            WriteDetailFile(txtBuffer, INPUT_ANALOG_DS, KEY_IO_DISP_AX_W, KEY_IO_COUNT_AX_W, ioMonitorInputAnalogAllList);
            WriteDetailFile(txtBuffer, OUTPUT_ANALOG_DS, KEY_IO_DISP_AY_W, KEY_IO_COUNT_AY_W, ioMonitorOutputAnalogAllList);            

            string saveFile = string.Empty;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = Path.GetFileName(filePath);
                // A file with the default name is offered under a new name in the document folder:
                // model name, an underscore, the default base name, then .txt. For example, model
                // folder X and default name Y.ini give X_Y.txt.
                if (dialog.FileName == GetMonitorDefault()) 
                {
                    string filename = "";
                    filename = GetKisyuName();
                    filename += "_";
                    filename += Path.GetFileNameWithoutExtension(dialog.FileName);
                    filename += ".txt";
                    dialog.FileName = filename;
                    dialog.InitialDirectory = Common.GetUserDefaultDocument("");
                }
                else
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(filePath);
                }
                dialog.Filter = FILE_FILTER;
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = true;
                dialog.FileOk += new System.ComponentModel.CancelEventHandler(Common.IsSaveFilePathFileOkHandler);

                // Loops until a writable target is chosen. An existing read-only file shows a
                // message and the dialog reopens; a writable or new file ends the loop.
                while (true)
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    //ファイルが存在するとき(読み込み専用以外の時は上書き保存しても問題はない)
                    if (File.Exists(dialog.FileName) )
                    {
                        if ((File.GetAttributes(dialog.FileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            Common.dispInfoOK(string.Format(Resources.WarnMsg_ReadOnlyFile));
                        }
                        else
                        {
                            saveFile = dialog.FileName;
                            break;
                        }
                    }
                    else
                    {
                        saveFile = dialog.FileName;
                        break;
                    }
                }
            }

            using (StreamWriter sw = new StreamWriter(saveFile, false, Encoding.GetEncoding("shift_jis")))
            {
                sw.Write(txtBuffer.ToString());
            }

            // The dialog adopts the new path and records it in the file at defaultPath only after
            // the write has finished.
            filePath = saveFile;
            WriteMonitorSet(filePath);

            updateFlg = false;
            UpdateIniFile = true;
        }

        /// <summary>
        /// 機種名取得
        /// </summary>
        /// <returns></returns>
        private string GetKisyuName()
        {
            // Returns the name of the folder that holds defaultPath, so root\X\set.ini gives X.
            // Returns an empty string when that file does not exist.
            string ret = "";

            if (File.Exists(defaultPath))
            {
                ret = Path.GetDirectoryName(defaultPath);
                ret = Path.GetFileName(ret);
            }
            return ret;
        }

        /// <summary>
        /// I/Oモニタ詳細設定書込み
        /// </summary>
        private void WriteDetailFile(StringBuilder txtBuffer, string name, string dispKey, string countKey, List<IOMonitorData> allList)
        {
            // Writes only non-empty rows and renumbers them from zero, so blank slots close up.
            // Rows 5, empty, 9 become DispX0=5 and DispX1=9 with DisplayXCount=2, followed by a
            // blank line that separates the groups.
            DataTable dt = dataSet.Tables[name];
            int count = 0;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i][ID_COL].ToString() != "")
                {
                    string[] param = { count.ToString(), dt.Rows[i][ID_COL].ToString() };
                    txtBuffer.AppendFormat(dispKey, param);
                    txtBuffer.AppendLine();
                    count++;
                }
            }
            txtBuffer.AppendFormat(countKey, count);
            txtBuffer.AppendLine();
            txtBuffer.AppendLine();
        }

        /// <summary>
        /// I/Oモニタ詳細設定表示項目セット
        /// </summary>
        /// <param name="fileName">I/Oモニタファイル名</param>
        private void SetDisplayItem(string fileName)
        {
            // One reader serves all four groups, and each group's list is replaced rather than
            // merged.
            cIni dispReader = new cIni(fileName);
            ioMonitorInputList = SetDisplayItem(dispReader, KEY_IO_COUNT_X, KEY_IO_DISP_X, ioMonitorInputAllList);
            ioMonitorOutputList = SetDisplayItem(dispReader, KEY_IO_COUNT_Y, KEY_IO_DISP_Y, ioMonitorOutputAllList);
            ioMonitorInputAnalogList = SetDisplayItem(dispReader, KEY_IO_COUNT_AX, KEY_IO_DISP_AX, ioMonitorInputAnalogAllList);//AI
            ioMonitorOutputAnalogList = SetDisplayItem(dispReader, KEY_IO_COUNT_AY, KEY_IO_DISP_AY, ioMonitorOutputAnalogAllList);//AO
        }

        /// <summary>
        /// A missing count key means zero entries. Each DispN value goes through getID, and is kept
        /// only when that ID matches a catalogue entry; the first match is taken. The result can
        /// therefore be shorter than the count, and later entries move up.
        /// </summary>
        private List<IOMonitorData> SetDisplayItem(cIni dispReader, string keyCount, string keyDisp, List<IOMonitorData> allList)
        {
            int count = 0;
            if (dispReader.GetIniString(KEY_IO_FILE, keyCount) != "")
            {
                count = int.Parse(dispReader.GetIniString(KEY_IO_FILE, keyCount));
            }

            List<IOMonitorData> detailList = new List<IOMonitorData>();
            for (int i = 0; i < count; i++)
            {
                int value = getID(dispReader.GetIniString(KEY_IO_FILE, string.Format(keyDisp, i)));
                for (int j = 0; j < allList.Count; j++)
                {
                    if (value == allList[j].ID)
                    {
                        detailList.Add(allList[j]);
                        break;
                    }
                }
            }
            return detailList;
        }

        /// <summary>
        /// ファイルチェック
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private bool CheckFile(string file)
        {
            // A file is accepted only if all four groups pass. The &= form still calls CheckDetail
            // for every group rather than stopping at the first failure.
            cIni dispReader = new cIni(file);
            bool ret = true;
            ret &= CheckDetail(dispReader, KEY_IO_COUNT_X, KEY_IO_DISP_X);
            ret &= CheckDetail(dispReader, KEY_IO_COUNT_Y, KEY_IO_DISP_Y);
            ret &= CheckDetail(dispReader, KEY_IO_COUNT_AX, KEY_IO_DISP_AX);//AI
            ret &= CheckDetail(dispReader, KEY_IO_COUNT_AY, KEY_IO_DISP_AY);//AO
            return ret;
        }

        private bool CheckDetail(cIni dispReader, string keyCount, string keyDisp)
        {
            bool ret = true;
            // A group fails when its count key is missing, or when any of the entries for 0 to
            // count-1 is empty. A count of 0 passes with no entries. Only presence is checked
            // here, not whether the IDs exist in the catalogue.
            if (dispReader.GetIniString(KEY_IO_FILE, keyCount) == "")
            {
                ret = false;
            }
            else
            {
                int count = int.Parse(dispReader.GetIniString(KEY_IO_FILE, keyCount));

                for (int i = 0; i < count; i++)
                {
                    if (dispReader.GetIniString(KEY_IO_FILE, string.Format(keyDisp, i)) == "")
                    {
                        ret = false;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// コンボボックスで選んだID取得
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int getID(string str)
        {
            // Parses the text before the first colon, so 12:Name and 12 both give 12. Empty or
            // non-numeric text makes the parse throw, and the catch leaves -1.
            int retData = -1;
            string[] temp = str.Split(':');
            try
            {
                retData = int.Parse(temp[0]);
            }
            catch (Exception)
            { }
            return retData;
        }

        /// <summary>
        /// 名称取得
        /// </summary>
        /// <param name="str"></param>
        /// <param name="allList"></param>
        /// <returns></returns>
        private string getDisplayName(int str, List<IOMonitorData> allList)
        {
            // Scans the whole list without stopping, so if two entries share an ID the last one's
            // name is returned. An unknown ID returns an empty string.
            string retData = "";
            for (int i = 0; i < allList.Count; i++)
            {
                if (str == allList[i].ID)
                {
                    retData = allList[i].DisplayName;
                }
            }
            return retData;
        }

        private void WriteMonitorSet(string fileName)
        {
            // Stores the monitor file path under the File key of the file at defaultPath;
            // UpdateIniFile reports this write to the caller.
            cIni cIni = new cIni(defaultPath);
            cIni.SetIniString(KEY_IO_FILE, KEY_FILE, fileName);
        }

        private string GetMonitorDefault()
        {
            // Open and save compare this value with Path.GetFileName of filePath, so only the name
            // part of filePath matters.
            cIni cIni = new cIni(defaultPath);

            return cIni.GetIniString(KEY_IO_FILE, KEY_DEFAULT);
        }

        /// <summary>
        /// After the user confirms, clears the File key and points filePath at the default file in
        /// the model's subfolder of the temporary folder, then reloads the grids from it. Unsaved
        /// edits are discarded without a further prompt.
        /// </summary>
        private void SettingFile_Initial()
        {
            // 選択中を初期化しますか？を出力
            if (Common.dispInfoOKCancel(Resources.Str_IOMonitorInitialize) == DialogResult.OK)
            {
                cIni cIni = new cIni(defaultPath);
                cIni.SetIniString(KEY_IO_FILE, KEY_FILE, "");

                // For model folder X and default name Y, Path.Combine gives tmp\X\Y; an empty
                // model name is skipped by Path.Combine, which gives tmp\Y.
                filePath = Path.Combine(ALRIRIO.Common.getTmpDirPath(), GetKisyuName(), cIni.GetIniString(KEY_IO_FILE, KEY_DEFAULT));

                SetIOMonitorItem();

                updateFlg = false;
                UpdateIniFile = true;
            }
        }
        #endregion
    }
}
