/*
 * Provides a WinForms panel for editing one digital trace channel, plus two fixed warning dialogs
 * that each have one OK button. The constructor binds the panel to one DIGITAL_WAVEINF record
 * taken from RtmWaveInfo. InitData must run next: it fills the inverter, block and item lists, the
 * trigger buttons and the alternate-name controls from that record. GetEditDiff then compares the
 * controls against the record, and SetEditData writes them back into it. The inverter, block and
 * checkbox handlers keep kisyuCode, generationCode, digiInfo and m_bAlternate in step with the
 * controls, and the diff and save steps read those fields.
 */
using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CommonParts;
using ALRIRIO;
using RealTimeTraceForm = ALRIRIO.RealTimeTraceForm;
using Properties = ALRIRIO.Properties;
using ALRIRIO.FormSource.ConnectionForm;
using ALRIRIO.FormSource.MainForm;
using ALRIRIO.FormSource.MainForm.SettingFile;

namespace VGX_RTM_Dialog
{
    /// <summary>
    /// Edits the channel record held in waveInf. The panel keeps no copy of it: SetEditData writes
    /// straight into that record, and InitData does too in TBM mode.
    /// </summary>
    public class D_WaveDetailsSetting : UserControl
    {
        /// <summary>
        /// Channel record fetched once in the constructor. InitData reads it, GetEditDiff compares
        /// against it, and SetEditData overwrites its fields.
        /// </summary>
        private readonly DIGITAL_WAVEINF waveInf;
        private readonly SettingInfo setInfo;
        private readonly ConnectInfo cnctInfo;
        /// <summary>
        /// Block/item table for the chosen inverter, set by InitData and replaced on each inverter
        /// change. While it is null, GetEditDiff and SetEditData skip the file number, bit position
        /// and wave name.
        /// </summary>
        private DIGITALINF digiInfo;
        /// <summary>
        /// Model code of the chosen inverter. InitData seeds it from waveInf and the inverter
        /// handler replaces it from the connection info; SetEditData saves it and GetEditDiff
        /// compares it.
        /// </summary>
        private byte kisyuCode;
        /// <summary>
        /// Generation code, kept in step with kisyuCode by the same methods.
        /// </summary>
        private byte generationCode;
        /// <summary> トリガしない </summary>
        private const byte EDGE_NO_USE = 0;
        /// <summary> 立ち上りエッジトリガ </summary>
        public const byte EDGE_UP = 1;
        /// <summary> 立下りエッジトリガ </summary>
        public const byte EDGE_DOWN = 2;
        /// <summary> Ｌレベルトリガ </summary>
        public const byte EDGE_L_LEVEL = 3;
        /// <summary> Ｈレベルトリガ </summary>
        public const byte EDGE_H_LEVEL = 4;
        /// <summary>
        /// Fixed per instance. In TBM mode, InitData takes the trigger edge, block and item from
        /// its arguments and hides the alternate-name checkbox.
        /// </summary>
        private readonly RealTimeTraceForm.TRACE_MODE traceMode;
        /// <summary> 波形名代替名ありなし </summary>
        public bool m_bAlternate;
        private const string TXT_NOTHING = "なし";
        private const string TXT_NOUSE = "未使用";
        private const string TXT_L_LEVEL = "Ｌレベル";
        private const string TXT_H_LEVEL = "Ｈレベル";
        private const string TXT_SHOW = "あり";
        private const string TEXT_UP = "↑";
        private const string TEXT_DNWN = "↓";
        private const string TEXT_TRIGGER = "エッジトリガ";

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox107;
        private RadioButton radioButton_TrgDown;
        private RadioButton radioButton_TrgUp;
        private RadioButton radioButton_TrgHigh;
        private RadioButton radioButton_TrgLow;
        private RadioButton radioButton_TrgNoUse;
        private Label label87;
        private GroupBox groupBox53;
        private Label label88;
        private Label label89;
        private ComboBox comboBox_InvName;
        private ComboBox comboBox_Item;
        private ComboBox comboBox_Block;
        private CheckBox checkBox_AlternateName;
        private TextBox textBox_AlternateName;

        /// <summary>
        /// Trigger設定が有効か
        /// </summary>
        /// <returns>エッジトリガ使用可能ならtrue</returns>
        public bool isSettingChecked()
        {
            // True when any of the four trigger buttons is checked, i.e. whenever the edge is not
            // 0.
            return (!(radioButton_TrgNoUse.Checked));
        }

        /// <summary>
        /// Trigger Edgeを取得する
        /// </summary>
        /// <returns>トリガエッジステータス</returns>
        public byte GetTrgEdge()
        {
            // Maps the checked radio button to the edge code (L level 3, H level 4, up 1, down 2,
            // otherwise 0). SetEditData stores codes with the same mapping.
            byte byTrg;

            if (radioButton_TrgLow.Checked)
            {
                byTrg = EDGE_L_LEVEL;
            }
            else if (radioButton_TrgHigh.Checked)
            {
                byTrg = EDGE_H_LEVEL;
            }
            else if (radioButton_TrgUp.Checked)
            {
                byTrg = EDGE_UP;
            }
            else if (radioButton_TrgDown.Checked)
            {
                byTrg = EDGE_DOWN;
            }
            else
            {
                byTrg = EDGE_NO_USE;
            }

            return byTrg;
        }

