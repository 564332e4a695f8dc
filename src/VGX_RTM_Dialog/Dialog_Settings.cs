/*
 * Provides a fixed dialog with Export, Import and Cancel buttons that saves or loads a trace
 * settings file. The format depends on the mode given to the constructor. RTM and HIM modes go
 * through an RtmTraceInfo built from the wave info, kisyu and region. TBM mode goes through a
 * TbmTraceInfo and the caller's 26-byte inv data array. Each button handler closes the form.
 * Export always leaves DialogResult as No. Import leaves Yes only when a file was accepted, and
 * leaves No otherwise. After closing, the caller can read the wave info back through
 * getRtmWaveInfo.
 */
using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VGX_RTM_Dialog
{
    public class Dialog_Settings : Form
    {
        private RtmTraceInfo traceInfo = null;
        /// <summary>
        /// The constructor with arguments replaces this 26-byte array with the caller's mInvData.
        /// </summary>
        private byte[] saveInvData = new byte[26];
        private RtmDoc doc = null;
        private bool bOnlineMode;
        private TbmTraceInfo traceBackInfo = null;
        /// <summary>
        /// Chooses the file filter, the default file name, and whether RtmTraceInfo or TbmTraceInfo
        /// handles the file.
        /// </summary>
        private readonly ALRIRIO.RealTimeTraceForm.TRACE_MODE mode;
        private string kisyu;
        private ALRIRIO.RealTimeTraceForm mRtm;
        /// <summary>
        /// Fallback region, used during import when traceInfo reports a blank region spec.
        /// </summary>
        private string region;

        private System.ComponentModel.IContainer components = null;
        private Button button_Export;
        private Button button_Import;
        private Button button_Cancel;

        /// <summary>
        /// Builds no controls and leaves every field at its default. Members that use traceInfo,
        /// doc or mRtm need the other constructor.
        /// </summary>
        public Dialog_Settings()
        {
        }

        public Dialog_Settings(RTM_WAVEINF waveInfo, ALRIRIO.RealTimeTraceForm.TRACE_MODE mode, string kisyu, string region, ALRIRIO.RealTimeTraceForm rtm, byte[] mInvData, bool bOnlineMode, RtmDoc doc)
        {
            this.mode = mode;
            this.kisyu = kisyu;
            this.region = region;
            // Both helpers are created before InitializeComponent, so they exist before any button
            // can be clicked.
            this.traceInfo = new RtmTraceInfo(kisyu, region, waveInfo);
            this.doc = doc;
            this.bOnlineMode = bOnlineMode;
            this.traceBackInfo = new TbmTraceInfo(kisyu);
            InitializeComponent();
            // Stores the caller's array reference, so TBM export writes whatever that array holds
            // at click time.
            this.saveInvData = mInvData;
            this.mRtm = rtm;
        }

        public RTM_WAVEINF getRtmWaveInfo()
        {
            // Reads from traceInfo, which RTM/HIM imports read into, so the caller normally calls
            // this after a Yes result.
            return this.traceInfo.getRtmWaveInfo();
        }

        /// <summary>
        /// Picks filter and default name by mode, lets the user choose a path, and saves with the
        /// matching helper. It then closes with No whether or not the save worked.
        /// </summary>
        private void button_Export_Click(object sender, EventArgs e)
        {
            //Export
            var sfd = new SaveFileDialog();

            // vÝè
            switch (this.mode)
            {
                // O­û®ÚÖÌy
                case ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM:
                    // For a mode value outside the three cases, Filter and FileName are left
                    // unset.
                    sfd.Filter = ALRIRIO.Properties.Resources.SaveDlg_Filter_RealTimeTrace_XRT_Files_Name
                               + ALRIRIO.Properties.Resources.SaveDlg_Filter_RealTimeTrace_XRT_Files_Filter;
                    var SaveStr = ALRIRIO.Properties.Resources.Str_RealTimeTrace;
                    // With a kisyu of "X1" the suggested name is "X1_TraceSetting" followed by the
                    // resource extension for this mode.
                    sfd.FileName = this.traceInfo.getKisyu() + "_TraceSetting" + ALRIRIO.Properties.Resources.RealTimeTrace_XRT_File_Extention; ;
                    break;

                // îñ°ûÚÖÌy
                case ALRIRIO.RealTimeTraceForm.TRACE_MODE.HIM:
                    sfd.Filter = ALRIRIO.Properties.Resources.SaveDlg_Filter_RealTimeTrace_XHI_Files_Name
                               + ALRIRIO.Properties.Resources.SaveDlg_Filter_RealTimeTrace_XHI_Files_Filter;
                    var SaveStr2 = ALRIRIO.Properties.Resources.Str_HistoricalTrace;
                    sfd.FileName = this.traceInfo.getKisyu() + "_TraceSetting" + ALRIRIO.Properties.Resources.RealTimeTrace_XHI_File_Extention;
                    break;

                // ]ÌÝètH[}bgÌy
                case ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM:
                    sfd.Filter = ALRIRIO.Properties.Resources.SaveDlg_Filter_TraceBack_XTB_Files_Name
                               + ALRIRIO.Properties.Resources.SaveDlg_Filter_TraceBack_XTB_Files_Filter;
                    var SaveStr3 = ALRIRIO.Properties.Resources.Str_Traceback;
                    sfd.FileName = this.traceInfo.getKisyu() + "_TraceSetting" + ALRIRIO.Properties.Resources.TraceBack_XTB_File_Extention;
                    break;
            }

            sfd.InitialDirectory = ALRIRIO.Common.GetUserDefaultDocument("");
            // The shared FileOk handler runs on the chosen path before ShowDialog returns.
            sfd.FileOk += ALRIRIO.Common.IsSaveFilePathFileOkHandler;
            
            var saveResult = sfd.ShowDialog();
            if (saveResult == System.Windows.Forms.DialogResult.OK)
            {
                // ]ÌÝèt@Cðo³¤
                if (this.mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM)
                {
                    // Only a return value of 2 is reported as an export failure; any other value
                    // is silent.
                    if (this.traceBackInfo.saveTraceBackFile(sfd.FileName, this.saveInvData) == 2)
                    {
                        ALRIRIO.Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_RTM_ExportFailure);
                    }
                }
                // O­û®Ú/îñ°ûÚÖà
                else
                {// ÝèPê¦®» ihÕXòpj
                    // RTM and HIM share this save path; only the filter and extension differ.
                    if (this.traceInfo.saveRtmTraceFile(sfd.FileName) == 2)
                    {
                        ALRIRIO.Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_RTM_ExportFailure);
                    }
                }
            }

            // ÀsæÉØè³¹é
            this.DialogResult = System.Windows.Forms.DialogResult.No;
            // The file dialog is disposed here because it is created per click and not owned by
            // components.
            sfd.Dispose();
            sfd = null;
            this.Close();
        }

        /// <summary>
        /// Loads a settings file for the current mode and sets DialogResult to Yes or No from the
        /// outcome before closing.
        /// </summary>
        private void button_Import_Click(object sender, EventArgs e)
        {//Import
            var ofd = new OpenFileDialog();

            switch (this.mode)
            {
                // O­û®ÚÖÌy
                case ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM:
                    ofd.Filter = ALRIRIO.Properties.Resources.OpenDlg_Filter_XRT_Files_Name
                               + ALRIRIO.Properties.Resources.OpenDlg_Filter_XRT_Files_Filter;
                    break;

                // îñ°ûÚÖÌy
                case ALRIRIO.RealTimeTraceForm.TRACE_MODE.HIM:
                    ofd.Filter = ALRIRIO.Properties.Resources.OpenDlg_Filter_XHI_Files_Name
                               + ALRIRIO.Properties.Resources.OpenDlg_Filter_XHI_Files_Filter;
                    break;

                // ]ÌÝètH[}bgÌy
                case ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM:
                    ofd.Filter = ALRIRIO.Properties.Resources.OpenDlg_Filter_XTB_Files_Name
                               + ALRIRIO.Properties.Resources.OpenDlg_Filter_XTB_Files_Filter;
                    break;
            }

            ofd.InitialDirectory = ALRIRIO.Common.GetUserDefaultDocument("");
            ofd.FileOk += ALRIRIO.Common.IsSaveFilePathFileOkHandler;

            var saveResult = ofd.ShowDialog();
            if (saveResult == System.Windows.Forms.DialogResult.OK)
            {
                int readResult = -1;
                // [hÉ¸sµ½êÍwEBhEÉGðoµIíé
                var fileInfo = new FileInfo(ofd.FileName);
                // Rejects any existing file over 51200 bytes (50 KiB) before any read, and closes
                // at once with No.
                if (fileInfo.Exists && fileInfo.Length > 51200L)
                {
                    ALRIRIO.Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_RTM_ImportFailure);
                    this.DialogResult = System.Windows.Forms.DialogResult.No;
                    ofd.Dispose();
                    ofd = null;
                    this.Close();
                    return;
                }

                // ]ÌÝèt@C
                if (this.mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM)
                {
                    byte[] invData = new byte[26];
                    // The out parameter replaces the array allocated just above.
                    readResult = this.traceBackInfo.readTraceBackFile(ofd.FileName, out invData);
                    if (readResult == 0)
                    {
                        // Hands the read bytes to the trace form before any device write, so the
                        // form has them even if the write is declined or fails.
                        this.mRtm.SetInvData(invData);
                        if (this.bOnlineMode)
                        {
                            // The && means WriteInvData runs only after the user confirms. A
                            // nonzero result only warns, and DialogResult still becomes Yes.
                            if (ALRIRIO.Common.dispInfoOKCancel(string.Format(ALRIRIO.Properties.Resources.InfoMsg_InvWriteingStart)) == DialogResult.OK
                                && this.doc.WriteInvData(invData) != 0)
                            {
                                ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.Schedule_InvErrorWrite);
                            }
                        }

                        this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                    }
                    else
                    {
                        ALRIRIO.Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_RTM_ImportFailure);
                        this.DialogResult = System.Windows.Forms.DialogResult.No;
                    }
                }
                // O­û®Ú/îñ°ûÚÖà
                else
                {// ÝèPê¦®» ihÕXòpj
                    // 0 means accepted and 1 means unreadable. Any other value is treated as a
                    // kisyu or region mismatch and handled below.
                    readResult = this.traceInfo.readRtmTraceFile(ofd.FileName);
                    if (readResult == 0)
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.Yes;

                    }
                    else if (readResult == 1)
                    {
                        ALRIRIO.Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_RTM_ImportFailure);
                        this.DialogResult = System.Windows.Forms.DialogResult.No;
                    }
                    else
                    {
                        // Kisyu and region spec are taken from traceInfo after the read; a blank
                        // region falls back to the constructor's region.
                        var orgKisyu = this.traceInfo.getKisyu();
                        var orgRegion = this.traceInfo.getRegionSpec();
                        var currentDir = Utility.GetApplicationDirectoryPath();

                        if (string.IsNullOrWhiteSpace(orgRegion))
                        {
                            orgRegion = this.region;
                        }

                        // Only the first character of the region names the folder. For region "EU"
                        // and kisyu "X1" the path is <app dir>\X1\E.
                        currentDir = Path.Combine(currentDir, orgKisyu, orgRegion.Substring(0, 1));
                        if (Directory.Exists(currentDir))
                        {
                            // queæ[W§xªÙÈçêÎóÌÝèÅÝèµÄ±êæ¢æ¤
                            if (this.kisyu != orgKisyu)
                            {// vcýÔÈá¢
                                // A different kisyu is refused outright with both names in the
                                // warning.
                                ALRIRIO.Common.dispWarning(string.Format(ALRIRIO.Properties.Resources.WarnMsg_RTM_ImportUnmatch, this.kisyu, orgKisyu));
                                this.DialogResult = System.Windows.Forms.DialogResult.No;
                            }
                            else
                            {// vcýÔ¨yÑûæÌä×çíµíéÊÇàêv©àÇêÇàæ¢æ¤É³¹é
                                // Same kisyu but a different region: the user decides, and OK
                                // accepts the import as Yes.
                                if (ALRIRIO.Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.WarnMsg_RTM_UnmatchRegion) == DialogResult.OK)
                                {
                                    this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                                }
                                else
                                {
                                    this.DialogResult = System.Windows.Forms.DialogResult.No;
                                }
                            }
                        }
                        else
                        {
                            // No folder for that kisyu and region under the application directory
                            // means it is reported as not installed.
                            ALRIRIO.Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_RTM_NotInstall);
                            this.DialogResult = System.Windows.Forms.DialogResult.No;
                        }
                    }
                }

            }
            else
            {
                // The user closed the file dialog without choosing a file.
                this.DialogResult = System.Windows.Forms.DialogResult.No;
            }

            // ÀsæÉØè³¹é
            ofd.Dispose();
            ofd = null;
            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {//Cancel
            // Sets no DialogResult of its own before closing.
            this.Close();
        }

        /// <summary>
        /// Releases designer components only when disposing is true; the base call always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the three buttons and wires each Click to its handler; captions, sizes and
        /// positions come from resources. The form is fixed-size, with no minimize or maximize box,
        /// no icon and no taskbar entry.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VGX_RTM_Dialog.Dialog_Settings));
            this.button_Export = new System.Windows.Forms.Button();
            this.button_Import = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_Export
            // 
            resources.ApplyResources(this.button_Export, "button_Export");
            this.button_Export.Name = "button_Export";
            this.button_Export.UseVisualStyleBackColor = true;
            this.button_Export.Click += new System.EventHandler(this.button_Export_Click);
            // 
            // button_Import
            // 
            resources.ApplyResources(this.button_Import, "button_Import");
            this.button_Import.Name = "button_Import";
            this.button_Import.UseVisualStyleBackColor = true;
            this.button_Import.Click += new System.EventHandler(this.button_Import_Click);
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // Dialog_Settings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Import);
            this.Controls.Add(this.button_Export);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_Settings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
