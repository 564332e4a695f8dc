/*
 * Shows a menu of picture buttons as an MDI child and sends each click to a MainForm method, the
 * trial-run global, or a close of this form or its parent. Each picture button paints one tile cut
 * from a single bitmap the form holds. The constructor loads that bitmap and takes the button
 * enabled states and the checkbox value from stored settings. On close, FormClosing writes the
 * checkbox back and saves it, and FormClosed then releases the bitmap. The paint handlers share
 * the mutable WIDTH and HEIGHT fields, so a size one handler switches to is seen by every handler
 * that paints after it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ALRIRIO.FormSource.MainForm.SettingFile;

namespace ALRIRIO
{
    /// <summary>
    /// Quick-start menu shown as an MDI child. Each picture button paints its own tile cut from one
    /// shared sprite sheet, and each click handler calls into the MDI parent.
    /// </summary>
    public class EasyMenuForm : Form
    {
        private const int X_POS = 4;
        private const int Y_POS = 3;
        /// <summary>
        /// WIDTH and HEIGHT are changed by the paint handlers when the language is not "ja", so after
        /// the first such paint every later tile, including Back_button's, uses 80x85 instead of
        /// 80x80.
        /// </summary>
        private int WIDTH = 80;
        private int HEIGHT = 80;
        /// <summary>
        /// EN_WIDTH and EN_HEIGHT are copied into WIDTH and HEIGHT when the language setting is not
        /// "ja". Only the height differs, 85 against 80, while rows on the sheet start every 80
        /// pixels. An English source rectangle therefore spans y to y+85, for example 80 to 165 for
        /// OprMonitor.
        /// </summary>
        private int EN_WIDTH = 80;
        private int EN_HEIGHT = 85;
        private Bitmap easy_men_bmp;
        private IContainer components;
        private Button FuncCode_button;
        private Label FuncCode_label;
        private Label OprMonitor_label;
        private Button OprMonitor_button;
        private Label MltMonitor_label;
        private Button MltMonitor_button;
        private Label ComSet_label;
        private Button ComSet_button;
        private Label Connect_label;
        private Button ConnectSet_button;
        private Label Explanation_label;
        private Label Option_label;
        private Button Exit_button;
        private Label Historical_label;
        private Button Histrical_button;
        private Label RealTimetr_label;
        private Button RealTimer_button;
        private Label TestOpr_label;
        private Button TestOpr_button;
        /// <summary>
        /// Its Checked value is the only state this form writes back to settings.
        /// </summary>
        private CheckBox NextStart_checkBox;
        private Button Close_button;
        private Label Back_label;
        private Button Back_button;
        /// <summary>
        /// Outer grid of 2 columns and 5 rows. Each of its ten cells holds a small panel that pairs
        /// one picture button in column 0 with its caption label in column 1.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel11;
        private TableLayoutPanel tableLayoutPanel10;
        private TableLayoutPanel tableLayoutPanel9;
        private TableLayoutPanel tableLayoutPanel8;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel2;

        /// <summary>
        /// InitializeComponent must run first, because every field set below is a control it
        /// creates. The settings read afterwards override any Enabled or Checked value that the
        /// resources applied.
        /// </summary>
        public EasyMenuForm()
        {
            this.InitializeComponent();
            string startupPath = Application.StartupPath;
            // The sprite sheet is kept for the life of the form and drawn from on every button
            // repaint. It is released only in FormClosed.
            this.easy_men_bmp = Properties.Resources.EasyMenu_Whole;
            this.Icon = Properties.Resources.idr_tria;
            // The feature flags are read once, at construction. Changing them later does not
            // re-enable or disable the buttons that are already open.
            this.NextStart_checkBox.Checked = FormSource.EasyMenuForm.EasyMenuFormSettings.Default.EasyMenu_Flg;
            // Only these four buttons and the checkbox are set from settings here; the constructor
            // leaves the other controls as the resources left them.
            this.FuncCode_button.Enabled = FormSource.MainForm.SettingFile.MainSetting.Default.FuncCodeEnable;
            this.RealTimer_button.Enabled = FormSource.MainForm.SettingFile.MainSetting.Default.RealTraceEnable;
            this.Histrical_button.Enabled = FormSource.MainForm.SettingFile.MainSetting.Default.HistTraceEnable;
            this.Back_button.Enabled = FormSource.MainForm.SettingFile.MainSetting.Default.TraceBackEnable;
        }

        /// <summary>
        /// FormClosing runs before this, so the flag is already saved by the time the bitmap is
        /// released.
        /// </summary>
        private void EasyMenuForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The bitmap is disposed and set to null. Only FuncCode_button_Paint checks for null,
            // so any other button that repaints after this point would hand a null image to
            // DrawImage.
            this.easy_men_bmp.Dispose();
            this.easy_men_bmp = (Bitmap)null;
            // Disposing the form here also disposes its child controls.
            this.Dispose();
        }

        /// <summary>
        /// Both branches draw the same tile at source (0,0). The disabled state gets no separate
        /// image here, unlike Back_button.
        /// </summary>
        private void FuncCode_button_Paint(object sender, PaintEventArgs e)
        {
            // The language check must run before the rectangles are built. In English the tile
            // becomes 80x85, for example (0,0,80,85).
            if (MainSetting.Default.Language != "ja")
            {
                this.WIDTH = this.EN_WIDTH;
                this.HEIGHT = this.EN_HEIGHT;
            }
            // The null check comes after the size update, so the size switch still happens on a
            // paint that draws nothing.
            if (this.easy_men_bmp == null)
                return;
            if (this.FuncCode_button.Enabled)
            {
                Rectangle srcRect = new Rectangle(0, 0, this.WIDTH, this.HEIGHT);
                // The tile is drawn at the offset (4,3) inside the button. These literal numbers
                // match X_POS and Y_POS.
                Rectangle rectangle = new Rectangle(4, 3, this.WIDTH, this.HEIGHT);
                // DrawImage scales srcRect into the destination rectangle. Both have the same
                // size, so the tile is copied pixel for pixel.
                e.Graphics.DrawImage((Image)this.easy_men_bmp, rectangle, srcRect, GraphicsUnit.Pixel);
            }
            else
            {
                Rectangle srcRect = new Rectangle(0, 0, this.WIDTH, this.HEIGHT);
                Rectangle rectangle = new Rectangle(4, 3, this.WIDTH, this.HEIGHT);
                e.Graphics.DrawImage((Image)this.easy_men_bmp, rectangle, srcRect, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Picks the size first, then copies the tile at (0,80). In Japanese the source is
        /// (0,80,80,80); in English it is (0,80,80,85).
        /// </summary>
        private void OprMonitor_button_Paint(object sender, PaintEventArgs e)
        {
            if (MainSetting.Default.Language != "ja")
            {
                this.WIDTH = this.EN_WIDTH;
                this.HEIGHT = this.EN_HEIGHT;
            }
            // Sheet layout: column 0 holds the tiles at y=0, 80, 160, 240 and 320. Column 80 holds
            // Back at y=0, RealTime at 80, Historical at 160, Test at 240 and Exit at 320. Each
            // step is 80 pixels.
            Rectangle srcRect = new Rectangle(0, 80, this.WIDTH, this.HEIGHT);
            Rectangle rectangle = new Rectangle(4, 3, this.WIDTH, this.HEIGHT);
            e.Graphics.DrawImage((Image)this.easy_men_bmp, rectangle, srcRect, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Copies the tile at (0,160), the third row of column 0.
        /// </summary>
        private void MltMonitor_button_Paint(object sender, PaintEventArgs e)
        {
            if (MainSetting.Default.Language != "ja")
            {
                this.WIDTH = this.EN_WIDTH;
                this.HEIGHT = this.EN_HEIGHT;
            }
            Rectangle srcRect = new Rectangle(0, 160, this.WIDTH, this.HEIGHT);
            Rectangle rectangle = new Rectangle(4, 3, this.WIDTH, this.HEIGHT);
            e.Graphics.DrawImage((Image)this.easy_men_bmp, rectangle, srcRect, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Follows the same steps as the other handlers; only the source origin (0,320) differs.
        /// </summary>
        private void ComSet_button_Paint(object sender, PaintEventArgs e)
        {
            if (MainSetting.Default.Language != "ja")
            {
                this.WIDTH = this.EN_WIDTH;
                this.HEIGHT = this.EN_HEIGHT;
            }
            // ComSet uses the y=320 tile and ConnectSet uses y=240. Their order on the sheet is
            // not the same as their order on the form.
            Rectangle srcRect = new Rectangle(0, 320, this.WIDTH, this.HEIGHT);
            Rectangle rectangle = new Rectangle(4, 3, this.WIDTH, this.HEIGHT);
            e.Graphics.DrawImage((Image)this.easy_men_bmp, rectangle, srcRect, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Copies the tile at (0,240), the row above ComSet's tile.
        /// </summary>
        private void ConnectSet_button_Paint(object sender, PaintEventArgs e)
        {
            if (MainSetting.Default.Language != "ja")
            {
                this.WIDTH = this.EN_WIDTH;
                this.HEIGHT = this.EN_HEIGHT;
            }
            Rectangle srcRect = new Rectangle(0, 240, this.WIDTH, this.HEIGHT);
            Rectangle rectangle = new Rectangle(4, 3, this.WIDTH, this.HEIGHT);
            e.Graphics.DrawImage((Image)this.easy_men_bmp, rectangle, srcRect, GraphicsUnit.Pixel);
        }

        private void TestOpr_button_Paint(object sender, PaintEventArgs e)
        {
            if (MainSetting.Default.Language != "ja")
            {
                this.WIDTH = this.EN_WIDTH;
                this.HEIGHT = this.EN_HEIGHT;
            }
            // A source x of 80 selects the second column. With WIDTH 80 it spans x=80 to 160 on
            // the sheet.
            Rectangle srcRect = new Rectangle(80, 240, this.WIDTH, this.HEIGHT);
            Rectangle rectangle = new Rectangle(4, 3, this.WIDTH, this.HEIGHT);
            e.Graphics.DrawImage((Image)this.easy_men_bmp, rectangle, srcRect, GraphicsUnit.Pixel);
        }

        private void RealTimer_button_Paint(object sender, PaintEventArgs e)
        {
            if (MainSetting.Default.Language != "ja")
            {
                this.WIDTH = this.EN_WIDTH;
                this.HEIGHT = this.EN_HEIGHT;
            }
            Rectangle srcRect = new Rectangle(80, 80, this.WIDTH, this.HEIGHT);
            Rectangle rectangle = new Rectangle(4, 3, this.WIDTH, this.HEIGHT);
            e.Graphics.DrawImage((Image)this.easy_men_bmp, rectangle, srcRect, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Every handler rewrites WIDTH and HEIGHT with the same values, so repeated calls change
        /// nothing. The order in which buttons paint matters only for Back_button_Paint, which
        /// never sets them.
        /// </summary>
        private void Histrical_button_Paint(object sender, PaintEventArgs e)
        {
            if (MainSetting.Default.Language != "ja")
            {
                this.WIDTH = this.EN_WIDTH;
                this.HEIGHT = this.EN_HEIGHT;
            }
            Rectangle srcRect = new Rectangle(80, 160, this.WIDTH, this.HEIGHT);
            Rectangle rectangle = new Rectangle(4, 3, this.WIDTH, this.HEIGHT);
            e.Graphics.DrawImage((Image)this.easy_men_bmp, rectangle, srcRect, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Back_button_Paint has no language check and no null check. It uses whatever WIDTH and
        /// HEIGHT an earlier paint handler left behind.
        /// </summary>
        private void Back_button_Paint(object sender, PaintEventArgs e)
        {
            // Enabled comes from TraceBackEnable in the constructor, so the tile chosen here is
            // fixed when the form is built.
            if (this.Back_button.Enabled)
            {
                // The enabled tile is at (80,0) and the disabled one at (240,0). No handler here
                // reads the column at x=160.
                Rectangle srcRect = new Rectangle(80, 0, this.WIDTH, this.HEIGHT);
                Rectangle rectangle = new Rectangle(4, 3, this.WIDTH, this.HEIGHT);
                e.Graphics.DrawImage((Image)this.easy_men_bmp, rectangle, srcRect, GraphicsUnit.Pixel);
            }
            else
            {
                // A disabled Back_button takes its tile from x=240 on the sheet, which gives it a
                // distinct greyed image.
                Rectangle srcRect = new Rectangle(240, 0, this.WIDTH, this.HEIGHT);
                // With the English size this rectangle is (4,3,80,85), the same as the enabled
                // branch.
                Rectangle rectangle = new Rectangle(4, 3, this.WIDTH, this.HEIGHT);
                e.Graphics.DrawImage((Image)this.easy_men_bmp, rectangle, srcRect, GraphicsUnit.Pixel);
            }
        }

        private void Exit_button_Paint(object sender, PaintEventArgs e)
        {
            if (MainSetting.Default.Language != "ja")
            {
                this.WIDTH = this.EN_WIDTH;
                this.HEIGHT = this.EN_HEIGHT;
            }
            Rectangle srcRect = new Rectangle(80, 320, this.WIDTH, this.HEIGHT);
            Rectangle rectangle = new Rectangle(4, 3, this.WIDTH, this.HEIGHT);
            e.Graphics.DrawImage((Image)this.easy_men_bmp, rectangle, srcRect, GraphicsUnit.Pixel);
        }

        private void FuncCode_button_Click(object sender, EventArgs e)
        {
            // This cast throws if the form is not an MDI child of MainForm. ComSet is the only
            // handler that guards against that case.
            MainForm mdiParent = (MainForm)this.MdiParent;
            // The touch-panel setting decides which editor the parameter-code button opens.
            if (!MainSetting.Default.TouchPanelFlg)
                mdiParent.FuncCodeForm_Making_Inv((object)true);
            else
                mdiParent.FuncCodeForm_Making_TouchPanel(true);
        }

        /// <summary>
        /// The cast passes a null parent through as null, so with no parent the call throws
        /// NullReferenceException. A parent of another type throws InvalidCastException.
        /// </summary>
        private void OprMonitor_button_Click(object sender, EventArgs e)
        {
            ((MainForm)this.MdiParent).DriveMonitorForm_Making();
        }

        /// <summary>
        /// With "as", a parent of another type becomes null, so the call fails with
        /// NullReferenceException rather than InvalidCastException.
        /// </summary>
        private void MltMonitor_button_Click(object sender, EventArgs e)
        {
            (this.MdiParent as MainForm).CustomizableLogicForm_Making();
        }

        private void ComSet_button_Click(object sender, EventArgs e)
        {
            object mdiParent = this.MdiParent;
            // The type pattern rejects both a null parent and a parent of another type, so outside
            // a MainForm the click does nothing.
            if (!(mdiParent is MainForm))
                return;
            ((MainForm)mdiParent).openCommunicationDialog();
        }

        /// <summary>
        /// InitializeComponent wires this handler to ConnectSet_button despite the different name.
        /// It opens the schedule form.
        /// </summary>
        private void Connect_button_Click(object sender, EventArgs e)
        {
            (this.MdiParent as MainForm).ScheduleForm_Making();
        }

        private void TestOpr_button_Click(object sender, EventArgs e)
        {
            // The test-run control is switched through a global and does not go through the MDI
            // parent.
            TrialRunGlobal.switchControlVisible(TrialRunDef.Control.MainControl, true);
        }

        /// <summary>
        /// All three trace buttons open the same form with an empty first argument. Only the mode
        /// differs: RTM, HIM or TBM.
        /// </summary>
        private void RealTimer_button_Click(object sender, EventArgs e)
        {
            ((MainForm)this.MdiParent).RealTimeTraceForm_Making("", RealTimeTraceForm.TRACE_MODE.RTM);
        }

        private void Histrical_button_Click(object sender, EventArgs e)
        {
            ((MainForm)this.MdiParent).RealTimeTraceForm_Making("", RealTimeTraceForm.TRACE_MODE.HIM);
        }

        private void Back_button_Click(object sender, EventArgs e)
        {
            ((MainForm)this.MdiParent).RealTimeTraceForm_Making("", RealTimeTraceForm.TRACE_MODE.TBM);
        }

        private void Option_button_Click(object sender, EventArgs e)
        {
        }

        private void Exit_button_Click(object sender, EventArgs e)
        {
            // Exit closes the parent, which ends the whole application window and not just this
            // menu.
            this.MdiParent.Close();
        }

        private void Close_button_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing and then FormClosed, which save the checkbox and release
            // the bitmap.
            this.Close();
        }

        /// <summary>
        /// The "show at next start" choice is saved on every close, including a close caused by the
        /// parent shutting down.
        /// </summary>
        private void EasyMenuForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The checkbox value is copied into the settings before Save, so the same value is
            // read back in the constructor at the next start.
            FormSource.EasyMenuForm.EasyMenuFormSettings.Default.EasyMenu_Flg = this.NextStart_checkBox.Checked;
            // Save persists the settings; without it the flag change would last only for this run.
            FormSource.EasyMenuForm.EasyMenuFormSettings.Default.Save();
        }

        /// <summary>
        /// Runs both from FormClosed and from the framework. components is released only when
        /// disposing is true and it is non-null, then the base class disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates each control and applies layout and text from the form's resources, looked up by
        /// control name. It wires a Click and a Paint handler to each of the ten picture buttons,
        /// while Close_button gets only Click. Each button and label pair is nested in its own
        /// panel inside the outer grid. Layout stays suspended on every panel until all controls
        /// are added, then the form lays itself out once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(EasyMenuForm));
            this.FuncCode_button = new Button();
            this.FuncCode_label = new Label();
            this.OprMonitor_label = new Label();
            this.OprMonitor_button = new Button();
            this.MltMonitor_label = new Label();
            this.MltMonitor_button = new Button();
            this.ComSet_label = new Label();
            this.ComSet_button = new Button();
            this.Connect_label = new Label();
            this.ConnectSet_button = new Button();
            this.Explanation_label = new Label();
            this.Option_label = new Label();
            this.Exit_button = new Button();
            this.Historical_label = new Label();
            this.Histrical_button = new Button();
            this.RealTimetr_label = new Label();
            this.RealTimer_button = new Button();
            this.TestOpr_label = new Label();
            this.TestOpr_button = new Button();
            this.NextStart_checkBox = new CheckBox();
            this.Close_button = new Button();
            this.Back_label = new Label();
            this.Back_button = new Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel11 = new TableLayoutPanel();
            this.tableLayoutPanel10 = new TableLayoutPanel();
            this.tableLayoutPanel9 = new TableLayoutPanel();
            this.tableLayoutPanel8 = new TableLayoutPanel();
            this.tableLayoutPanel7 = new TableLayoutPanel();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            this.FuncCode_button.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.FuncCode_button, "FuncCode_button");
            this.FuncCode_button.FlatAppearance.BorderColor = Color.White;
            this.FuncCode_button.FlatAppearance.BorderSize = 0;
            this.FuncCode_button.Name = "FuncCode_button";
            this.FuncCode_button.UseVisualStyleBackColor = false;
            this.FuncCode_button.Click += new EventHandler(this.FuncCode_button_Click);
            this.FuncCode_button.Paint += new PaintEventHandler(this.FuncCode_button_Paint);
            this.FuncCode_label.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.FuncCode_label, "FuncCode_label");
            this.FuncCode_label.Name = "FuncCode_label";
            this.OprMonitor_label.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.OprMonitor_label, "OprMonitor_label");
            this.OprMonitor_label.Name = "OprMonitor_label";
            this.OprMonitor_button.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.OprMonitor_button, "OprMonitor_button");
            this.OprMonitor_button.FlatAppearance.BorderColor = Color.White;
            this.OprMonitor_button.FlatAppearance.BorderSize = 0;
            this.OprMonitor_button.Name = "OprMonitor_button";
            this.OprMonitor_button.UseVisualStyleBackColor = false;
            this.OprMonitor_button.Click += new EventHandler(this.OprMonitor_button_Click);
            this.OprMonitor_button.Paint += new PaintEventHandler(this.OprMonitor_button_Paint);
            this.MltMonitor_label.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.MltMonitor_label, "MltMonitor_label");
            this.MltMonitor_label.Name = "MltMonitor_label";
            this.MltMonitor_button.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.MltMonitor_button, "MltMonitor_button");
            this.MltMonitor_button.FlatAppearance.BorderColor = Color.White;
            this.MltMonitor_button.FlatAppearance.BorderSize = 0;
            this.MltMonitor_button.Name = "MltMonitor_button";
            this.MltMonitor_button.UseVisualStyleBackColor = false;
            this.MltMonitor_button.Click += new EventHandler(this.MltMonitor_button_Click);
            this.MltMonitor_button.Paint += new PaintEventHandler(this.MltMonitor_button_Paint);
            this.ComSet_label.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.ComSet_label, "ComSet_label");
            this.ComSet_label.Name = "ComSet_label";
            this.ComSet_button.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.ComSet_button, "ComSet_button");
            this.ComSet_button.FlatAppearance.BorderColor = Color.White;
            this.ComSet_button.FlatAppearance.BorderSize = 0;
            this.ComSet_button.Name = "ComSet_button";
            this.ComSet_button.UseVisualStyleBackColor = false;
            this.ComSet_button.Click += new EventHandler(this.ComSet_button_Click);
            this.ComSet_button.Paint += new PaintEventHandler(this.ComSet_button_Paint);
            this.Connect_label.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.Connect_label, "Connect_label");
            this.Connect_label.Name = "Connect_label";
            this.ConnectSet_button.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.ConnectSet_button, "ConnectSet_button");
            this.ConnectSet_button.FlatAppearance.BorderColor = Color.White;
            this.ConnectSet_button.FlatAppearance.BorderSize = 0;
            this.ConnectSet_button.Name = "ConnectSet_button";
            this.ConnectSet_button.UseVisualStyleBackColor = false;
            this.ConnectSet_button.Click += new EventHandler(this.Connect_button_Click);
            this.ConnectSet_button.Paint += new PaintEventHandler(this.ConnectSet_button_Paint);
            this.Explanation_label.AutoEllipsis = true;
            this.Explanation_label.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.Explanation_label, "Explanation_label");
            this.Explanation_label.Name = "Explanation_label";
            this.Option_label.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.Option_label, "Option_label");
            this.Option_label.Name = "Option_label";
            this.Exit_button.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.Exit_button, "Exit_button");
            this.Exit_button.FlatAppearance.BorderColor = Color.White;
            this.Exit_button.FlatAppearance.BorderSize = 0;
            this.Exit_button.Name = "Exit_button";
            this.Exit_button.UseVisualStyleBackColor = false;
            this.Exit_button.Click += new EventHandler(this.Exit_button_Click);
            this.Exit_button.Paint += new PaintEventHandler(this.Exit_button_Paint);
            this.Historical_label.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.Historical_label, "Historical_label");
            this.Historical_label.Name = "Historical_label";
            this.Histrical_button.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.Histrical_button, "Histrical_button");
            this.Histrical_button.FlatAppearance.BorderColor = Color.White;
            this.Histrical_button.FlatAppearance.BorderSize = 0;
            this.Histrical_button.Name = "Histrical_button";
            this.Histrical_button.UseVisualStyleBackColor = false;
            this.Histrical_button.Click += new EventHandler(this.Histrical_button_Click);
            this.Histrical_button.Paint += new PaintEventHandler(this.Histrical_button_Paint);
            this.RealTimetr_label.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.RealTimetr_label, "RealTimetr_label");
            this.RealTimetr_label.Name = "RealTimetr_label";
            this.RealTimer_button.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.RealTimer_button, "RealTimer_button");
            this.RealTimer_button.FlatAppearance.BorderColor = Color.White;
            this.RealTimer_button.FlatAppearance.BorderSize = 0;
            this.RealTimer_button.Name = "RealTimer_button";
            this.RealTimer_button.UseVisualStyleBackColor = false;
            this.RealTimer_button.Click += new EventHandler(this.RealTimer_button_Click);
            this.RealTimer_button.Paint += new PaintEventHandler(this.RealTimer_button_Paint);
            this.TestOpr_label.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.TestOpr_label, "TestOpr_label");
            this.TestOpr_label.Name = "TestOpr_label";
            this.TestOpr_button.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.TestOpr_button, "TestOpr_button");
            this.TestOpr_button.FlatAppearance.BorderColor = Color.White;
            this.TestOpr_button.FlatAppearance.BorderSize = 0;
            this.TestOpr_button.Name = "TestOpr_button";
            this.TestOpr_button.UseVisualStyleBackColor = false;
            this.TestOpr_button.Click += new EventHandler(this.TestOpr_button_Click);
            this.TestOpr_button.Paint += new PaintEventHandler(this.TestOpr_button_Paint);
            componentResourceManager.ApplyResources((object)this.NextStart_checkBox, "NextStart_checkBox");
            this.NextStart_checkBox.Name = "NextStart_checkBox";
            this.NextStart_checkBox.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources((object)this.Close_button, "Close_button");
            this.Close_button.Name = "Close_button";
            this.Close_button.UseVisualStyleBackColor = true;
            this.Close_button.Click += new EventHandler(this.Close_button_Click);
            this.Back_label.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.Back_label, "Back_label");
            this.Back_label.Name = "Back_label";
            this.Back_button.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources((object)this.Back_button, "Back_button");
            this.Back_button.FlatAppearance.BorderColor = Color.White;
            this.Back_button.FlatAppearance.BorderSize = 0;
            this.Back_button.Name = "Back_button";
            this.Back_button.UseVisualStyleBackColor = false;
            this.Back_button.Click += new EventHandler(this.Back_button_Click);
            this.Back_button.Paint += new PaintEventHandler(this.Back_button_Paint);
            componentResourceManager.ApplyResources((object)this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add((Control)this.tableLayoutPanel11, 1, 4);
            this.tableLayoutPanel1.Controls.Add((Control)this.tableLayoutPanel10, 0, 4);
            this.tableLayoutPanel1.Controls.Add((Control)this.tableLayoutPanel9, 1, 3);
            this.tableLayoutPanel1.Controls.Add((Control)this.tableLayoutPanel8, 0, 3);
            this.tableLayoutPanel1.Controls.Add((Control)this.tableLayoutPanel7, 1, 2);
            this.tableLayoutPanel1.Controls.Add((Control)this.tableLayoutPanel6, 0, 2);
            this.tableLayoutPanel1.Controls.Add((Control)this.tableLayoutPanel5, 1, 1);
            this.tableLayoutPanel1.Controls.Add((Control)this.tableLayoutPanel4, 0, 1);
            this.tableLayoutPanel1.Controls.Add((Control)this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel1.Controls.Add((Control)this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            componentResourceManager.ApplyResources((object)this.tableLayoutPanel11, "tableLayoutPanel11");
            this.tableLayoutPanel11.Controls.Add((Control)this.Option_label, 1, 0);
            this.tableLayoutPanel11.Controls.Add((Control)this.Exit_button, 0, 0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            componentResourceManager.ApplyResources((object)this.tableLayoutPanel10, "tableLayoutPanel10");
            this.tableLayoutPanel10.Controls.Add((Control)this.ComSet_label, 1, 0);
            this.tableLayoutPanel10.Controls.Add((Control)this.ComSet_button, 0, 0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            componentResourceManager.ApplyResources((object)this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add((Control)this.TestOpr_label, 1, 0);
            this.tableLayoutPanel9.Controls.Add((Control)this.TestOpr_button, 0, 0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            componentResourceManager.ApplyResources((object)this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add((Control)this.Connect_label, 1, 0);
            this.tableLayoutPanel8.Controls.Add((Control)this.ConnectSet_button, 0, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            componentResourceManager.ApplyResources((object)this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add((Control)this.Historical_label, 1, 0);
            this.tableLayoutPanel7.Controls.Add((Control)this.Histrical_button, 0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            componentResourceManager.ApplyResources((object)this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add((Control)this.MltMonitor_button, 0, 0);
            this.tableLayoutPanel6.Controls.Add((Control)this.MltMonitor_label, 1, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            componentResourceManager.ApplyResources((object)this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add((Control)this.RealTimetr_label, 1, 0);
            this.tableLayoutPanel5.Controls.Add((Control)this.RealTimer_button, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            componentResourceManager.ApplyResources((object)this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add((Control)this.OprMonitor_label, 1, 0);
            this.tableLayoutPanel4.Controls.Add((Control)this.OprMonitor_button, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            componentResourceManager.ApplyResources((object)this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add((Control)this.Back_label, 1, 0);
            this.tableLayoutPanel3.Controls.Add((Control)this.Back_button, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            componentResourceManager.ApplyResources((object)this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add((Control)this.FuncCode_button, 0, 0);
            this.tableLayoutPanel2.Controls.Add((Control)this.FuncCode_label, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            componentResourceManager.ApplyResources((object)this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add((Control)this.tableLayoutPanel1);
            this.Controls.Add((Control)this.Explanation_label);
            this.Controls.Add((Control)this.NextStart_checkBox);
            this.Controls.Add((Control)this.Close_button);
            this.Name = "EasyMenuForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.EasyMenuForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.EasyMenuForm_FormClosed);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
