/*
 * Builds the function-code tree and decides which codes the grid beside it shows. The constructor
 * reads the loader's communication settings into three connection flags. Those flags later fix the
 * text of the first user-defined group. Selecting a tree node leads to treeView_Upload, which runs
 * the filter for that node's level and name and keeps the grid's selected cell and scroll position
 * across the refilter. The password dialog and the safety unlock rebuild the group and
 * communication branches and then refill the grid the same way. The five user-group names are
 * stored as one comma-joined string in funcCodeCollection and mirrored in the tree labels and in
 * grid context-menu items 2 to 6.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ALRIRIO;
using AlmeTo;
using static ALRIRIO.FuncCodeForm;

namespace ALRIRIO
{
    public partial class FuncCodeForm : Form
    {
        /// <summary>
        /// Fixed caption fragments; every one is a literal except _commentStr, which comes from the
        /// resources.
        /// </summary>
        private string _fileNameStr = "File Name : ";

        private string _invModelStr = "Inverter Model : ";

        private string _invModelCompStr = "  /At the comparison destination : ";

        private string _definitionFileStr = "Definition File : ";

        private string _readDataStr = "Read Data : ";

        private string _serialNoStr = "Ser. No. : ";

        private string _fNoStr = "FNo.";

        private string _functionCodeNameStr = "Function Code Name";

        private string _setValueStr = "Set Value";

        private string _factorySettingStr = "Factory Setting";

        private string _sourceStr = "Source";

        private string _destinationStr = "Destination";

        private string _ShortageStr = " ...";

        private string _commentStr = ALRIRIO.Properties.Resources.Str_Comment;

        private AutoTuningInfo autoInfo = new AutoTuningInfo();

        /// <summary>
        /// The MarshalAs attribute only describes an inline 500-character layout for interop
        /// marshaling; it does not limit the length of the managed string.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 500)]
        private string szFileNameString = "";

        ///<summary>
        ///initial state
        ///</summary>
        private int nInitState = -1;

        private double m_dBeforeElevator = double.NaN;

        /// <summary>
        /// The three address arrays have four slots each, one for each entry of the four-code lists
        /// below.
        /// </summary>
        private ushort[] ip_addr_value = new ushort[4];

        private ushort[] sub_net_value = new ushort[4];

        private ushort[] gateway_value = new ushort[4];

        /// <summary>
        /// Sized to match the three codes in mac_adrr (M137 to M139); the other MAC arrays hold six
        /// entries.
        /// </summary>
        private ushort[] macaddr_value_org = new ushort[3];

        private ushort[] macaddr_value = new ushort[6];

        private ushort[] macaddr_value_2 = new ushort[6];

        private ushort[] macaddr_value_3 = new ushort[6];

        /// <summary>
        /// Parameter-code lists for the address fields. Each list has four codes, in the same order
        /// as the four-slot value arrays above.
        /// </summary>
        private string[] ip_addr_fcode_list = new string[4] { "o201", "o202", "o203", "o204" };

        private string[] sub_net_fcode_list = new string[4] { "o205", "o206", "o207", "o208" };

        private string[] gate_way_fcode_list = new string[4] { "o209", "o210", "o211", "o212" };

        private string ip_set_fcode = "o213";

        private string protcol_set_fcode = "o214";

        private string y97_fcode = "y97";

        private string o299_fcode = "o299";

        /// <summary>
        /// Monitor-code counterparts of the three parameter lists above, also four codes each and
        /// in the same order.
        /// </summary>
        private string[] ip_addr_fcode_mon_list = new string[4] { "M125", "M126", "M127", "M128" };

        private string[] sub_net_fcode_mon_list = new string[4] { "M129", "M130", "M131", "M132" };

        private string[] gate_way_fcode_mon_list = new string[4] { "M133", "M134", "M135", "M136" };

        private string[] mac_adrr = new string[3] { "M137", "M138", "M139" };

        /// <summary>
        /// Every slot starts at -1, with one slot per code in the matching list above; the
        /// single-code indexes below also start at -1.
        /// </summary>
        private int[] ip_addr_fcode_index_list = new int[4] { -1, -1, -1, -1 };

        private int[] sub_net_fcode_index_list = new int[4] { -1, -1, -1, -1 };

        private int[] gate_way_fcode_index_list = new int[4] { -1, -1, -1, -1 };

        private int ip_set_fcode_index = -1;

        private int protcol_set_index = -1;

        private int[] mac_adrr_index = new int[3] { -1, -1, -1 };

        /// <summary>
        /// Marked unsafe only because Loader_Com_TypeGet receives the address of a local. The
        /// constructor styles the three grids' headers, resets the form state, and then turns the
        /// stored connection settings into the UsbRtuTP, bUsbRtuInv and bRS485Rtu flags that the
        /// tree and menu code read later.
        /// </summary>
        public unsafe FuncCodeForm()
        {
            Icon = ALRIRIO.Properties.Resources.idr_sdp;
            InitializeComponent();
            // Visual styles are turned off so the header style is actually applied. The header
            // selection colours are then set equal to the normal colours so a selected header
            // looks the same as an unselected one.
            LET_dataGridView.EnableHeadersVisualStyles = false;
            LET_dataGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = LET_dataGridView.ColumnHeadersDefaultCellStyle.BackColor;
            LET_dataGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor = LET_dataGridView.ColumnHeadersDefaultCellStyle.ForeColor;
            SPD_dataGridView_Result.EnableHeadersVisualStyles = false;
            SPD_dataGridView_Result.ColumnHeadersDefaultCellStyle.SelectionBackColor = SPD_dataGridView_Result.ColumnHeadersDefaultCellStyle.BackColor;
            SPD_dataGridView_Result.ColumnHeadersDefaultCellStyle.SelectionForeColor = SPD_dataGridView_Result.ColumnHeadersDefaultCellStyle.ForeColor;
            ATT_dataGridView.EnableHeadersVisualStyles = false;
            ATT_dataGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = ATT_dataGridView.ColumnHeadersDefaultCellStyle.BackColor;
            ATT_dataGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor = ATT_dataGridView.ColumnHeadersDefaultCellStyle.ForeColor;
            grid_no = 0;
            nWrtFlg = 0;
            retrievalState = 1;
            retrievalStr = "";
            nAmpNo = 0;
            nKisyu = 0;
            nInitSetVal = 0;
            nVolt = 0;
            nCapa = 0;
            byPrintFlg = 0;
            bitArrayTargetUserDef = 0;
            isDispReadOnly = false;
            isDispCommCode = false;
            stUndo = new UndoFuncCodeRowCollection(10);
            latestSelectedCell = null;
            stateSecretDecode = SECRET_DECODE_STATE.NO;
            DoubleBuffered = true;
            isTraceBackMode = false;
            funcCodeCollection = null;
            int num = 0;
            // A result of zero chooses the inverter target label, and any other value chooses the
            // other target label, unless UsbRtuTP overrides it below.
            num = TouchPanel_Connect_Check();
            stSetCom = default(SPrdSupData_View);
            int func_com_type;
            // The communication type is written into the local through the pointer and then
            // chooses which settings block fills stSetCom.
            API.Loader_Com_TypeGet(&func_com_type);
            API.Loader_Com_SettingGet(func_com_type, ref stSetCom);
            UsbRtuTP = false;
            // True only for connection type 1 together with USB target 4.
            if (stSetCom.nConnectType == 1 && stSetCom.nUSBConTarget == 4)
            {
                UsbRtuTP = true;
            }
            if (UsbRtuTP)
            {
                label_INV.Text = ALRIRIO.Properties.Resources.Str_TPTarget;
            }
            else
            {
                if (num == 0)
                {
                    label_INV.Text = ALRIRIO.Properties.Resources.Str_InvTarget;
                }
                else
                {
                    label_INV.Text = ALRIRIO.Properties.Resources.Str_TPTarget;
                }
            }
            // With connection type 1, target 3 always sets bUsbRtuInv; any other target sets it
            // only when nProtocol is 1. For example, type 1, target 4 and protocol 1 sets both
            // UsbRtuTP and bUsbRtuInv.
            if (stSetCom.nConnectType == 1)
            {
                if (stSetCom.nUSBConTarget == 3)
                {
                    bUsbRtuInv = true;
                }
                else
                {
                    bUsbRtuInv = stSetCom.nProtocol == 1;
                }
            }
            else
            {
                bUsbRtuInv = false;
            }
            // Set only for connection type 0 with protocol 1, so bRS485Rtu is never true together
            // with UsbRtuTP or bUsbRtuInv, which both need type 1.
            if (stSetCom.nConnectType == 0)
            {
                bRS485Rtu = stSetCom.nProtocol == 1;
            }
            else
            {
                bRS485Rtu = false;
            }
        }

        /// <summary>
        /// Shows a code number and value in the single-value editor; treeView_Upload calls it with
        /// two empty strings to clear the editor after each refilter.
        /// </summary>
        private void SelectPrm_SetValue(string codeNo, string shipmentVal)
        {
            LET_FuncCodeLabel.Text = codeNo;
            LET_SettingtextBox.Text = shipmentVal;
        }

        /// <summary>
        /// Each selectFlg value accepts only its own password. A correct password when that decode
        /// state is already active returns without rebuilding anything. Entering the second
        /// password while in DECODE_1 moves the state to DECODE_2, because each check only compares
        /// against its own state.
        /// </summary>
        private void LET_SpecialInputKey(byte selectFlg)
        {
            Dialog_PasswordInput dialog_PasswordInput = new Dialog_PasswordInput();
            dialog_PasswordInput.StartPosition = FormStartPosition.CenterParent;
            if (dialog_PasswordInput.ShowDialog() == DialogResult.OK)
            {
                bool flag = false;
                if (selectFlg == 1 && dialog_PasswordInput.GetPassword == "2332")
                {
                    if (isDecodeSecretCode1())
                    {
                        return;
                    }
                    stateSecretDecode = SECRET_DECODE_STATE.DECODE_1;
                    flag = true;
                }
                else if (selectFlg == 2 && dialog_PasswordInput.GetPassword == "0303")
                {
                    if (isDecodeSecretCode2())
                    {
                        return;
                    }
                    stateSecretDecode = SECRET_DECODE_STATE.DECODE_2;
                    flag = true;
                }
                else
                {
                    Common.dispInfoOK(ALRIRIO.Properties.Resources.InfoMsg_PasswordError);
                }
                // The group and communication branches are built through IsDispSecret, so after a
                // state change they must be rebuilt before the grid is refilled.
                if (flag)
                {
                    LET_MakeTree_GroupNode();
                    LET_MakeTree_CommNode();
                    LET_ChangeSelectTree(LET_treeView_FuncCode.Nodes[0].Name);
                }
            }
            dialog_PasswordInput.Dispose();
        }

        /// <summary>
        /// new_flg takes the row and column from the current cell and fails when there is none.
        /// flg_Close closes the shared Dialog_PrmInfo and returns true. An Owner of null is treated
        /// as "not shown". With new_flg, the dialog opens only from column 2, so a current cell in
        /// column 3 shows nothing and still returns true.
        /// </summary>
        private bool GetCommentDialog(bool new_flg, bool flg_Close)
        {
            int Row = 0;
            int Column = 0;
            if (new_flg)
            {
                if (!ExistCell())
                {
                    return false;
                }

                Row = LET_dataGridView.CurrentCell.RowIndex;
                Column = LET_dataGridView.CurrentCell.ColumnIndex;
            }
            if (flg_Close)
            {
                AlmeTo.Dialog_PrmInfo.Instance.Close();


                return true;
            }
            if (new_flg)
            {
                if (Column == 2 && AlmeTo.Dialog_PrmInfo.Instance.Owner == null)
                {
                    AlmeTo.Dialog_PrmInfo.Instance.Owner = ParentForm;
                    AlmeTo.Dialog_PrmInfo.Instance.StartPosition = FormStartPosition.CenterParent;
                    PrmInfo_UpDate(Row);
                    AlmeTo.Dialog_PrmInfo.Instance.Show();
                    ParentControlCheckedChange();
                }
            }
            else if (AlmeTo.Dialog_PrmInfo.Instance.Owner == null)
            {
                if (ExistCell())
                {
                    AlmeTo.Dialog_PrmInfo.Instance.Owner = ParentForm;
                    AlmeTo.Dialog_PrmInfo.Instance.StartPosition = FormStartPosition.CenterParent;
                    PrmInfo_UpDate(LET_dataGridView.CurrentCell.RowIndex);
                    AlmeTo.Dialog_PrmInfo.Instance.Show();
                    ParentControlCheckedChange();
                }
                else
                {
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NoTargetFuncCode);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Centres the header text of columns 0 to 17, so the grid needs at least 18 columns or the
        /// indexer throws.
        /// </summary>
        private void LET_Init_DataGridView_Header()
        {
            LET_dataGridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[9].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[11].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[12].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[13].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[14].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[15].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[16].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            LET_dataGridView.Columns[17].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Confirming the unlock dialog sets the FUNCSAFE state. When the dialog also reports a
        /// change request, the change-password dialog runs and resets the state to NO. result is
        /// still true in that case, so SF00 is still set to 1.0 and the tree is rebuilt.
        /// </summary>
        public void FuncSafeUnlock()
        {
            bool result = false;
            Dialog_FuncSafeUnlock dialog_FuncSafeUnlock = new Dialog_FuncSafeUnlock(funcCodeCollection);
            if (dialog_FuncSafeUnlock.ShowDialog() == DialogResult.OK)
            {
                stateSecretFuncSafe = SECRET_FUNCSAFE_STATE.FUNCSAFE;
                result = true;
            }
            if (dialog_FuncSafeUnlock.GetChangeFlg())
            {
                Dialog_FuncSafeChangePass dialog_FuncSafeChangePass = new Dialog_FuncSafeChangePass(funcCodeCollection);
                dialog_FuncSafeChangePass.ShowDialog();
                stateSecretFuncSafe = SECRET_FUNCSAFE_STATE.NO;
            }
            if (result)
            {
                // Linear search over all codes; only the first SF00 found is set.
                for (int i = 0; i < funcCodeCollection.getSizeAllFuncCode(); i++)
                {
                    WrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);
                    if (funcCode.getCode() == "SF00")
                    {
                        funcCode.setValue(1.0, nInitState);
                        break;
                    }
                }
                LET_MakeTree_GroupNode();
                LET_MakeTree_CommNode();
                // The grid is refilled here too: AfterSelect is not raised when the root was
                // already selected.
                LET_treeView_FuncCode.SelectedNode = LET_treeView_FuncCode.Nodes[0];
                treeView_Upload();
            }
        }

        /// <summary>
        /// The tree's first top-level node. Its children are addressed by position elsewhere: index
        /// 0 is the group branch, 4 holds the five user nodes and 5 the communication branch, so
        /// that order must hold.
        /// </summary>
        private TreeNode RootNode
        {
            get
            {
                return LET_treeView_FuncCode.Nodes[0];
            }
        }

        /// <summary>
        /// Attaches three handlers; calling this more than once attaches each handler again.
        /// </summary>
        private void Init_LET_TreeView()
        {
            LET_treeView_FuncCode.AfterLabelEdit += new NodeLabelEditEventHandler(LET_treeView_FuncCode_AfterLabelEdit);
            LET_treeView_FuncCode.NodeMouseClick += new TreeNodeMouseClickEventHandler(LET_treeView_FuncCode_NodeMouseClick);
            LET_treeView_FuncCode.KeyDown += new KeyEventHandler(LET_treeView_FuncCode_KeyDown);
        }

        /// <summary>
        /// F2 starts renaming only for User1 to User5. LabelEdit is switched on first because
        /// BeginEdit throws while it is false.
        /// </summary>
        public void LET_treeView_FuncCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.F2)
            {
                return;
            }
            if (LET_treeView_FuncCode.SelectedNode == null)
            {
                return;
            }
            if (isUserDefinedNode(LET_treeView_FuncCode.SelectedNode.Name))
            {
                LET_treeView_FuncCode.LabelEdit = true;
                LET_treeView_FuncCode.SelectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// The stored names are applied only when splitting gives exactly five parts; otherwise the
        /// existing labels remain. Name i goes to user node i and to menu item i + 2. For example,
        /// "A,B,C,D,E" puts "E" on User5 and on menu item 6.
        /// </summary>
        private void Init_LET_TreeView_UserNode()
        {
            string[] array = funcCodeCollection.getUserDefineNames().Split(',');
            if (array.Length == 5)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    RootNode.Nodes[4].Nodes[i].Text = array[i];
                    LET_DataGridView_MenuStrip.Items[i + 2].Text = array[i];
                }
            }
        }

        /// <summary>
        /// e.Label is null when an edit ends without a change. Empty labels and labels with a comma
        /// are rejected because a comma would break the five-way split of the stored names. Text
        /// that fails the multibyte check is rejected as well.
        /// </summary>
        private void LET_treeView_FuncCode_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            char c = e.Node.Name.ToString()[0];
            if (e.Label == null || e.Label == "")
            {
                e.CancelEdit = true;
                return;
            }
            if (e.Label.Contains(","))
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_UserName);
                e.CancelEdit = true;
                return;
            }
            if (!Common.IsAllowMultiByteText(e.Label, bMultiCheck: false))
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_EncodingMiss);
                e.CancelEdit = true;
                return;
            }
            // Only names starting with 'U' can be renamed, and User1 to User5 map to menu items 2
            // to 6. The menu text has to change before Set_UserDefineName runs because that method
            // rebuilds the stored string from the menu items. For UserNode the edit is cancelled,
            // but the break still rewrites the stored names from the unchanged texts.
            if (c == 'U')
            {
                switch (e.Node.Name)
                {
                    case "UserNode":
                        e.CancelEdit = true;
                        break;
                    case "User1":
                        LET_DataGridView_MenuStrip.Items[2].Text = e.Label;
                        break;
                    case "User2":
                        LET_DataGridView_MenuStrip.Items[3].Text = e.Label;
                        break;
                    case "User3":
                        LET_DataGridView_MenuStrip.Items[4].Text = e.Label;
                        break;
                    case "User4":
                        LET_DataGridView_MenuStrip.Items[5].Text = e.Label;
                        break;
                    case "User5":
                        LET_DataGridView_MenuStrip.Items[6].Text = e.Label;
                        break;
                    default:
                        e.CancelEdit = true;
                        return;
                }
                Set_UserDefineName();
            }
            else
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// If any of the three connection flags is set, menu item 2 is reset to the resource text
        /// before the join, so the first name cannot be customised on those connections. The join
        /// order, items 2 to 6, is the order that Init_LET_TreeView_UserNode splits.
        /// </summary>
        private void Set_UserDefineName()
        {
            if (UsbRtuTP)
            {
                LET_DataGridView_MenuStrip.Items[2].Text = ALRIRIO.Properties.Resources.UserDefined1_Text;
            }
            if (bUsbRtuInv)
            {
                LET_DataGridView_MenuStrip.Items[2].Text = ALRIRIO.Properties.Resources.UserDefined1_Text;
            }
            if (bRS485Rtu)
            {
                LET_DataGridView_MenuStrip.Items[2].Text = ALRIRIO.Properties.Resources.UserDefined1_Text;
            }
            funcCodeCollection.setUserDefineNames(LET_DataGridView_MenuStrip.Items[2].Text + "," + LET_DataGridView_MenuStrip.Items[3].Text + "," + LET_DataGridView_MenuStrip.Items[4].Text + "," + LET_DataGridView_MenuStrip.Items[5].Text + "," + LET_DataGridView_MenuStrip.Items[6].Text);
        }

        /// <summary>
        /// Column 5 is shown only while InvErrNode is selected, and the wait cursor covers the
        /// refill.
        /// </summary>
        private void LET_treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (isErrorNode(LET_treeView_FuncCode.SelectedNode.Name))
            {
                LET_dataGridView.Columns[5].Visible = true;
            }
            else
            {
                LET_dataGridView.Columns[5].Visible = false;
            }
            Cursor.Current = Cursors.WaitCursor;
            treeView_Upload();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The current cell is remembered first because the filters change which rows are visible.
        /// Redraw of both controls is suspended until the end and resumed even when no node is
        /// selected.
        /// </summary>
        public void treeView_Upload()
        {
            if (LET_dataGridView.CurrentCell != null)
            {
                latestSelectedCell = LET_dataGridView.CurrentCell;
            }

            API.SuspendUpdate(LET_treeView_FuncCode);
            API.SuspendUpdate(LET_dataGridView);

            // codeNum holds the row that the chosen filter returns; -1 means it returned none.
            codeNum = -1;

            TreeNode selectedNode = LET_treeView_FuncCode.SelectedNode;
            if (selectedNode != null)
            {
                LET_DataGridView_CompChangeColumns(switchFlg: false);
                int num = selectedNode.Level;
                switch (num)
                {
                    case 0:
                        codeNum = FilterAllList();
                        break;
                    case 1:
                        switch (selectedNode.Name)
                        {
                            case "GroupNode":
                                codeNum = FilterGroupList();
                                break;
                            case "ShipmentNode":
                                codeNum = FilterChangeValue();
                                break;
                            case "EditNode":
                                codeNum = FilterEditValue();
                                break;
                            case "InvErrNode":
                                codeNum = FilterInvErrValue();
                                break;
                            case "UserNode":
                                codeNum = FilterUserDefinition();
                                break;
                            case "CommunicationNode":
                                codeNum = FilterCommunicationList();
                                break;
                            case "ComparisonNode":
                                codeNum = FilterComparison();
                                break;
                            case "RetrievalNode":
                                codeNum = FilterRetrieval();
                                break;
                        }

                        break;
                    // Group and communication children are named initial + "Code", so removing
                    // "Code" gives back the initial that the filter takes. For example, "XCode"
                    // gives "X".
                    case 2:
                        {
                            string text = selectedNode.Name.Replace("Code", "");
                            switch (selectedNode.Parent.Name)
                            {
                                case "GroupNode":
                                    FilterAllInvisible();
                                    codeNum = FilterFunctionGroupCode(text);
                                    break;
                                case "UserNode":
                                    switch (selectedNode.Name)
                                    {
                                        // User nodes map to one bit each: 1, 2, 4, 8 and 16.
                                        // User3, for example, filters on 4.
                                        // SendUserDef_MToolStripMenuItem_Click uses the same
                                        // mapping.
                                        case "User1":
                                            codeNum = FilterUserDefinitionNo(1);
                                            break;
                                        case "User2":
                                            codeNum = FilterUserDefinitionNo(2);
                                            break;
                                        case "User3":
                                            codeNum = FilterUserDefinitionNo(4);
                                            break;
                                        case "User4":
                                            codeNum = FilterUserDefinitionNo(8);
                                            break;
                                        case "User5":
                                            codeNum = FilterUserDefinitionNo(16);
                                            break;
                                    }
                                    break;
                                case "CommunicationNode":
                                    FilterAllInvisible();
                                    codeNum = FilterFunctionCommCode(text);
                                    break;
                            }
                            break;
                        }
                    default:
                        LET_DataGridView_CompChangeColumns(switchFlg: false);
                        codeNum = FilterAllList();
                        break;
                }

                // The remembered cell is restored only if it is still valid and still visible
                // after filtering, and its row then becomes the scroll target.
                int num2 = -1;
                if (LET_IsVaridLastCell() && latestSelectedCell.Visible)
                {
                    LET_dataGridView.CurrentCell = latestSelectedCell;
                    num2 = latestSelectedCell.RowIndex;
                }

                // Setting CurrentCell can throw when the grid cannot change its current cell; that
                // exception is ignored here.
                try
                {
                    if (!LET_IsVaridLastCell())
                        LET_dataGridView.CurrentCell = null;
                }
                catch
                {
                }

                // The filter's row is used as the scroll target only if it is visible and no
                // remembered row was restored. When the filter returned -1, codeNum falls back to
                // 0.
                if (codeNum != -1)
                {
                    if (LET_dataGridView.Rows.Count > 0 && LET_dataGridView.Rows[codeNum].Visible && num2 == -1)
                    {
                        num2 = codeNum;
                    }
                }
                else
                {
                    codeNum = 0;
                }

                repaintTreeNodeColor(LET_treeView_FuncCode.Nodes);
                SelectPrm_SetValue("", "");
                // Setting FirstDisplayedScrollingRowIndex can throw, for example for a row that
                // cannot be shown; that exception is ignored.
                try
                {
                    if (num2 != -1)
                    {
                        LET_dataGridView.FirstDisplayedScrollingRowIndex = num2;
                    }
                }
                catch
                {
                }
            }

            API.ResumeUpdate(LET_treeView_FuncCode);
            API.ResumeUpdate(LET_dataGridView);
        }

        /// <summary>
        /// A remembered cell counts as valid only if it is non-null, visible and has a row index of
        /// 0 or more.
        /// </summary>
        private bool LET_IsVaridLastCell()
        {
            if (latestSelectedCell == null)
            {
                return false;
            }
            if (!latestSelectedCell.Visible)
            {
                return false;
            }
            if (latestSelectedCell.RowIndex < 0)
            {
                return false;
            }
            return true;
        }

        private void LET_MakeTree_GroupNode()
        {
            _ = RootNode.Nodes[0].Nodes.Count;
            // Under any of the three connection flags, the first user node is relabelled with the
            // resource text, in step with Set_UserDefineName.
            if (UsbRtuTP)
            {
                RootNode.Nodes[4].FirstNode.Text = ALRIRIO.Properties.Resources.UserDefined1_Text;
            }
            if (bUsbRtuInv)
            {
                RootNode.Nodes[4].FirstNode.Text = ALRIRIO.Properties.Resources.UserDefined1_Text;
            }
            if (bRS485Rtu)
            {
                RootNode.Nodes[4].FirstNode.Text = ALRIRIO.Properties.Resources.UserDefined1_Text;
            }
            // Rebuilt from scratch, listing codes whose communication flag is 0 or 3.
            RootNode.Nodes[0].Nodes.Clear();
            LET_AddSecretNode(0, 0, 3);
        }

        private void LET_MakeTree_CommNode()
        {
            _ = RootNode.Nodes[5].Nodes.Count;
            // The communication branch is rebuilt the same way, but for communication flags 1 and
            // 8.
            RootNode.Nodes[5].Nodes.Clear();
            LET_AddSecretNode(5, 1, 8);
        }

        /// <summary>
        /// Adds one child per distinct initial, in the order of first appearance in getFuncCodes. A
        /// code counts only if IsDispSecret passes, its secret level is 1 or 2 or its PW flag is 0,
        /// and its communication flag equals one of the two arguments. For example, initials X, X,
        /// Y give the nodes XCode and YCode.
        /// </summary>
        private void LET_AddSecretNode(int nodeNo, byte communicationCodeflg1, byte communicationCodeflg2)
        {
            ArrayList arrayList = new ArrayList();
            string text = "";
            funcCodeCollection.getVGModel(CODE_VG_MODE);
            foreach (WrapFuncCode funcCode in funcCodeCollection.getFuncCodes())
            {
                text = funcCode.getInitial();
                if (IsDispSecret(funcCode) && ((funcCode.getSecret() == 1 || funcCode.getSecret() == 2 || funcCode.getPWZokuseiFlg() == 0) && !arrayList.Contains(text) && (funcCode.getCommunicationFlg() == communicationCodeflg1 || funcCode.getCommunicationFlg() == communicationCodeflg2)))
                {
                    arrayList.Add(text);
                    TreeNode node = new TreeNode
                    {
                        Text = text + ALRIRIO.Properties.Resources.Str_Code,
                        Name = text + "Code"
                    };
                    RootNode.Nodes[nodeNo].Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Searches only the root's direct children; if more than one matches, the last match is
        /// selected, and with no match the selection stays as it was. A new selection raises
        /// AfterSelect, which refills the grid too. The explicit treeView_Upload call covers the
        /// case where the selection did not change.
        /// </summary>
        private void LET_ChangeSelectTree(string tmpStr)
        {
            for (int i = 0; i < RootNode.Nodes.Count; i++)
            {
                if (RootNode.Nodes[i].Name == tmpStr)
                {
                    LET_treeView_FuncCode.SelectedNode = RootNode.Nodes[i];
                }
            }
            LET_treeView_FuncCode.Focus();
            treeView_Upload();
        }

        private void LET_treeView_FuncCode_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A left click only turns on label editing for user nodes and shows column 5 for the
            // error node. Selecting the node is left to the tree itself.
            if (e.Button == MouseButtons.Left)
            {
                if (isUserDefinedNode(e.Node.Name))
                {
                    LET_treeView_FuncCode.LabelEdit = true;
                }
                else
                {
                    LET_treeView_FuncCode.LabelEdit = false;
                }
                if (isErrorNode(e.Node.Name))
                {
                    LET_dataGridView.Columns[5].Visible = true;
                }
                else
                {
                    LET_dataGridView.Columns[5].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                LET_treeView_FuncCode.SelectedNode = e.Node;
                if (isUserDefinedNode(e.Node.Name))
                {
                    LET_treeView_FuncCode.LabelEdit = true;
                    LET_TreeView_MenuStrip.Show(Control.MousePosition);
                }
                else if (isErrorNode(e.Node.Name))
                {
                    LET_TreeView_MenuStrip_Err.Show(Control.MousePosition);
                }
                else
                {
                    LET_treeView_FuncCode.LabelEdit = false;
                }
            }
        }

        private void NameChange_MToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (LET_treeView_FuncCode.SelectedNode != null)
            {
                // BeginEdit needs LabelEdit to be true; the right-click path sets it before this
                // menu opens.
                LET_treeView_FuncCode.SelectedNode.BeginEdit();
            }
        }

        private void SendUserDef_MToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = LET_treeView_FuncCode.SelectedNode;
            if (selectedNode == null)
            {
                return;
            }
            int user_no = 0;
            // Only a level-2 child of UserNode gives a nonzero bit. Any other node leaves user_no
            // at 0, and nothing is sent.
            if (selectedNode.Level == 2 && selectedNode.Parent.Name == "UserNode")
            {
                switch (selectedNode.Name)
                {
                    case "User1":
                        user_no = 1;
                        break;
                    case "User2":
                        user_no = 2;
                        break;
                    case "User3":
                        user_no = 4;
                        break;
                    case "User4":
                        user_no = 8;
                        break;
                    case "User5":
                        user_no = 16;
                        break;
                }
            }
            if (user_no != 0)
            {
                WriteUserDefToInverter(user_no, selectedNode.Text);
            }
        }

        private void ErrClear_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the collection's errors are cleared, each grid row is recoloured. The loop
            // stops at the first row index that is not below the code count.
            funcCodeCollection.clearError();
            int sizeAllFuncCode = funcCodeCollection.getSizeAllFuncCode();
            foreach (DataGridViewRow row in LET_dataGridView.Rows)
            {
                if (sizeAllFuncCode <= row.Index)
                {
                    break;
                }
                DataGridView_FontColorChange(row.Index);
            }
        }

        /// <summary>
        /// Walks the whole tree depth first, shading only the selected node silver and every other
        /// node white.
        /// </summary>
        private void repaintTreeNodeColor(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                node.BackColor = node == LET_treeView_FuncCode.SelectedNode ? Color.Silver : Color.White;
                repaintTreeNodeColor(node.Nodes);
            }
        }

        private bool isUserDefinedNode(string nodeName)
        {
            if (nodeName == "User1" || nodeName == "User2" || nodeName == "User3" || nodeName == "User4" || nodeName == "User5")
            {
                return true;
            }
            return false;
        }

        private bool isErrorNode(string nodeName)
        {
            return nodeName == "InvErrNode";
        }

        /// <summary>
        /// Sends the column-1 value of every visible row. Visible rows are the ones the current
        /// filter left shown, so the selected user group must already be filtered into the grid.
        /// This holds because selecting the node refilters.
        /// </summary>
        private void WriteUserDefToInverter(int user_no, string user_name)
        {
            if (Common.dispInfoOKCancel(string.Format(ALRIRIO.Properties.Resources.InfoMsg_Send_UserDefine_Confirmation, user_name)) == DialogResult.Cancel)
            {
                return;
            }
            ArrayList arrayList = new ArrayList();
            for (int i = 0; i < LET_dataGridView.RowCount; i++)
            {
                if (LET_dataGridView.Rows[i].Visible)
                {
                    string item = LET_dataGridView.Rows[i].Cells[1].Value.ToString();
                    arrayList.Add(item);
                }
            }
            Cursor.Current = Cursors.WaitCursor;
            bool num = funcCodeCollection.writeUserDefToInverter(arrayList);
            Cursor.Current = Cursors.Default;
            if (!num)
            {
                Common.dispError(ALRIRIO.Properties.Resources.WarnMsg_Send_UserDefine_NG);
            }
            else
            {
                Common.dispInfoOK(ALRIRIO.Properties.Resources.InfoMsg_Send_UserDefine_OK);
            }
            arrayList.Clear();
            arrayList = null;
        }

        /// <summary>
        /// True when the initial parses completely as an Int32; for example "5" gives true and "X5"
        /// gives false.
        /// </summary>
        private bool isVG5Node(string initial)
        {
            return int.TryParse(initial, out var _);
        }

        /// <summary>
        /// The root gives "All", a level-1 node gives its own name and a level-2 node gives its
        /// parent's name. For example, selecting User3 gives "UserNode". No selection or a deeper
        /// node gives "".
        /// </summary>
        public string LET_GetSelectedTreeGroup()
        {
            if (LET_treeView_FuncCode.SelectedNode == null)
            {
                return "";
            }
            switch (LET_treeView_FuncCode.SelectedNode.Level)
            {
                case 0:
                    return "All";
                case 1:
                    return LET_treeView_FuncCode.SelectedNode.Name;
                case 2:
                    return LET_treeView_FuncCode.SelectedNode.Parent.Name;
                default:
                    return "";
            }
        }

        public string LET_GetSelectedTreeTitle()
        {
            if (LET_treeView_FuncCode.SelectedNode == null)
            {
                return "";
            }
            return LET_treeView_FuncCode.SelectedNode.Text;
        }

        /// <summary>
        /// True for InvErrNode itself or any direct child of it, because the check goes through
        /// LET_GetSelectedTreeGroup.
        /// </summary>
        public bool LET_IsTreeCommErrSelected()
        {
            if (!(LET_GetSelectedTreeGroup() == "InvErrNode"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same rule as above, applied to ComparisonNode.
        /// </summary>
        public bool LET_IsTreeFuncCompareSelected()
        {
            if (!(LET_GetSelectedTreeGroup() == "ComparisonNode"))
            {
                return false;
            }
            return true;
        }

        public string OpenDataFileName
        {
            get
            {
                return saveFilePath;
            }
        }

        public bool IsTraceBackMode
        {
            set
            {
                isTraceBackMode = value;
            }
        }

        public bool IsExistMode
        {
            get
            {
                return isExistMode;
            }
            set
            {
                isExistMode = value;
            }
        }

        /// <summary>
        /// The decode states exclude each other, so at most one of the two checks is true.
        /// </summary>
        public bool isDecodeSecretCode1()
        {
            if (stateSecretDecode != SECRET_DECODE_STATE.DECODE_1)
            {
                return false;
            }
            return true;
        }

        public bool isDecodeSecretCode2()
        {
            if (stateSecretDecode != SECRET_DECODE_STATE.DECODE_2)
            {
                return false;
            }
            return true;
        }

        public int CustomizableOnly
        {
            get
            {
                return m_nCustomizableOnly;
            }
            set
            {
                m_nCustomizableOnly = value;
            }
        }

        /// <summary>
        /// Codes flagged by IsUpDecimalPlace use the high-frequency formatter; all others go
        /// straight to ToDispString_MEGA.
        /// </summary>
        private string ToDispString(WrapFuncCode inFunc)
        {
            if (inFunc.IsUpDecimalPlace())
            {
                return ToDispString_HighFreq(inFunc.getValue(), inFunc.getDataFormat());
            }
            return ToDispString_MEGA(inFunc.getValue(), inFunc.getDataFormat());
        }

        private string ToDispString(double value, WrapFuncCode inFunc)
        {
            if (inFunc.IsUpDecimalPlace())
            {
                return ToDispString_HighFreq(value, inFunc.getDataFormat());
            }
            return ToDispString_MEGA(value, inFunc.getDataFormat());
        }

        /// <summary>
        /// Only data format 22 differs here, shown with exactly one decimal in the current culture;
        /// for example, 12.34 becomes "12.3". Every other format falls through to
        /// ToDispString_MEGA.
        /// </summary>
        private string ToDispString_HighFreq(double value, ushort format)
        {
            if (format == 22)
            {
                return value.ToString("0.0");
            }
            return ToDispString_MEGA(value, format);
        }

        /// <summary>
        /// Skips the decimal-place check, so format 22 here is always handled by ToDispString_MEGA.
        /// </summary>
        private string ToDispString(double value, ushort format)
        {
            return ToDispString_MEGA(value, format);
        }
    }
}