        /// <summary>
        /// ブロック名を取得する
        /// </summary>
        /// <returns>ブロック名</returns>
        public string GetBlockName()
        {

            // The combo is a DropDownList, so Text is the selected block name, or empty when
            // nothing is selected.
            return (comboBox_Block.Text);
        }

        /// <summary>
        /// アイテム名を取得する
        /// </summary>
        /// <returns>アイテム名</returns>
        public string GetItemName()
        {
            // Same as GetBlockName, for the item combo.
            return (comboBox_Item.Text);
        }

        /// <summary>
        /// 継承予約
        /// </summary>
        private D_WaveDetailsSetting()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="myCh"></param>
        /// <param name="mode"></param>
        /// <param name="rtmInfo"></param>
        /// <param name="connectInfo"></param>
        /// <param name="settingInfo"></param>
        public D_WaveDetailsSetting(int myCh, RealTimeTraceForm.TRACE_MODE mode, RtmWaveInfo rtmInfo, ConnectInfo connectInfo, SettingInfo settingInfo)
        {
            // The controls must exist before InitData or any getter touches them.
            InitializeComponent();
            // The record for channel myCh is kept by reference for the panel's lifetime; every
            // later read and write goes to it.
            waveInf = rtmInfo.getDigitalWaveInf(myCh);
            setInfo = settingInfo;
            cnctInfo = connectInfo;
            traceMode = mode;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="byTrgEdge"></param>
        /// <param name="trgnum"></param>
        /// <param name="blocknum"></param>
        /// <returns></returns>
        public int InitData(byte byTrgEdge, string trgnum, string blocknum)
        {
            // Seeds the codes from the record. Selecting the inverter below can raise the inverter
            // handler, which may overwrite them with the codes of the selected connection.
            kisyuCode = waveInf.byKisyuCode;
            generationCode = waveInf.byGenerationCode;
            // Connection entry for the record's inverter; its nID picks which inverter-list entry
            // to select.
            CONNECTINF servInf = cnctInfo.getConnectInfo(waveInf.nInvNo);
            int index = 0;

            //インバータ名
            try
            {
                // Any exception in this block (the API call, or an entry shorter than nine
                // characters) makes InitData return -1. Items already added stay in the combo,
                // with no selection made.
                string[] conInvLists = API.GetConnectionInverterList();
                comboBox_InvName.Items.AddRange(conInvLists);

                for (int i = 0; i < conInvLists.Length; i++)
                {
                    // Takes three characters from position 6, maps the simulator form through
                    // ConvertKyoku_SimTo256, and compares the result with nID right-aligned to
                    // width 3. For example, nID 5 becomes "  5".
                    string text = conInvLists[i].Substring(6, 3);
                    ConnectionForm.ConvertKyoku_SimTo256(ref text);
                    if (($"{servInf.nID,3}") == text)
                    {
                        // There is no break, so when several entries match, the last one wins.
                        // With no match, index stays 0 and the first entry is chosen.
                        index = i;
                    }
                }
            }
            catch
            {
                return -1;
            }
            // Changing SelectedIndex raises comboBox_InvName_SelectedIndexChanged. That handler
            // can reload the codes, digiInfo and the block list before the rest of InitData runs.
            comboBox_InvName.SelectedIndex = index;

            if (traceMode == RealTimeTraceForm.TRACE_MODE.TBM)
            {
                // In TBM mode the caller's edge is written into the shared record itself, not only
                // into the controls, so the radio mapping below reflects it.
                waveInf.byTrgEdge = byTrgEdge;

                checkBox_AlternateName.Visible = false;
            }

            // Checks the button for the stored edge code. Any code outside 1–4 falls to "not
            // used".
            if (waveInf.byTrgEdge == EDGE_L_LEVEL)
            {
                radioButton_TrgLow.Checked = true;
            }
            else if (waveInf.byTrgEdge == EDGE_H_LEVEL)
            {
                radioButton_TrgHigh.Checked = true;
            }
            else if (waveInf.byTrgEdge == EDGE_UP)
            {
                radioButton_TrgUp.Checked = true;
            }
            else if (waveInf.byTrgEdge == EDGE_DOWN)
            {
                radioButton_TrgDown.Checked = true;
            }
            else
            {
                radioButton_TrgNoUse.Checked = true;
            }

            // Replaces whatever digiInfo the inverter handler loaded with the table for
            // MainSetting.Default.CurrentInv. A null result ends InitData with -1 and leaves the
            // block and item lists as they were.
            digiInfo = setInfo.getDigitalSourceInfoWithKisyu(MainSetting.Default.CurrentInv);

            if (digiInfo == null)
            {
                return -1;
            }

            comboBox_Block.Items.Clear();

            for (int i = 0; i < digiInfo.nNumofBlock; i++)
            {
                comboBox_Block.Items.Add(digiInfo.astDigitalBlock[i].szBlockName);
            }

            if (digiInfo.nNumofBlock > 0)
            {
                comboBox_Item.Items.Clear();
                // The item list starts from block 0 whatever block is stored.
                // comboBox_Block_SelectedIndexChanged rebuilds it whenever the block selection
                // changes.
                for (int j = 0; j < digiInfo.astDigitalBlock[0].nNumofItem; j++)
                {
                    comboBox_Item.Items.Add(digiInfo.astDigitalBlock[0].astDigitaItem[j].szName);
                }
            }

            if (comboBox_Block.Items.Count > 0)
            {
                // Uses the stored block index only when it is in range. For example, with 3 blocks
                // and byBlock 5, block 0 is selected.
                ControlFunc.SelectItemSafety(comboBox_Block, (comboBox_Block.Items.Count > waveInf.byBlock) ? waveInf.byBlock : 0);
                if (traceMode == RealTimeTraceForm.TRACE_MODE.TBM)
                {
                    // In TBM mode, blocknum overrides the stored block. FindString returns the
                    // first entry whose text starts with blocknum, or -1, in which case the first
                    // block is used.
                    int flg = comboBox_Block.FindString(blocknum);
                    // 該当なしなら先頭アイテム
                    if (flg == -1)
                    {
                        flg = 0;
                    }
                    ControlFunc.SelectItemSafety(comboBox_Block, flg);
                }
            }

            if (comboBox_Item.Items.Count > 0)
            {
                // Same range guard for the item index. Selecting a block may already have rebuilt
                // this list and selected item 0.
                ControlFunc.SelectItemSafety(comboBox_Item, (comboBox_Item.Items.Count > waveInf.byItem) ? waveInf.byItem : 0);
                if (traceMode == RealTimeTraceForm.TRACE_MODE.TBM)
                {
                    // In TBM mode, trgnum picks the item by prefix, with the same fall-back to the
                    // first entry.
                    int flg = comboBox_Item.FindString(trgnum);
                    // 該当なしなら先頭アイテム
                    if (flg == -1)
                    {
                        flg = 0;
                    }
                    ControlFunc.SelectItemSafety(comboBox_Item, flg);
                }
            }

            //代替名チェック
            if (string.IsNullOrEmpty(waveInf.szWaveName))
            {
                checkBox_AlternateName.Checked = false;
                m_bAlternate = false;
                textBox_AlternateName.Text = "";
                textBox_AlternateName.Enabled = false;
            }
            else
            {
                // The stored name is the item name plus a marker and the alternate text.
                // "Run@Motor" splits into two parts, so alternate naming is on and "Motor" is
                // shown in the box.
                var name = waveInf.szWaveName.Split('@');
                if (name.Length == 2)
                {
                    checkBox_AlternateName.Checked = true;
                    m_bAlternate = true;
                    textBox_AlternateName.Text = name[1];
                    textBox_AlternateName.Enabled = true;
                }
                else
                {
                    checkBox_AlternateName.Checked = false;
                    m_bAlternate = false;
                    // Without a single '@', a '#' marker still fills the box: "Run#abc" shows
                    // "abc". Naming stays off and the box disabled. Any other shape clears the
                    // box.
                    name = waveInf.szWaveName.Split('#');
                    if (name.Length == 2)
                    { 
                        textBox_AlternateName.Text = name[1];
                    }
                    else
                    {
                        textBox_AlternateName.Text = "";
                    }
                    textBox_AlternateName.Enabled = false;
                }
            }
            return 0;
        }

        /// <summary>
        /// チャンネルが表示するかどうか
        /// </summary>
        /// <returns></returns>
        public bool isVisible()
        {
            // Reads the display flag straight from the record; only the value 1 counts as shown.
            if (waveInf.bDispFlg == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 設定の差異を調べる (コピー&貼り付け)
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public bool GetEditDiff(int ch)
        {
            // Accumulates a mismatch across every field instead of returning early, so the whole
            // record is always walked up to the digiInfo check.
            bool isDiff = false;
            char[] separator = { '[', ']' };
            // Expects the inverter text to hold a number between '[' and ']', or "SIM", which
            // stands for 256. A text without '[' throws on invs[1], and a non-numeric value throws
            // in short.Parse.
            string[] invs = this.comboBox_InvName.Text.Split(separator);
            string testInvs = invs[1];
            if (testInvs == "SIM")
            {
                testInvs = "256";
            }

            //インバータ番号
            if (waveInf.nInvNo != short.Parse(testInvs))
            {
                isDiff = true;
            }
            //機種コード
            if (waveInf.byKisyuCode != kisyuCode)
            {
                isDiff = true;
            }
            //世代コード
            if (waveInf.byGenerationCode != generationCode)
            {
                isDiff = true;
            }

            // The connect number is the text between the first '.' and the first '[', parsed by
            // GetInvNumber.
            var distNo = GetInvNumber(this.comboBox_InvName.Text);
            
            //コネクト番号
            if (waveInf.nConnectNo != (short)distNo)
            {
                isDiff = true;
            }

            ////ブロック番号
            if (waveInf.byBlock != (byte)this.comboBox_Block.SelectedIndex)
            {
                isDiff = true;
            }
            //アイテム番号
            if (waveInf.byItem != (byte)this.comboBox_Item.SelectedIndex)
            {
                isDiff = true;
            }
            //トリガエッジ
            if (this.radioButton_TrgLow.Checked)
            {
                if (waveInf.byTrgEdge != EDGE_L_LEVEL)
                {
                    isDiff = true;
                }
            }
            else if (this.radioButton_TrgHigh.Checked)
            {
                if (waveInf.byTrgEdge != EDGE_H_LEVEL)
                {
                    isDiff = true;
                }
            }
            else if (this.radioButton_TrgUp.Checked)
            {
                if (waveInf.byTrgEdge != EDGE_UP)
                {
                    isDiff = true;
                }
            }
            else if (this.radioButton_TrgDown.Checked)
            {
                if (waveInf.byTrgEdge != EDGE_DOWN)
                {
                    isDiff = true;
                }
            }
            else
            {
                if (waveInf.byTrgEdge != EDGE_NO_USE)
                {
                    isDiff = true;
                }
            }

            //トリガフラグ
            if (waveInf.byTrgEdge == EDGE_NO_USE)
            {
                if (waveInf.bTrgFlg != 0)
                {
                    isDiff = true;
                }
            }
            else
            {
                if (waveInf.bTrgFlg != 1)
                {
                    isDiff = true;

                }
            }

            // Without a table the remaining fields cannot be derived, so the result so far is
            // returned.
            if (digiInfo == null)
            {
                return isDiff;
            }

            //ファイルナンバー
            if (waveInf.byFileNo != digiInfo.astDigitalBlock[waveInf.byBlock].astDigitaItem[waveInf.byItem].byFileNo)
            {
                isDiff = true;
            }
            //bit位置
            if (waveInf.byBitPosi != digiInfo.astDigitalBlock[waveInf.byBlock].astDigitaItem[waveInf.byItem].byBitPosi)
            {
                isDiff = true;
            }
            //波形名称
            if (m_bAlternate == true)
            {
                if (waveInf.szWaveName != digiInfo.astDigitalBlock[waveInf.byBlock].astDigitaItem[waveInf.byItem].szName + "@" + textBox_AlternateName.Text)
                {
                    isDiff = true;
                }
            }
            else
            {
                if (waveInf.szWaveName != digiInfo.astDigitalBlock[waveInf.byBlock].astDigitaItem[waveInf.byItem].szName + "#" + textBox_AlternateName.Text)
                {
                    isDiff = true;
                }
            }

            return isDiff;
        }

        /// <summary>
        /// 設定の変更を保存する
        /// </summary>
        public void SetEditData()
        {
            // Writes every control into the shared record. It has the same parsing preconditions
            // on the inverter text as GetEditDiff.
            string name;
            char[] separator = { '[', ']' };
            string[] invs = this.comboBox_InvName.Text.Split(separator);
            string testInvs = invs[1];
            if (testInvs == "SIM")
            {
                testInvs = "256";
            }
            //インバータ番号
            waveInf.nInvNo = short.Parse(testInvs);
            //機種コード
            waveInf.byKisyuCode = kisyuCode;
            //世代コード
            waveInf.byGenerationCode = generationCode;
            //コネクト番号
            waveInf.nConnectNo = (short)GetInvNumber(this.comboBox_InvName.Text);

            ////ブロック番号
            if (comboBox_Block.SelectedIndex != -1)
            {
                waveInf.byBlock = (byte)this.comboBox_Block.SelectedIndex;
            }
            else
            {
                waveInf.byBlock = 0;
            }
            //アイテム番号
            if (comboBox_Item.SelectedIndex != -1)
            {
                waveInf.byItem = (byte)this.comboBox_Item.SelectedIndex;
            }
            else
            {
                waveInf.byItem = 0;
            }

            //トリガエッジ
            if (this.radioButton_TrgLow.Checked)
            {
                waveInf.byTrgEdge = EDGE_L_LEVEL;
            }
            else if (this.radioButton_TrgHigh.Checked)
            {
                waveInf.byTrgEdge = EDGE_H_LEVEL;
            }
            else if (this.radioButton_TrgUp.Checked)
            {
                waveInf.byTrgEdge = EDGE_UP;
            }
            else if (this.radioButton_TrgDown.Checked)
            {
                waveInf.byTrgEdge = EDGE_DOWN;
            }
            else
            {
                waveInf.byTrgEdge = EDGE_NO_USE;
            }

            //トリガフラグ
            if (waveInf.byTrgEdge == EDGE_NO_USE)
            {
                waveInf.bTrgFlg = 0;
            }
            else
            {
                waveInf.bTrgFlg = 1;
            }

            // Without a table, file number, bit position and wave name keep their previous values.
            if (digiInfo == null)
            {
                return;
            }
        
            //ファイルナンバー
            waveInf.byFileNo = digiInfo.astDigitalBlock[waveInf.byBlock].astDigitaItem[waveInf.byItem].byFileNo;
            //bit位置
            waveInf.byBitPosi = digiInfo.astDigitalBlock[waveInf.byBlock].astDigitaItem[waveInf.byItem].byBitPosi;
            //波形名称
            if (m_bAlternate == true)
            {
                // '@' marks an active alternate name and '#' an inactive one. InitData reads the
                // name back by splitting on these markers, so "Run" plus "Motor" is stored as
                // "Run@Motor".
                name = "@" + textBox_AlternateName.Text;
            }
            else
            {
                name = "#" + textBox_AlternateName.Text;
            }
            waveInf.szWaveName = digiInfo.astDigitalBlock[waveInf.byBlock].astDigitaItem[waveInf.byItem].szName + name;
        }

        /// <summary>
        /// ブロック選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_Block_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items.Clear in other code paths can leave the index at -1; the method then returns
            // without touching the item list.
            int index = this.comboBox_Block.SelectedIndex;

            if (index < 0)
            {
                return;
            }

            comboBox_Item.Items.Clear();

            // Rebuilds the item list from digiInfo for the new block and selects its first item.
            // Changing the block therefore always resets the item to 0.
            for (int i = 0; i < digiInfo.astDigitalBlock[index].nNumofItem; i++)
            {
                comboBox_Item.Items.Add(digiInfo.astDigitalBlock[index].astDigitaItem[i].szName);
            }

            if (comboBox_Item.Items.Count != 0)
            {
                comboBox_Item.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 　チャンネルの名前
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static string GetChStr(int ch)
        {
            // For example, channel 3 gives "D-Ch3".
            return ("D-Ch" + ch.ToString());
        }

        /// <summary>
        /// 　トリガーのハイ状態を取得する
        /// </summary>
        /// <returns></returns>
        public static string GetTriggerHighStr()
        {
            return Properties.Resources.Str_H_Level;
        }

        /// <summary>
        ///  トリガーのロー状態を取得する
        /// </summary>
        /// <returns></returns>
        public static string GetTriggerLowStr()
        {
            return Properties.Resources.Str_L_Level;
        }

        /// <summary>
        /// トリガーのエッジハイ状態を取得
        /// </summary>
        /// <returns></returns>
        public static string GetTriggerHighEdgeStr()
        {
            return Properties.Resources.Str_Trigger_Up;
        }

        /// <summary>
        /// トリガーのエッジロー状態を取得
        /// </summary>
        /// <returns></returns>
        public static string GetTriggerLowEdgeStr()
        {
            return Properties.Resources.Str_Trigger_Down;
        }

        /// <summary>
        /// トリガーのUSEなし状態について
        /// </summary>
        /// <returns></returns>
        public static string GetTriggerNoUseStr()
        {
            return Properties.Resources.Str_Nouse;
        }

        /// <summary>
        /// CH表示に対する各種設定を取得する
        /// </summary>
        /// <param name="name">項目名</param>
        /// <param name="view">表示</param>
        /// <param name="trigger">トリガー</param>
        /// <param name="inv">インバータ</param>
        /// <returns></returns>
        public void GetCHSetting(out string name, out string view, out string trigger, out string inv)
        {
            // Name is empty when no item is selected. View comes from the record's display flag,
            // and trigger from the checked button.
            name = "";
            if (this.comboBox_Item.SelectedIndex != -1)
            {
                name = this.comboBox_Item.SelectedItem.ToString();
            }

            if (waveInf.bDispFlg == 1)
            {
                view = Properties.Resources.Str_Show;
            }
            else
            {
                view = Properties.Resources.Str_Nothing;
            }

            if (radioButton_TrgLow.Checked)
            {
                trigger = GetTriggerLowStr();
            }
            else if (radioButton_TrgHigh.Checked)
            {
                trigger = GetTriggerHighStr();
            }
            else if (radioButton_TrgUp.Checked)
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

            // Requires an inverter to be selected. It takes two characters starting at position 3
            // of the selected entry.
            inv = this.comboBox_InvName.SelectedItem.ToString().Substring(3, 2);
            return;
        }

        /// <summary>
        /// トリガの有効・無効を切り替える
        /// </summary>
        public void EnableTrgSetting(bool enable)
        {
            // Only forces "not used" when disabling. Passing true leaves the current choice as it
            // is.
            if (!enable)
            {
                radioButton_TrgNoUse.Checked = true;
            }
        }

        /// <summary>
        /// インバータ名選択変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_InvName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows a wait cursor while the table loads. Each early return restores the default
            // cursor first.
            Cursor.Current = Cursors.WaitCursor;
            // A text without '.' or '[' gives -1, and the change is ignored.
            int nID = GetInvNumber(this.comboBox_InvName.Text);
            if (nID == -1)
            {
                Cursor.Current = Cursors.Default;
                return;
            }

            ComboBox cb = (ComboBox)sender;
            // A disabled combo is skipped. SetInvIndex disables it before changing the index, so
            // the codes and tables then stay as they were.
            if (!cb.Enabled)
            {
                Cursor.Current = Cursors.Default;
                return;
            }

            CONNECTINF info = null;
            try
            {
                // Uses the same bracket parsing as GetEditDiff, with "SIM" mapped to 256. A parse
                // or lookup exception shows the access-failure warning with the connect number and
                // stops.
                char[] separator = { '[', ']' };
                string[] InverterInfo = this.comboBox_InvName.Text.Split(separator);
                string checkInv = InverterInfo[1];
                if (checkInv == "SIM")
                {
                    checkInv = "256";
                }
                info = cnctInfo.getConnectInfo(int.Parse(checkInv));
            }
            catch
            {
                ALRIRIO.Common.dispError(string.Format(Properties.Resources.WarnMsg_InvAccessFailure, nID));
                return;
            }

            // Adopts the selected inverter's codes and loads the matching block/item table.
            // GetEditDiff and SetEditData then use these.
            kisyuCode = info.byKisyuCode;
            generationCode = info.byGenerationCode;
            digiInfo = setInfo.getDigitalSourceInfo(info.byKisyuCode, info.byGenerationCode);

            // The block list is emptied even when no table is found. The item list is rebuilt only
            // if selecting a block raises the block handler.
            comboBox_Block.Items.Clear();

            if (null != digiInfo)
            {
                for (int i = 0; i < digiInfo.nNumofBlock; i++)
                {
                    comboBox_Block.Items.Add(digiInfo.astDigitalBlock[i].szBlockName);
                }

                if (comboBox_Block.Items.Count > 0)
                {
                    // Keeps the stored block when it fits the new list, otherwise uses block 0.
                    ControlFunc.SelectItemSafety(comboBox_Block, (comboBox_Block.Items.Count > waveInf.byBlock) ? waveInf.byBlock : 0);
                }
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// インバータ番号
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private int GetInvNumber(string data)
        {
            // Splits on '.' and '['. For example, "x.3[SIM]" gives the parts "x", "3", "SIM]" and
            // returns 3. A non-numeric second part throws instead of returning -1.
            char[] delimiterChar = { '.', '[' };
            var nowinv = data.Split(delimiterChar);
            if (nowinv.Length < 2)
            {
                return -1;
            }

            return int.Parse(nowinv[1]);
        }

        /// <summary>
        /// インバータインデックスとその詳細設定の有効無効を切り替える
        /// </summary>
        /// <param name="index"></param>
        /// <param name="inEnable"></param>
        public void SetInvIndex(int index, bool inEnable)
        {
            // Enabled is set before the index, so with inEnable false the inverter handler returns
            // early and reloads nothing.
            comboBox_InvName.Enabled = inEnable;
            comboBox_InvName.SelectedIndex = index; 

        }

        /// <summary>
        /// 代替名チェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_AlternateName_CheckedChanged(object sender, EventArgs e)
        {
            // m_bAlternate mirrors the checkbox. It chooses '@' or '#' when the name is saved or
            // compared.
            if (checkBox_AlternateName.Checked)
            {
                textBox_AlternateName.Enabled = true;
                m_bAlternate = true;
            }
            else
            {
                textBox_AlternateName.Enabled = false;
                m_bAlternate = false;
            }
        }

        /// <summary>
        /// エッジトリガの各コントロール活性状態の設定を行います。
        /// </summary>
        /// <param name="bEnable">有効／無効　[E] 有効　[D] 無効</param>
        public void EnableTriggerControl(bool bEnable)
        {
            // Enables or disables the group and every trigger button together; the current
            // selection is not changed.
            groupBox107.Enabled = bEnable;
            radioButton_TrgDown.Enabled = bEnable;
            radioButton_TrgHigh.Enabled = bEnable;
            radioButton_TrgLow.Enabled = bEnable;
            radioButton_TrgNoUse.Enabled = bEnable;
            radioButton_TrgUp.Enabled = bEnable;

        }

        /// <summary>
        /// 代替名バリデーションチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_AlternateName_Validating(object sender, CancelEventArgs e)
        {
            // Checks run only while the box is enabled, i.e. while alternate naming is on.
            if (this.textBox_AlternateName.Enabled)
            {
                string value = this.textBox_AlternateName.Text;
                // '#' and '@' are the name markers. Allowing them in the text would change how
                // InitData splits the stored name.
                char[] InvalidCharacter = new char[] { '#', '@', '\\' };

                //半角英数字OKならデフォルト処理で
                if ((!String.IsNullOrEmpty(value)) && (-1 != value.IndexOfAny(InvalidCharacter)))
                {
                    ALRIRIO.Common.dispWarning(Properties.Resources.WarnMsg_TraceInhibitChar);
                    // Cancelling the Validating event keeps focus in the box. Both checks run, so
                    // two warnings can appear for one value.
                    e.Cancel = true;
                }

                // Rejects text that ALRIRIO.Common.IsAllowMultiByteText does not accept, with an
                // encoding warning.
                if(!ALRIRIO.Common.IsAllowMultiByteText(value))
                {
                    ALRIRIO.Common.dispWarning(Properties.Resources.WarnMsg_EncodingMiss);
                    e.Cancel = true;
                }
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components before the base control's own disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources. Trigger "not used" starts checked, and all three
        /// combos are DropDownList, so their Text is always an item or empty. Handlers are wired
        /// for the inverter and block combos, the checkbox and the text-box validation.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(D_WaveDetailsSetting));
            this.comboBox_InvName = new System.Windows.Forms.ComboBox();
            this.groupBox107 = new System.Windows.Forms.GroupBox();
            this.radioButton_TrgDown = new System.Windows.Forms.RadioButton();
            this.radioButton_TrgUp = new System.Windows.Forms.RadioButton();
            this.radioButton_TrgHigh = new System.Windows.Forms.RadioButton();
            this.radioButton_TrgLow = new System.Windows.Forms.RadioButton();
            this.radioButton_TrgNoUse = new System.Windows.Forms.RadioButton();
            this.label87 = new System.Windows.Forms.Label();
            this.groupBox53 = new System.Windows.Forms.GroupBox();
            this.comboBox_Item = new System.Windows.Forms.ComboBox();
            this.label88 = new System.Windows.Forms.Label();
            this.comboBox_Block = new System.Windows.Forms.ComboBox();
            this.label89 = new System.Windows.Forms.Label();
            this.checkBox_AlternateName = new System.Windows.Forms.CheckBox();
            this.textBox_AlternateName = new System.Windows.Forms.TextBox();
            this.groupBox107.SuspendLayout();
            this.groupBox53.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_InvName
            // 
            resources.ApplyResources(this.comboBox_InvName, "comboBox_InvName");
            this.comboBox_InvName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_InvName.FormattingEnabled = true;
            this.comboBox_InvName.Name = "comboBox_InvName";
            this.comboBox_InvName.SelectedIndexChanged += new System.EventHandler(this.comboBox_InvName_SelectedIndexChanged);
            // 
            // groupBox107
            // 
            resources.ApplyResources(this.groupBox107, "groupBox107");
            this.groupBox107.Controls.Add(this.radioButton_TrgDown);
            this.groupBox107.Controls.Add(this.radioButton_TrgUp);
            this.groupBox107.Controls.Add(this.radioButton_TrgHigh);
            this.groupBox107.Controls.Add(this.radioButton_TrgLow);
            this.groupBox107.Controls.Add(this.radioButton_TrgNoUse);
            this.groupBox107.Name = "groupBox107";
            this.groupBox107.TabStop = false;
            // 
            // radioButton_TrgDown
            // 
            resources.ApplyResources(this.radioButton_TrgDown, "radioButton_TrgDown");
            this.radioButton_TrgDown.Name = "radioButton_TrgDown";
            this.radioButton_TrgDown.UseVisualStyleBackColor = true;
            // 
            // radioButton_TrgUp
            // 
            resources.ApplyResources(this.radioButton_TrgUp, "radioButton_TrgUp");
            this.radioButton_TrgUp.Name = "radioButton_TrgUp";
            this.radioButton_TrgUp.UseVisualStyleBackColor = true;
            // 
            // radioButton_TrgHigh
            // 
            resources.ApplyResources(this.radioButton_TrgHigh, "radioButton_TrgHigh");
            this.radioButton_TrgHigh.Name = "radioButton_TrgHigh";
            this.radioButton_TrgHigh.UseVisualStyleBackColor = true;
            // 
            // radioButton_TrgLow
            // 
            resources.ApplyResources(this.radioButton_TrgLow, "radioButton_TrgLow");
            this.radioButton_TrgLow.Name = "radioButton_TrgLow";
            this.radioButton_TrgLow.UseVisualStyleBackColor = true;
            // 
            // radioButton_TrgNoUse
            // 
            resources.ApplyResources(this.radioButton_TrgNoUse, "radioButton_TrgNoUse");
            this.radioButton_TrgNoUse.Checked = true;
            this.radioButton_TrgNoUse.Name = "radioButton_TrgNoUse";
            this.radioButton_TrgNoUse.TabStop = true;
            this.radioButton_TrgNoUse.UseVisualStyleBackColor = true;
            // 
            // label87
            // 
            resources.ApplyResources(this.label87, "label87");
            this.label87.Name = "label87";
            // 
            // groupBox53
            // 
            resources.ApplyResources(this.groupBox53, "groupBox53");
            this.groupBox53.Controls.Add(this.comboBox_Item);
            this.groupBox53.Controls.Add(this.label88);
            this.groupBox53.Controls.Add(this.comboBox_Block);
            this.groupBox53.Controls.Add(this.label89);
            this.groupBox53.Name = "groupBox53";
            this.groupBox53.TabStop = false;
            // 
            // comboBox_Item
            // 
            resources.ApplyResources(this.comboBox_Item, "comboBox_Item");
            this.comboBox_Item.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Item.FormattingEnabled = true;
            this.comboBox_Item.Name = "comboBox_Item";
            // 
            // label88
            // 
            resources.ApplyResources(this.label88, "label88");
            this.label88.Name = "label88";
            // 
            // comboBox_Block
            // 
            resources.ApplyResources(this.comboBox_Block, "comboBox_Block");
            this.comboBox_Block.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Block.FormattingEnabled = true;
            this.comboBox_Block.Name = "comboBox_Block";
            this.comboBox_Block.SelectedIndexChanged += new System.EventHandler(this.comboBox_Block_SelectedIndexChanged);
            // 
            // label89
            // 
            resources.ApplyResources(this.label89, "label89");
            this.label89.Name = "label89";
            // 
            // checkBox_AlternateName
            // 
            resources.ApplyResources(this.checkBox_AlternateName, "checkBox_AlternateName");
            this.checkBox_AlternateName.Name = "checkBox_AlternateName";
            this.checkBox_AlternateName.UseVisualStyleBackColor = true;
            this.checkBox_AlternateName.CheckedChanged += new System.EventHandler(this.checkBox_AlternateName_CheckedChanged);
            // 
            // textBox_AlternateName
            // 
            resources.ApplyResources(this.textBox_AlternateName, "textBox_AlternateName");
            this.textBox_AlternateName.Name = "textBox_AlternateName";
            this.textBox_AlternateName.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_AlternateName_Validating);
            // 
            // D_WaveDetailsSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.textBox_AlternateName);
            this.Controls.Add(this.checkBox_AlternateName);
            this.Controls.Add(this.groupBox107);
            this.Controls.Add(this.comboBox_InvName);
            this.Controls.Add(this.label87);
            this.Controls.Add(this.groupBox53);
            this.Name = "D_WaveDetailsSetting";
            this.groupBox107.ResumeLayout(false);
            this.groupBox107.PerformLayout();
            this.groupBox53.ResumeLayout(false);
            this.groupBox53.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Fixed-size warning dialog with a system warning icon, a resource-defined message and one OK
    /// button.
    /// </summary>
    public class ErrorDialog_PositiveIntInputWarning : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox Icon_Box;
        private Label label1;
        private Button button_OK;

        public ErrorDialog_PositiveIntInputWarning()
        {
            this.InitializeComponent();
            // Sets a fixed border so the dialog cannot be resized.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            //配置していない場合、ダイアログのアイコンを表示できないとinvalidOperationExceptionが返るため
            //C#ソースもデザイナも両方共注意してください。
            this.Icon_Box.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Disposes the form on OK, so this instance cannot be shown again.
            this.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The OK button carries DialogResult.OK and is the AcceptButton, so Enter also triggers
        /// it. The dialog has no minimize or maximize box and no taskbar entry.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog_PositiveIntInputWarning));
            this.Icon_Box = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Icon_Box)).BeginInit();
            this.SuspendLayout();
            // 
            // Icon_Box
            // 
            resources.ApplyResources(this.Icon_Box, "Icon_Box");
            this.Icon_Box.Name = "Icon_Box";
            this.Icon_Box.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // ErrorDialog_PositiveIntInputWarning
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Icon_Box);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorDialog_PositiveIntInputWarning";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.Icon_Box)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    /// <summary>
    /// Same warning-dialog layout as ErrorDialog_PositiveIntInputWarning, with its own
    /// resource-defined message.
    /// </summary>
    public class ErrorDialog_SpecificalTimeError : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox Icon_Box;
        private Label label1;
        private Button button_OK;

        public ErrorDialog_SpecificalTimeError()
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            //配置していない場合、ダイアログのアイコンを表示できないとinvalidOperationExceptionが返るため
            //C#ソースもデザイナも両方共注意してください。
            this.Icon_Box.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Closes instead of disposing. When the dialog is shown modally, the instance stays
            // reusable.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Same layout as the other warning dialog: OK returns DialogResult.OK and also answers
        /// Enter.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog_SpecificalTimeError));
            this.Icon_Box = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Icon_Box)).BeginInit();
            this.SuspendLayout();
            // 
            // Icon_Box
            // 
            resources.ApplyResources(this.Icon_Box, "Icon_Box");
            this.Icon_Box.Name = "Icon_Box";
            this.Icon_Box.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // ErrorDialog_SpecificalTimeError
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Icon_Box);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorDialog_SpecificalTimeError";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.Icon_Box)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
