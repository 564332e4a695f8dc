/*
 * Shows a dialog for managing the add-in list: the entries can be switched on and off, added from
 * a file, reordered, and then written to an XML settings file. The constructor copies the caller's
 * list into mOrgList. It builds a working copy in mAddinList from new ModelsInfo objects and drops
 * entries that are in error or whose file is missing. All edits act on mAddinList. ListUpdate
 * redraws the checked list box from it, so a row index is also an index into mAddinList. On OK,
 * IsAddinEdit compares the working copy with the original, and the list is saved only if something
 * differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using ALRIRIO.Class;
using ALRIRIO.Properties;

namespace ALRIRIO.FormSource.MainForm.Dialog
{
    /// <summary>
    /// Add-INパラメータ設定用ダイアログ
    /// </summary>
    public class Dialog_AddinParam : Form
    {
        /// <summary>
        /// Working list that the dialog edits and that GetList returns; the rows of AddinList are
        /// in the same order as this list.
        /// </summary>
        private List<ModelsInfo> mAddinList = null;
        /// <summary>
        /// Snapshot of the caller's list; IsAddinEdit compares it with mAddinList, item by item and
        /// in order.
        /// </summary>
        private List<ModelsInfo> mOrgList = null;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox AddinList;
        private System.Windows.Forms.TextBox textVersionInfo;
        private System.Windows.Forms.Button btnAddAddin;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox checkSort;
        private System.Windows.Forms.Button btnUP;
        private System.Windows.Forms.Button btnDOWN;
		/// <summary>
		/// Mirrors checkSort. It starts true, to match the checkbox being checked and the UP/DOWN
		/// buttons being disabled in InitializeComponent.
		/// </summary>
		private bool bSort = true;
        /// <summary>
        /// File to add automatically when the dialog is first shown; empty means none.
        /// </summary>
        private string mAddReqestFile = "";
        /// <summary>
        /// Notice listing the entries that IsRemoveItem dropped; Dialog_AddinParam_Shown shows it
        /// once the dialog is visible.
        /// </summary>
        private string aRemoveAddinMsg = "";

        /// <summary>
        /// Pruned items still count as a change: 3 originals with 1 missing file give counts 3
        /// versus 2, so pressing OK saves the shorter list.
        /// </summary>
        public Dialog_AddinParam(List<ModelsInfo> aOrgList)
        {
            InitializeComponent();

            mOrgList = new List<ModelsInfo>(aOrgList);

            // 元リストをコピーし、不正リストアイテムdelete
            mAddinList = new List<ModelsInfo>();
            for(int ii = 0; ii < mOrgList.Count; ii++)
            {
                ModelsInfo workItem = new ModelsInfo(mOrgList[ii]);
                if (!IsRemoveItem(workItem))
                {
                    mAddinList.Add(workItem);
                }
            }
        }
        /// <summary>
        /// Same as the other constructor, and also queues aReqFile to be added in
        /// Dialog_AddinParam_Shown.
        /// </summary>
        public Dialog_AddinParam(List<ModelsInfo> aOrgList, string aReqFile)
        {
            InitializeComponent();

            mOrgList = new List<ModelsInfo>(aOrgList);

            // 元リストをコピーし、不正リストアイテムdelete
            mAddinList = new List<ModelsInfo>();
            for (int ii = 0; ii < mOrgList.Count; ii++)
            {
                ModelsInfo workItem = new ModelsInfo(mOrgList[ii]);
                if (!IsRemoveItem(workItem))
                {
                    mAddinList.Add(workItem);
                }
            }

            mAddReqestFile = aReqFile;
        }

        public List<ModelsInfo> GetList() {
            return mAddinList;
        }

        /// <summary>
        /// The list is redrawn only when AddAddinFile reports success (0); a cancelled dialog or a
        /// failed add leaves the display unchanged.
        /// </summary>
        private void btnAddAddin_Click(object sender, EventArgs e)
        {
            // OpenFileDialogクラスのインスタンスを作成
            OpenFileDialog ofd = new OpenFileDialog();
            string fileName;

            // はじめのファイル名を指定する
            ofd.InitialDirectory = Common.GetUserDefaultDocument("");
            // [ファイルの種類] ボックスのファイルフィルタを設定する
            ofd.Filter = Resources.OpenDlg_Filter_Addin_Files;
            // [ファイルの種類] ボックスの初期値を設定する
            ofd.FilterIndex = 1;
            // タイトルを設定する
            ofd.Title = Resources.Str_Open;
            // ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            ofd.RestoreDirectory = true;

            // 保存(ファイル)でダイアログ表示時の判定追加
            ofd.FileOk += new CancelEventHandler(Common.IsSaveFilePathFileOkHandler);

            // 保存(ファイル)でAdd-IN判定処理 (処理は、AddAddinFile関数)
            ofd.FileOk += new CancelEventHandler(Common.IsAddinOkHandler);

            // ダイアログを表示する
            if (ofd.ShowDialog() == DialogResult.OK) { }
            else {
                ofd.Dispose();
                return;
            }

            // Only the first selected file is added.
            fileName = ofd.FileNames[0];
            ofd.Dispose();
            if (AddAddinFile(fileName) == 0)
            {
                ListUpdate();
            }

            return;
        }

        /// <summary>
        /// Returns 0 on success and -1 on any failure. It checks that the file is an add-in, copies
        /// it into the user's Add-IN folder, reads its info back from the copy, and then merges it
        /// into mAddinList.
        /// </summary>
        private int AddAddinFile(string inFilePath)
        {
            int iRetVal = -1;
            string selectFilePath = inFilePath;

            // Add-IN判定処理
            string workfileVer = MODELS_Decrypt.FileVerInfo(selectFilePath);

            if (!MODELS_AddIN.ISAddinComment(workfileVer))
            {
                // 有効ADD-INでない
                Common.dispWarning(Resources.WarnMsg_NotAddinFormat);
                return iRetVal;
            }

            // ADD-IN登録先ディレクトリ作成
            string saveFileDir = System.IO.Path.Combine(Common.GetUserAppDir(""), "Add-IN");
            if (!System.IO.Directory.Exists(saveFileDir))
            {
                System.IO.Directory.CreateDirectory(saveFileDir);
            }

            // 登録ファイル名
            string saveFilePath = System.IO.Path.Combine(saveFileDir, System.IO.Path.GetFileName(selectFilePath));

            // 最終確認チェック
            if (System.IO.File.Exists(saveFilePath))
            {
                // Declining the overwrite prompt aborts the whole add, so the list is left
                // unchanged.
                if (DialogResult.Yes != Common.dispInfoYesNo(Resources.WarnMsg_FileExist))
                {
                    return iRetVal;
                }
            }

            // コピー元、コピー先 ファイルのパスをチェック 同一パスでない場合のみコピー
            try
            {
                // The comparison ignores case. A file picked from inside the Add-IN folder
                // therefore has the same source and destination path and is not copied onto
                // itself.
                if (String.Compare(selectFilePath, saveFilePath, true) != 0)
                {
                    System.IO.File.Copy(selectFilePath, saveFilePath, true);
                }
            }
            catch (Exception e)
            {
                Common.dispWarning(e.Message);
                return iRetVal;
            }

            MODELS_AddIN addin = new MODELS_AddIN();
            // The info is read from the copied file, so the stored Path points into the Add-IN
            // folder.
            if (addin.ReadAddInInfo(saveFilePath) != 0)
            {
                Common.dispWarning(Resources.WarnMsg_NotAddinFormat);
                return iRetVal;
            }

            ModelsInfo infoSet = new ModelsInfo(addin.GetInformation());
            infoSet.State = (AddINState.IsRead | AddINState.Enable);

            // 必須設定
            bool IsAddinAppend = true;
            // If an entry with the same path already exists (ignoring case), it is re-enabled
            // instead of duplicated.
            foreach (ModelsInfo itemAddin in mAddinList) {
                if (String.Compare(itemAddin.Path, infoSet.Path, true) == 0) {
                    IsAddinAppend = false;
                    itemAddin.State = (AddINState.IsRead | AddINState.Enable);
                }
            }

            if (IsAddinAppend) {
                mAddinList.Add(infoSet);
            }

            // ソート反映
            if (bSort) {
                // Sorts only when "Add with Sort" is on. The comparison here is case-sensitive,
                // while the duplicate check above ignores case.
                mAddinList.Sort((a, b) => String.Compare(a.Path, b.Path));
            }
            return 0;
        }

        private void AddinList_SelectedIndexChanged(object sender, EventArgs e) {
            // A row index equals the position in mAddinList because ListUpdate adds the rows in
            // list order.
            int sel = ((CheckedListBox)sender).SelectedIndex;
            if(sel != -1)
                // バージョン情報表示
                ShowAddinVersion( mAddinList.ElementAt(sel) );
        }

        private void ShowAddinVersion(ModelsInfo inInfo) {
            if (inInfo == null)
                return;

            textVersionInfo.Text = inInfo.Version;
        }

        /// <summary>
        /// Rebuilds every row from mAddinList: each row shows the file name and is checked by the
        /// Enable bit. The old text is saved before Items.Clear and assigned back afterwards so the
        /// same file name is selected again, for example after an UP/DOWN swap.
        /// </summary>
        private void ListUpdate()
        {
            string saveAddinName = "";

            AddinList.BeginUpdate();
            saveAddinName = AddinList.Text;
            AddinList.Items.Clear();
            foreach (ModelsInfo itemAddin in mAddinList) {
                var workName = System.IO.Path.GetFileName(itemAddin.Path);
                AddinList.Items.Add(workName, IsAddinEnable(itemAddin));
            }

            if(!String.IsNullOrWhiteSpace(saveAddinName))
                AddinList.Text = saveAddinName;

            AddinList.EndUpdate();
        }

        private bool IsAddinEnable(ModelsInfo inObjState) {
            if ((inObjState.State & AddINState.Enable) == AddINState.Enable)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The requested add runs only after the dialog is visible, so its prompts and warnings
        /// appear over it. ListUpdate runs last, whether or not the add succeeded.
        /// </summary>
        private void Dialog_AddinParam_Shown(object sender, EventArgs e)
        {
            if(!string.IsNullOrWhiteSpace(mAddReqestFile)) {
                AddAddinFile(mAddReqestFile);
            }

            if(!string.IsNullOrWhiteSpace(aRemoveAddinMsg)) {
                Common.dispInfoOK(aRemoveAddinMsg);
            }

            ListUpdate();
        }

        /// <summary>
        /// Closes at once when nothing changed; otherwise it asks before discarding the edits.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            if (!IsAddinEdit())
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else
            {
                if (DialogResult.Yes == Common.dispInfoYesNo(Resources.WarnMsg_NoSaveCancel))
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// With no changes this returns Cancel instead of OK, so the caller can tell that nothing
        /// was saved. A failed save keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!IsAddinEdit())
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            if (SaveEditParam())
            {
                this.DialogResult = DialogResult.OK;
                Common.dispWarning(Resources.WarnMsg_ChangeLangOrRegion);
                Close();
                return;
            }
            else
            {
                Common.dispWarning(Resources.WarnMsg_MakeFileErr);
            }
        }

        /// <summary>
        /// Order matters: the same items in a new order (for example after UP/DOWN or a sort) count
        /// as an edit.
        /// </summary>
        private bool IsAddinEdit()
        {
            if (mAddinList.Count != mOrgList.Count)
            {
                return true;
            }
            else
            {
                for (int ii = 0; ii < mOrgList.Count; ii++)
                {
                    if (!mOrgList[ii].IsSameValue(mAddinList[ii]))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool SaveEditParam()
        {            
            // Writes the whole working list, including disabled entries, to AddinSetting.xml in
            // the Add-IN folder; ToFile returning 0 counts as success.
            if (MODELS_Data.ToFile(Common.GetUserAppDir(Path.Combine("Add-IN","AddinSetting.xml")), mAddinList) == 0)
            {
                return true;
            }

            return false;
        }

        private void AddinList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the box changes, so NewValue is the state that is about to
            // apply. Only the Enable bit is touched, and other bits such as IsRead are kept.
            int listIndex = e.Index;

            if (e.NewValue == CheckState.Checked)
            {
                mAddinList[listIndex].State |= AddINState.Enable;
            }
            else
            {
                // bit2 1フラグのみClear
                mAddinList[listIndex].State &= ~AddINState.Enable;
            }
        }

        private void btnUP_Click(object sender, EventArgs e)
        {
            // Swaps the selected entry with the one above it; nothing happens on the first row or
            // with no selection (-1).
            if(AddinList.SelectedIndex > 0)
            {
                ModelsInfo workItem = mAddinList[AddinList.SelectedIndex - 1];
                mAddinList[AddinList.SelectedIndex - 1] = mAddinList[AddinList.SelectedIndex];
                mAddinList[AddinList.SelectedIndex] = workItem;
                ListUpdate();
            }
        }

        private void btnDOWN_Click(object sender, EventArgs e)
        {
            // Swaps the selected entry with the one below it; it requires a selection and not the
            // last row.
            if (AddinList.SelectedIndex >= 0 && AddinList.SelectedIndex != (AddinList.Items.Count - 1))
            {
                ModelsInfo workItem = mAddinList[AddinList.SelectedIndex + 1];
                mAddinList[AddinList.SelectedIndex + 1] = mAddinList[AddinList.SelectedIndex];
                mAddinList[AddinList.SelectedIndex] = workItem;
                ListUpdate();
            }
        }

        private void checkSort_CheckedChanged(object sender, EventArgs e)
        {
            // While sorting is on, manual reordering is disabled. Toggling the box does not
            // re-sort the current list; sorting happens only on the next add.
            if (((CheckBox)sender).Checked)
            {
                bSort = true;
                btnUP.Enabled = false;
                btnDOWN.Enabled = false;
            }
            else
            {
                bSort = false;
                btnUP.Enabled = true;
                btnDOWN.Enabled = true;
            }
        }
        /// <summary>
        /// Returns true for entries flagged IsError or whose file does not exist. Each dropped
        /// entry is added to aRemoveAddinMsg: the first one brings in the header and a blank line,
        /// and later ones go on new lines. Example: a.x in error and b.x missing give the header, a
        /// blank line, "Path=a.x,Add-IN Error", then "Path=b.x,".
        /// </summary>
        private bool IsRemoveItem(ModelsInfo inCheckItem) {
            bool IsRemoveFlg = false;
            string addErrMsg = "";

            // エラーの場合は除外
            if ((inCheckItem.State & AddINState.IsError) != 0) {
                addErrMsg = "Add-IN Error";
                IsRemoveFlg = true;
            }
            // 存在しないファイルは除外
            if (!System.IO.File.Exists(inCheckItem.Path)) {
                IsRemoveFlg = true;
            }

            if (IsRemoveFlg) {
                string workAddinLog = string.Format("Path={0},{1}", System.IO.Path.GetFileName(inCheckItem.Path), addErrMsg);
                if(string.IsNullOrWhiteSpace(aRemoveAddinMsg)) {
                    aRemoveAddinMsg = Resources.WarnMsg_AddinAutoRemove;
                    aRemoveAddinMsg += "\r\n\r\n";
                    aRemoveAddinMsg += workAddinLog;
                }
                else
                {
                    aRemoveAddinMsg += "\r\n";
                    aRemoveAddinMsg += workAddinLog;
                }
            }
            return IsRemoveFlg;
        }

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
            this.AddinList = new System.Windows.Forms.CheckedListBox();
            this.textVersionInfo = new System.Windows.Forms.TextBox();
            this.btnAddAddin = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.checkSort = new System.Windows.Forms.CheckBox();
            this.btnUP = new System.Windows.Forms.Button();
            this.btnDOWN = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // AddinList
            // 
            this.AddinList.FormattingEnabled = true;
            this.AddinList.Location = new System.Drawing.Point(10, 18);
            this.AddinList.Name = "AddinList";
            this.AddinList.ScrollAlwaysVisible = true;
            this.AddinList.Size = new System.Drawing.Size(261, 310);
            this.AddinList.TabIndex = 0;
            this.AddinList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.AddinList_ItemCheck);
            this.AddinList.SelectedIndexChanged += new System.EventHandler(this.AddinList_SelectedIndexChanged);
            // 
            // textVersionInfo
            // 
            this.textVersionInfo.CausesValidation = false;
            this.textVersionInfo.Location = new System.Drawing.Point(277, 18);
            this.textVersionInfo.Multiline = true;
            this.textVersionInfo.Name = "textVersionInfo";
            this.textVersionInfo.ReadOnly = true;
            this.textVersionInfo.Size = new System.Drawing.Size(242, 123);
            this.textVersionInfo.TabIndex = 1;
            // 
            // btnAddAddin
            // 
            this.btnAddAddin.Location = new System.Drawing.Point(339, 147);
            this.btnAddAddin.Name = "btnAddAddin";
            this.btnAddAddin.Size = new System.Drawing.Size(180, 39);
            this.btnAddAddin.TabIndex = 2;
            this.btnAddAddin.Text = "Add an add-in";
            this.btnAddAddin.UseVisualStyleBackColor = true;
            this.btnAddAddin.Click += new System.EventHandler(this.btnAddAddin_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(339, 281);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(180, 46);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(339, 246);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(180, 29);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // checkSort
            // 
            this.checkSort.AutoSize = true;
            this.checkSort.Checked = true;
            this.checkSort.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkSort.Location = new System.Drawing.Point(403, 192);
            this.checkSort.Name = "checkSort";
            this.checkSort.Size = new System.Drawing.Size(120, 19);
            this.checkSort.TabIndex = 3;
            this.checkSort.Text = "Add with Sort ";
            this.checkSort.UseVisualStyleBackColor = true;
            this.checkSort.CheckedChanged += new System.EventHandler(this.checkSort_CheckedChanged);
            // 
            // btnUP
            // 
            this.btnUP.Enabled = false;
            this.btnUP.Location = new System.Drawing.Point(277, 170);
            this.btnUP.Name = "btnUP";
            this.btnUP.Size = new System.Drawing.Size(43, 60);
            this.btnUP.TabIndex = 4;
            this.btnUP.Text = "UP";
            this.btnUP.UseVisualStyleBackColor = true;
            this.btnUP.Click += new System.EventHandler(this.btnUP_Click);
            // 
            // btnDOWN
            // 
            this.btnDOWN.Enabled = false;
            this.btnDOWN.Location = new System.Drawing.Point(277, 236);
            this.btnDOWN.Name = "btnDOWN";
            this.btnDOWN.Size = new System.Drawing.Size(43, 57);
            this.btnDOWN.TabIndex = 4;
            this.btnDOWN.Text = "DOWN";
            this.btnDOWN.UseVisualStyleBackColor = true;
            this.btnDOWN.Click += new System.EventHandler(this.btnDOWN_Click);
            // 
            // Dialog_AddinParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(535, 341);
            this.Controls.Add(this.btnDOWN);
            this.Controls.Add(this.btnUP);
            this.Controls.Add(this.checkSort);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAddAddin);
            this.Controls.Add(this.textVersionInfo);
            this.Controls.Add(this.AddinList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_AddinParam";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add-in setting";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.Dialog_AddinParam_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
