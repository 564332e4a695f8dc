/*
 * Provides a WinForms user control that edits one analog trace channel's wave record: the
 * connection chosen in an inverter list, the signal item, an optional alternate name, a filter
 * mode with its time constant, and a trigger edge and level. The constructor builds the controls,
 * and InitData fills them from the record and from the connection and source tables. The caller
 * later uses GetEditDiff to test for changes and SetEditData to write the controls back into the
 * same record. Changing the inverter reloads the signal list for that connection's model codes,
 * and trigger radio changes notify registered observers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using CommonParts;
using System.Windows.Forms;
using MileLia.XLoader.DM_x;
using ALRIRIO;
using ALRIRIO.FormSource.ConnectionForm;
using ALRIRIO.FormSource.MainForm.SettingFile;
using Properties = ALRIRIO.Properties;
using RealTimeTraceForm = ALRIRIO.RealTimeTraceForm;

namespace VGX_RTM_Dialog
{
    /// <summary>
    /// Edits one analog trace channel (the analog twin of D_WaveDetailsSetting): inverter, signal,
    /// alternate name, filter (none / manual time constant / peak / auto) and trigger (edge and
    /// level). Call InitData after construction.
    /// </summary>
    public class A_WaveDetailsSetting : UserControl
    {
        /// <summary> フィルタなし </summary>
        public const byte FILTER_NOTHING = 0;
        /// <summary> 手動フィルタ(時定数) </summary>
        public const byte FILTER_MANUAL = 1;
        /// <summary> ピークフィルタ </summary>
        public const byte FILTER_PEAK = 2;
        /// <summary> 自動フィルタ </summary>
        public const byte FILTER_AUTO = 3;
        /// <summary> トリガしない </summary>
        public const byte EDGE_NO_USE = 0;
        /// <summary> 立ち上りエッジトリガ </summary>
        public const byte EDGE_UP = 1;
        /// <summary> 立下りエッジトリガ </summary>
        public const byte EDGE_DOWN = 2;

        /// <summary>
        /// The channel record being edited: InitData reads it, GetEditDiff compares against it and
        /// SetEditData writes into it, and in TBM mode InitData also overwrites its byFunc.
        /// </summary>
        private readonly ANALOG_WAVEINF waveInf;
        private readonly SettingInfo setInfo;
        private readonly ConnectInfo cnctInfo;
        private readonly RealTimeTraceForm.TRACE_MODE traceMode;
        private readonly int myCh;
        private ANALOGUEINF anaInfo;
        /// <summary>
        /// Model and generation codes for the selected connection. They are copied from the record
        /// in InitData, replaced when another inverter is chosen, and written back by SetEditData.
        /// </summary>
        private byte kisyuCode;
        private byte generationCode;
        /// <summary>
        /// Set only in TBM mode by InitData, and returned unchanged by GetFunc.
        /// </summary>
        private byte m_line;
        /// <summary> 波形名代替名ありなし </summary>
        public bool m_bAlternate;
        /// <summary>
        /// Handlers registered through AddObserver_AnalogTriggerSetting, called when a trigger
        /// radio button becomes checked.
        /// </summary>
        private EventHandler triggerObservers;

        private readonly ComboBox comboBox_InvName = new ComboBox();
        private readonly ComboBox comboBox_Item = new ComboBox();
        private readonly CheckBox checkBox_AlternateName = new CheckBox();
        private readonly TextBox textBox_AlternateName = new TextBox();
        private readonly GroupBox groupBox_Filter = new GroupBox();
        private readonly RadioButton radioButton_FilterNothing = new RadioButton();
        private readonly RadioButton radioButton_FilterManual = new RadioButton();
        private readonly RadioButton radioButton_FilterPeak = new RadioButton();
        private readonly RadioButton radioButton_FilterAuto = new RadioButton();
        private readonly NumericUpDown numericUpDown_Lpf = new NumericUpDown();
        private readonly GroupBox groupBox_Trigger = new GroupBox();
        private readonly RadioButton radioButton_TrgNoUse = new RadioButton();
        private readonly RadioButton radioButton_TrgUp = new RadioButton();
        private readonly RadioButton radioButton_TrgDown = new RadioButton();
        private readonly TextBox textBox_TrgLevel = new TextBox();
        private readonly Label label_Unit = new Label();

        /// <summary>
        /// Only builds the controls; they stay empty until InitData is called.
        /// </summary>
        public A_WaveDetailsSetting(int myCh, RealTimeTraceForm.TRACE_MODE mode, RtmWaveInfo rtmInfo, ConnectInfo connectInfo, SettingInfo settingInfo)
        {
            this.myCh = myCh;
            waveInf = rtmInfo.getAnalogWaveInf(myCh);
            setInfo = settingInfo;
            cnctInfo = connectInfo;
            traceMode = mode;
            InitializeComponent();
        }

        /// <summary>
        /// Switching radio buttons raises CheckedChanged on both the old button and the new one, so
        /// the trigger handler notifies observers only from the button that became checked, once
        /// per change. The level box and the time-constant box are enabled only while their group
        /// is enabled and the matching option is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Label l1 = new Label { Text = Properties.Resources.Str_WaveDetail_Inverter, Location = new Point(8, 12), AutoSize = true };
            comboBox_InvName.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_InvName.SetBounds(100, 8, 260, 21);
            comboBox_InvName.SelectedIndexChanged += comboBox_InvName_SelectedIndexChanged;
            Label l2 = new Label { Text = Properties.Resources.Str_WaveDetail_Signal, Location = new Point(8, 40), AutoSize = true };
            comboBox_Item.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Item.SetBounds(100, 36, 260, 21);
            comboBox_Item.SelectedIndexChanged += (s, e) => UpdateUnit();
            checkBox_AlternateName.Text = Properties.Resources.Str_WaveDetail_AlternateName;
            checkBox_AlternateName.SetBounds(8, 64, 110, 20);
            checkBox_AlternateName.CheckedChanged += checkBox_AlternateName_CheckedChanged;
            textBox_AlternateName.SetBounds(120, 64, 240, 20);
            textBox_AlternateName.Enabled = false;
            textBox_AlternateName.Validating += textBox_AlternateName_Validating;

            groupBox_Filter.Text = Properties.Resources.Str_Filter;
            groupBox_Filter.SetBounds(8, 92, 170, 130);
            radioButton_FilterNothing.Text = Properties.Resources.Str_Nothing;
            radioButton_FilterNothing.SetBounds(10, 18, 150, 20);
            radioButton_FilterManual.Text = Properties.Resources.Str_WaveDetail_FilterManual;
            radioButton_FilterManual.SetBounds(10, 40, 90, 20);
            numericUpDown_Lpf.SetBounds(100, 40, 60, 20);
            numericUpDown_Lpf.DecimalPlaces = 1;
            numericUpDown_Lpf.Minimum = 0;
            numericUpDown_Lpf.Maximum = 5000;
            radioButton_FilterPeak.Text = Properties.Resources.Str_WaveDetail_FilterPeak;
            radioButton_FilterPeak.SetBounds(10, 62, 150, 20);
            radioButton_FilterAuto.Text = Properties.Resources.Str_WaveDetail_FilterAuto;
            radioButton_FilterAuto.SetBounds(10, 84, 150, 20);
            radioButton_FilterManual.CheckedChanged += (s, e) => numericUpDown_Lpf.Enabled = radioButton_FilterManual.Checked && groupBox_Filter.Enabled;
            groupBox_Filter.Controls.AddRange(new Control[] { radioButton_FilterNothing, radioButton_FilterManual, numericUpDown_Lpf, radioButton_FilterPeak, radioButton_FilterAuto });

            groupBox_Trigger.Text = Properties.Resources.Str_WaveDetail_Trigger;
            groupBox_Trigger.SetBounds(190, 92, 170, 130);
            radioButton_TrgNoUse.Text = Properties.Resources.Str_Nouse;
            radioButton_TrgNoUse.SetBounds(10, 18, 150, 20);
            radioButton_TrgUp.Text = Properties.Resources.Str_Trigger_Up;
            radioButton_TrgUp.SetBounds(10, 40, 150, 20);
            radioButton_TrgDown.Text = Properties.Resources.Str_Trigger_Down;
            radioButton_TrgDown.SetBounds(10, 62, 150, 20);
            Label l3 = new Label { Text = Properties.Resources.Str_WaveDetail_Level, Location = new Point(10, 90), AutoSize = true };
            textBox_TrgLevel.SetBounds(55, 87, 60, 20);
            label_Unit.SetBounds(118, 90, 48, 16);
            foreach (RadioButton r in new[] { radioButton_TrgNoUse, radioButton_TrgUp, radioButton_TrgDown })
            {
                r.CheckedChanged += (s, e) =>
                {
                    textBox_TrgLevel.Enabled = !radioButton_TrgNoUse.Checked && groupBox_Trigger.Enabled;
                    if (((RadioButton)s).Checked)
                    {
                        EventHandler h = triggerObservers;
                        if (h != null)
                        {
                            h(this, EventArgs.Empty);
                        }
                    }
                };
            }
            groupBox_Trigger.Controls.AddRange(new Control[] { radioButton_TrgNoUse, radioButton_TrgUp, radioButton_TrgDown, l3, textBox_TrgLevel, label_Unit });

            Controls.AddRange(new Control[] { l1, comboBox_InvName, l2, comboBox_Item, checkBox_AlternateName, textBox_AlternateName, groupBox_Filter, groupBox_Trigger });
            Size = new Size(372, 232);
            ResumeLayout(false);
        }

        #region 初期化
        /// <summary>
        /// 初期化処理。TBM では line(信号の系統)・name(信号名)・filter(フィルタ)を呼び出し側の値で設定する。
        /// </summary>
        public int InitData(byte line, string name, int filter)
        {
            // Snapshot of the record's codes; GetEditDiff reports a change once an inverter
            // selection replaces them.
            kisyuCode = waveInf.byKisyuCode;
            generationCode = waveInf.byGenerationCode;
            CONNECTINF servInf = cnctInfo.getConnectInfo(waveInf.nInvNo);
            int index = 0;
            try
            {
                // Characters 6 to 8 of each entry are converted and compared with the connection's
                // ID right-aligned in three characters, so ID 5 becomes "  5". The last match
                // wins, and no match keeps the first entry; an exception here returns -1 before
                // any other control is filled.
                string[] conInvLists = API.GetConnectionInverterList();
                comboBox_InvName.Items.Clear();
                comboBox_InvName.Items.AddRange(conInvLists);
                for (int i = 0; i < conInvLists.Length; i++)
                {
                    // Entries shorter than nine characters give an empty string and never match.
                    string text = conInvLists[i].Length >= 9 ? conInvLists[i].Substring(6, 3) : "";
                    ConnectionForm.ConvertKyoku_SimTo256(ref text);
                    if (($"{servInf.nID,3}") == text)
                    {
                        index = i;
                    }
                }
            }
            catch
            {
                return -1;
            }
            if (comboBox_InvName.Items.Count > 0)
            {
                // Setting the index runs comboBox_InvName_SelectedIndexChanged, which may replace
                // kisyuCode and generationCode with the connection's codes; anaInfo is replaced
                // again below either way.
                comboBox_InvName.SelectedIndex = index;
            }

            if (traceMode == RealTimeTraceForm.TRACE_MODE.TBM)
            {
                // In TBM mode the caller's filter overwrites the stored one before the radio
                // buttons are set from it.
                m_line = line;
                waveInf.byFunc = (byte)filter;
                checkBox_AlternateName.Visible = false;
            }

            anaInfo = setInfo.getAnalogSourceInfoWithKisyu(MainSetting.Default.CurrentInv);
            if (anaInfo == null)
            {
                // Without analog source info the method stops with -1, leaving the signal list
                // empty and the filter and trigger controls unset.
                return -1;
            }
            FillItems();

            if (comboBox_Item.Items.Count > 0)
            {
                // The stored item index is used when it is in range and 0 otherwise, so with 10
                // items and byItem 12 the first item is chosen. In TBM mode a given name overrides
                // this through FindString, which picks the first item starting with that text
                // (ignoring case) and falls back to 0.
                int sel = (comboBox_Item.Items.Count > waveInf.byItem) ? waveInf.byItem : 0;
                if (traceMode == RealTimeTraceForm.TRACE_MODE.TBM && !string.IsNullOrEmpty(name))
                {
                    int flg = comboBox_Item.FindString(name);
                    sel = flg == -1 ? 0 : flg;
                }
                ControlFunc.SelectItemSafety(comboBox_Item, sel);
            }

            // フィルタ
            switch (waveInf.byFunc)
            {
                // Any stored byFunc outside 1 to 3 shows no filter.
                case FILTER_MANUAL: radioButton_FilterManual.Checked = true; break;
                case FILTER_PEAK: radioButton_FilterPeak.Checked = true; break;
                case FILTER_AUTO: radioButton_FilterAuto.Checked = true; break;
                default: radioButton_FilterNothing.Checked = true; break;
            }
            // Clamped because a NumericUpDown throws when Value is outside 0 to 5000; a stored
            // 6000 shows as 5000.
            numericUpDown_Lpf.Value = (decimal)Math.Max(0f, Math.Min(5000f, waveInf.fLpf));
            numericUpDown_Lpf.Enabled = radioButton_FilterManual.Checked;

            // トリガ
            if (waveInf.bTrgFlg != 0 && waveInf.byTrgEdge == EDGE_UP)
            {
                // An edge is shown only when bTrgFlg is non-zero; if the flag is cleared, or the
                // edge value is neither up nor down, not-used is chosen.
                radioButton_TrgUp.Checked = true;
            }
            else if (waveInf.bTrgFlg != 0 && waveInf.byTrgEdge == EDGE_DOWN)
            {
                radioButton_TrgDown.Checked = true;
            }
            else
            {
                radioButton_TrgNoUse.Checked = true;
            }
            textBox_TrgLevel.Text = waveInf.fTrgValue.ToString(CultureInfo.CurrentCulture);
            textBox_TrgLevel.Enabled = !radioButton_TrgNoUse.Checked;

            // 代替名("項目名@代替名" は代替名あり、"項目名#代替名" はなし)
            string[] names = (waveInf.szWaveName ?? "").Split('@');
            // Exactly one '@' marks an alternate name, so "Speed@Motor" gives a checked box with
            // "Motor". Otherwise a single '#' still fills the text, which stays disabled. The part
            // before the separator is not used, because the item comes from byItem.
            if (names.Length == 2)
            {
                // The fields are also set directly because CheckedChanged does not fire when
                // Checked already had this value.
                checkBox_AlternateName.Checked = true;
                m_bAlternate = true;
                textBox_AlternateName.Text = names[1];
                textBox_AlternateName.Enabled = true;
            }
            else
            {
                checkBox_AlternateName.Checked = false;
                m_bAlternate = false;
                names = (waveInf.szWaveName ?? "").Split('#');
                textBox_AlternateName.Text = names.Length == 2 ? names[1] : "";
                textBox_AlternateName.Enabled = false;
            }
            // Refreshes the unit label even if selecting the item raised no change event.
            UpdateUnit();
            return 0;
        }

        /// <summary>
        /// Lists the first nNumofItem names, so combo indexes match astAnalogItem indexes; with no
        /// source info the list is left empty.
        /// </summary>
        private void FillItems()
        {
            comboBox_Item.Items.Clear();
            if (anaInfo == null)
            {
                return;
            }
            for (int i = 0; i < anaInfo.nNumofItem; i++)
            {
                comboBox_Item.Items.Add(anaInfo.astAnalogItem[i].szName);
            }
        }

        private ANALOGITEM SelectedItem()
        {
            int i = comboBox_Item.SelectedIndex;
            // Returns null when nothing is selected or the index is past nNumofItem.
            if (anaInfo == null || i < 0 || i >= anaInfo.nNumofItem)
            {
                return null;
            }
            return anaInfo.astAnalogItem[i];
        }

        private void UpdateUnit()
        {
            ANALOGITEM item = SelectedItem();
            label_Unit.Text = item != null ? (item.szUnitName ?? "") : "";
        }
        #endregion

        #region 参照
        public bool isVisible()
        {
            return waveInf.bDispFlg == 1;
        }

        public bool isSettingChecked()
        {
            return !radioButton_TrgNoUse.Checked;
        }

        /// <summary>信号の系統(TBM の設定バイトの上位 4 ビット)</summary>
        public byte GetFunc()
        {
            return m_line;
        }

        /// <summary>フィルタ種別(TBM の設定バイトの下位 4 ビット)</summary>
        public byte GetFLpf()
        {
            if (radioButton_FilterManual.Checked)
            {
                return FILTER_MANUAL;
            }
            if (radioButton_FilterPeak.Checked)
            {
                return FILTER_PEAK;
            }
            if (radioButton_FilterAuto.Checked)
            {
                return FILTER_AUTO;
            }
            return FILTER_NOTHING;
        }

        /// <summary>選択中の信号名</summary>
        public string GetFuncCode()
        {
            return comboBox_Item.SelectedIndex != -1 ? comboBox_Item.SelectedItem.ToString() : "";
        }

        private float TriggerLevel()
        {
            float v;
            // Text that does not parse falls back to the stored level, so GetEditDiff sees no
            // change and SetEditData keeps the old value: "abc" yields fTrgValue.
            return float.TryParse(textBox_TrgLevel.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out v) ? v : waveInf.fTrgValue;
        }

        private byte TriggerEdge()
        {
            if (radioButton_TrgUp.Checked)
            {
                return EDGE_UP;
            }
            if (radioButton_TrgDown.Checked)
            {
                return EDGE_DOWN;
            }
            return EDGE_NO_USE;
        }

        private short InvNoFromText(out bool ok)
        {
            ok = false;
            // Takes the text between the first '[' and ']', mapping SIM to 256, so "X[12]Y" gives
            // 12. Without a bracket, or with an unparsable number, ok is false and the stored
            // nInvNo is returned.
            string[] invs = comboBox_InvName.Text.Split('[', ']');
            if (invs.Length < 2)
            {
                return waveInf.nInvNo;
            }
            string t = invs[1] == "SIM" ? "256" : invs[1];
            short n;
            ok = short.TryParse(t, out n);
            return ok ? n : waveInf.nInvNo;
        }

        private int GetInvNumber(string data)
        {
            // Takes the second piece when split on '.' and '[', so "X.7[Y]" gives 7; anything that
            // is not a number there gives -1.
            var nowinv = data.Split('.', '[');
            int n;
            if (nowinv.Length < 2 || !int.TryParse(nowinv[1], out n))
            {
                return -1;
            }
            return n;
        }

        /// <summary>
        /// 設定の差異を調べる
        /// </summary>
        public bool GetEditDiff(int ch)
        {
            bool ok;
            // Checks run in order and the first difference returns true. Unparsable inverter text
            // counts as unchanged because InvNoFromText returns the stored number.
            if (waveInf.nInvNo != InvNoFromText(out ok))
            {
                return true;
            }
            if (waveInf.byKisyuCode != kisyuCode || waveInf.byGenerationCode != generationCode)
            {
                return true;
            }
            // With no signal selected, the item index is not compared.
            if (comboBox_Item.SelectedIndex != -1 && waveInf.byItem != (byte)comboBox_Item.SelectedIndex)
            {
                return true;
            }
            if (waveInf.byFunc != GetFLpf())
            {
                return true;
            }
            // The time constant matters only for the manual filter.
            if (radioButton_FilterManual.Checked && waveInf.fLpf != (float)numericUpDown_Lpf.Value)
            {
                return true;
            }
            byte edge = TriggerEdge();
            // A stored edge is ignored when both sides mean no trigger: a stored flag of 0 with
            // edge 1 and not-used selected passes both this test and the flag test.
            if (waveInf.byTrgEdge != edge && !(edge == EDGE_NO_USE && waveInf.bTrgFlg == 0))
            {
                return true;
            }
            if (waveInf.bTrgFlg != (edge == EDGE_NO_USE ? 0 : 1))
            {
                return true;
            }
            if (edge != EDGE_NO_USE && waveInf.fTrgValue != TriggerLevel())
            {
                return true;
            }
            ANALOGITEM item = SelectedItem();
            // The name is rebuilt exactly as SetEditData writes it, so a stored name lacking '@'
            // or '#' reports a difference.
            if (item != null && waveInf.szWaveName != item.szName + (m_bAlternate ? "@" : "#") + textBox_AlternateName.Text)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 設定の変更を保存する
        /// </summary>
        public void SetEditData(int ch)
        {
            bool ok;
            // Unparsable inverter text keeps the stored number; the connection number changes only
            // when GetInvNumber finds one.
            waveInf.nInvNo = InvNoFromText(out ok);
            waveInf.byKisyuCode = kisyuCode;
            waveInf.byGenerationCode = generationCode;
            int conNo = GetInvNumber(comboBox_InvName.Text);
            if (conNo >= 0)
            {
                waveInf.nConnectNo = (short)conNo;
            }
            // No selection stores item 0. The time constant and trigger level are saved even when
            // the manual filter or the trigger is off.
            waveInf.byItem = (byte)(comboBox_Item.SelectedIndex != -1 ? comboBox_Item.SelectedIndex : 0);
            waveInf.byFunc = GetFLpf();
            waveInf.fLpf = (float)numericUpDown_Lpf.Value;
            waveInf.byTrgEdge = TriggerEdge();
            waveInf.bTrgFlg = waveInf.byTrgEdge == EDGE_NO_USE ? 0 : 1;
            waveInf.fTrgValue = TriggerLevel();

            ANALOGITEM item = SelectedItem();
            if (item == null)
            {
                // With no selected item, the name, unit and format fields keep their old values,
                // while the fields above are already written.
                return;
            }
            // The alternate text is kept after '#' even when the box is unchecked, and InitData
            // reads it back into the disabled box.
            waveInf.szWaveName = item.szName + (m_bAlternate ? "@" : "#") + textBox_AlternateName.Text;
            waveInf.szUnitName = item.szUnitName;
            waveInf.nDataFomat = (short)item.wDataFormat;
            waveInf.nSign = item.nSign;
            waveInf.byFuncCodeKind = item.byFuncCodeKind;
            waveInf.byFuncCodeNo = item.byFuncCodeNo;
            waveInf.isHighSampling = item.isHighSampling;
            waveInf.conversionFormula = item.conversionFormula;
            waveInf.wBitMask = item.wBitMask;
            waveInf.szBitShift = item.szBitShift;
        }

        /// <summary>
        /// CH 表示に対する各種設定(項目名・表示・フィルタ・トリガ・インバータ)
        /// </summary>
        public void GetCHSetting(out string name, out string view, out string filter, out string trigger, out string inv)
        {
            name = comboBox_Item.SelectedIndex != -1 ? comboBox_Item.SelectedItem.ToString() : "";
            view = waveInf.bDispFlg == 1 ? Properties.Resources.Str_Show : Properties.Resources.Str_Nothing;
            if (radioButton_FilterManual.Checked)
            {
                filter = GetFilterStr((float)numericUpDown_Lpf.Value);
            }
            else if (radioButton_FilterPeak.Checked)
            {
                filter = GetFilterPeakStr();
            }
            else if (radioButton_FilterAuto.Checked)
            {
                filter = GetFilterAutoStr();
            }
            else
            {
                filter = GetFilterNothingStr();
            }
            if (radioButton_TrgUp.Checked)
            {
                trigger = GetTriggerHighEdgeStr();
            }
            else if (radioButton_TrgDown.Checked)
            {
                trigger = GetTriggerLowEdgeStr();
            }
            else
            {
                trigger = GetTriggerNoUseStr();
            }
            string s = comboBox_InvName.SelectedItem != null ? comboBox_InvName.SelectedItem.ToString() : "";
            // Keeps characters 3 and 4 of the entry, so "ab[12]x" gives "12"; shorter text is
            // returned whole.
            inv = s.Length >= 5 ? s.Substring(3, 2) : s;
        }
        #endregion

        #region 表示文字列
        public static string GetChStr(int ch)
        {
            return "A-Ch" + ch.ToString();
        }
        public static string GetFilterNothingStr()
        {
            return Properties.Resources.Str_Filter_Nothing;
        }
        public static string GetFilterPeakStr()
        {
            return Properties.Resources.Str_Filter_Peak;
        }
        public static string GetFilterAutoStr()
        {
            return Properties.Resources.Str_Filter_Auto;
        }
        public static string GetFilterStr(float lpf)
        {
            // Uses one decimal in the current culture, so 12.34 gives "12.3ms".
            return lpf.ToString("0.0", CultureInfo.CurrentCulture) + "ms";
        }
        public static string GetTriggerHighEdgeStr()
        {
            return Properties.Resources.Str_Trigger_Up;
        }
        public static string GetTriggerLowEdgeStr()
        {
            return Properties.Resources.Str_Trigger_Down;
        }
        public static string GetTriggerNoUseStr()
        {
            return Properties.Resources.Str_Nouse;
        }
        #endregion

        #region 活性
        /// <summary>トリガの無効化(false の時だけ「未使用」にする)</summary>
        public void EnableTrgSetting(bool enable)
        {
            // Passing true does not restore an earlier trigger choice.
            if (!enable)
            {
                radioButton_TrgNoUse.Checked = true;
            }
        }

        public void EnableFilterControl(bool bEnable)
        {
            groupBox_Filter.Enabled = bEnable;
            numericUpDown_Lpf.Enabled = bEnable && radioButton_FilterManual.Checked;
        }

        public void EnableTriggerControl(bool bEnable)
        {
            groupBox_Trigger.Enabled = bEnable;
            textBox_TrgLevel.Enabled = bEnable && !radioButton_TrgNoUse.Checked;
        }

        public void SetInvIndex(int index, bool inEnable)
        {
            // Enabled is set first because the change handler returns early for a disabled list,
            // so passing false moves the selection without reloading codes or signals. An
            // out-of-range index changes only the enabled state.
            comboBox_InvName.Enabled = inEnable;
            if (index >= 0 && index < comboBox_InvName.Items.Count)
            {
                comboBox_InvName.SelectedIndex = index;
            }
        }

        /// <summary>トリガ設定の変更を通知する</summary>
        public void AddObserver_AnalogTriggerSetting(EventHandler handler)
        {
            triggerObservers += handler;
        }
        #endregion

        #region イベント
        private void comboBox_InvName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes are skipped while the list is disabled, and for entries where GetInvNumber
            // finds no number.
            if (!comboBox_InvName.Enabled || GetInvNumber(comboBox_InvName.Text) == -1)
            {
                return;
            }
            bool ok;
            short no = InvNoFromText(out ok);
            if (!ok)
            {
                return;
            }
            CONNECTINF info;
            try
            {
                info = cnctInfo.getConnectInfo(no);
            }
            catch
            {
                // If the connection lookup throws, an error is shown and the codes and signal list
                // stay as they were.
                ALRIRIO.Common.dispError(string.Format(Properties.Resources.WarnMsg_InvAccessFailure, no));
                return;
            }
            // The codes change even when no source info exists for them; in that case the signal
            // list is kept.
            kisyuCode = info.byKisyuCode;
            generationCode = info.byGenerationCode;
            ANALOGUEINF a = setInfo.getAnalogSourceInfo(info.byKisyuCode, info.byGenerationCode);
            if (a != null)
            {
                anaInfo = a;
                int keep = comboBox_Item.SelectedIndex;
                FillItems();
                if (comboBox_Item.Items.Count > 0)
                {
                    // The previous item index is kept when the new list is long enough; otherwise
                    // the first item is chosen.
                    ControlFunc.SelectItemSafety(comboBox_Item, (keep >= 0 && keep < comboBox_Item.Items.Count) ? keep : 0);
                }
            }
        }

        private void checkBox_AlternateName_CheckedChanged(object sender, EventArgs e)
        {
            textBox_AlternateName.Enabled = checkBox_AlternateName.Checked;
            m_bAlternate = checkBox_AlternateName.Checked;
        }

        private void textBox_AlternateName_Validating(object sender, CancelEventArgs e)
        {
            // A disabled box is not checked, so any text in it is accepted.
            if (!textBox_AlternateName.Enabled)
            {
                return;
            }
            string value = textBox_AlternateName.Text;
            // '@' and '#' separate the parts of the stored name, so they are refused along with
            // '\'. Both checks run, so two warnings can appear, and Cancel keeps focus in the box.
            if (!string.IsNullOrEmpty(value) && value.IndexOfAny(new[] { '#', '@', '\\' }) != -1)
            {
                ALRIRIO.Common.dispWarning(Properties.Resources.WarnMsg_TraceInhibitChar);
                e.Cancel = true;
            }
            if (!ALRIRIO.Common.IsAllowMultiByteText(value))
            {
                ALRIRIO.Common.dispWarning(Properties.Resources.WarnMsg_EncodingMiss);
                e.Cancel = true;
            }
        }
        #endregion
    }
}
