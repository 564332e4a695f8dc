/*
 * Moves an inverter's network settings between the device, the form's function-code collection and
 * its data grid. The settings are four IP address octets, four subnet octets, four gateway octets,
 * an IP-setting value, a protocol value and a MAC address held in three words. The form's value
 * arrays carry these between steps, and read_memory_OPC_ETM records each code's grid row index, or
 * -1 when the code is not found. OPC_InitTabWindow fills the values from the collection. The Set
 * button writes them to the device, reads them back and mirrors them into the grid. The Mon button
 * only reads from the device and mirrors.
 */
using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// 追加機能の通信モード
    /// </summary>
    public partial class FuncCodeForm : Form
    {
        /// <summary>
        /// Reads the settings from the inverter chosen in comboBox_INV into the value arrays. If
        /// switching the target or reading the protocol type fails, it returns at once and leaves
        /// every array unchanged. The address, subnet and gateway loops have no catch, so a failed
        /// read there reaches the caller.
        /// </summary>
        private void read_OPC_ETM()
        {
            ushort defValue = 0;
            short protocolType = 0;

            try
            {
                //comboBox_INVの変更
                API.ChangeTargetInverter(this.comboBox_INV.SelectedIndex);
                protocolType = PrdAdaptor.ReadKyoku();
            }
            catch (Exception)
            {
                return;
            }

            ushort funcValue = 0;
            for (int i = 0; i < 4; i++)
            {
                funcValue = 0;
                // The return value of ReadFuncCode is what gets stored; funcValue is passed by
                // reference but is not read afterwards.
                defValue = PrdAdaptor.ReadFuncCode(protocolType, this.ip_addr_fcode_list[i], ref funcValue);
                ip_addr_value[i] = defValue;
            }
            for (int i = 0; i < 4; i++)
            {
                funcValue = 0;
                defValue = PrdAdaptor.ReadFuncCode(protocolType, this.sub_net_fcode_list[i], ref funcValue);
                sub_net_value[i] = defValue;
            }
            for (int i = 0; i < 4; i++)
            {
                funcValue = 0;
                defValue = PrdAdaptor.ReadFuncCode(protocolType, this.gate_way_fcode_list[i], ref funcValue);
                gateway_value[i] = defValue;
            }
            funcValue = 0;
            defValue = PrdAdaptor.ReadFuncCode(protocolType, this.ip_set_fcode, ref funcValue);
            ipset_value = defValue;

            defValue = PrdAdaptor.ReadFuncCode(protocolType, this.protcol_set_fcode, ref funcValue);
            protocol_value = defValue;

            // A failure while reading the MAC words is swallowed, so the octets read before the
            // failure are kept.
            try
            {
                ushort macadr;
                for (int i = 0; i < 3; i++)
                {
                    funcValue = 0;
                    macadr = PrdAdaptor.ReadFuncCode(protocolType, this.mac_adrr[i], ref funcValue);
                    macaddr_value_org[i] = macadr;
                    // Each 16-bit word holds two MAC octets, high byte first: a word 0x1A2B gives
                    // 0x1A at macaddr_value[2i] and 0x2B at macaddr_value[2i+1], while
                    // macaddr_value_org keeps the whole word.
                    macaddr_value[i * 2] = (ushort)((macadr & 0xff00) >> 8);
                    macaddr_value[i * 2 + 1] = (ushort)(macadr & 0xff);
                }
            }
            catch (Exception)
            { }

        }
        /// <summary>
        /// Writes the value arrays to the selected inverter, in this order: IP octets, subnet,
        /// gateway, IP setting, protocol, then the fixed values for y97_fcode and o299_fcode. Only
        /// the final write is guarded, so a failure before it stops the remaining writes and
        /// reaches the caller.
        /// </summary>
        private void write_OPC_ETM()
        {
            short protocolType = 0;
            //comboBox_INVの変更
            try
            {
                API.ChangeTargetInverter(this.comboBox_INV.SelectedIndex);
                protocolType = PrdAdaptor.ReadKyoku();
            }
            catch (Exception)
            {
                return;
            }


            for (int i = 0; i < 4; i++)
            {
                PrdAdaptor.WriteFuncCode(protocolType, this.ip_addr_fcode_list[i], this.ip_addr_value[i]);
            }
            for (int i = 0; i < 4; i++)
            {
                PrdAdaptor.WriteFuncCode(protocolType, this.sub_net_fcode_list[i], this.sub_net_value[i]);
            }
            for (int i = 0; i < 4; i++)
            {
                PrdAdaptor.WriteFuncCode(protocolType, this.gate_way_fcode_list[i], this.gateway_value[i]);
            }
            PrdAdaptor.WriteFuncCode(protocolType, this.ip_set_fcode, this.ipset_value);

            PrdAdaptor.WriteFuncCode(protocolType, this.protcol_set_fcode, this.protocol_value);
            PrdAdaptor.WriteFuncCode(protocolType, this.y97_fcode, 2);

            try
            {
                PrdAdaptor.WriteFuncCode(protocolType, this.o299_fcode, 1);
            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// Loads the values from the local function-code collection instead of the device, and
        /// records each code's index for later grid updates. Any code whose lookup throws gets
        /// index -1 and value 0, so write_memory later skips it.
        /// </summary>
        private void read_memory_OPC_ETM()
        {

            double defValue = 0;
            ip_set_fcode_index = 0;
            protcol_set_index = 0;
            WrapFuncCode fCode;
            for (int i = 0; i < 4; i++)
            {

                try
                {
                    fCode = this.funcCodeCollection.getFuncCode(this.ip_addr_fcode_list[i]);
                    ip_addr_fcode_index_list[i] = (int)fCode.index;
                    defValue = this.funcCodeCollection.getVGModel(this.ip_addr_fcode_list[i]);
                }
                catch
                {
                    ip_addr_fcode_index_list[i] = -1;
                    defValue = 0;
                }
                // getVGModel returns a double, which is truncated to ushort here.
                ip_addr_value[i] = (ushort)defValue;
            }
            for (int i = 0; i < 4; i++)
            {

                try
                {
                    fCode = this.funcCodeCollection.getFuncCode(this.sub_net_fcode_list[i]);
                    sub_net_fcode_index_list[i] = (int)fCode.index;
                    defValue = this.funcCodeCollection.getVGModel(this.sub_net_fcode_list[i]);
                }
                catch
                {
                    sub_net_fcode_index_list[i] = -1;
                    defValue = 0;
                }
                sub_net_value[i] = (ushort)defValue;

            }
            for (int i = 0; i < 4; i++)
            {

                try
                {
                    fCode = this.funcCodeCollection.getFuncCode(this.gate_way_fcode_list[i]);
                    gate_way_fcode_index_list[i] = (int)fCode.index;
                    defValue = this.funcCodeCollection.getVGModel(this.gate_way_fcode_list[i]);
                }
                catch
                {
                    gate_way_fcode_index_list[i] = -1;
                    defValue = 0;
                }
                gateway_value[i] = (ushort)defValue;

            }

            try
            {
                fCode = this.funcCodeCollection.getFuncCode(this.ip_set_fcode);
                ip_set_fcode_index = (int)fCode.index;
                defValue = this.funcCodeCollection.getVGModel(this.ip_set_fcode);
            }
            catch
            {
                ip_set_fcode_index = -1;
                defValue = 0;
            }
            ipset_value = (ushort)defValue;

            try
            {
                fCode = this.funcCodeCollection.getFuncCode(this.protcol_set_fcode);
                protcol_set_index = (int)fCode.index;
                defValue = this.funcCodeCollection.getVGModel(this.protcol_set_fcode);
            }
            catch
            {
                protcol_set_index = -1;
                defValue = 0;
            }
            protocol_value = (ushort)defValue;

            try
            {
                ushort macadr;
                for (int i = 0; i < 3; i++)
                {
                    try
                    {
                        // Each MAC word is looked up on its own, so one missing word zeroes only
                        // its two octets and leaves the others intact.
                        fCode = this.funcCodeCollection.getFuncCode(this.mac_adrr[i]);
                        mac_adrr_index[i] = (int)fCode.index;
                        macadr = (ushort)this.funcCodeCollection.getVGModel(this.mac_adrr[i]);
                    }
                    catch
                    {
                        mac_adrr_index[i] = -1;
                        macadr = 0;
                    }
                    macaddr_value[i * 2] = (ushort)((macadr & 0xff00) >> 8);
                    macaddr_value[i * 2 + 1] = (ushort)(macadr & 0xff);
                }
            }
            catch (Exception)
            { }


        }


        /// <summary>
        /// Stores data for the function code at index and updates the grid row with the same index,
        /// so row order must match collection order. A negative index, the marker set by
        /// read_memory_OPC_ETM, is ignored, and any exception is swallowed.
        /// </summary>
        private void write_memory(int index, ushort data, bool reflesh)
        {
            try
            {
                if (index > -1)
                {
                    // With reflesh, the whole row is rebuilt from the stored code. Otherwise only
                    // column 3 is set, in hex or decimal, and the row is marked as changed.
                    if (reflesh)
                    {
                        WrapFuncCode fCode = this.funcCodeCollection.getFuncCode(index);

                        FuncCodeSetData_UpData(index, data);

                        DataGridViewRow row1 = this.LET_dataGridView.Rows[index];

                        UpdateFuncCodeDataGridViewRow(row1, fCode);

                        // These two cells are set after UpdateFuncCodeDataGridViewRow, so column
                        // 19 receives the column 3 value from the rebuilt row.
                        row1.Cells[20].Value = 0;

                        row1.Cells[19].Value = row1.Cells[3].Value;

                        this.DataGridView_FontColorChange(index);
                    }
                    else
                    {
                        DataGridViewTextBoxCell cell = this.LET_dataGridView.Rows[index].Cells[3] as DataGridViewTextBoxCell;

                        WrapFuncCode fCode = this.funcCodeCollection.getFuncCode(index);

                        if (this.IsHexDisp(fCode))
                        {
                            cell.Value = this.FIT_GetFuncHexString(data, fCode.getDataFormat());
                        }
                        else
                        {
                            cell.Value = data;
                        }

                        FuncCodeSetData_UpData(index, data);

                        this.DataGridView_ChangeAsterisk(index, fCode);

                        this.DataGridView_FontColorChange(index);

                        // Invalidate forces a repaint, because only one cell's value changed on
                        // this path.
                        this.LET_dataGridView.Invalidate();


                    }

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resolves a code string to its index and passes it to the index overload. The lookup is
        /// outside that overload's try, so a lookup failure reaches the caller.
        /// </summary>
        private void write_memory(string fcode_str, ushort data, bool reflesh)
        {
            WrapFuncCode fCode = this.funcCodeCollection.getFuncCode(fcode_str);

            this.write_memory((int)fCode.index, data, reflesh);
        }
        /// <summary>
        /// Pushes the value arrays into the grid. Setting values are always written, and with
        /// reflesh the monitor codes and the MAC words are also written.
        /// </summary>
        private void write_memory_OPC_ETM(bool reflesh)
        {
            //設定値
            for (int i = 0; i < 4; i++)
            {
                write_memory(this.ip_addr_fcode_index_list[i], this.ip_addr_value[i], reflesh);
                write_memory(this.sub_net_fcode_index_list[i], this.sub_net_value[i], reflesh);
                write_memory(this.gate_way_fcode_index_list[i], this.gateway_value[i], reflesh);
            }
            write_memory(this.ip_set_fcode_index, this.ipset_value, reflesh);

            write_memory(this.protcol_set_index, this.protocol_value, reflesh);

            //monに反映
            if (reflesh)
            {

                for (int i = 0; i < 4; i++)
                {
                    write_memory(this.ip_addr_fcode_mon_list[i], this.ip_addr_value[i], reflesh);
                    write_memory(this.sub_net_fcode_mon_list[i], this.sub_net_value[i], reflesh);
                    write_memory(this.gate_way_fcode_mon_list[i], this.gateway_value[i], reflesh);

                }

                for (int i = 0; i < 3; i++)
                {
                    // Rebuilds each MAC word from its two octets, the reverse of the split on
                    // read: 0x1A and 0x2B give (0x1A00 & 0xff00) + 0x2B = 0x1A2B.
                    ushort macadr = (ushort)((this.macaddr_value[i * 2] << 8 & 0xff00) + (this.macaddr_value[i * 2 + 1] & 0xff));
                    write_memory(this.mac_adrr_index[i], macadr, reflesh);

                }

            }


        }

        /// <summary>
        /// タブ切替時に設定データ・機能コードリストの設定
        /// </summary>
        private void OPC_InitTabWindow()
        {
            // Loading comes before display, so disp_OPC_ETM works with values freshly taken from
            // the collection.
            this.read_memory_OPC_ETM();
            this.disp_OPC_ETM();

        }



        /// <summary>
        /// Setボタンクリック時の処理
        /// </summary>
        private void button_set_Click(object sender, EventArgs e)
        {
            DialogResult result = DialogResult.Yes;
            string mes = "";

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // The warning text is chosen by the language setting, and any language other than
                // "ja" gets the English text.
                switch (FormSource.MainForm.SettingFile.MainSetting.Default.Language)
                {
                    case "ja":
                        mes = "選択されている通信プロトコルではこの設定は無効です。　設定を継続しますか？";
                        break;
                    case "us":
                        mes = "This setting has no effect on the selected communication protocol. Do you want to continue the setting?";
                        break;
                    default:
                        mes = "This setting has no effect on the selected communication protocol. Do you want to continue the setting?";
                        break;

                }

                // set_OPC_ETM runs before the checks below, so ipset_value and protocol_value are
                // tested after it.
                this.set_OPC_ETM();

                // Only these two value pairs ask for confirmation. For any other pair, result
                // stays Yes and the write goes ahead without a prompt.
                if (this.ipset_value == 2 && this.protocol_value == 1)
                {
                    result = MessageBox.Show(mes, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }
                if (this.ipset_value == 3 && this.protocol_value == 2)
                {
                    result = MessageBox.Show(mes, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }
                if (result == DialogResult.Yes)
                {

                    this.IsSaveFile = true;
                    try
                    {
                        // Writing, reading back and then mirroring makes the grid show what the
                        // device reports after the write. If any of these steps throws, the catch
                        // below puts the form's current values into column 3 only, without a full
                        // row refresh.
                        this.write_OPC_ETM();
                        this.read_OPC_ETM();
                        this.write_memory_OPC_ETM(true);
                    }
                    catch
                    {
                        this.write_memory_OPC_ETM(false);
                    }
                    this.disp_OPC_ETM();

                }
            }
            catch (Exception)
            { }
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Monボタンクリック時の処理
        /// </summary>
        private void button_mon_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // read_OPC_ETM returns quietly when the inverter cannot be selected, and the
                // mirror step then pushes the values the form already held.
                this.read_OPC_ETM();
                this.write_memory_OPC_ETM(true);
                this.disp_OPC_ETM();
                this.IsSaveFile = true;
            }
            catch (Exception)
            { }
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Limits each octet box to 0 through 255. Text that ushort.Parse rejects, such as "-1",
        /// "abc" or a value above 65535, becomes 256 so it takes the reject branch. A rejected box
        /// gets back its stored value, and e.Cancel keeps focus in the box. For example, "300"
        /// turns back into the stored octet.
        /// </summary>
        private void textBox_IP_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox[] t_str = { this.textBox_ip1, this.textBox_ip2, this.textBox_ip3, this.textBox_ip4 };
            TextBox[] t_net = { this.textBox_subnet1, this.textBox_subnet2, this.textBox_subnet3, this.textBox_subnet4 };
            TextBox[] t_gateway = { this.textBox_gateway1, this.textBox_gateway2, this.textBox_gateway3, this.textBox_gateway4 };

            int n;
            TextBox t = (TextBox)sender;
            ushort iData = 0;

            try
            {
                iData = ushort.Parse(t.Text);
            }
            catch
            {
                iData = 256;
            }
            // The same position n is checked in all three arrays, so the loop finds the sender's
            // group and octet together. A sender that is none of these twelve boxes passes through
            // without change.
            for (n = 0; n < 4; n++)
            {
                if (t_str[n] == t)
                {
                    if (iData <= 255)
                    {
                        break;
                    }
                    else
                    {
                        t_str[n].Text = this.ip_addr_value[n].ToString();
                        e.Cancel = true;
                        return;
                    }

                }
                if (t_net[n] == t)
                {
                    if (iData <= 255)
                    {
                        break;
                    }
                    else
                    {
                        t_net[n].Text = this.sub_net_value[n].ToString();
                        e.Cancel = true;
                        return;
                    }

                }
                if (t_gateway[n] == t)
                {
                    if (iData <= 255)
                    {
                        break;
                    }
                    else
                    {
                        t_gateway[n].Text = this.gateway_value[n].ToString();
                        e.Cancel = true;
                        return;
                    }



                }

            }

        }

        /// <summary>
        /// Releases the designer components only on an explicit dispose, then lets Form release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
