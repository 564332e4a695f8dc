/*
 * Drives the speed tab and a few related form tasks. Function codes whose data format matches a
 * configured target format go into a grid, and machine constants named in the ini files fill the
 * input boxes. A speed value is then computed either from the typed value or from sheave, gear and
 * suspension inputs, and each grid value is previewed scaled by the ratio of new to previous
 * speed. The Setting button must run first: it computes the speed, caches the mechanical constants
 * in the m_dL3xxSetting fields and enables Apply; editing any input disables Apply again. Apply
 * writes those values back and rescales the codes, with m_dBeforeElevator holding the speed the
 * current values are based on. Other members cover password-protection flags, copy-area slot
 * selection, tab visibility, keypad ROM checks and the OPC ETM network fields.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace ALRIRIO{
    //---------------------------------------------------
    //携帯式専用関数コード
    //携帯式･タッチパネル式判定付き
    //---------------------------------------------------
    public partial class FuncCodeForm : Form{

  
        /// <summary>
        /// SPDタブのdataGridView_ResultにViewする関数コードを登録する
        /// タッチパネルの考慮は無し
        /// </summary>
        private void SPD_DefineGridview() {
            //単位換算対象のフォーマットを取得する
            CIniReadCustom conf = new CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            // The per-machine ini is found from nKisyu; the two codes read from it below are left
            // out of the grid.
            CIniReadCustom kisyuConf = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));
            // The format number read here picks which function codes count as speed-scaled. It is
            // used both to filter the rows and to format their displayed values.
            ushort EvoTarget = (ushort)conf.GetIniInt(INI_SECTION_UNITCHANGE, INI_KEY_TARGETFORMAT, 37);
            //機種別定義ファイルから表示対象外とする関数コードを取得します
            string strMaxSpeed = kisyuConf.GetIniString(KISYUINI_SECTION_SPEEDEXFUNC, KISYUINI_KEY_MAXSPD);
            // A second code to leave out, read from the same section under a different key;
            // checkSpeedFuncCode rejects both it and strMaxSpeed.
            string strKSSFormat = kisyuConf.GetIniString(KISYUINI_SECTION_SPEEDEXFUNC, KISYUINI_KEY_DIGITALTURN);


            //DataGridViewをクリア
            while (this.SPD_dataGridView_Result.Rows.Count > 0) {
                // Rows are removed from the end one at a time until the grid is empty, so each
                // rebuild starts from no rows.
                this.SPD_dataGridView_Result.Rows.RemoveAt(this.SPD_dataGridView_Result.Rows.Count - 1);
            }
          
            // Rows are added in the order the collection returns its codes, so that order is the
            // grid order.
            foreach (WrapFuncCode funcCode in funcCodeCollection.getFuncCodes()) {
                //当該関数コードのフォーマット確認
                if (checkSpeedFuncCode(funcCode, EvoTarget,strMaxSpeed,strKSSFormat)) {

                    //当該関数コードの情報をセット
                    DataGridViewRow viewRow = new DataGridViewRow();
                    // CreateCells builds cells for every grid column so indices 0 to 2 exist here;
                    // column 3 stays empty until the Setting button fills it with the scaled
                    // preview.
                    viewRow.CreateCells(this.SPD_dataGridView_Result);
                    viewRow.Cells[0].Value = funcCode.getCode();
                    viewRow.Cells[1].Value = funcCode.getName();
                    // The formatted text is parsed back with double.Parse in
                    // SPD_button_Setting_Click, so whatever ToDispString_MEGA returns for this
                    // format must stay numeric.
                    viewRow.Cells[2].Value = ToDispString_MEGA(funcCode.getValue(), EvoTarget);

                    // The Tag keeps the code object so the Setting handler can read its min and
                    // max limits without another lookup.
                    viewRow.Tag = funcCode;

                    //表示の可不可を確認

                    viewRow.Visible = checkDisplayFuncCode(funcCode);

                    //GridViewへRow追加
                    this.SPD_dataGridView_Result.Rows.AddRange(viewRow);

                }
            }


        }

        /// <summary>
        /// SPD表示関数コードのチェック
        /// </summary>
        /// <param name="funcCode">関数コード</param>
        /// <param name="nTargetFormat">単位系変更対象のフォーマット</param>
        /// <param name="strF03Func">表示対象外の関数コード</param>
        /// <param name="strK121Func">表示対象外の関数コード</param>
        private bool checkSpeedFuncCode(WrapFuncCode funcCode, int nTargetFormat, string strF03Func, string strK121Func) {
            //表示可不可のフラグ
            bool flag = false;

            //単位系変更対象関数コードを表示対象とする
            if (funcCode.getDataFormat() == nTargetFormat) {
                //指定された関数コード以外を表示対象とする
                if (funcCode.getCode() != strF03Func && funcCode.getCode() != strK121Func) {
                    // True only when the format matches and the code equals neither excluded code.
                    // For example, a code with the target format that matches strF03Func returns
                    // false, and the same format with any other code returns true.
                    flag = true;
                } else {
                    flag = false;
                }
            } else {
                flag = false;
            }

            // A format mismatch always yields false, whatever the code string is.
            return flag;
        }

        /// <summary>
        /// 暗証レベルに応じた表示可否の確認
        /// true:表示、false:非表示
        /// </summary>
        /// <param name="funcCode">関数コード</param>
        /// <returns></returns>
        private bool checkDisplayFuncCode(WrapFuncCode funcCode) {
            //表示可不可のフラグ
            bool flag = false;

            // Tiers are tested from the most unlocked down. "Normally visible" here means DispFlg
            // 1, secret 0 and PWZokuseiFlg 0, and every tier also shows those codes. Setting
            // PWZokuseiFlg to 1 in getPWMemProtect therefore hides a secret-0 code at every tier.
            if (isDecodeSecretCode2()) {
                // With secret level 2 decoded, secret 1 and secret 2 codes are shown along with
                // normally visible ones.
                if (funcCode.getSecret() == 2 || funcCode.getSecret() == 1 || (funcCode.getDispFlg() == 1 && funcCode.getSecret() == 0 && funcCode.getPWZokuseiFlg() == 0)) {
                    //暗証3の場合は表示
                    flag = true;
                } else {
                    flag = false;
                }
            } else if (isDecodeSecretCode1()) {
                // With only secret level 1 decoded, secret 2 codes are hidden, while secret 1 and
                // normally visible codes are shown.
                if (funcCode.getSecret() == 1 || (funcCode.getDispFlg() == 1 && funcCode.getSecret() == 0 && funcCode.getPWZokuseiFlg() == 0)) {
                    //暗証３解除済み時
                    //暗証1,2の場合は表示
                    flag = true;
                } else {
                    flag = false;
                }
            } else {
                // With nothing decoded, only normally visible codes qualify.
                if (funcCode.getDispFlg() == 1 && funcCode.getSecret() == 0 && funcCode.getPWZokuseiFlg() == 0) {
                    //全手段解除済み時
                    //通常表示の場合は表示
                    flag = true;
                } else {
                    flag = false;
                }
            }

            // A hidden row stays in the grid with Visible false, so the Setting and Apply loops
            // still process it.
            return flag;
        }

        /// <summary>
        /// SPDタブ情報の表示
        /// </summary>
        private void SPD_DefineFuncBox() {
            // Two ini files are read: the loader ini for the speed-constant and setting-switch
            // codes, and the per-machine ini for the mechanical constants.
            CIniReadCustom loaderConf = new CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            CIniReadCustom conf = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));
            string funcCode = loaderConf.GetIniString(INI_SECTION_UNITCHANGE, INI_KEY_ELEVATOR);//F300
            // The ini value is a function code key; its current value fills the speed text box.
            WrapFuncCode trgtFunc = funcCodeCollection.getFuncCode(funcCode);
            SPD_textBox_ElevatorConst.Text = trgtFunc.getValue().ToString();

            // The Tag keeps the code so culcElevatorConst can check the typed speed against its
            // min and max.
            SPD_textBox_ElevatorConst.Tag = trgtFunc;//遅延

            //速度演算用変数
            funcCode = conf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_SHEAVEDIAMTR);
            // Each mechanical constant follows the same pattern: ini key to code, value to text,
            // and code to Tag.
            trgtFunc = funcCodeCollection.getFuncCode(funcCode);
            SPD_textBox_SheaveDiameter.Text = trgtFunc.getValue().ToString();
            SPD_textBox_SheaveDiameter.Tag = trgtFunc;//遅延
            funcCode = conf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOM);
            trgtFunc = funcCodeCollection.getFuncCode(funcCode);
            SPD_textBox_GearMotor.Text = trgtFunc.getValue().ToString();
            SPD_textBox_GearMotor.Tag = trgtFunc;//遅延
            funcCode = conf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOS);
            trgtFunc = funcCodeCollection.getFuncCode(funcCode);
            SPD_textBox_GearShaft.Text = trgtFunc.getValue().ToString();
            SPD_textBox_GearShaft.Tag = trgtFunc;//遅延
            funcCode = conf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_ROPING);
            trgtFunc = funcCodeCollection.getFuncCode(funcCode);
            // The stored value is used directly as the combo index, and Apply writes the index
            // back the same way. Index 0 to 3 maps to suspension 1, 1/2, 1/3 and 1/4 in
            // culcElevatorConst.
            SPD_comboBox_Suspension.SelectedIndex = (int)trgtFunc.getValue();
            SPD_comboBox_Suspension.Tag = trgtFunc;//遅延

            //速度設定ボタンの有効設定
            funcCode = loaderConf.GetIniString(INI_SECTION_UNITCHANGE, INI_KEY_SPEEDSETTING);
            // The Setting button is enabled only when this code's value is exactly 1; any other
            // value disables it.
            trgtFunc = funcCodeCollection.getFuncCode(funcCode);
            if ((int)trgtFunc.getValue() == 1)
            {
                SPD_button_Setting.Enabled = true;
            }
            else
            {
                SPD_button_Setting.Enabled = false;
            }

            //管制器速度
            SPD_textBox_SheaveElevator.Text = string.Empty;

            // These are enabled regardless of which radio button is checked;
            // SPD_radioButton_CheckedChanged then switches the speed box and the sheave group
            // against each other.
            SPD_textBox_ElevatorConst.Enabled = true;
            SPD_radioButton_Elevator.Enabled = true;
            SPD_radioButton_Sheave.Enabled = true;

            //変更の適用ボタンの無効化
            SPD_button_Apply.Enabled = false; //

        }

        /// <summary>
        /// 設定ボタンに該当する操作
        /// </summary>
        private void SPD_button_Setting_Click(object sender, EventArgs e) {
            // The loader ini supplies the format and the speed code; tmpConf is only needed by the
            // catch block to restore the mechanical inputs.
            CIniReadCustom conf = new CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            CIniReadCustom tmpConf = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));
            string strTemp;
            WrapFuncCode trgtFunc;
            try {
                ushort nFormat = (ushort)conf.GetIniInt(INI_SECTION_UNITCHANGE, INI_KEY_TARGETFORMAT, 37);
                // culcElevatorConst throws on any unparsable or out-of-range input, which jumps to
                // the catch below before any grid cell changes.
                double dElConstValue = culcElevatorConst(); //管制器速度
                double AfterElevator = 0;

                if (SPD_radioButton_Sheave.Checked == true) {
                    // In sheave mode the ratio is taken against m_dBeforeElevator. For example, a
                    // computed 90 over a previous 60 gives 1.5.
                    AfterElevator = dElConstValue / m_dBeforeElevator;
                } else {
                    strTemp = conf.GetIniString(INI_SECTION_UNITCHANGE, INI_KEY_ELEVATOR);//F300
                    trgtFunc = funcCodeCollection.getFuncCode(strTemp);
                    // In speed-constant mode the ratio divides the typed value by the code's
                    // stored value, not by m_dBeforeElevator.
                    AfterElevator = (dElConstValue / trgtFunc.getValue());//機種別定義ファイルに登録
                }

                foreach (DataGridViewRow viewRow in this.SPD_dataGridView_Result.Rows) {
                    // Column 3 is the ratio times the displayed value. With ratio 1.5, a value of
                    // 120 becomes 180 before formatting.
                    viewRow.Cells[3].Value = ToDispString_MEGA(AfterElevator * double.Parse(viewRow.Cells[2].Value.ToString()), nFormat);

                    //値の範囲チェック
                    double value = double.Parse(viewRow.Cells[3].Value.ToString());
                    WrapFuncCode funcData = (WrapFuncCode)viewRow.Tag;
                    // The limits are scaled by the same ratio. With min 0, max 200 and ratio 1.5,
                    // values from 0 to 300 stay white and anything outside turns red.
                    if ((value < funcData.getMinValue()*AfterElevator) || (value > funcData.getMaxValue()*AfterElevator)) {
                        viewRow.Cells[3].Style.BackColor = Color.Red;
                    } else {
                        viewRow.Cells[3].Style.BackColor = Color.White;
                    }
                }

                //変更の適用ボタンの有効化
                SPD_button_Apply.Enabled = true; //

            } catch {
                // After the warning, only the inputs of the currently selected mode are reloaded
                // from their function codes.
                Common.dispWarning(Properties.Resources.WarnMsg_SpeedCalculationFailed);

                //設定値の再取得
                //管制器速度
                if (SPD_radioButton_Elevator.Checked == true) {

                    // Speed-constant mode restores the typed speed and its Tag from the code.
                    strTemp = conf.GetIniString(INI_SECTION_UNITCHANGE, INI_KEY_ELEVATOR);//F300
                    trgtFunc = funcCodeCollection.getFuncCode(strTemp);
                    this.SPD_textBox_ElevatorConst.Text = trgtFunc.getValue().ToString();
                    this.SPD_textBox_ElevatorConst.Tag = trgtFunc;//遅延
                } else {
                    //速度演算用変数
                    strTemp = tmpConf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_SHEAVEDIAMTR);
                    // Sheave mode restores all four mechanical inputs, and then clears the
                    // computed speed box below.
                    trgtFunc = funcCodeCollection.getFuncCode(strTemp);

                    this.SPD_textBox_SheaveDiameter.Text = trgtFunc.getValue().ToString();
                    this.SPD_textBox_SheaveDiameter.Tag = trgtFunc;//遅延

                    strTemp = tmpConf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOM);
                    trgtFunc = funcCodeCollection.getFuncCode(strTemp);

                    this.SPD_textBox_GearMotor.Text = trgtFunc.getValue().ToString();
                    this.SPD_textBox_GearMotor.Tag = trgtFunc;//遅延

                    strTemp = tmpConf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOS);
                    trgtFunc = funcCodeCollection.getFuncCode(strTemp);

                    this.SPD_textBox_GearShaft.Text = trgtFunc.getValue().ToString();
                    this.SPD_textBox_GearShaft.Tag = trgtFunc;//遅延

                    strTemp = tmpConf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_ROPING);
                    trgtFunc = funcCodeCollection.getFuncCode(strTemp);

                    this.SPD_comboBox_Suspension.SelectedIndex = (int)trgtFunc.getValue();
                    this.SPD_comboBox_Suspension.Tag = trgtFunc;//遅延

                    // Clearing the computed speed forces a new Setting run before any sheave-mode
                    // Apply can parse it.
                    this.SPD_textBox_SheaveElevator.Text = string.Empty; //
                }
            }
        }


        /// <summary>
        /// 管制器速度算出
        /// </summary>
        private double culcElevatorConst() {
            // Sheave mode computes the speed from the mechanical inputs; otherwise the typed speed
            // is parsed and range-checked.
            double value = 0.0;
            // Per-machine ini, used to find the codes whose limits bound each input.
            CIniReadCustom conf = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));

            // Every input is checked against its code's min and max; a plain Exception is thrown
            // for the caller to catch.
            if (SPD_radioButton_Sheave.Checked == true) {
                double MaxSpeed = 0, Suspension = 0, GearRatioM = 0, GearRatioS = 0, SheaveDiameter = 0;
                WrapFuncCode trgtFunc = null;
                string strTemp = string.Empty;
                
                // The maximum speed comes from the stored code value, not from a text box.
                strTemp = conf.GetIniString(KISYUINI_SECTION_SPEEDEXFUNC, KISYUINI_KEY_MAXSPD);
                trgtFunc = funcCodeCollection.getFuncCode(strTemp);
                MaxSpeed = trgtFunc.getValue();

                if (MaxSpeed > trgtFunc.getMaxValue() || MaxSpeed < trgtFunc.getMinValue()) {
                    throw new Exception();
                }

                strTemp = conf.GetIniString(KISYUINI_SECTION_SPEEDPRM,KISYUINI_KEY_ROPING);
                trgtFunc = funcCodeCollection.getFuncCode(strTemp);
                // An index outside 0 to 3 leaves Suspension at 0. That yields a computed value of
                // 0, which the value-not-positive check rejects if the range check passes.
                switch (SPD_comboBox_Suspension.SelectedIndex) {
                    case 0:
                        Suspension = (double)1;
                        break;
                    case 1:
                        Suspension = (double)1 / 2;
                        break;
                    case 2:
                        Suspension = (double)1 / 3;
                        break;
                    case 3:
                        Suspension = (double)1 / 4;
                        break;
                }

                // The limits checked here are the roping code's, applied to the fraction rather
                // than to the index.
                if (Suspension > trgtFunc.getMaxValue() || Suspension < trgtFunc.getMinValue()) {
                    throw new Exception();
                }

                strTemp = conf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOM);
                trgtFunc = funcCodeCollection.getFuncCode(strTemp);
                // A non-numeric text makes double.Parse throw FormatException, which the caller
                // handles like a range failure.
                GearRatioM = double.Parse(this.SPD_textBox_GearMotor.Text);

                // Zero is rejected explicitly because the motor gear ratio is the divisor in the
                // speed formula.
                if (GearRatioM > trgtFunc.getMaxValue() || GearRatioM < trgtFunc.getMinValue() || GearRatioM==0) {
                    throw new Exception();
                }

                strTemp = conf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOS);
                trgtFunc = funcCodeCollection.getFuncCode(strTemp);
                GearRatioS = double.Parse(SPD_textBox_GearShaft.Text);

                if (GearRatioS > trgtFunc.getMaxValue() || GearRatioS < trgtFunc.getMinValue()) {
                    throw new Exception();
                }

                strTemp = conf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_SHEAVEDIAMTR);
                trgtFunc = funcCodeCollection.getFuncCode(strTemp);
                SheaveDiameter = double.Parse(SPD_textBox_SheaveDiameter.Text);

                if (SheaveDiameter > trgtFunc.getMaxValue() || SheaveDiameter < trgtFunc.getMinValue()) {
                    throw new Exception();
                }


                // Speed = MaxSpeed × π × Suspension × GearRatioS × SheaveDiameter / (60 ×
                // GearRatioM). For example, 1200 × π × 1 × 1 × 500 / (60 × 20) = 500π ≈ 1570.8.
                value = (((MaxSpeed * Math.PI) * Suspension) * GearRatioS * SheaveDiameter) / (60 * GearRatioM);
                // These cached inputs are what Apply writes in sheave mode. They are stored before
                // the value-not-positive check, so they are updated even when that check throws.
                m_dL327Setting = SPD_comboBox_Suspension.SelectedIndex;
                m_dL329Setting = GearRatioM;
                m_dL331Setting = GearRatioS;
                m_dL332Setting = SheaveDiameter;


                if (value <= 0) {
                    throw new Exception();
                }

                // Apply parses this text as the new speed, so it must hold the value Setting
                // produced.
                SPD_textBox_SheaveElevator.Text = value.ToString();

            } else {
                WrapFuncCode trgtFunc;
                // The Tag was set in SPD_DefineFuncBox or in the Setting catch block, and supplies
                // the limits for the typed speed.
                trgtFunc = (WrapFuncCode)this.SPD_textBox_ElevatorConst.Tag;//遅延
                value = double.Parse(SPD_textBox_ElevatorConst.Text);

                if (value < trgtFunc.getMinValue() || value > trgtFunc.getMaxValue()) {
                    throw new Exception();
                }
            }
            // Sheave mode returns the computed speed; speed-constant mode returns the typed speed.
            return value;
        }

        /// <summary>
        /// 速度情報の適用ボタンを押されたときの対応
        /// </summary>
        private void SPD_button_Apply_Click(object sender, EventArgs e) {
            // Every step runs inside the try, so a parse or lookup failure skips the grid refresh
            // and shows the failure warning.
            string strTemp;
            try {
                CIniReadCustom conf = new CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
                CIniReadCustom tmpConf = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));

                // Nothing is written unless the user confirms with OK.
                if (Common.dispInfoOKCancel(Properties.Resources.InfoMsg_ApplySpeedValue) == DialogResult.OK) {
                    if (SPD_radioButton_Elevator.Checked == true) {
                        strTemp = conf.GetIniString(INI_SECTION_UNITCHANGE, INI_KEY_ELEVATOR);//F300
                        // Only the speed constant code is written in this mode; grid codes are not
                        // rescaled here.
                        funcCodeCollection.getFuncCode(strTemp).setValue(
                                double.Parse(SPD_textBox_ElevatorConst.Text), -1);
                        // The typed speed becomes the new base for later sheave-mode ratios.
                        m_dBeforeElevator = double.Parse(SPD_textBox_ElevatorConst.Text);

                    } else {

                        //機械定数の更新・保存
                        strTemp = tmpConf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_SHEAVEDIAMTR);  //シーブ径
                        // These are the values cached by the last successful culcElevatorConst
                        // call, not the current text boxes.
                        funcCodeCollection.getFuncCode(strTemp).setValue(m_dL332Setting, -1);
                        strTemp = tmpConf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOM);  //モーター側GR
                        funcCodeCollection.getFuncCode(strTemp).setValue(m_dL329Setting, -1);
                        strTemp = tmpConf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOS);  //シャフト側GR
                        funcCodeCollection.getFuncCode(strTemp).setValue(m_dL331Setting, -1);
                        strTemp = tmpConf.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_ROPING);       //ロープ掛け率
                        // The roping code receives the combo index, matching how SPD_DefineFuncBox
                        // reads it back.
                        funcCodeCollection.getFuncCode(strTemp).setValue(m_dL327Setting, -1);


                        //管制器速度の更新・保存
                        double ElevatorConst_N = double.Parse(SPD_textBox_SheaveElevator.Text); //管制器速度計算値
                        // Same ratio as the Setting preview in sheave mode. For example, new 90
                        // over base 60 gives 1.5 for every row.
                        double AfterElevator = ElevatorConst_N / m_dBeforeElevator; //管制器速度乗率計算
                                              
                        //取得情報から関数コードに値を登録していく
                        foreach (DataGridViewRow viewRow in this.SPD_dataGridView_Result.Rows) {

                            // Each code is found again by its code text in column 0, hidden rows
                            // included, and its stored value is rescaled by UnitCalculation.
                            WrapFuncCode funcCode = funcCodeCollection.getFuncCode(viewRow.Cells[0].Value.ToString());
                            funcCode.UnitCalculation(AfterElevator);
                        }

                        // The base is moved to the new speed only after rescaling, so the next
                        // ratio is measured from the applied speed.
                        m_dBeforeElevator = double.Parse(SPD_textBox_SheaveElevator.Text);  //速度演算 管制器速度を実行前設定値に上書きする

                    } //if (SPD_radioButton_Elevator.Checked == true)

                    //初期化処理
                    SPD_DefineGridview();
                    // The grid is rebuilt from the updated codes, and the other views are
                    // refreshed with an empty filter argument.
                    UpdateAllFuncCodeDataGridView("");

                    // Shown only when every write succeeded; Apply is disabled again after it.
                    Common.dispInfoOK(Properties.Resources.InfoMsg_ApplySpeedValueSucceed);

                    //変更の適用ボタンの無効化
                    SPD_button_Apply.Enabled = false; //

                }

            } catch {

                // Writes made before a failure are not undone; only the refresh and the success
                // message are skipped.
                Common.dispWarning(Properties.Resources.WarnMsg_ApplySpeedValueFailed);
            }
        }


        /// <summary>
        /// テキストボックスでEnter入力時の動作
        /// </summary>
        private void TextBox_KeyDown_ip(object sender, KeyEventArgs e) {
            // Enter入力時
            if (e.KeyCode == Keys.Return) {
                // Shift入力時
                if (e.Shift == true) {
                    // Shift+Enter moves focus to the previous control; plain Enter moves it to the
                    // next one.
                    this.ProcessTabKey(false);      // 前へ
                } else {
                    // e.Handled below stops the Enter key from producing the default beep.
                    this.ProcessTabKey(true);       // 次へ
                }
                // ビープ音を消す
                e.Handled = true;
            }
        }
        /// <summary>
        /// テキストボックスでBackSpace/整数入力のみ
        /// </summary>
        private void SPD_textBox_KeyPress(object sender, KeyPressEventArgs e) {
            //0～9の入力以外を拒否
            if (e.KeyChar < 0x30 || 0x39 < e.KeyChar) {
                //BackSpace(0x08)を許可
                if (e.KeyChar != 0x08) {
                    // Characters outside '0' to '9', other than backspace, are rejected, so a
                    // decimal point or minus sign cannot be typed.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 管制器速度のラジオボタンのチェック状態が変更された時の動作
        /// </summary>
        private void SPD_radioButton_CheckedChanged(object sender, EventArgs e) {
            // チェックがonとなった場合 機械定数グループ
            if (SPD_radioButton_Sheave.Checked == true) {
                // Sheave mode enables the mechanical inputs and the computed speed box, and locks
                // the typed speed.
                SPD_groupBox_Sheave.Enabled = true;
                SPD_textBox_SheaveElevator.Enabled = true;

                // Only one speed source is editable at a time.
                SPD_textBox_ElevatorConst.Enabled = false;
            } else {
                // Speed-constant mode reverses the enabling.
                SPD_groupBox_Sheave.Enabled = false;
                SPD_textBox_SheaveElevator.Enabled = false;

                // Apply is disabled in both branches, so switching modes always requires a new
                // Setting run.
                SPD_textBox_ElevatorConst.Enabled = true;
            }

            //変更の適用ボタンの無効化
            SPD_button_Apply.Enabled = false; //
        }

        /// <summary>
        /// パスワードコードの読み込み
        /// </summary>
        private bool getPWMemProtect(out int nK221Upper, out int nK221Lower) {
            // Reads the protection word from a function code and may flag codes for restricted
            // display.
            CIniReadCustom conf = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));

            // The out values are zeroed first so every return path leaves them defined.
            nK221Upper = 0;
            nK221Lower = 0;
            bool blCustomPowerType = false;
            string strTemp = "";
            // Customizable-only mode reads a different ini key for the protection code.
            if (m_nCustomizableOnly == 1) {
                strTemp = conf.GetIniString(KISYUINI_SECTION_PASSWORD_PROTECT, KISYUINI_KEY_FNCK222);   // K222={F-378}
            } else {
                // The ini value is the key of the function code that holds the protection word.
                strTemp = conf.GetIniString(KISYUINI_SECTION_PASSWORD_PROTECT, KISYUINI_KEY_FNCK221);   // K221={F-378}
            }

            // A comma-separated list of code prefixes, compared with each code minus its last two
            // characters.
            string[] strCustomizableClumnCommons =
                conf.GetIniString(KISYUINI_SECTION_PASSWORD_PROTECT, KISYUINI_KEY_CUSTOMIZABLECOMMON).Split(',');
        
            // An empty key skips the lookup, and the method returns true without prompting.
            if (string.IsNullOrEmpty(strTemp) == false) {
                foreach (WrapFuncCode item in funcCodeCollection.getFuncCodes()) {
                    // Only the first exact match is used. Its value is cut to 16 bits and split
                    // into bytes, so 4660 (0x1234) gives upper 0x12 and lower 0x34.
                    if (item.getCode() == strTemp) {
                        //BYTE -> char -> BYTE に丸める．
                        UInt16 Ktemp = (UInt16)item.getValue();
                        //上位8bitの右詰め数値
                        nK221Upper = ((Ktemp >> 8) & 0x00FF);
                        //下位8bitの右詰め数値
                        nK221Lower = (Ktemp & 0x00FF);
                        //解除条件が正常に取れた
                        blCustomPowerType = true;
                        // The match is found, so the remaining codes are not scanned.
                        break;
                    }
                }
            } else {
                // No key means no protection word, which leads to a true return with both outputs
                // left at 0.
                blCustomPowerType = false;
            }

            // Both branches return true; the only false result is a Cancel in the prompt below.
            if (blCustomPowerType == true) {

                // Either byte being nonzero counts as active protection; both zero skips the
                // prompt and the flagging.
                if ((nK221Upper != 0) || (nK221Lower != 0)) {
                    // Cancel stops the caller before any code is flagged.
                    if (Common.dispInfoOKCancel(Properties.Resources.InfoMsg_PassProtectLimit) == DialogResult.Cancel) {
                        return false;
                    }
                    // Every code is checked against every prefix in the list.
                    foreach (WrapFuncCode item in funcCodeCollection.getFuncCodes()) {
                        //制限をかけられている関数コードで，制限フラグの対象の情報を取得
                        string substr = item.getCode().Substring(0, item.getCode().Length - 2);
                        foreach(string str in strCustomizableClumnCommons){
                            if(substr == str){
                                // Flag 1 removes the code from the normally visible set used by
                                // checkDisplayFuncCode.
                                item.setPWZokuseiFlg((byte)1);
                                // One matching prefix is enough; the remaining prefixes are
                                // skipped.
                                break;
                            }
                        }
                    }
                }

                // Reached after flagging, or when both bytes are zero.
                return true;
            } else {
                // Reached when no protection word was found.
                return true;
            }
        }

        /// テキストボックスチェンジイベント
        private void SPD_textBoxt_TextChanged(object sender, EventArgs e) {
            //変更の適用ボタンの無効化
            SPD_button_Apply.Enabled = false; //
        }

        /// コンボボックスチェンジイベント
        private void SPD_comboBox_Suspension_SelectedIndexChanged(object sender, EventArgs e) {
            //変更の適用ボタンの無効化
            SPD_button_Apply.Enabled = false; //
        }

        /// <summary>
        /// カスタマイズ専用確認関数
        /// V5リニューアル機種が対象
        /// </summary>
        /// <returns>0:通常, 1:カスタマイズ専用</returns>
        public int GetCustomType() {
            // Returns the mode flag that also selects the protection key and the tab layout.
            return m_nCustomizableOnly;
        }

        /// <summary>
        /// データ選択ダイアログの作成
        /// </summary>
        /// <param name="ReadWriteFlg">
        ///		0:機器に書き込む, それ以外:機器から読み込む</param>
        /// <returns>
        ///	0:通信を続行
        /// 1:通信取り消し
        ///	</returns>
        public int MakeCopyDialog(int ReadWriteFlg) {

            // Returns 0 to continue communication or 1 to cancel; the field is also changed by the
            // slot dialog through Set_DataSelectionflg.
            int errNo;

            // Reset here so a value left by a previous call does not leak into this one.
            DataSelectionflg = 0;

            //コピーエリア情報の取得
            errNo = this.funcCodeCollection.ReadCopyDataInfo(NAmpNo);
            //カスタマイズ専用フラグの取得
            bool bCustomPowerTypeF = false;
            // Customizable-only mode adds the keypad check and is passed on to every slot-state
            // query.
            if (1 == m_nCustomizableOnly) {
                //カスタマイズ専用
                bCustomPowerTypeF = true;
            }

            //コピーエリア数の取得
            int Count = this.funcCodeCollection.GetCopyAreaNum();

            //書き込みフラグ　0:書き込み，1:読み込み
            if (ReadWriteFlg == 0) {
                //1.キーパッドチェック 書き込みのみ
                int KeypadCheckFlg;
                // The keypad check runs only when writing in customizable-only mode.
                if (bCustomPowerTypeF) {
                    //キーパッド情報を取得
                    KeypadCheckFlg = KeypadCheck();
                    //キーパッド情報の誤り
                    if (KeypadCheckFlg == -1) {
                        //通信失敗として終了
                        DataSelectionflg = 1;
                        // A communication failure during the keypad read cancels the copy.
                        return DataSelectionflg;
                    }
                    //処理終了
                    else if (KeypadCheckFlg == 1) {
                        //キーパッドが条件に合っていない
                        if (1 != funcCodeCollection.GetEnableFuncCode((byte)1, false)) {
                            //"ベクトルキーパッドV3.1以降でお試しください\n(小容量システムはサポートしていません)"
                            Common.dispInfoOK(string.Format(Properties.Resources.WarnMsg_InvalidKeypadVersion));
                            //通信失敗として終了
                            DataSelectionflg = 1;
                            // An out-of-range keypad ROM cancels unless slot 1 reports state 1.
                            return DataSelectionflg;
                        }
                    }
                }//if(bCustomPowerTypeF)


                //フラグの初期化
                int EnableArrayCount = 0;
                // EnableArrayCount counts slots reporting 2; DisableArrayCount keeps the
                // zero-based index of the last slot that does not report 2.
                int DisableArrayCount = 0;
                // MaxCount is the number of slots not reporting 2. For example, with three slots
                // reporting 2, 0 and 2, MaxCount is 1 and DisableArrayCount is 1.
                int MaxCount = 0;

                //2.保存領域が有効か判断
                for (int i = 1; i <= Count; i++) {
                    //保存領域の状態を判断
                    if (this.funcCodeCollection.GetEnableFuncCode((byte)i, bCustomPowerTypeF) == 2) {
                        //使用できない領域のカウンタに足しこみ
                        EnableArrayCount++;
                    } else {
                        //使用できる領域の位置を保持
                        DisableArrayCount = i - 1;
                    }
                }
                //保存データ数の計算
                MaxCount = Count - EnableArrayCount;

                //保存データがない場合
                if (errNo != 0 || MaxCount == 0) {
                    //保存領域がありません
                    Common.dispWarning(Properties.Resources.WarnMsg_WriteFieldNull);
                    //通信失敗として終了
                    DataSelectionflg = 1;
                    // No usable slot, or a read error, ends with a warning and returns 1.
                    return DataSelectionflg;
                }
                //保存データが1つだった場合
                else if (MaxCount == 1) {
                    //1つだったら上書き確認して終了。2つ以上ならダイアログ表示

                    //3.上書きの判断 上書きの場合無しの場合分け
                    if (this.funcCodeCollection.GetEnableFuncCode((byte)(DisableArrayCount + 1), bCustomPowerTypeF) == 1) {
                        //上書きの時はダイアログ表示
                        DialogResult result = Common.dispInfoOKCancel(string.Format(Properties.Resources.InfoMsg_WriteData_Updata));
                        // The single slot reports 1, so the user confirms before it is written.
                        if (result == DialogResult.OK) {
                            //今表示している領域を保存する

                            this.funcCodeCollection.SetCopyDataIndex((byte)DisableArrayCount);
                            // The zero-based index of the single slot is selected, and 0 is
                            // returned so communication proceeds.
                            return DataSelectionflg;
                        } else if (result == DialogResult.Cancel) {
                            //キャンセルされた
                            DataSelectionflg = 1;
                            // Cancel returns 1; any other dialog result falls through to the final
                            // return with the flag still 0.
                            return DataSelectionflg;
                        }
                    }
                    //上書きで無い時は表示データエリアにそのまま保存
                    else {
                        // The single slot does not report 1, so it is selected without asking.
                        this.funcCodeCollection.SetCopyDataIndex((byte)DisableArrayCount);
                        // Returns 0 so the write goes ahead to that slot.
                        return DataSelectionflg;
                    }
                }
                //保存データが2つ以上だった場合
                else if (MaxCount >= 2) {
                    // The dialog receives the form so it can set DataSelectionflg through
                    // Set_DataSelectionflg, and the collection so it can read and select slots.
                    AlmeTo.Dialog_DataSlotSelection dlg = new AlmeTo.Dialog_DataSlotSelection(this, ReadWriteFlg, bCustomPowerTypeF, this.funcCodeCollection );

                    //通信取り消し時の処理としてダイアログの戻り値で確認
                    if (dlg.ShowDialog() != DialogResult.OK) {
                        // Any result other than OK cancels the copy.
                        DataSelectionflg = 1;
                    }
                    // If the dialog set the flag to 2, it is shown once more; that second result
                    // is not examined, and the flag keeps whatever the dialog leaves in it.
                    if (DataSelectionflg == 2) {
                        dlg.ShowDialog();
                    }
                }
            }  //書き込みチェック終了
            else {	//ReadWriteFlg=1
                //1.保存領域が有効か判断
                //フラグの初期化
                int EnableArrayCount = 0;
                // For reads, slots reporting 0 count as empty, and DisableArrayCount keeps the
                // index of the last non-empty slot.
                int DisableArrayCount = 0;
                int MaxCount = 0;

                // Slots are numbered from 1 for the query, and the stored index is one less.
                for (int i = 1; i <= Count; i++) {
                    //読み込みまでは問題なかったか判断
                    if (this.funcCodeCollection.GetEnableFuncCode((byte)i, bCustomPowerTypeF) == 0) {
                        //データの無いスロットをカウンタに足しこむ
                        EnableArrayCount++;
                    } else {
                        //有効データのある領域の位置を保持
                        DisableArrayCount = i - 1;
                    }
                }
                //保存データ数の計算
                MaxCount = Count - EnableArrayCount;

                //保存データがない場合
                if (errNo != 0 || MaxCount == 0) {
                    //機器から情報が取れませんでした
                    Common.dispWarning(Properties.Resources.WarnMsg_NotGetKeypadModel);
                    //通信失敗として終了
                    DataSelectionflg = 1;
                    // No readable slot, or a read error, shows a warning and returns 1.
                    return DataSelectionflg;
                }
                //読み込みデータが1つだった場合
                else if (MaxCount == 1) {
                    //1つだったら情報取得して終了。2つならダイアログ表示
                    this.funcCodeCollection.SetCopyDataIndex((byte)DisableArrayCount);
                    // Exactly one slot holds data, so it is selected without a dialog.
                    return DataSelectionflg;
                }
                //保存データが2つ以上だった場合
                else if (MaxCount >= 2) {
                    //通信データダイアログ表示
                    AlmeTo.Dialog_DataSlotSelection dlg = new AlmeTo.Dialog_DataSlotSelection(this, ReadWriteFlg, bCustomPowerTypeF, this.funcCodeCollection);

                    //通信取り消し時の処理としてダイアログの戻り値で確認
                    if (dlg.ShowDialog() != DialogResult.OK) {
                        // Only OK keeps the flag at 0; any other result cancels.
                        DataSelectionflg = 1;
                    }
                }
            }
            //処理終了
            return DataSelectionflg;
        }


        /// <summary>
        /// MakeCopyDialogにてCancelとなった時にフラグを変更する
        /// 通信取り消し時の処理としてダイアログの戻り値で確認
        /// </summary>
        /// <param name="mDataSelectionflg"></param>
        public void Set_DataSelectionflg(int mDataSelectionflg) {
            // Called by the slot dialog to set the value MakeCopyDialog returns.
            DataSelectionflg = mDataSelectionflg;
        }

        /// <summary>
        /// The collection is disposed once and then nulled, so SetFuncCodeValues skips any update
        /// arriving after close.
        /// </summary>
        private void FuncCodeForm_FormClosed(object sender, FormClosedEventArgs e){
            if(funcCodeCollection != null){
                funcCodeCollection.Dispose();
                funcCodeCollection = null;
            }
        }

        /// <summary>
        /// Removes tab pages the machine or connection does not support, and sets the TPE1U flag
        /// from the per-machine ini.
        /// </summary>
        private void UpdateTabView() {
            CIniReadCustom conf = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));
            // Customizable-only mode always drops both the auto-tune and speed tabs.
            if (m_nCustomizableOnly == 1) {
                this.FuncCode_tabControl.TabPages.Remove(ATT_tabPage);     //自動調整タブ
                this.FuncCode_tabControl.TabPages.Remove(SPD_tabPage);     //速度情報タブ
            } else {
                // The speed tab stays only when both ini values are nonzero; a missing key reads
                // as 0 and removes it.
                if ((conf.GetIniInt(KISYUINI_SECTION_SYSTEMINF, KISYUINI_KEY_UNITCHANGE_INVERTER, 0) == 0) ||(conf.GetIniInt(KISYUINI_SECTION_SYSTEMINF, KISYUINI_KEY_DISPLAY_SPEEDCHANGE, 0) == 0)) {

                    // Removal happens here rather than by hiding, so the speed tab is absent from
                    // the tab control.
                    this.FuncCode_tabControl.TabPages.Remove(SPD_tabPage);     //速度情報タブ
                }

                //自動調整機能の有無
                if (autoInfo.IsAutoTune() == 0) {
                    // Auto-tune is removed when unsupported, or when a touch panel or USB RTU
                    // touch panel is in use.
                    this.FuncCode_tabControl.TabPages.Remove(ATT_tabPage);     //自動調整タブ
                }else if (TouchPanel_Connect_Check() == 1 || UsbRtuTP) {
                    this.FuncCode_tabControl.TabPages.Remove(ATT_tabPage);     //自動調整タブ
                }
            }

            // Only an ini value of exactly 1 sets TPE1U support.
            if (conf.GetIniInt(KISYUINI_SEC_TPE1U, KISYUINI_KEY_TPE1U, 0) == 1) {
                isTPE1USupport = true;
            } else {
                isTPE1USupport = false;
            }
            //OPC ETM validate each settings.
            if (conf.GetIniString(KISYUINI_SECTION_SYSTEMINF, KISYUINI_KEY_OPC_ETM, "FALSE") != "TRUE") {
                // Only the exact string "TRUE" keeps the OPC tab; a missing key gets "FALSE" and
                // the tab is removed.
                this.FuncCode_tabControl.TabPages.Remove(OPC_TabPage);
            }
        }

        /// <summary>
        /// リサイズした時にアイコン指定
        /// </summary>
        private void FuncCodeForm_Resize(object sender, EventArgs e){
            // The form icon is reassigned on every resize event.
            Icon = Properties.Resources.idr_sdp;
        }

        /// <summary>
        /// Sets raw 16-bit values by code key; missing keys and failing sets are skipped without
        /// notice.
        /// </summary>
        public void SetFuncCodeValues(IEnumerable<KeyValuePair<string, UInt16>> items) {
            if (funcCodeCollection != null) {
                foreach (var item in items) {
                    try {
                        WrapFuncCode func = funcCodeCollection.getFuncCode(item.Key);
                        // Each value is passed along with nInitState.
                        if (func != null) func.setValueUInt16(item.Value, nInitState);
                    } catch (Exception) {
                    }
                }
                // One refresh after all items, rather than one per item.
                UpdateAllFuncCodeDataGridView("");
            }
        }

        


        /// <summary>
        /// OLD_DATA_ASSERT Section
        /// </summary>
        private void GetFunctionAssert(ErrorDialog_WriteReadErr ioErrList) {
            // Adds a warning row for each function code listed in the per-machine ini's old-data
            // assert section.
            CIniReadCustom conf = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));

            //ASSERTの件数取得
            int i;
            int num;
            // A missing or non-numeric count means nothing is added.
            if (!int.TryParse(conf.GetIniString(KISYUINI_SEC_OLDDATA_ASSERT, KISYUINI_KEY_OLDDATA_COUNT), out num)) return;

            for (i = 0; i < num; i++) {
                string key;
                string funCode;
                string strCaption;

                // Key names are built from a template with the index i, from 0 up to the count
                // minus one.
                key = string.Format(KISYUINI_KEY_OLDDATA_FUNC, i);
                funCode = conf.GetIniString(KISYUINI_SEC_OLDDATA_ASSERT, key);

                key = string.Format(KISYUINI_KEY_OLDDATA_MSG, i);
                strCaption = conf.GetIniString(KISYUINI_SEC_OLDDATA_ASSERT, key);

                // An entry needs both a non-blank code and a non-blank message; otherwise it is
                // skipped.
                if (!string.IsNullOrWhiteSpace(funCode) && !string.IsNullOrWhiteSpace(strCaption)) {
                    WrapFuncCode func;
                    try {
                        // A lookup that throws is treated the same as an unknown code.
                        func = funcCodeCollection.getFuncCode(funCode);
                    } catch {
                        func = null;
                    }
                    if (func != null) {
                        string funName = func.getName();
                        // The row shows the code, its name and the ini message.
                        ioErrList.WriteReadErr_setgrid(funCode, funName, strCaption);
                    }
                }
            }
        }



        /// <summary>
        /// リッチテキストボックスのバリデーティングイベント
        /// </summary>
        private void FIT_richTextBox_Comment_Validating(object sender, System.ComponentModel.CancelEventArgs e){
            // FRN_LDR1.2.24.0ここから
            // \0000形式をチェックするよう変更
            if (Common.IsAllowMultiByteText(FIT_richTextBox_Comment.Text, false)){
                // The comment is stored only when the text passes the multibyte check.
                FIT_CommentSet();
            }else{
                // Cancel keeps focus in the box until the text is valid.
                e.Cancel = true;  //キャンセル
                //不正なコードが含まれています
                Common.dispError(Properties.Resources.WarnMsg_EncodingMiss);
            }
            // FRN_LDR1.2.24.0ここまで


        }

        //////////////////////////////////////////////////
        ///// FRN_LDR1.2.20.0_T56-001-01対策 ここから /////
        //////////////////////////////////////////////////
        /// <summary>
        /// 指定した値（符号があっても可）を16進数文字列にして返す
        /// </summary>
        /// <param name="inValue">処理する値</param>
        /// <param name="inCommFormat">通信フォーマット（符号付か否かの判定に使用）</param>
        /// <returns>処理した値の16進数文字列</returns>
        private string FIT_GetFuncHexString(double inValue, ushort inCommFormat){
            // The value goes through its string form into int.Parse, so only whole numbers parse;
            // a value like 12.5 throws FormatException.
            int value = int.Parse(inValue.ToString());
            // The communication format decides between the signed and unsigned hex helpers.
            if (Common.IsSignedType(inCommFormat)){
                return Common.GetHexStringSign(value);
            }else{
                return Common.GetHexString(value);
            }
        }
        //////////////////////////////////////////////////
        ///// FRN_LDR1.2.20.0_T56-001-01対策 ここまで /////
        //////////////////////////////////////////////////


        ///////////////////////////////////////////////////
        //// FRN_LDR1.2.23.0_T56-026-01対策 ここから /////
        /////////////////////////////////////////////////
        /// <summary>
        /// 導入支援用ファイルのかんたん判定処理確認
        /// </summary>
        private bool IsImportFile_EasyCheck(string inCheckPath){

            //-- ファイルの存在確認
            if(System.IO.File.Exists(inCheckPath) == false){

                // A missing file fails first.
                return false;

            }

            //-- 拡張子の確認
            if(string.Compare(System.IO.Path.GetExtension(inCheckPath), ".csv", true) != 0){//大文字と小文字を区別しない

                // The extension is compared without regard to case, so ".CSV" also passes.
                return false;

            }

            //-- ファイルサイズの確認 過去のプログラム上サイズが保障されている為長ければ異常
            var lFileInfo = new System.IO.FileInfo(inCheckPath);

            // A size equal to or above the maximum fails; only strictly smaller files pass.
            if (lFileInfo.Length >= ALRIRIO.FormSource.FuncCodeForm.OldDataFile.OldFrnLdr_DataSizeMax){
              return false;
            }
  
            // Passing all three checks does not inspect the contents.
            return true;

        }
        ///////////////////////////////////////////////////
        //// FRN_LDR1.2.23.0_T56-026-01対策 ここまで /////
        /////////////////////////////////////////////////

        /// <summary>
        /// キーパッドの確認を行う
        /// </summary>
        /// <returns>
        /// -1:通信失敗
        /// 0:ベクトルキーパッドではない、または条件を満たしている
        /// 1:キーパッドのROMバージョンが条件に合っていない
        /// </returns>
        private unsafe int KeypadCheck(){
            // The buffer size comes from MASK_CANCEL_COMMUNICATION_VALUE and is also passed as the
            // length to the command.
            byte[] buf = new byte[MASK_CANCEL_COMMUNICATION_VALUE];
            ALRIRIO.Class.KeypadInfo ki = new ALRIRIO.Class.KeypadInfo();

            //キーパッド情報を取得
            short err;
            // fixed pins the array so its address stays valid during the native call.
            fixed (byte* ptr = buf) {
                err = PrdAdaptor.ExtRtuCommand11(
                        (int)PrdAdaptor.ReadKyoku(),
                        ptr, buf.Length);
                if (err == 0){
                   // Keypad data is parsed starting at offset 2 of the response, only when the
                   // command succeeded.
                   ki.SetCommData(buf, 2);
                }

            }

            // A non-VKP2 keypad returns 0. A VKP2 keypad with ROM 3020 or below returns 1, and
            // higher ROMs keep 0.
            if (err == 0){
                if (ki.Type != (int)ALRIRIO.Class.KeypadInfo.TYPE_ENUM.VKP2){
                    //ベクトルキーパッドではない
                    err = 0;
                }
                else if (ki.Rom <= 3020){
                    //キーパッド ROMバージョンが条件に合っていない
                    err = 1;
                }
            }
            else{
                // Any nonzero command error maps to -1, which MakeCopyDialog treats as a failure.
                err = -1;
            }

            return err;
        }//KeypadCheck()----//


        /// <summary>
        /// OPC ETM display section
        /// </summary>
        private void disp_OPC_ETM() {
            // Fills the OPC ETM fields from the cached values and shows three MAC lines: the base
            // address, base plus one and base plus two.
            UInt16 i;
            TextBox[] ip = new TextBox[] { textBox_ip1, textBox_ip2, textBox_ip3, textBox_ip4 };
            TextBox[] subnet = new TextBox[] { textBox_subnet1, textBox_subnet2, textBox_subnet3, textBox_subnet4 };
            TextBox[] gateway = new TextBox[] { textBox_gateway1, textBox_gateway2, textBox_gateway3, textBox_gateway4 };


            try {
                // Each of the four boxes gets one cached part of the address.
                for (i = 0; i < 4; i++) {
                    ip[i].Text = ip_addr_value[i].ToString();
                }

                for (i = 0; i < 4; i++) {
                    subnet[i].Text = sub_net_value[i].ToString();
                }
                for (i = 0; i < 4; i++) {
                    gateway[i].Text = gateway_value[i].ToString();
                }



                // The combo indexes come straight from the cached values.
                comboBox_ipset.SelectedIndex = ipset_value;
                comboBox_protcol.SelectedIndex = protocol_value;
                // Mac improve.
                UInt16[] macaddr = new UInt16[3];
                for (i = 0; i < 3; i++) {
                    // Byte pairs become 16-bit words, so bytes 0x12 and 0x34 become 0x1234.
                    UInt16 reg = (UInt16)((macaddr_value[i * 2] << 8 & 0xFF00) + (macaddr_value[i * 2 + 1] & 0x00FF));
                    macaddr[i] = reg;
                }
                // The first line shows the six bytes as two-digit hex separated by " - ".
                textBox_mac1.Text = macaddr_value[0].ToString("X2")
                                    + " - " + macaddr_value[1].ToString("X2")
                                    + " - " + macaddr_value[2].ToString("X2")
                                    + " - " + macaddr_value[3].ToString("X2")
                                    + " - " + macaddr_value[4].ToString("X2")
                                    + " - " + macaddr_value[5].ToString("X2");

                // The sum is computed as int, so the test is true only when the low word is
                // 0xFFFF; the carry then moves into the middle word, and on into the high word if
                // needed.
                if (macaddr[2] + 1 > UInt16.MaxValue) {
                    if (macaddr[1] + 1 > UInt16.MaxValue) {
                        macaddr[0] += 1;
                    }
                    macaddr[1] += 1;
                }

                // The low word wraps from 0xFFFF to 0. For example, words 0x0011, 0x2233, 0xFFFF
                // become 0x0011, 0x2234, 0x0000.
                macaddr[2]++;

                // "X4" always yields four hex digits, so each word splits into two bytes.
                string row2_1 = macaddr[0].ToString("X4").Substring(0, 2);
                string row2_2 = macaddr[0].ToString("X4").Substring(2, 2);
                string row2_3 = macaddr[1].ToString("X4").Substring(0, 2);
                string row2_4 = macaddr[1].ToString("X4").Substring(2, 2);
                string row2_5 = macaddr[2].ToString("X4").Substring(0, 2);
                string row2_6 = macaddr[2].ToString("X4").Substring(2, 2);

                // The second line is the base MAC plus one.
                textBox_mac2.Text = row2_1 + " - " + row2_2 + " - " +
                                    row2_3 + " - " + row2_4 + " - " +
                                    row2_5 + " - " + row2_6;


                // The same carry logic adds one more, so the third line is the base plus two.
                if (macaddr[2] + 1 > UInt16.MaxValue) {
                    if (macaddr[1] + 1 > UInt16.MaxValue) {
                        macaddr[0] += 1;
                    }
                    macaddr[1] += 1;
                }

                macaddr[2]++;

                // Split the same way as the second line.
                string row3_1 = macaddr[0].ToString("X4").Substring(0, 2);
                string row3_2 = macaddr[0].ToString("X4").Substring(2, 2);
                string row3_3 = macaddr[1].ToString("X4").Substring(0, 2);
                string row3_4 = macaddr[1].ToString("X4").Substring(2, 2);
                string row3_5 = macaddr[2].ToString("X4").Substring(0, 2);
                string row3_6 = macaddr[2].ToString("X4").Substring(2, 2);

                // If any step throws, the catch below leaves later fields unchanged.
                textBox_mac3.Text = row3_1 + " - " + row3_2 + " - " +
                                    row3_3 + " - " + row3_4 + " - " +
                                    row3_5 + " - " + row3_6;
            } catch {
                // do nothing.
            }

        }

        /// <summary>
        /// The reverse of disp_OPC_ETM: reads the boxes and combos back into the cached values.
        /// </summary>
        private void set_OPC_ETM() {
            int i;
            TextBox[] ip = new TextBox[] { textBox_ip1, textBox_ip2, textBox_ip3, textBox_ip4 };
            TextBox[] subnet = new TextBox[] { textBox_subnet1, textBox_subnet2, textBox_subnet3, textBox_subnet4 };
            TextBox[] gateway = new TextBox[] { textBox_gateway1, textBox_gateway2, textBox_gateway3, textBox_gateway4 };

            try {

                for (i = 0; i < 4; i++) {
                    try {
                        // A box that does not parse as UInt16 stores 0 instead of stopping the
                        // loop; the accepted range is 0 to 65535, not one byte.
                        ip_addr_value[i] = UInt16.Parse(ip[i].Text);
                    } catch {
                        ip_addr_value[i] = 0;
                    }
                }
                for (i = 0; i < 4; i++) {
                    try {
                        // Same per-box fallback for the subnet fields.
                        sub_net_value[i] = UInt16.Parse(subnet[i].Text);
                    } catch {
                        sub_net_value[i] = 0;
                    }
                }

                for (i = 0; i < 4; i++) {
                    try {
                        // Same per-box fallback for the gateway fields.
                        gateway_value[i] = UInt16.Parse(gateway[i].Text);
                    } catch {
                        gateway_value[i] = 0;
                    }
                }



                // The selected indexes are cast to UInt16 and stored as the new settings.
                ipset_value = (UInt16)comboBox_ipset.SelectedIndex;
                protocol_value = (UInt16)comboBox_protcol.SelectedIndex;
            } catch {

            }
        }
    }
}
