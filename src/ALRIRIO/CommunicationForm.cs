/*
 * Shows a modal dialog for editing the communication settings that CommunicationAPI stores. On
 * construction it builds the controls, reads the current connection type, settings and
 * connect-check flag, and fills the controls from them. OK writes the controls back through the
 * same API and closes the dialog. The protocol selection controls which part of the shared
 * nBaudRate table fills the rate list. The port search and the public helpers temporarily change
 * the stored settings or read the controls, and ConnectForm_Root uses them; its result is then
 * copied into the controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using ALRIRIO.FormSource.CommunicationForm;

namespace ALRIRIO
{
    /// <summary>
    /// 通信設定ダイアログ。接続経路（RS-485 / USB と USB の接続先）、プロトコル、ポートと
    /// 伝送条件、局番、接続チェックを設定し、OK で CommunicationAPI を通して保存する。
    /// 「ウィザード」で ConnectForm_Root を開き、その結果をこの画面に反映できる。
    /// </summary>
    public class CommunicationForm : Form
    {
        #region 定数
        /// <summary>
        /// Connection type value saved for the RS-485 route; the USB route uses COM_TYPE_USB
        /// instead.
        /// </summary>
        private const int TYPE_RS485 = 0;
        /// <summary>
        /// The position of each entry is the value kept in nParity, so the order must match the
        /// stored parity numbers.
        /// </summary>
        private static readonly string[] PARITY_TEXT = { Properties.Resources.Str_Nothing, Properties.Resources.Str_Parity_Even, Properties.Resources.Str_Parity_Odd };
        private static readonly string[] STOP_TEXT = { Properties.Resources.Str_StopBit_1, Properties.Resources.Str_StopBit_2 };
        /// <summary>
        /// The position of each entry is the nUSBConTarget value, which the wizard handler also
        /// sets through the USB_TARGET_ constants.
        /// </summary>
        private static readonly string[] USB_TARGET_TEXT = {
            Properties.Resources.Str_UsbTarget_InvDirect, Properties.Resources.Str_UsbTarget_Inv, Properties.Resources.Str_UsbTarget_TP,
            Properties.Resources.Str_UsbTarget_RtuInv, Properties.Resources.Str_UsbTarget_RtuTP };
        #endregion

        #region フィールド
        private readonly CommunicationAPI m_api = new CommunicationAPI();
        /// <summary>
        /// Settings read at load and written back at OK; it stays null when loading failed, and
        /// then OK cannot save.
        /// </summary>
        private CommunicationViewData m_data;

        /// <summary>
        /// ボーレート表。[0]:Normal の項目数、[1..16]:Normal のボーレート、
        /// [17]:RTU の項目数、[18..33]:RTU のボーレート（0 は終端）
        /// </summary>
        public int[] nBaudRate = new int[] {
            7, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 0, 0, 0, 0, 0, 0, 0, 0, 0,
            8, 2400, 4800, 9600, 19200, 38400, 57600, 76800, 115200, 0, 0, 0, 0, 0, 0, 0, 0,
        };

        /// <summary>ポート探索でインバータを探すか（false:キーパッドを探す）</summary>
        public bool bInvCommCheck = true;
        #endregion

        #region コントロール
        private Label Protocol_Label;
        private ComboBox Protocol_comboBox;
        private GroupBox Route_groupBox;
        private RadioButton RS485_Radio;
        private RadioButton USB_Radio;
        private ComboBox USB_comboBox;
        private Label Port_Label;
        private ComboBox Port_comboBox;
        private Button Find_button;
        private Label Rate_Label;
        private ComboBox Rate_comboBox;
        private Label Parity_Label;
        private ComboBox Parity_comboBox;
        private Label Stop_Label;
        private ComboBox Stop_comboBox;
        private Label Address_Label;
        private NumericUpDown Address_numericUpDown;
        private CheckBox ConnectCheck_checkBox;
        private Button Wizard_button;
        private Button OK_button;
        private Button Cancel_button;
        #endregion

        /// <summary>
        /// The controls must exist before LoadSetting, because loading writes straight into them.
        /// </summary>
        public CommunicationForm()
        {
            InitializeComponent();
            LoadSetting();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            Protocol_Label = new Label() { Name = "Protocol_Label", Text = Properties.Resources.Str_CommProtocol, Location = new Point(12, 15), AutoSize = true };
            Protocol_comboBox = new ComboBox() { Name = "Protocol_comboBox", Location = new Point(130, 12), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            Protocol_comboBox.Items.AddRange(new object[] { Properties.Resources.Str_Protocol_Loader, "Modbus RTU" });
            Protocol_comboBox.SelectedIndexChanged += delegate { UpdateRateList(); };

            Route_groupBox = new GroupBox() { Name = "Route_groupBox", Text = Properties.Resources.Str_CommRoute, Location = new Point(12, 42), Size = new Size(318, 76) };
            RS485_Radio = new RadioButton() { Name = "RS485_Radio", Text = "RS-485", Location = new Point(10, 20), Size = new Size(80, 22) };
            USB_Radio = new RadioButton() { Name = "USB_Radio", Text = "USB", Location = new Point(10, 46), Size = new Size(80, 22) };
            USB_comboBox = new ComboBox() { Name = "USB_comboBox", Location = new Point(90, 44), Width = 218, DropDownStyle = ComboBoxStyle.DropDownList };
            USB_comboBox.Items.AddRange(USB_TARGET_TEXT);
            RS485_Radio.CheckedChanged += delegate { UpdateEnable(); };
            USB_Radio.CheckedChanged += delegate { UpdateEnable(); };
            Route_groupBox.Controls.AddRange(new Control[] { RS485_Radio, USB_Radio, USB_comboBox });

            Port_Label = new Label() { Name = "Port_Label", Text = Properties.Resources.Str_CommPort, Location = new Point(12, 131), AutoSize = true };
            Port_comboBox = new ComboBox() { Name = "Port_comboBox", Location = new Point(130, 128), Width = 140, DropDownStyle = ComboBoxStyle.DropDown };
            Find_button = new Button() { Name = "Find_button", Text = Properties.Resources.Str_CommSearch, Location = new Point(276, 127), Size = new Size(54, 23) };
            Find_button.Click += new EventHandler(Find_button_Click);
            Rate_Label = new Label() { Name = "Rate_Label", Text = Properties.Resources.Str_CommBaudRate, Location = new Point(12, 161), AutoSize = true };
            Rate_comboBox = new ComboBox() { Name = "Rate_comboBox", Location = new Point(130, 158), Width = 140, DropDownStyle = ComboBoxStyle.DropDownList };
            Parity_Label = new Label() { Name = "Parity_Label", Text = Properties.Resources.Str_CommParity, Location = new Point(12, 191), AutoSize = true };
            Parity_comboBox = new ComboBox() { Name = "Parity_comboBox", Location = new Point(130, 188), Width = 140, DropDownStyle = ComboBoxStyle.DropDownList };
            Parity_comboBox.Items.AddRange(PARITY_TEXT);
            Stop_Label = new Label() { Name = "Stop_Label", Text = Properties.Resources.Str_CommStopBits, Location = new Point(12, 221), AutoSize = true };
            Stop_comboBox = new ComboBox() { Name = "Stop_comboBox", Location = new Point(130, 218), Width = 140, DropDownStyle = ComboBoxStyle.DropDownList };
            Stop_comboBox.Items.AddRange(STOP_TEXT);
            Address_Label = new Label() { Name = "Address_Label", Text = Properties.Resources.Str_CommStationAddress, Location = new Point(12, 251), AutoSize = true };
            Address_numericUpDown = new NumericUpDown() { Name = "Address_numericUpDown", Location = new Point(130, 248), Width = 80, Minimum = 1, Maximum = 255, Value = 1 };
            ConnectCheck_checkBox = new CheckBox() { Name = "ConnectCheck_checkBox", Text = Properties.Resources.Str_CommConnectCheck, Location = new Point(12, 280), AutoSize = true };

            Wizard_button = new Button() { Name = "Wizard_button", Text = Properties.Resources.Str_CommWizard, Location = new Point(12, 314), Size = new Size(90, 25) };
            Wizard_button.Click += new EventHandler(Wizard_button_Click);
            OK_button = new Button() { Name = "OK_button", Text = "OK", Location = new Point(174, 314), Size = new Size(75, 25) };
            OK_button.Click += new EventHandler(OK_button_Click);
            Cancel_button = new Button() { Name = "Cancel_button", Text = Properties.Resources.Str_ButtonCancel, Location = new Point(255, 314), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };

            this.Controls.AddRange(new Control[] {
                Protocol_Label, Protocol_comboBox, Route_groupBox, Port_Label, Port_comboBox, Find_button,
                Rate_Label, Rate_comboBox, Parity_Label, Parity_comboBox, Stop_Label, Stop_comboBox,
                Address_Label, Address_numericUpDown, ConnectCheck_checkBox, Wizard_button, OK_button, Cancel_button });
            this.AcceptButton = OK_button;
            this.CancelButton = Cancel_button;
            this.ClientSize = new Size(342, 350);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "CommunicationForm";
            this.Text = Properties.Resources.Str_CommunicationSettings;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 設定の読込・保存
        /// <summary>
        /// Reads the stored settings and moves them into the controls, clamping every value that
        /// falls outside a control's range.
        /// </summary>
        private void LoadSetting()
        {
            int type = TYPE_RS485;
            try
            {
                // The connection type is read first because the settings are fetched per type.
                type = m_api.getType();
                m_data = m_api.getSetting(type);
                ConnectCheck_checkBox.Checked = m_api.getCheck();
            }
            catch
            {
                // Any API failure leaves m_data null; type keeps whatever getType returned, or
                // RS-485 if getType itself failed.
                m_data = null;
            }
            // The stored table is taken only if it is at least as long as the built-in one (34
            // entries), so UpdateRateList never reads past its end.
            if (m_data != null && m_data.nBaudRate != null && m_data.nBaudRate.Length >= nBaudRate.Length)
            {
                nBaudRate = (int[])m_data.nBaudRate.Clone();
            }

            int protocol = (m_data != null) ? m_data.nProtocol : 0;
            // Any protocol other than 1 is treated as 0. Selecting it fires UpdateRateList, which
            // is why the table was replaced first.
            Protocol_comboBox.SelectedIndex = (protocol == 1) ? 1 : 0;
            bool usb = (type == (int)CommunicationViewData.CommunicationTypeList.COM_TYPE_USB);
            USB_Radio.Checked = usb;
            RS485_Radio.Checked = !usb;
            int target = (m_data != null) ? m_data.nUSBConTarget : 0;
            // An out-of-range target falls back to the first entry.
            USB_comboBox.SelectedIndex = (target >= 0 && target < USB_comboBox.Items.Count) ? target : 0;

            Port_comboBox.Items.Clear();
            Port_comboBox.Items.AddRange(GetPortNameList().ToArray());
            if (m_data != null)
            {
                // A stored port name wins; otherwise a port number of 3 gives "COM3", and 0 or
                // less leaves the field empty.
                Port_comboBox.Text = string.IsNullOrEmpty(m_data.aszPortNo)
                    ? (m_data.nPort > 0 ? "COM" + m_data.nPort : string.Empty)
                    : m_data.aszPortNo;
            }
            // The list is rebuilt here as well, because the selection event only fires when the
            // index actually changes.
            UpdateRateList();
            if (m_data != null)
            {
                // For example, a stored rate of 9600 selects "9600 bps". A rate missing from the
                // list selects the last entry, which is 115200 with the built-in Normal table.
                int rateIndex = Rate_comboBox.Items.IndexOf(m_data.nBoo.ToString() + " bps");
                Rate_comboBox.SelectedIndex = rateIndex >= 0 ? rateIndex : (Rate_comboBox.Items.Count > 0 ? Rate_comboBox.Items.Count - 1 : -1);
                Parity_comboBox.SelectedIndex = (m_data.nParity >= 0 && m_data.nParity < PARITY_TEXT.Length) ? m_data.nParity : 0;
                Stop_comboBox.SelectedIndex = (m_data.nStopBits >= 0 && m_data.nStopBits < STOP_TEXT.Length) ? m_data.nStopBits : 0;
                // The address is clamped to 1..255: a stored 0 becomes 1, and 300 becomes 255.
                Address_numericUpDown.Value = Math.Max(Address_numericUpDown.Minimum, Math.Min(Address_numericUpDown.Maximum, m_data.nSxBusNo));
            }
            else
            {
                Parity_comboBox.SelectedIndex = 0;
                Stop_comboBox.SelectedIndex = 0;
            }
            UpdateEnable();
        }

        /// <summary>
        /// Copies the controls into m_data and stores it; returns false without saving when no
        /// settings were loaded.
        /// </summary>
        private bool SaveSetting()
        {
            if (m_data == null)
            {
                return false;
            }
            int type = USB_Radio.Checked ? (int)CommunicationViewData.CommunicationTypeList.COM_TYPE_USB : TYPE_RS485;
            m_data.nConnectType = type;
            m_data.nProtocol = Protocol_comboBox.SelectedIndex < 0 ? 0 : Protocol_comboBox.SelectedIndex;
            // The USB target is kept only for the USB route; RS-485 always stores 0.
            m_data.nUSBConTarget = USB_Radio.Checked ? Math.Max(0, USB_comboBox.SelectedIndex) : 0;
            m_data.aszPortNo = Port_comboBox.Text;
            // The number is read from the port text with NumberStrToInt; a negative result is
            // stored as 0.
            int port = CommonParts.Common.NumberStrToInt(Port_comboBox.Text);
            m_data.nPort = port < 0 ? 0 : port;
            int rate = CommonParts.Common.NumberStrToInt(Rate_comboBox.Text);
            m_data.nBoo = rate < 0 ? 0 : rate;
            m_data.nParity = Math.Max(0, Parity_comboBox.SelectedIndex);
            m_data.nStopBits = Math.Max(0, Stop_comboBox.SelectedIndex);
            m_data.nSxBusNo = (int)Address_numericUpDown.Value;
            // The array reference is handed over, so m_data and this form share one table after
            // saving.
            m_data.nBaudRate = nBaudRate;

            // The type is set before the settings for that type, then the connect-check flag.
            m_api.setType(type);
            m_api.setSetting(type, m_data);
            m_api.setCheck(ConnectCheck_checkBox.Checked);
            return true;
        }
        #endregion

        #region 画面の更新
        /// <summary>
        /// The USB target list is only editable while the USB route is selected.
        /// </summary>
        private void UpdateEnable()
        {
            USB_comboBox.Enabled = USB_Radio.Checked;
        }

        /// <summary>
        /// Fills the rate list from the table section for the current protocol: slots 1..16 for
        /// Normal and 18..33 for RTU, ending at the first 0. With the built-in table, Normal gives
        /// 7 rates and RTU gives 8, including 76800.
        /// </summary>
        private void UpdateRateList()
        {
            string old = Rate_comboBox.Text;
            Rate_comboBox.Items.Clear();
            int start = (Protocol_comboBox.SelectedIndex == 1) ? 18 : 1;
            int end = (Protocol_comboBox.SelectedIndex == 1) ? 34 : 17;
            for (int i = start; i < end && i < nBaudRate.Length; i++)
            {
                if (nBaudRate[i] == 0)
                {
                    break;
                }
                Rate_comboBox.Items.Add(nBaudRate[i].ToString() + " bps");
            }
            // The previous rate stays selected if it is also in the new list; otherwise nothing is
            // selected.
            int index = Rate_comboBox.Items.IndexOf(old);
            if (index >= 0)
            {
                Rate_comboBox.SelectedIndex = index;
            }
        }
        #endregion

        #region ウィザードから使う公開メソッド
        /// <summary>PCにあるシリアルポート名の一覧</summary>
        public List<string> GetPortNameList()
        {
            List<string> list = new List<string>();
            try
            {
                // If the port names cannot be read, the list stays empty.
                list.AddRange(SerialPort.GetPortNames());
            }
            catch
            {
            }
            // Ports are ordered by the number NumberStrToInt gives, so "COM2" comes before
            // "COM10"; ordinal text comparison breaks ties.
            list.Sort(delegate (string a, string b)
            {
                int na = CommonParts.Common.NumberStrToInt(a);
                int nb = CommonParts.Common.NumberStrToInt(b);
                return na != nb ? na.CompareTo(nb) : string.Compare(a, b, StringComparison.Ordinal);
            });
            return list;
        }

        /// <summary>
        /// ポート名にデバイス名を付け足す（WMI の Win32_PnPEntity から、findKey のプロパティ）。
        /// WMI が使えない環境ではそのまま。
        /// </summary>
        public void AddPortDeviceInfo(List<string> list, string findKey)
        {
            try
            {
                using (System.Management.ManagementObjectSearcher searcher =
                    new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE Name LIKE '%(COM%'"))
                {
                    foreach (System.Management.ManagementObject obj in searcher.Get())
                    {
                        // An empty findKey reads the Name property. A device value such as "USB
                        // Serial (COM3)" turns the entry "COM3" into "COM3 : USB Serial (COM3)".
                        object value = obj[string.IsNullOrEmpty(findKey) ? "Name" : findKey];
                        string name = (value == null) ? string.Empty : value.ToString();
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (name.Contains("(" + list[i] + ")"))
                            {
                                list[i] = list[i] + " : " + name;
                            }
                        }
                    }
                }
            }
            catch
            {
                // デバイス名の付加は任意
            }
        }

        /// <summary>
        /// 各ポートを順に試し、インバータ（bInvCommCheck=false ならキーパッド）が応答したポートを返す。
        /// 試した後は元の設定に戻す。
        /// </summary>
        public unsafe List<string> GetFastTpList(bool bStopFirst)
        {
            // Ports are listed only after the attempt to reach them reports a connection.
            List<string> found = new List<string>();
            int oldType = 0;
            CommunicationViewData oldData = null;
            try
            {
                oldType = m_api.getType();
                oldData = m_api.getSetting(oldType);
            }
            catch
            {
                // If the current settings cannot be read, nothing is tried and nothing needs
                // restoring.
                return found;
            }
            // The route is taken from the dialog's radio buttons, not from the stored type.
            int type = USB_Radio.Checked ? (int)CommunicationViewData.CommunicationTypeList.COM_TYPE_USB : TYPE_RS485;
            try
            {
                foreach (string port in GetPortNameList())
                {
                    // Each trial starts from a fresh copy of the stored settings, with only the
                    // route, port and USB target changed.
                    CommunicationViewData trial = m_api.getSetting(oldType);
                    trial.nConnectType = type;
                    trial.aszPortNo = port;
                    int no = CommonParts.Common.NumberStrToInt(port);
                    trial.nPort = no < 0 ? 0 : no;
                    trial.nUSBConTarget = bInvCommCheck ? CommunicationViewData.USB_TARGET_INVERT_DIRECT : CommunicationViewData.USB_TARGET_PANEL;
                    m_api.setType(type);
                    m_api.setSetting(type, trial);
                    // The trial settings are stored first so that the state query runs against
                    // them.
                    API.Loader_Com_StateReady();
                    bool connected = false;
                    // Up to 32 state slots are polled, stopping at the first one that reports
                    // state 2, which the code counts as connected.
                    for (int slot = 0; slot < 32 && !connected; slot++)
                    {
                        int state = 0;
                        byte[] name = new byte[32];
                        fixed (byte* p = name)
                        {
                            API.Loader_Com_StateGet(slot, &state, (char*)p);
                        }
                        connected = (state == 2);
                    }
                    if (connected)
                    {
                        found.Add(port);
                        // With bStopFirst, the first responding port ends the search.
                        if (bStopFirst)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The original type and settings are put back even when the loop threw; a failure
                // while restoring is ignored.
                try
                {
                    m_api.setType(oldType);
                    m_api.setSetting(oldType, oldData);
                }
                catch
                {
                }
            }
            return found;
        }

        /// <summary>
        /// 伝送条件に対応するドライブ側の設定の説明。[0]:全体、[1]:ボーレート、[2]:パリティ、[3]:ストップビット。
        /// リストが未選択・無効のときは -1。
        /// </summary>
        public static List<string> GetHelpMessage(bool bUsb, bool bSx, int nRate, int nParity, int nStop)
        {
            // Entry 0 names the route, and negative values give empty strings. For example, nRate
            // 3 gives "[y04]= 3".
            List<string> list = new List<string>();
            list.Add(bUsb ? "USB" : (bSx ? "RS-485 (" + Properties.Resources.Str_Protocol_Loader + ")" : "RS-485 (Modbus RTU)"));
            list.Add(nRate >= 0 ? string.Format("[y04]= {0}", nRate) : string.Empty);
            list.Add(nParity >= 0 ? string.Format("[y05]= {0}", nParity) : string.Empty);
            list.Add(nStop >= 0 ? string.Format("[y06]= {0}", nStop) : string.Empty);
            return list;
        }

        /// <summary>名前で探したコントロールの表示文字列</summary>
        public string GetCtrlText(string name)
        {
            // The search includes child controls, so controls inside the route group box are found
            // too.
            Control[] found = this.Controls.Find(name, true);
            return found.Length > 0 ? found[0].Text : string.Empty;
        }

        /// <summary>名前で探したコンボボックスの項目の文字列</summary>
        public string GetListCtrlText(string name, int index)
        {
            Control[] found = this.Controls.Find(name, true);
            ComboBox combo = (found.Length > 0) ? found[0] as ComboBox : null;
            // An unknown name, a control that is not a combo box, or an out-of-range index gives
            // an empty string.
            if (combo == null || index < 0 || index >= combo.Items.Count)
            {
                return string.Empty;
            }
            return combo.Items[index].ToString();
        }
        #endregion

        #region イベント
        private void Find_button_Click(object sender, EventArgs e)
        {
            using (new CommonParts.WaitCursor())
            {
                // The button always searches for an inverter and takes the first port that
                // answers.
                bInvCommCheck = true;
                List<string> found = GetFastTpList(true);
                if (found.Count > 0)
                {
                    Port_comboBox.Text = found[0];
                }
                else
                {
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotFound_InverterPort);
                }
            }
        }

        private void Wizard_button_Click(object sender, EventArgs e)
        {
            // Passes the form to the wizard, along with the labels and lists the wizard shows;
            // nothing changes unless the wizard ends with OK.
            using (ConnectForm_Root wizard = new ConnectForm_Root(this, true))
            {
                wizard.SetLabel(ConnectForm_Root.enVIEW.VIEW_COMM, Port_Label);
                wizard.SetLabel(ConnectForm_Root.enVIEW.VIEW_RATE, Rate_Label);
                wizard.SetLabel(ConnectForm_Root.enVIEW.VIEW_PARITY, Parity_Label);
                wizard.SetLabel(ConnectForm_Root.enVIEW.VIEW_STOP, Stop_Label);
                wizard.SetLabel(ConnectForm_Root.enVIEW.LIST_PARITY, Parity_comboBox);
                wizard.SetLabel(ConnectForm_Root.enVIEW.LIST_STOP, Stop_comboBox);
                if (wizard.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Setting the protocol first rebuilds the rate list that the wizard's rate index
                // is later applied to.
                Protocol_comboBox.SelectedIndex = wizard.IsRTU ? 1 : 0;
                bool usb = wizard.USBCheck();
                USB_Radio.Checked = usb;
                RS485_Radio.Checked = !usb;
                if (usb)
                {
                    // The wizard's picture number picks the USB target, with RTU variants for the
                    // inverter and panel pictures; any other picture means a direct inverter
                    // connection.
                    switch (wizard.NowType)
                    {
                        case (int)ConnectForm_Root.enPIC_IMAGE_NUM.IMAGE_USB_TP_INV:
                            USB_comboBox.SelectedIndex = wizard.IsRTU ? CommunicationViewData.USB_TARGET_RTU_INV : CommunicationViewData.USB_TARGET_INVERT;
                            break;
                        case (int)ConnectForm_Root.enPIC_IMAGE_NUM.IMAGE_USB_TP:
                            USB_comboBox.SelectedIndex = wizard.IsRTU ? CommunicationViewData.USB_TARGET_RTU_TP : CommunicationViewData.USB_TARGET_PANEL;
                            break;
                        default:
                            USB_comboBox.SelectedIndex = CommunicationViewData.USB_TARGET_INVERT_DIRECT;
                            break;
                    }
                }
                string port = wizard.GetCommportName();
                // An empty port name leaves the current port unchanged.
                if (port.Length > 0)
                {
                    // the wizard lists a port with its device name added (AddPortDeviceInfo)
                    Port_comboBox.Text = port.Split(new string[] { " : " }, StringSplitOptions.None)[0];
                }
                int addr = wizard.GetSelectedAddr();
                // An address outside 1..255 is ignored.
                if (addr >= (int)Address_numericUpDown.Minimum && addr <= (int)Address_numericUpDown.Maximum)
                {
                    Address_numericUpDown.Value = addr;
                }
                int rate, parity, stop;
                wizard.GetCommportSetting(out rate, out parity, out stop);
                // The wizard gives list indexes, not values, so the rate index refers to the list
                // rebuilt for the selected protocol; out-of-range indexes leave the current
                // selection.
                UpdateRateList();
                if (rate >= 0 && rate < Rate_comboBox.Items.Count)
                {
                    Rate_comboBox.SelectedIndex = rate;
                }
                if (parity >= 0 && parity < Parity_comboBox.Items.Count)
                {
                    Parity_comboBox.SelectedIndex = parity;
                }
                if (stop >= 0 && stop < Stop_comboBox.Items.Count)
                {
                    Stop_comboBox.SelectedIndex = stop;
                }
                UpdateEnable();
            }
        }

        private void OK_button_Click(object sender, EventArgs e)
        {
            try
            {
                // If nothing was loaded, the dialog stays open without a message.
                if (SaveSetting())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // A save error is shown as a warning and the dialog stays open.
                Common.dispWarning(ex.Message);
            }
        }
        #endregion
    }
}
