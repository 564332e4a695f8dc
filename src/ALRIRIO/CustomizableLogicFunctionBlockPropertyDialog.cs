/*
 * Edits the name, input count, output count and explanation of a function block, or collects them
 * for a new block. The constructor picks the mode from the node it gets. A function block node
 * means editing that block, and its tree parent is used for name checks. Any other node is the
 * parent of a new block, which is prefilled with a free default name and one input and one output.
 * The OK handler checks the name, then either writes the values into the block between its before
 * and after change calls or, for a new block, leaves the caller to build one with
 * CreateFunctionBlockInfo.
 */
using System;
using System.Windows.Forms;

using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// Properties of a function block: name, number of inputs and outputs, explanation. Opened
    /// on a folder it asks for a new block; opened on a block it edits that block.
    /// </summary>
    public class CustomizableLogicFunctionBlockPropertyDialog : CustomizableLogicPropertyDialog
    {
        /// <summary>
        /// Null when the dialog creates a new block; this decides between the two modes everywhere
        /// below.
        /// </summary>
        private readonly CustomizableLogicFunctionBlockNode m_tvnFunctionBlock = null;
        /// <summary>
        /// The node whose tree view checks names: the given node for a new block, the edited
        /// block's tree parent otherwise.
        /// </summary>
        private readonly CustomizableLogicTreeNode m_tvnParent = null;

        private TextBox textBox_Name;
        private NumericUpDown numericUpDown_In;
        private NumericUpDown numericUpDown_Out;
        private TextBox textBox_Explanation;
        private Button button_OK;
        private Button button_Cancel;

        /// <summary>
        /// New function block in the folder (or below the block) tvnParent.
        /// </summary>
        public CustomizableLogicFunctionBlockPropertyDialog(CustomizableLogicTreeNode tvnParent)
        {
            m_tvnFunctionBlock = tvnParent as CustomizableLogicFunctionBlockNode;
            // For an edited block, a tree parent that is not a CustomizableLogicTreeNode gives
            // null here, and the name check in button_OK_Click is then skipped.
            m_tvnParent = m_tvnFunctionBlock == null ? tvnParent : tvnParent.Parent as CustomizableLogicTreeNode;
            InitializeComponent();

            if (m_tvnFunctionBlock != null) {
                textBox_Name.Text = m_tvnFunctionBlock.FunctionBlockName;
                SetValue(numericUpDown_In, m_tvnFunctionBlock.FunctionBlockInCount);
                SetValue(numericUpDown_Out, m_tvnFunctionBlock.FunctionBlockOutCount);
                textBox_Explanation.Text = m_tvnFunctionBlock.FunctionBlockExplanation;
            } else {
                CustomizableLogicFunctionBlockRootNode root = tvnParent as CustomizableLogicFunctionBlockRootNode;
                // A default name is proposed only when the parent is a function block folder;
                // otherwise the name starts empty.
                textBox_Name.Text = root != null ? GetUsableDefaultName(root) : string.Empty;
                // SetValue clamps to the range set in InitializeComponent; as each maximum is at
                // least 1, the value stays 1.
                SetValue(numericUpDown_In, 1);
                SetValue(numericUpDown_Out, 1);
            }
        }

        public CustomizableLogicFunctionBlockNode FunctionBlockNode
        {
            get { return m_tvnFunctionBlock; }
        }

        public string FunctionBlockName
        {
            get { return textBox_Name.Text.Trim(); }
        }

        /// <summary>
        /// New block properties from the input (a new master GUID is issued).
        /// </summary>
        public CustomizableLogicFunctionBlockInfo CreateFunctionBlockInfo()
        {
            // The name is taken trimmed and the counts are cast to int from the spinner values.
            return new CustomizableLogicFunctionBlockInfo(this.FunctionBlockName, (int)numericUpDown_In.Value, (int)numericUpDown_Out.Value, textBox_Explanation.Text);
        }

        protected override void UpdateUIMask()
        {
            base.UpdateUIMask();
            // Returns early while the controls have not been created yet.
            if (textBox_Name == null)
            {
                return;
            }
            textBox_Name.ReadOnly = this.ReadOnly;
            textBox_Explanation.ReadOnly = this.ReadOnly;
            numericUpDown_In.Enabled = !this.ReadOnly;
            numericUpDown_Out.Enabled = !this.ReadOnly;
            // OK stays disabled while the trimmed name is empty; the name box's TextChanged calls
            // this method so the button follows the typing.
            button_OK.Enabled = !this.ReadOnly && this.FunctionBlockName.Length > 0;
        }

        private string GetUsableDefaultName(CustomizableLogicFunctionBlockRootNode root)
        {
            CustomizableLogicTreeView treeView = root.TreeView as CustomizableLogicTreeView;
            // Falls back to the folder's default name when there is no editor tree view to check
            // names against.
            string strName = root.DefaultChildName;
            if (treeView == null)
            {
                return strName;
            }
            // Tries FB{n} from the folder's next number (at least 1) upward and stops at the first
            // name the tree view accepts. Example: with NextChildNo 3 and FB3 taken, FB4 is
            // returned if it is free. If nothing below 10000 is free, the last name tried, FB9999,
            // is returned; if NextChildNo is already 10000 or more, the loop does not run and the
            // default name is kept.
            for (int n = Math.Max(1, root.NextChildNo); n < 10000; n++) {
                strName = string.Format("FB{0}", n);
                if (treeView.IsUsableFunctionBlockName(strName, null, true, false)) {
                    break;
                }
            }
            return strName;
        }

        private static void SetValue(NumericUpDown upDown, int nValue)
        {
            // Clamps into the control's range, since assigning a Value outside Minimum to Maximum
            // makes NumericUpDown throw.
            upDown.Value = Math.Max(upDown.Minimum, Math.Min(upDown.Maximum, nValue));
        }

        private void InitializeComponent()
        {
            CustomizableLogicDialogLayout layout = new CustomizableLogicDialogLayout(this, CustomizableLogicResources.FunctionBlockProperty_Title, 240);
            textBox_Name = layout.AddRow(CustomizableLogicResources.Assign_DataGrid_Name, new TextBox());
            if (CustomizableLogicIni.CSTMINF.MaxFBName > 0)
            {
                textBox_Name.MaxLength = CustomizableLogicIni.CSTMINF.MaxFBName;
            }
            numericUpDown_In = layout.AddRow(CustomizableLogicResources.FunctionBlockProperty_Inputs, new NumericUpDown());
            numericUpDown_In.Minimum = 0;
            numericUpDown_In.Maximum = Math.Max(1, CustomizableLogicIni.CSTMINF.MaxInputNumFB);
            numericUpDown_Out = layout.AddRow(CustomizableLogicResources.FunctionBlockProperty_Outputs, new NumericUpDown());
            numericUpDown_Out.Minimum = 0;
            numericUpDown_Out.Maximum = Math.Max(1, CustomizableLogicIni.CSTMINF.MaxOutputNumFB);
            textBox_Explanation = layout.AddRow(Properties.Resources.Str_Explanation, new TextBox(), 60);
            textBox_Explanation.Multiline = true;
            if (CustomizableLogicIni.CSTMINF.MaxExplanation > 0)
            {
                textBox_Explanation.MaxLength = CustomizableLogicIni.CSTMINF.MaxExplanation;
            }
            button_OK = CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonOK, DialogResult.None);
            button_Cancel = CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonCancel, DialogResult.Cancel);
            layout.Finish(button_OK, button_Cancel);
            button_OK.Click += new EventHandler(button_OK_Click);
            textBox_Name.TextChanged += delegate { UpdateUIMask(); };
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            string strName = this.FunctionBlockName;
            // Rejects an empty name, any character not allowed in a file name, and a backslash; a
            // warning is shown, focus returns to the name box and the dialog stays open.
            if (strName.Length == 0 || strName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0 || strName.Contains("\\")) {
                Common.dispWarning(CustomizableLogicResources.Property_NameInvalid);
                ControlFunc.SetFocus(textBox_Name);
                return;
            }
            CustomizableLogicTreeView treeView = (m_tvnParent != null ? m_tvnParent.TreeView : null) as CustomizableLogicTreeView;
            // The tree view checks the name against the other blocks and is passed the edited
            // block so it does not clash with its own name; the check is skipped when there is no
            // tree view.
            if (treeView != null && !treeView.IsUsableFunctionBlockName(strName, m_tvnFunctionBlock, true, true)) {
                Common.dispWarning(CustomizableLogicResources.FunctionBlock_Name_Exists);
                ControlFunc.SetFocus(textBox_Name);
                return;
            }
            if (m_tvnFunctionBlock != null) {
                // For an edit, the values are written between the before and after change calls so
                // the node marks itself changed; the name goes through FunctionBlockName, which
                // also refreshes the label and the path.
                m_tvnFunctionBlock.OnBeforePropertyChanged();
                m_tvnFunctionBlock.FunctionBlockName = strName;
                m_tvnFunctionBlock.FunctionBlockInCount = (int)numericUpDown_In.Value;
                m_tvnFunctionBlock.FunctionBlockOutCount = (int)numericUpDown_Out.Value;
                m_tvnFunctionBlock.FunctionBlockExplanation = textBox_Explanation.Text;
                m_tvnFunctionBlock.OnAfterPropertyChanged();
            }
            // OK is created with DialogResult.None so that a failed check keeps the dialog open;
            // the result is set only here, after every check has passed.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
