/*
 * Edits which operation-monitor items are displayed and in what order, using a display file in INI
 * form. A one-column DataTable of item IDs is bound to the grid, and a combo column maps each ID
 * to its display name. The table is filled from the file at filePath and written out again by
 * SaveFile. The settings file at defaultPath supplies the default file name and records which file
 * is current. Open, Save and Initialize each update it and set UpdateIniFile. updateFlg marks
 * unsaved combo edits and triggers the prompts on Open and Close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using static ALRIRIO.Class.CINIread;
using ALRIRIO.Properties;

namespace ALRIRIO.FormSource.DriveMonitor.Dialog
{
    /// <summary>
    /// 運転モニタの表示項目選択ダイアログ。I/Oモニタの選択ダイアログと同じ作りで、一覧は1つ。
    /// 表示割付ファイル: [OperationMonitor] DisplayCount / Display{n}=ID。
    /// MONITOR.SET の [OperationMonitor] File に選んだファイル、Default に既定ファイル名を持つ。
    /// </summary>
    public class Dialog_SelectOperationMonitor : Form
    {
        private const string OPE_DS = "Operation";
        private const string ID_COL = "ID";
        private const string ITEM_COL = "Item";
        private const string KEY_OPE_FILE = "OperationMonitor";
        private const string KEY_OPE_COUNT = "DisplayCount";
        private const string KEY_OPE_DISP = "Display{0}";
        /// <summary>
        /// The header lines start with ";" so they are read as INI comments ahead of the section
        /// header.
        /// </summary>
        private const string HEADER1 = ";=======================================================================";
        private const string HEADER2 = ";Operation monitor display items";
        private const string HEADER3 = ";=======================================================================";
        private const string HEADER4 = "[" + KEY_OPE_FILE + "]";
        private const string KEY_OPE_DISP_W = "Display{0}={1}";
        private const string KEY_OPE_COUNT_W = "DisplayCount={0}";
        private const string KEY_FILE = "File";
        private const string KEY_DEFAULT = "Default";

        /// <summary>
        /// Every selectable item. File IDs and cell values are matched against it, and its count
        /// sets the number of grid rows.
        /// </summary>
        private List<OperationMonitorData> operationAllList;
        private List<OperationMonitorData> operationList;
        private DataSet dataSet;
        private string filePath;
        private string defaultPath;
        /// <summary>
        /// Set by any combo selection change and cleared by a save, an open or an initialize. Only
        /// this flag triggers the unsaved-changes prompts.
        /// </summary>
        private bool updateFlg;
        /// <summary>
        /// The combo editor of the cell being edited, kept so its SelectedIndexChanged handler can
        /// be detached when editing ends.
        /// </summary>
        private DataGridViewComboBoxEditingControl dataGridViewComboBoxEditCtrl;

        private DataGridView operationDataGridView;
        private Label label1;
        private Button button_Initialize;
        private Button button_openFile;
        private Button button_saveFile;
        private Button button_closeForm;

        /// <summary>表示設定ファイルが更新されたか</summary>
        public bool UpdateIniFile
        {
            get;
            private set;
        }

        public Dialog_SelectOperationMonitor(List<OperationMonitorData> allData, string inFile, string inFile2)
        {
            InitializeComponent();

            this.operationAllList = allData;
            this.filePath = inFile;
            this.defaultPath = inFile2;
            this.dataSet = new DataSet();

            // The table must exist before SetOperationMonitorItem runs, because that method looks
            // it up by name and fills it from the file.
            InitDataGridView(operationDataGridView, OPE_DS, operationAllList);
            SetOperationMonitorItem();

            UpdateIniFile = false;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.operationDataGridView = new DataGridView();
            this.button_Initialize = new Button();
            this.button_openFile = new Button();
            this.button_saveFile = new Button();
            this.button_closeForm = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.operationDataGridView)).BeginInit();
            this.SuspendLayout();

            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Text = Resources.Str_OperationMonitorSelect;

            this.operationDataGridView.AllowUserToAddRows = false;
            this.operationDataGridView.AllowUserToDeleteRows = false;
            this.operationDataGridView.AllowUserToResizeColumns = false;
            this.operationDataGridView.AllowUserToResizeRows = false;
            this.operationDataGridView.ColumnHeadersVisible = false;
            this.operationDataGridView.RowHeadersVisible = false;
            this.operationDataGridView.RowTemplate.Height = 21;
            this.operationDataGridView.Location = new Point(12, 30);
            this.operationDataGridView.Size = new Size(300, 380);
            this.operationDataGridView.Name = "operationDataGridView";
            this.operationDataGridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.DataGridView_CellBeginEdit);
            this.operationDataGridView.CellEndEdit += new DataGridViewCellEventHandler(this.DataGridView_CellEndEdit);
            this.operationDataGridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.DataGridView_EditingControlShowing);

            this.button_Initialize.Location = new Point(12, 420);
            this.button_Initialize.Size = new Size(70, 25);
            this.button_Initialize.Name = "button_Initialize";
            this.button_Initialize.Text = Resources.Str_ButtonInitialize;
            this.button_Initialize.Click += new EventHandler(this.button_Initialize_Click);

            this.button_openFile.Location = new Point(88, 420);
            this.button_openFile.Size = new Size(70, 25);
            this.button_openFile.Name = "button_openFile";
            this.button_openFile.Text = Resources.Str_Open;
            this.button_openFile.Click += new EventHandler(this.button_openFile_Click);

            this.button_saveFile.Location = new Point(164, 420);
            this.button_saveFile.Size = new Size(70, 25);
            this.button_saveFile.Name = "button_saveFile";
            this.button_saveFile.Text = Resources.Str_ButtonSave;
            this.button_saveFile.Click += new EventHandler(this.button_saveFile_Click);

            this.button_closeForm.Location = new Point(242, 420);
            this.button_closeForm.Size = new Size(70, 25);
            this.button_closeForm.Name = "button_closeForm";
            this.button_closeForm.Text = Resources.Str_ButtonClose;
            this.button_closeForm.Click += new EventHandler(this.button_closeForm_Click);

            this.ClientSize = new Size(324, 456);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.operationDataGridView);
            this.Controls.Add(this.button_Initialize);
            this.Controls.Add(this.button_openFile);
            this.Controls.Add(this.button_saveFile);
            this.Controls.Add(this.button_closeForm);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "Dialog_SelectOperationMonitor";
            this.Text = Resources.Str_OperationMonitorTitle;
            ((System.ComponentModel.ISupportInitialize)(this.operationDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void button_openFile_Click(object sender, EventArgs e)
        {
            if (updateFlg)
            {
                if (Common.dispInfoOKCancel(string.Format(Resources.WarnMsg_NoSaveOpen)) == DialogResult.Cancel)
                {
                    return;
                }
            }

            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // If the current file still has the default name, or does not exist, the browser
                // starts in the user documents folder instead of the file's own folder.
                if (Path.GetFileName(filePath) != GetMonitorDefault() && File.Exists(filePath))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(filePath);
                }
                else
                {
                    dialog.InitialDirectory = Common.GetUserDefaultDocument("");
                }
                dialog.Filter = Resources.ErrorDlg_Text_Files + "|*.txt|" + Resources.ErrorDlg_All_Files + "|*.*";
                dialog.FilterIndex = 1;
                dialog.Title = Resources.Str_Open;
                dialog.RestoreDirectory = true;

                // The dialog opens again after a file that fails CheckFile, until a valid file is
                // picked. If the user cancels, nothing changes.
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
                filePath = dialog.FileName;
            }

            SetOperationMonitorItem();
            // The opened file is recorded as current in the settings file before the unsaved flag
            // is cleared.
            WriteMonitorSet(filePath);

            updateFlg = false;
            UpdateIniFile = true;
        }

        private void button_saveFile_Click(object sender, EventArgs e)
        {
            SaveFile();
        }

        private void button_closeForm_Click(object sender, EventArgs e)
        {
            if (updateFlg)
            {
                // Yes saves first, No closes without saving, and Cancel keeps the dialog open.
                switch (Common.dispInfoYesNoCancel(string.Format(Resources.WarnMsg_NoSaveClose)))
                {
                    case DialogResult.Yes:
                        SaveFile();
                        break;
                    case DialogResult.Cancel:
                        return;
                    default:
                        break;
                }
            }
            this.Close();
        }

        private void button_Initialize_Click(object sender, EventArgs e)
        {
            if (Common.dispInfoOKCancel(Resources.Str_IOMonitorInitialize) == DialogResult.OK)
            {
                // The File key is cleared and the list is reloaded from the Default file name
                // under the temporary folder's model subfolder. When the settings file is missing,
                // GetKisyuName returns "" and Path.Combine skips that part.
                cIni ini = new cIni(defaultPath);
                ini.SetIniString(KEY_OPE_FILE, KEY_FILE, "");
                filePath = Path.Combine(Common.getTmpDirPath(), GetKisyuName(), ini.GetIniString(KEY_OPE_FILE, KEY_DEFAULT));

                SetOperationMonitorItem();

                updateFlg = false;
                UpdateIniFile = true;
            }
        }

        /// <summary>編集時に他の行で選ばれている項目を除く</summary>
        private void DataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            DataTable dt = (DataTable)dg.DataSource;

            // IDs already chosen in other rows are collected. The edited row is skipped, so its
            // own item stays selectable.
            List<string> selected = new List<string>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i][ID_COL].ToString() != "" && i != e.RowIndex)
                {
                    selected.Add(dt.Rows[i][ID_COL].ToString());
                }
            }

            DataTable allDt = new DataTable("AllData");
            allDt.Columns.Add(ITEM_COL, typeof(string));
            allDt.Columns.Add(ID_COL, typeof(string));
            // The blank first entry lets the user empty a slot; SaveFile leaves empty rows out.
            allDt.Rows.Add("", "");
            foreach (OperationMonitorData data in operationAllList)
            {
                if (selected.Contains(data.ID))
                {
                    continue;
                }
                allDt.Rows.Add(data.DisplayName, data.ID);
            }

            // The combo column is the grid's only column, so cell 0 is the item cell. Giving that
            // cell its own DataSource narrows the choices for this cell only.
            DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)dg.Rows[e.RowIndex].Cells[0];
            combo.DataSource = allDt;
        }

        private void DataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            this.dataGridViewComboBoxEditCtrl = e.Control as DataGridViewComboBoxEditingControl;
            if (this.dataGridViewComboBoxEditCtrl != null)
            {
                // The handler is removed again in CellEndEdit. Any selection change during the
                // edit marks the list as unsaved.
                this.dataGridViewComboBoxEditCtrl.SelectedIndexChanged += new EventHandler(this.dataGridViewComboBoxEditCtrl_SelectedIndexChanged);
            }
        }

        private void dataGridViewComboBoxEditCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateFlg = true;
        }

        private void DataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dataGridViewComboBoxEditCtrl != null)
            {
                this.dataGridViewComboBoxEditCtrl.SelectedIndexChanged -= new EventHandler(this.dataGridViewComboBoxEditCtrl_SelectedIndexChanged);
                this.dataGridViewComboBoxEditCtrl = null;
            }
        }

        private void InitDataGridView(DataGridView gridView, string name, List<OperationMonitorData> allList)
        {
            dataSet.Tables.Add(name);
            DataTable dt = dataSet.Tables[name];
            gridView.DataSource = dt;
            gridView.AutoGenerateColumns = false;
            // The ID column is added after AutoGenerateColumns is turned off. As a result, the
            // grid's only column is the combo added below, which binds to ID through
            // DataPropertyName.
            dt.Columns.Add(ID_COL, typeof(string));

            DataTable allDt = new DataTable("AllData");
            allDt.Columns.Add(ITEM_COL, typeof(string));
            allDt.Columns.Add(ID_COL, typeof(string));
            allDt.Rows.Add("", "");
            foreach (OperationMonitorData data in allList)
            {
                allDt.Rows.Add(data.DisplayName, data.ID);
            }

            DataGridViewComboBoxColumn comboBoxColumn = new DataGridViewComboBoxColumn();
            comboBoxColumn.DataPropertyName = ID_COL;
            comboBoxColumn.DataSource = allDt;
            comboBoxColumn.ValueMember = ID_COL;
            comboBoxColumn.DisplayMember = ITEM_COL;
            comboBoxColumn.HeaderText = ITEM_COL;
            comboBoxColumn.Name = ITEM_COL;
            // DisplayStyle Nothing draws the cell without a drop-down button.
            comboBoxColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            gridView.Columns.Add(comboBoxColumn);
            gridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.DataGridView_CellFormatting);
            gridView.Columns[ITEM_COL].SortMode = DataGridViewColumnSortMode.NotSortable;
            // The width leaves room for a vertical scrollbar, so the column fits without a
            // horizontal one.
            gridView.Columns[ITEM_COL].Width = gridView.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 4;
        }

        /// <summary>
        /// セルにはIDが入っているので、表示は項目名にする（コンボボックス列が表示名を出さない環境向け）
        /// </summary>
        private void DataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Empty rows hold DBNull or "" and return here. An ID not found in the full list is
            // left unformatted, so the cell shows the raw ID.
            string id = e.Value as string;
            if (string.IsNullOrEmpty(id))
            {
                return;
            }
            foreach (OperationMonitorData data in operationAllList)
            {
                if (data.ID == id)
                {
                    e.Value = data.DisplayName;
                    e.FormattingApplied = true;
                    return;
                }
            }
        }

        /// <summary>表示割付ファイルを読み、一覧に並べる</summary>
        private void SetOperationMonitorItem()
        {
            operationList = ReadDisplayItem(new cIni(filePath));
            DataTable dt = dataSet.Tables[OPE_DS];
            dt.Rows.Clear();
            // There is one row per selectable item. File entries beyond that count are dropped by
            // the bound in the next loop.
            for (int i = 0; i < operationAllList.Count; i++)
            {
                dt.Rows.Add();
            }
            for (int i = 0; i < operationList.Count && i < dt.Rows.Count; i++)
            {
                dt.Rows[i][ID_COL] = operationList[i].ID;
            }
        }

        private List<OperationMonitorData> ReadDisplayItem(cIni dispReader)
        {
            int count = 0;
            // A missing or non-numeric DisplayCount leaves count at 0, which gives an empty list.
            if (dispReader.GetIniString(KEY_OPE_FILE, KEY_OPE_COUNT) != "")
            {
                int.TryParse(dispReader.GetIniString(KEY_OPE_FILE, KEY_OPE_COUNT), out count);
            }
            List<OperationMonitorData> list = new List<OperationMonitorData>();
            for (int i = 0; i < count; i++)
            {
                // Display keys are numbered from 0. IDs missing from the full list are skipped, so
                // the result can be shorter than DisplayCount and the later items move up.
                string id = getID(dispReader.GetIniString(KEY_OPE_FILE, string.Format(KEY_OPE_DISP, i)));
                foreach (OperationMonitorData data in operationAllList)
                {
                    if (data.ID == id)
                    {
                        list.Add(data);
                        break;
                    }
                }
            }
            return list;
        }

        private void SaveFile()
        {
            StringBuilder txtBuffer = new StringBuilder();
            txtBuffer.AppendLine(HEADER1);
            txtBuffer.AppendLine(HEADER2);
            txtBuffer.AppendLine(HEADER3);
            txtBuffer.AppendLine(HEADER4);

            DataTable dt = dataSet.Tables[OPE_DS];
            int count = 0;
            // Empty rows are skipped and the numbering is closed up: rows 5, blank, 7 are written
            // as Display0=5, Display1=7 and DisplayCount=2.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i][ID_COL].ToString() != "")
                {
                    txtBuffer.AppendFormat(KEY_OPE_DISP_W, count, dt.Rows[i][ID_COL].ToString());
                    txtBuffer.AppendLine();
                    count++;
                }
            }
            txtBuffer.AppendFormat(KEY_OPE_COUNT_W, count);
            txtBuffer.AppendLine();

            string saveFile = string.Empty;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = Path.GetFileName(filePath);
                // A file still named after the default is not proposed for overwriting. Instead
                // the name gets the model folder as a prefix and a .txt extension, offered in the
                // user documents folder: folder M and default D.ini give M_D.txt.
                if (dialog.FileName == GetMonitorDefault())
                {
                    dialog.FileName = GetKisyuName() + "_" + Path.GetFileNameWithoutExtension(dialog.FileName) + ".txt";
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
                dialog.Filter = Resources.ErrorDlg_Text_Files + "|*.txt|" + Resources.ErrorDlg_All_Files + "|*.*";
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = true;

                while (true)
                {
                    // Cancelling returns before anything is written, so updateFlg and the current
                    // file stay as they were.
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    // A read-only target is refused with a message, and the dialog is shown again.
                    if (File.Exists(dialog.FileName)
                        && (File.GetAttributes(dialog.FileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        Common.dispInfoOK(string.Format(Resources.WarnMsg_ReadOnlyFile));
                        continue;
                    }
                    saveFile = dialog.FileName;
                    break;
                }
            }

            // The file is written in Shift_JIS, replacing any existing content.
            using (StreamWriter sw = new StreamWriter(saveFile, false, Encoding.GetEncoding("shift_jis")))
            {
                sw.Write(txtBuffer.ToString());
            }

            filePath = saveFile;
            WriteMonitorSet(filePath);

            updateFlg = false;
            UpdateIniFile = true;
        }

        /// <summary>機種フォルダ名（既定ファイルの置かれたフォルダの名前）</summary>
        private string GetKisyuName()
        {
            string ret = "";
            if (File.Exists(defaultPath))
            {
                // The model name is the name of the folder that contains the settings file, or ""
                // when that file does not exist.
                ret = Path.GetFileName(Path.GetDirectoryName(defaultPath));
            }
            return ret;
        }

        private bool CheckFile(string file)
        {
            cIni dispReader = new cIni(file);
            string countText = dispReader.GetIniString(KEY_OPE_FILE, KEY_OPE_COUNT);
            int count;
            // A file counts as valid when DisplayCount is an integer and every key from Display0
            // to Display(count-1) has a value. IDs are not checked against the known items here.
            if (!int.TryParse(countText, out count))
            {
                return false;
            }
            for (int i = 0; i < count; i++)
            {
                if (dispReader.GetIniString(KEY_OPE_FILE, string.Format(KEY_OPE_DISP, i)) == "")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>"12:名称" や "12" から "12" を取り出す</summary>
        private string getID(string str)
        {
            // Surrounding spaces are trimmed, and a value without a colon is returned whole.
            return str.Split(':')[0].Trim();
        }

        private void WriteMonitorSet(string fileName)
        {
            cIni ini = new cIni(defaultPath);
            // Only the File key is written; it records which display file is current.
            ini.SetIniString(KEY_OPE_FILE, KEY_FILE, fileName);
        }

        private string GetMonitorDefault()
        {
            cIni ini = new cIni(defaultPath);
            // The default display file name. Open and Save compare file names with it to decide
            // which folder their dialogs start in.
            return ini.GetIniString(KEY_OPE_FILE, KEY_DEFAULT);
        }
    }
}
