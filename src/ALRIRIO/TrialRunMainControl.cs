/*
 * Drives a trial-run tab for a selected inverter: it loads the trial-run definition for the chosen
 * kyoku, polls the inverter through a background worker, and writes run, stop, reset, speed and
 * start-command-switch values back on request. Monitoring is a chain: startMonitor runs the worker
 * once, the completion handler shows the data and starts a restart timer, and the timer tick
 * starts the next scan until m_bQuitTrialRun is set. Every write goes through
 * requestInverterAccess, which stops the worker first, runs a write method with retry prompts, and
 * restarts monitoring only on success. The m_bOk* flags are filled from the loaded definition and
 * from each scan, and updateUIMask pushes them onto the controls and onto the linked terminal
 * control.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AlmeTo;

namespace ALRIRIO
{
    /// <summary>
    /// 試運転メインタブコントロールクラスです。
    /// </summary>
    public class TrialRunMainControl : TrialRunControlBase
    {
        #region -- フィールド定義 ---------------------------------

        /// <summary>
        /// 端子コントロールクラスの参照を保持するフィールド
        /// </summary>
        private TrialRunTerminalControl m_oTerminalControlRef;

        /// <summary>
        /// 運転指令装置を保持するフィールド
        /// </summary>
        private TrialRunInfo m_oTrialRunInfo = new TrialRunInfo();

        /// <summary>
        /// 試運転終了状態を保持するフィールド
        /// </summary>
        private bool m_bQuitTrialRun = true;

        /// <summary>
        /// 前回の起動指令切換
        /// </summary>
        private ushort m_usInstructionSwitch;

        /// <summary>
        /// 運転操作が可能かを保持するフィールド
        /// </summary>
        private bool m_bOkDriveOpe = false;

        /// <summary>
        /// アラームリセットが可能かを保持するフィールド
        /// </summary>
        private bool m_bOkAlarmReset = false;

        /// <summary>
        /// 起動指令切換が可能かを保持するフィールド
        /// </summary>
        private bool m_bOkInstSwitch = false;

        /// <summary>
        /// 運転速度指令が可能かを保持するフィールド
        /// </summary>
        private bool m_bOkFrequencyInst = false;

        /// <summary>
        /// 運転速度指令を書き込んだかを保持するフィールド
        /// </summary>
        private bool m_bWriteOpeFrequency = false;

        /// <summary>
        /// 起動指令切換を書き込んだかを保持するフィールド
        /// </summary>
        private bool m_bWriteInstSwitch = false;

        /// <summary>
        /// 起動指令切換をローダで書込んだかを保持するフィールド
        /// </summary>
        private bool m_bWriteInstSwitch_Loader = false;

        /// <summary>
        /// モニタの初期表示かを保持するフィールド
        /// </summary>
        private bool m_bFirstMonitor = true;

        /// <summary>
        /// 試運転対象機種
        /// </summary>
        private short m_sSelectedKyoku = -1;

        /// <summary>
        /// リセット間隔
        /// </summary>
        private int m_nResetInterval = 50;

        #endregion

        #region -- コンストラクタ ---------------------------------

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TrialRunMainControl()
        {
            // InitializeComponent must run first, because it creates the check boxes that the
            // pairing calls below use.
            InitializeComponent();

            // 排他関係にあるチェックボックスを設定
            checkBox_Fwd.setPairControl(new TrialRunDriveCheckBox[] { checkBox_Rev });
            checkBox_Rev.setPairControl(new TrialRunDriveCheckBox[] { checkBox_Fwd });
            // The stop box is paired with both the forward and the reverse box, while forward and
            // reverse are each paired only with the other.
            checkBox_Stp.setPairControl(new TrialRunDriveCheckBox[] { checkBox_Fwd, checkBox_Rev });
        }

        #endregion

        #region ---- オーバーライド ----

        /// <summary>
        /// 表示状態変更時に発生する根源的なイベント
        /// </summary>
        /// <param name="e"> EventArgs </param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Any exception from rebuilding the inverter list is swallowed, so a failed reload
            // cannot stop the tab from being shown.
            try
            {
                // The list is rebuilt only when the control becomes visible. Hiding it does
                // nothing here, so a running monitor chain is not stopped by a tab switch.
                if (Visible)
                {
                    reloadTargetInverter();
                }
            }
            catch
            {
                // 例外は無視
            }
            finally
            {
                // The base call sits in finally so that VisibleChanged subscribers are notified
                // even when the reload throws.
                base.OnVisibleChanged(e);
            }
        }

        #endregion

        #region ---- プロパティ ----

        /// <summary>
        /// 端子コントロールクラスの参照にアクセスするプロパティ
        /// </summary>
        /// <remarks>
        /// 端子コントロールクラスの参照のセットに関連して処理を行います。
        /// </remarks>
        public TrialRunTerminalControl TerminalControl
        {
            // Setting the reference refreshes the mask at once, and updateUIMask forwards the
            // refresh to the new terminal control, so it picks up the current permission flags
            // immediately.
            set
            {
                // 参照を格納して
                m_oTerminalControlRef = value;

                // 操作部の表示を更新
                updateUIMask();
            }

            get { return m_oTerminalControlRef; }
        }

        /// <summary>
        /// 試運転モニタ中かを取得するプロパティ
        /// </summary>
        public bool IsMonitoring
        {
            get
            {
                // The restart timer runs during the gap between two scans, so monitoring still
                // counts as active while the worker is idle and the next scan is pending.
                return (this.backgroundWorker.IsBusy || this.timer_MonitorRestart.Enabled);
            }
        }

        /// <summary>
        /// 運転指令が押下できるかどうかを取得するプロパティ
        /// </summary>
        public bool IsOperationInstructions
        {
            get
            {
                // The value mirrors IsOkDriveOpe from the latest monitor scan, and it is reset to
                // false by resetFlags.
                return this.m_bOkDriveOpe;
            }
        }

        /// <summary>
        /// 起動指令切換が押下できるかどうかを取得するプロパティ
        /// </summary>
        private bool IsOkInstructionSwitch
        {
            get
            {
                // The value is false until one scan has arrived. After that it is true only when
                // the combo's pending value differs from the switch value read in the last scan:
                // with 2 read and 2 selected it is false, and with 0 selected it is true.
                return ((!m_bFirstMonitor) && (comboBox_InstructionSwitch.WriteValue != this.m_usInstructionSwitch));
            }
        }

        #endregion

        #region -- パブリックメソッド定義 -------------------------

        /// <summary>
        /// 試運転モニタ開始を要求するメソッド
        /// </summary>
        public void requestStartMonitor()
        {
            // The wait cursor is restored in finally, so it is reset even if reading or starting
            // throws.
            try
            {
                // カーソルを砂時計にする
                Cursor.Current = Cursors.WaitCursor;

                // 試運転情報の読み込み済みをチェック
                bool bReaded = m_oTrialRunInfo.IsReaded;
                // The definition file is read only once. Later calls reuse the loaded info until
                // quitTrialRun or a failed access clears it.
                if (!bReaded)
                {
                    bReaded = readTrialRunInfo();
                }

                // 試運転情報が読み込めているなら、モニタを開始する
                if (bReaded)
                {
                    // Passing true makes the caller block until the worker's first scan, so the
                    // first data is in place when this returns.
                    startMonitor(true);
                }
            }
            finally
            {
                // カーソルを戻す
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 試運転停止を要求するメソッド
        /// </summary>
        public void requestQuitTrialRun()
        {
            // Monitoring is not restarted after the quit, and quitTrialRun always reports success,
            // so no retry dialog can appear here.
            requestInverterAccess(new InverterAccessDelegate(quitTrialRun), false, true);
        }

        /// <summary>
        /// インバータへの駆動データ書込み要求のメソッド
        /// </summary>
        /// <param name="sender"> 呼出し要求を行ったオブジェクト参照 </param>
        public void requestWriteDriveData(object sender)
        {
            // The clicked check box travels as paramlist[0], and writeDriveData uses it to decide
            // which bits to change.
            requestInverterAccess(new InverterAccessDelegate(writeDriveData), true, true, sender);
        }

        /// <summary>
        /// 操作部表示の更新のメソッド
        /// </summary>
        public override void updateUIMask()
        {
            // 基底クラスをコール
            base.updateUIMask();

            // 書込みフラグをクリア
            if (m_bWriteOpeFrequency)
            {
                // The frequency button's highlight is dropped only while the button is enabled,
                // but the written flag is cleared in every case, so the clearing happens once per
                // successful write.
                if (button_FrequencyInstruction.Enabled)
                {
                    button_FrequencyInstruction.IsHighlight = false;
                }
                m_bWriteOpeFrequency = false;
            }
            // m_bWriteInstSwitch is set by a successful writeInstructionSwitch, so the highlight
            // goes off once after that write.
            if (m_bWriteInstSwitch)
            {
                button_InstructionSwitch.IsHighlight = false;
                m_bWriteInstSwitch = false;
            }

            // 可不可操作の設定
            checkBox_Fwd.Enabled = m_bOkDriveOpe;
            // Forward, reverse and stop share the one drive permission, and reset has its own
            // permission from the loaded definition.
            checkBox_Rev.Enabled = m_bOkDriveOpe;
            checkBox_Stp.Enabled = m_bOkDriveOpe;
            checkBox_Rst.Enabled = m_bOkAlarmReset;
            upDown_FrequencyInstruction.Enabled = m_bOkFrequencyInst;
            button_FrequencyInstruction.Enabled = m_bOkFrequencyInst;

            // ツールチップの更新
            this.toolTip.SetToolTip(this.upDown_FrequencyInstruction,
                                    m_oTrialRunInfo.FreqTips);
            // Both frequency controls show the same tooltip text taken from the loaded trial-run
            // info, which replaces the designer tooltip.
            this.toolTip.SetToolTip(this.button_FrequencyInstruction,
                                    m_oTrialRunInfo.FreqTips);

            // 起動指令切換を更新
            updateInstructionSwitchUIMask();

            // 端子コントロールクラスの参照をチェック
            if (m_oTerminalControlRef != null)
            {
                // 端子の操作部の更新を要求
                m_oTerminalControlRef.updateUIMask();
            }
        }

        #endregion

        #region -- プライベートメソッド定義 -----------------------

        /// <summary>
        /// 起動指令切換の操作部の更新
        /// </summary>
        private void updateInstructionSwitchUIMask()
        {
            // 可不可操作の設定
            this.comboBox_InstructionSwitch.Enabled =
                (m_bOkInstSwitch) && (this.comboBox_InstructionSwitch.Items.Count > 0) ? true : false;
            // Highlight and Enabled use the same test, so the switch button is lit exactly when it
            // can be pressed, that is, when a different value is pending.
            this.button_InstructionSwitch.IsHighlight = IsOkInstructionSwitch;
            this.button_InstructionSwitch.Enabled = IsOkInstructionSwitch;
        }

        /// <summary>
        /// モニタの開始を要求する
        /// </summary>
        /// <param name="bWait1Scan">
        /// 開始できるまで１スキャン待つか？ true→待つ
        /// </param>
        private void startMonitor(bool bWait1Scan)
        {
            // WORKER開始
            if ((m_oTrialRunInfo.IsReaded) && !this.backgroundWorker.IsBusy)
            {
                // MONITOR再開タイマーを停止
                timer_MonitorRestart.Stop();

                // MONITOR開始可否状態更新
                m_bQuitTrialRun = false;

                // Workerに試運転対象機種を設定
                this.backgroundWorker.TargetKyoku = m_sSelectedKyoku;

                // WORKER開始
                this.backgroundWorker.RunWorkerAsync(m_oTrialRunInfo);

                // 必要なら待つ
                if (bWait1Scan)
                {
                    // The wait happens only when a scan was actually started, so the timer path
                    // (false) never blocks the UI thread.
                    TrialRunMonitorWorker.waitForSingleObject(backgroundWorker);
                }
            }
            // The mask is refreshed even when the worker was not started, because either the info
            // is unread or a scan is already running.
            updateUIMask();
        }

        /// <summary>
        /// モニタの停止を要求する
        /// </summary>
        private void stopMonitor()
        {
            // MONITOR停止状態
            timer_MonitorRestart.Stop();

            // WORKER停止
            if (this.backgroundWorker.IsBusy)
            {
                // The timer is stopped first so that no tick can start a new scan while the
                // running one is being cancelled and awaited.
                TrialRunMonitorWorker.cancelAsyncSafety(this.backgroundWorker);
                // After this wait the worker is idle, which is what requestInverterAccess relies
                // on before it touches the inverter itself.
                TrialRunMonitorWorker.waitForSingleObject(backgroundWorker);
            }
            updateUIMask();
        }

        /// <summary>
        /// 試運転情報を読み込む
        /// </summary>
        /// <returns> 読み込み可否 </returns>
        private bool readTrialRunInfo()
        {
            // The monitor is stopped and all flags and switch items are reset before reading, so a
            // failed read leaves everything disabled.
            bool bOk = false;

            // ワーカースレッドを停止
            stopMonitor();

            // 可不可フラグのリセット
            resetFlags();

            // 起動指令切換ドロップダウンリストのリセット
            comboBox_InstructionSwitch.resetItems();

            // 実行
            TrialRunInfo.ReadResult eResult;
            // The loop repeats only when the kisyu read fails and the user answers OK to the retry
            // prompt. Success and the two fatal results end it at once.
            bool bContinue = false;
            do
            {
                // 試運転情報を取得
                eResult = m_oTrialRunInfo.readFromKisyuFile(comboBox_INV_Target.getSelectedKyoku());

                // 結果を評価
                switch (eResult)
                {
                    // Success is the only path that sets bOk, and that value then enables alarm
                    // reset and the start-command switch below.
                    case TrialRunInfo.ReadResult.Succeeded:
                        // 成功
                        bOk = true;
                        bContinue = false;
                        break;
                    // Pressing Cancel sets bContinue to false, so the loop ends with bOk still
                    // false.
                    case TrialRunInfo.ReadResult.KisyuReadFailed:
                        // 読み込み失敗(リトライ)
                        // リトライ確認ダイアログの表示・押下チェック
                        bContinue = (Common.dispInfoOKCancel(Properties.Resources.WarnMsg_TrialRun_Retry) == DialogResult.OK);
                        break;
                    // An unsupported kisyu and a missing path both show the same different-kisyu
                    // warning and give no retry.
                    case TrialRunInfo.ReadResult.TrialRunDisableKisyu:
                    case TrialRunInfo.ReadResult.PathNotExists:
                        // 失敗
                        // メッセージボックスの表示
                        Common.dispWarning(Properties.Resources.WarnMsg_TrialRun_DifferentKisyu);
                        bContinue = false;
                        break;
                }
            } while (bContinue);
            // 起動指令切換割当名を更新
            comboBox_InstructionSwitch.TargetFunction =
                m_oTrialRunInfo.InstructionSwitch;

            // 操作関係のマスク更新
            m_bOkAlarmReset = bOk;
            // Only reset and switch permissions come from the file. Drive and frequency
            // permissions stay false until a monitor scan delivers IsOkDriveOpe and
            // IsOkFrequencyInst.
            m_bOkInstSwitch = bOk;

            // 自分自身の更新
            this.checkBox_Fwd.setInstructionMaskInfo(m_oTrialRunInfo.DriveItems);
            // Each drive box receives the same DriveItems set and takes its own instruction mask
            // from it, even when the read failed.
            this.checkBox_Rev.setInstructionMaskInfo(m_oTrialRunInfo.DriveItems);
            this.checkBox_Stp.setInstructionMaskInfo(m_oTrialRunInfo.DriveItems);
            this.checkBox_Rst.setInstructionMaskInfo(m_oTrialRunInfo.DriveItems);

            // 端子コントロールクラスの参照をチェック
            if (m_oTerminalControlRef != null)
            {
                // 端子コントロールクラスの更新
                m_oTerminalControlRef.setInstructionMask(m_oTrialRunInfo);
            }

            // 更新
            updateUIMask();

            // 結果返す
            return bOk;
        }

        /// <summary>
        /// 対象インバータを再読み込みする
        /// </summary>
        private void reloadTargetInverter()
        {
            // The list is rebuilt and the previous m_sSelectedKyoku is reselected. It starts at
            // -1, so the first load selects whatever selectIndexFromKyoku chooses for -1.
            try
            {
                // カーソルを砂時計にする
                Cursor.Current = Cursors.WaitCursor;

                // インバータ一覧を再作成
                this.comboBox_INV_Target.setInverterItems();

                // 以前の機種の位置を探す
                this.comboBox_INV_Target.selectIndexFromKyoku(m_sSelectedKyoku);

                // チェック用の現在の機種を更新
                this.comboBox_INV_Target.updateSelectedIndex();

                // 選択中の機種の機種番号を取得
                m_sSelectedKyoku = this.comboBox_INV_Target.getSelectedKyoku();
            }
            finally
            {
                // カーソルを戻す
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 試運転情報を再読み込みする
        /// </summary>
        private void reloadTrialRunInfo()
        {
            // This path is shared by the target-change handler and the update button. Monitoring
            // restarts only if the definition was read successfully.
            try
            {
                // カーソルを砂時計にする
                Cursor.Current = Cursors.WaitCursor;

                // 試運転情報の読み込み済みをチェック
                if (readTrialRunInfo())
                {
                    // Passing true blocks until the first scan, so the controls show fresh data
                    // when the handler returns.
                    startMonitor(true);
                }
            }
            finally
            {
                // カーソルを戻す
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// モニタデータを表示する
        /// </summary>
        /// <param name="oMonitorData"> モニタデータ </param>
        private void showMonitorData(TrialRunMonitorData oMonitorData)
        {
            // インバータの駆動データ表示
            this.checkBox_Fwd.updateChecked(oMonitorData.Drive);
            // The stop box is not updated from the drive word here, because its click handler
            // always clears its check mark.
            this.checkBox_Rev.updateChecked(oMonitorData.Drive);

            // 運転速度指令
            upDown_FrequencyInstruction.UpDownMinimum = 0;
            // Range, step and decimal places are set again on every scan from the monitor data.
            // Example: a maximum of 60.0 with step 0.1 and 1 decimal place gives a spin box range
            // of 0 to 60.0.
            upDown_FrequencyInstruction.UpDownMaximum = (decimal)oMonitorData.Frequency_MaxValue;
            upDown_FrequencyInstruction.Increment = (decimal)oMonitorData.Frequency_Step;
            // The range values come from the scan (IsReadFrequencyInstructionMaxFunc is set on the
            // worker), and writeFrequencyInstruction later sends UpDownMaximum back with the
            // value.
            upDown_FrequencyInstruction.DecimalPlaces = oMonitorData.Frequency_DecimalPlaces;

            // 初回モニタなら
            if (m_bFirstMonitor)
            {
                // スピードコントローラに設定
                upDown_FrequencyInstruction.setValueSafety(oMonitorData.Frequency_Value);

                // 選択コンボボックスに設定
                comboBox_InstructionSwitch.SelectedValue = oMonitorData.InstructionSwitch;
            }

            // 起動指令切換を保持
            m_usInstructionSwitch = oMonitorData.InstructionSwitch;

            // 操作関係のマスク更新
            m_bOkDriveOpe = oMonitorData.IsOkDriveOpe;
            // These two permissions come only from monitor data, so they are refreshed on each
            // scan and cleared by resetFlags.
            m_bOkFrequencyInst = oMonitorData.IsOkFrequencyInst;

            // 端子コントロールクラスの参照をチェック
            if (m_oTerminalControlRef != null)
            {
                // 端子コントロールクラスの更新
                m_oTerminalControlRef.showMonitorData(oMonitorData);
            }

            // 初回モニタ終わり 
            m_bFirstMonitor = false;

            // 反映
            updateUIMask();
        }

        /// <summary>
        /// インバータへのアクセス要求
        /// </summary>
        /// <param name="oInvAcsMethod"> インバータアクセスメソッド</param>
        /// <param name="bRestartMonitor">再起動するか？ true→する</param>
        /// <param name="bWait1Scan">起動時に１スキャン待つか？ true→する</param>
        /// <param name="paramlist"> メソッドに渡す任意引数</param>
        private void requestInverterAccess(InverterAccessDelegate oInvAcsMethod, bool bRestartMonitor, bool bWait1Scan,
                                           params object[] paramlist)
        {
            // Every inverter write runs with the worker stopped, so the write method and a monitor
            // scan never access the inverter at the same time.
            try
            {
                // カーソルを砂時計にする
                Cursor.Current = Cursors.WaitCursor;

                // ワーカースレッドを停止
                stopMonitor();

                // 結果
                InverterAccessResult eResult = InverterAccessResult.FailedWithRetry;
                // Only FailedWithRetry repeats the call. Succeeded, Failed and FailedWithPass all
                // leave after one attempt.
                do
                {
                    // インバータアクセス実行
                    eResult = oInvAcsMethod(paramlist);
                    // 通行止状態
                    if (eResult == InverterAccessResult.FailedWithPass)
                    {
                        // On a pass lock, all permissions and the loaded info are dropped, so the
                        // next start must read the definition again.
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TrialRun_PassLock);
                        resetFlags();
                        this.m_oTrialRunInfo.clear();
                        break;
                    }
                    else if (eResult == InverterAccessResult.FailedWithRetry)
                    {
                        // Cancelling the retry prompt also clears the flags and the info. The loop
                        // condition would still hold, so the break is what ends it.
                        if (Common.dispInfoOKCancel(Properties.Resources.WarnMsg_TrialRun_Retry) != DialogResult.OK)
                        {
                            resetFlags();
                            this.m_oTrialRunInfo.clear();
                            break;
                        }
                    }
                } while (eResult == InverterAccessResult.FailedWithRetry);

                // 再起動指定と結果判定
                if (bRestartMonitor && eResult == InverterAccessResult.Succeeded)
                {
                    // ワーカースレッドを開始
                    startMonitor(bWait1Scan);
                }

                // 再表示
                updateUIMask();
            }
            finally
            {
                // カーソルを戻す
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 運転可不可フラグのリセット
        /// </summary>
        private void resetFlags()
        {
            // These values are cleared together so that no control stays enabled after a failed
            // access, quit or re-read.
            m_bOkDriveOpe = false;
            m_bOkAlarmReset = false;
            m_bOkInstSwitch = false;
            m_bOkFrequencyInst = false;
            m_bWriteOpeFrequency = false;
            m_bWriteInstSwitch = false;
            // Setting first-monitor again makes the next scan reseed the speed box and switch
            // combo. m_bWriteInstSwitch_Loader is not cleared here, so quitTrialRun can still see
            // it.
            m_bFirstMonitor = true;
        }

        /// <summary>
        /// 試運転停止を要求する
        /// </summary>
        /// <param name="paramlist">
        /// 任意のパラメータリスト
        /// </param>
        /// <returns> 実行結果</returns>
        private InverterAccessResult quitTrialRun(params object[] paramlist)
        {
            // モニタしていたのなら
            if (!m_bQuitTrialRun)
            {
                // 可不可状態更新
                m_bQuitTrialRun = true;

                // フラグをリセット
                resetFlags();

                // 試運転情報が読み込めているなら、運転指令装置に停止を指令
                if (m_oTrialRunInfo.IsReaded)
                {
                    // 指令先に無害な値を書込む
                    TrialRunInverterAcs.writeFrequencyInstruction(
                        m_sSelectedKyoku, m_oTrialRunInfo, 0
                        , 0);
                    // 運転指令の書込み
                    TrialRunInverterAcs.writeInstructionOperation(
                        m_sSelectedKyoku, m_oTrialRunInfo, 0);
                    // 起動指令切換書込み
                    InverterAccessResult eResult = TrialRunInverterAcs.writeInstructionSwitch(
                        m_sSelectedKyoku, m_oTrialRunInfo, 0);
                    // The missing-control warning appears only when resetting the switch to 0
                    // failed and a nonzero switch value had been written earlier. The other two
                    // writes' results are ignored.
                    if (eResult != InverterAccessResult.Succeeded && m_bWriteInstSwitch_Loader == true)
                    {
                        // The message is formatted with the function number of the switch
                        // assignment from the loaded info, which still exists because clear() runs
                        // after this.
                        Common.dispWarning(string.Format(
                                             ALRIRIO.Properties.Resources.WarnMsg_TrialRun_MissingCtrl
                                             , m_oTrialRunInfo.InstructionSwitch.FuncNo));
                    }
                    // 試運転情報クリア
                    this.m_oTrialRunInfo.clear();
                }
            }

            // 成功リターン
            return InverterAccessResult.Succeeded;
        }

        /// <summary>
        /// インバータへの駆動データの書込みを行う
        /// </summary>
        /// <param name="paramlist">
        /// 必須なのは先頭インデックスにsender
        /// </param>
        /// <returns> 実行結果</returns>
        private InverterAccessResult writeDriveData(params object[] paramlist)
        {
            // 戻り値
            InverterAccessResult eResult = InverterAccessResult.FailedWithRetry;
            // A missing sender, extra arguments or a non-check-box sender return Failed rather
            // than FailedWithRetry. requestInverterAccess then neither prompts nor restarts
            // monitoring.
            if (paramlist.Length != 1 || (paramlist[0] as TrialRunDriveCheckBox) == null)
            {
                return InverterAccessResult.Failed;
            }
            // 運転指令の読み込み×書込み
            ushort usInstruction = 0;
            // The operation word is read, changed and written back, so bits that belong to other
            // commands keep the value the inverter reported.
            if (TrialRunInverterAcs.readInstructionOperation(
                m_sSelectedKyoku, m_oTrialRunInfo, out usInstruction))
            {
                // クリックしたチェックのマスク
                (paramlist[0] as TrialRunDriveCheckBox).maskInstructionValue(ref usInstruction);
                // If the read fails, no write is attempted and the method returns the initial
                // FailedWithRetry.
                if (TrialRunInverterAcs.writeInstructionOperation(
                    m_sSelectedKyoku, m_oTrialRunInfo, usInstruction))
                {
                    // Succeeded requires both the read and the write to succeed, and only then
                    // does monitoring restart.
                    eResult = InverterAccessResult.Succeeded;
                }
            }
            // Any failed read or write returns FailedWithRetry, which makes requestInverterAccess
            // show the retry prompt.
            return eResult;
        }

        /// <summary>
        /// インバータへのアラームリセットの書込みを行う
        /// </summary>
        /// <param name="paramlist"> 任意のパラメータリスト </param>
        /// <returns> 実行結果</returns>
        private InverterAccessResult writeAlarmReset(params object[] paramlist)
        {
            // リセット立ち上がり書込み
            if (!TrialRunInverterAcs.writeAlarmReset(m_sSelectedKyoku, m_oTrialRunInfo))
            {
                // The paramlist is unused. A failed reset write always becomes FailedWithRetry and
                // never a pass-lock result.
                return InverterAccessResult.FailedWithRetry;
            }
            // After success, requestInverterAccess restarts monitoring so the alarm state can be
            // seen in the next scan.
            return InverterAccessResult.Succeeded;
        }

        /// <summary>
        /// インバータへの運転速度指令の書込みを行う
        /// </summary>
        /// <param name="paramlist"> 任意のパラメータリスト </param>
        /// <returns> 実行結果</returns>
        private InverterAccessResult writeFrequencyInstruction(params object[] paramlist)
        {
            // The maximum that was applied from the last monitor scan is passed along with the
            // value, so both come from the same scan.
            decimal dmMax = upDown_FrequencyInstruction.UpDownMaximum;
            double dMax = decimal.ToDouble(dmMax);
            // The write result is stored in the flag as well, so the next updateUIMask clears the
            // button highlight only after a successful write.
            m_bWriteOpeFrequency = TrialRunInverterAcs.writeFrequencyInstruction(
                m_sSelectedKyoku, m_oTrialRunInfo,
                decimal.ToDouble(upDown_FrequencyInstruction.Value), dMax);
            // On failure the flag is already false, so the highlight is left alone while the user
            // is asked to retry.
            if (!m_bWriteOpeFrequency)
            {
                return InverterAccessResult.FailedWithRetry;
            }
            return InverterAccessResult.Succeeded;
        }

        /// <summary>
        /// インバータへの起動指令切換の書込みを行う
        /// </summary>
        /// <param name="paramlist"> 任意のパラメータリスト </param>
        /// <returns> 実行結果 </returns>
        private InverterAccessResult writeInstructionSwitch(params object[] paramlist)
        {
            // The combo's pending value is cast to ushort and written as the new start-command
            // switch.
            InverterAccessResult eResult = TrialRunInverterAcs.writeInstructionSwitch(
                m_sSelectedKyoku, m_oTrialRunInfo, (ushort)this.comboBox_InstructionSwitch.WriteValue);
            // On success, the loader flag records whether a nonzero switch is now active, and
            // quitTrialRun uses it to decide whether a failed reset to 0 must be reported.
            if (eResult == InverterAccessResult.Succeeded)
            {
                // Writing 0 clears the loader flag, so a later failed reset to 0 raises no
                // warning.
                if (comboBox_InstructionSwitch.WriteValue != 0)
                {
                    m_bWriteInstSwitch_Loader = true;
                }
                else
                {
                    m_bWriteInstSwitch_Loader = false;
                }

                // The flag makes the next updateUIMask turn off the switch button highlight.
                m_bWriteInstSwitch = true;
            }
            else if (eResult == InverterAccessResult.FailedWithPass)
            {
                // FailedWithPass is passed through unchanged, so requestInverterAccess shows the
                // pass-lock warning and clears the info.
                m_bWriteInstSwitch = false;
            }
            else
            {
                // Every other failure becomes FailedWithRetry, so the user is offered a retry
                // rather than a silent stop.
                eResult = InverterAccessResult.FailedWithRetry;
                m_bWriteInstSwitch = false;
            }
            return eResult;
        }

        #endregion

        #region -- イベント処理メソッド ---------------------------

        /// <summary>
        /// 正転、逆転チェックボックス押下時の処理
        /// </summary>
        /// <param name="sender"> イベントの発生元 </param>
        /// <param name="e"> イベントの内容 </param>
        private void checkBox_Drive_Click(object sender, EventArgs e)
        {
            // The confirmation dialog is used only when the host form is MainForm. Under any other
            // parent the write goes ahead without asking.
            if (ParentForm is MainForm)
            {
                // The dialog is built for the selected target index, and CheckH101 decides whether
                // a confirmation is needed at all.
                Dialog_GModel oDlg = new Dialog_GModel(comboBox_INV_Target.SelectedIndex, ParentForm);

                // 可否判定(プリント板ＡＳＳＹか?)
                if (oDlg.CheckH101() == true)
                {
                    // ダイアローグが表示されたとき親ウインドウの中央に表示する
                    oDlg.StartPosition = FormStartPosition.CenterParent;

                    // 可否判定(OKが押されたか？)
                    if (oDlg.ShowDialog() == DialogResult.Cancel)
                    {
                        // Only Cancel aborts. Any other dialog result lets the write go ahead.
                        return;
                    }
                }
            }

            // インバータへの駆動データの書込み要求
            requestWriteDriveData(sender);
        }

        /// <summary>
        /// 停止チェックボックス押下時の処理
        /// </summary>
        /// <param name="sender"> イベントの発生元 </param>
        /// <param name="e"> イベントの内容 </param>
        private void checkBox_Stp_Click(object sender, EventArgs e)
        {
            // This uses the same confirmation gate as the forward and reverse boxes.
            if (ParentForm is MainForm)
            {
                Dialog_GModel oDlg = new Dialog_GModel(comboBox_INV_Target.SelectedIndex, ParentForm);

                // 可否判定(プリント板ＡＳＳＹか?)
                if (oDlg.CheckH101() == true)
                {
                    // ダイアローグが表示されたとき親ウインドウの中央に表示する
                    oDlg.StartPosition = FormStartPosition.CenterParent;

                    // 可否判定(OKが押されたか？)
                    if (oDlg.ShowDialog() == DialogResult.Cancel)
                    {
                        // Cancelling leaves the stop box in whatever check state the click gave
                        // it, because the uncheck below is skipped.
                        return;
                    }
                }
            }

            // インバータへの駆動データの書込み要求
            requestWriteDriveData(sender);

            // 停止チェックを外す： チェッカーブルチェックボックスの中途半端状態の回避
            this.checkBox_Stp.Checked = false;
        }

        /// <summary>
        /// リセットチェックボックス押下時の処理
        /// </summary>
        /// <param name="sender"> イベントの発生元 </param>
        /// <param name="e"> イベントの内容 </param>
        private void checkBox_Rst_Click(object sender, EventArgs e)
        {
            // This uses the same MainForm confirmation gate before the alarm reset is written.
            if (ParentForm is MainForm)
            {
                Dialog_GModel oDlg = new Dialog_GModel(comboBox_INV_Target.SelectedIndex, ParentForm);

                // 可否判定(プリント板ＡＳＳＹか?)
                if (oDlg.CheckH101() == true)
                {
                    // ダイアローグが表示されたとき親ウインドウの中央に表示する
                    oDlg.StartPosition = FormStartPosition.CenterParent;

                    // 可否判定(OKが押されたか？)
                    if (oDlg.ShowDialog() == DialogResult.Cancel)
                    {
                        // When the user cancels, no reset is written and the check mark set by the
                        // click stays in place.
                        return;
                    }
                }
            }

            // アラームリセットを書込み要求
            requestInverterAccess(new InverterAccessDelegate(writeAlarmReset), true, true);

            // リセットチェックを外す： チェッカーブルチェックボックスの中途半端状態の回避
            this.checkBox_Rst.Checked = false;

        }

        /// <summary>
        /// 運転速度指令ボタン押下時の処理
        /// </summary>
        /// <param name="sender"> イベントの発生元 </param>
        /// <param name="e"> イベントの内容 </param>
        private void button_FrequencyInstruction_Click(object sender, EventArgs e)
        {
            // This uses the same confirmation gate, and it runs before the range check, so the
            // user can confirm and then still be stopped by the range warning.
            if (ParentForm is MainForm)
            {
                Dialog_GModel oDlg = new Dialog_GModel(comboBox_INV_Target.SelectedIndex, ParentForm);

                // 可否判定(プリント板ＡＳＳＹか?)
                if (oDlg.CheckH101() == true)
                {
                    // ダイアローグが表示されたとき親ウインドウの中央に表示する
                    oDlg.StartPosition = FormStartPosition.CenterParent;

                    // 可否判定(OKが押されたか？)
                    if (oDlg.ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }

            // レンジオーバーのチェック
            if (upDown_FrequencyInstruction.IsRangeover)
            {
                // A value outside the scanned range is never sent. The warning is shown and
                // monitoring keeps running, because stopMonitor was not called.
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TrialRun_FrequencyRangeover);
                return;
            }

            // 運転速度指令の書込み要求
            requestInverterAccess(new InverterAccessDelegate(writeFrequencyInstruction), true, true);
        }

        /// <summary>
        /// 起動指令切換ボタン押下時の処理
        /// </summary>
        /// <param name="sender"> イベントの発生元 </param>
        /// <param name="e"> イベントの内容 </param>
        private void button_InstructionSwitch_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one builds the dialog without checking for MainForm,
            // so the confirmation check applies under any parent form.
            Dialog_GModel oDlg = new Dialog_GModel(comboBox_INV_Target.SelectedIndex, this.ParentForm);

            // 可否判定(プリント板ＡＳＳＹか?)
            if (oDlg.CheckH101() == true)
            {
                // ダイアローグが表示されたとき親ウインドウの中央に表示する
                oDlg.StartPosition = FormStartPosition.CenterParent;

                // 可否判定(OKが押されたか？)
                if (oDlg.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
            }

            // 起動指令切換指令書込み要求
            requestInverterAccess(new InverterAccessDelegate(writeInstructionSwitch), true, true);
        }

        /// <summary>
        /// 起動指令切換変更時の処理
        /// </summary>
        /// <param name="sender"> イベントの発生元 </param>
        /// <param name="e"> イベントの内容 </param>
        private void comboBox_InstructionSwitch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the selection only re-evaluates whether the switch button is enabled and
            // highlighted. Nothing is written until the button is pressed.
            updateInstructionSwitchUIMask();
        }

        /// <summary>
        /// 対象インバータ変更時の処理
        /// </summary>
        /// <param name="sender"> イベントの発生元 </param>
        /// <param name="e"> イベントの内容 </param>
        private void comboBox_INV_Target_SelectedIndexChanged(object sender, EventArgs e)
        {
            // プログラムから変更したなら抜ける
            if (comboBox_INV_Target.IsSelectedItemChangedByProgram)
            {
                // Selection changes made by code, such as reselecting or undoing, are ignored, so
                // they never trigger the confirmation dialog.
                return;
            }
            // リストをスキャンした結果に変化がなければ抜ける
            if (this.comboBox_INV_Target.IsSelectedIndexChanged == false)
            {
                // If the scanned selection equals the stored one, nothing happens, so reselecting
                // the same inverter causes no reload.
                return;
            }

            // 警告を出して確認
            if (Common.dispInfoOKCancel(Properties.Resources.InfoMsg_TrialRun_TargetInverterChange) ==
                DialogResult.OK)
            {
                // The update button stays disabled for the whole quit-and-reload sequence and is
                // re-enabled in finally, even if the sequence throws.
                try
                {
                    // ボタンを殺す
                    button_UpdateInverter.Enabled = false;
                    // 試運転などを停止
                    requestQuitTrialRun();

                    // 選択中の機種の位置を保存
                    comboBox_INV_Target.updateSelectedIndex();

                    // 選択中の機種の機種番号を取得
                    this.m_sSelectedKyoku = comboBox_INV_Target.getSelectedKyoku();

                    // 試運転情報の読み込み
                    reloadTrialRunInfo();
                }
                catch
                {
                    // 例外無視
                }
                finally
                {
                    // ボタンを戻す
                    button_UpdateInverter.Enabled = true;
                }
            }
            else
            {
                // 操作を戻します
                this.comboBox_INV_Target.undoSelectedIndex();
            }
        }

        /// <summary>
        /// 試運転モニタ処理完結時の処理
        /// </summary>
        /// <param name="sender"> イベントの発生元 </param>
        /// <param name="e"> イベントの内容 </param>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Exceptions while showing results are swallowed, but then the restart timer is not
            // started, so monitoring stops until it is started again.
            try
            {
                // キャンセルして終わったら、表示処理はパス。
                // 試運転を止めていたらパス。
                if (e.Cancelled || m_bQuitTrialRun)
                {
                    // A cancelled scan, or one that finishes after a quit, shows nothing and does
                    // not arm the timer, which ends the polling chain.
                    return;
                }

                // モニタデータの処理
                TrialRunMonitorData oMonitorData = e.Result as TrialRunMonitorData;
                // A result that is not TrialRunMonitorData is skipped, but the timer still starts,
                // so polling continues.
                if (oMonitorData != null)
                {
                    // The data is shown before the timer starts, so the mask reflects this scan
                    // before the next one is scheduled.
                    showMonitorData(oMonitorData);
                }

                // 次のスキャンはモニタ再開タイマで開始する
                timer_MonitorRestart.Start();
            }
            catch
            {
                // 例外は無視
            }
        }

        /// <summary>
        /// モニタ再開タイマ発火時の処理
        /// </summary>
        /// <param name="sender"> イベントの発生元 </param>
        /// <param name="e"> イベントの内容 </param>
        private void timer_MonitorRestart_Tick(object sender, EventArgs e)
        {
            // モニタ開始判定
            if (!m_bQuitTrialRun)
            {
                // モニタ開始操作
                startMonitor(false);
            }
        }

        /// <summary>
        /// 更新ボタン押下時の処理
        /// </summary>
        /// <param name="sender"> イベントの発生元 </param>
        /// <param name="e"> イベントの内容 </param>
        private void button_UpdateInverter_Click(object sender, EventArgs e)
        {
            // A manual refresh rebuilds the inverter list and then re-reads the definition for the
            // reselected kyoku, with the button disabled in the meantime so the refresh cannot run
            // twice at once.
            try
            {
                // ボタンを殺す
                button_UpdateInverter.Enabled = false;

                // 対象インバータを再読み込み
                reloadTargetInverter();

                // 試運転情報の読み込み
                reloadTrialRunInfo();
            }
            catch
            {
                // 例外は無視
            }
            finally
            {
                // ボタンを戻す
                button_UpdateInverter.Enabled = true;
            }
        }

        #endregion

        #region コンポーネントデザイナで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"> マネージリソースが破棄される場合 true </param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The child controls are disposed
            // through the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Dispose runs in every case, including when disposing is false.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Visual Studioデザイナのサポートに必要なメソッドです。
        /// コードエディタでこのメソッドの内容を変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(TrialRunMainControl));
            this.checkBox_Fwd = new ALRIRIO.TrialRunDriveCheckBox();
            this.checkBox_Rev = new ALRIRIO.TrialRunDriveCheckBox();
            this.comboBox_InstructionSwitch = new ALRIRIO.InstructionSwitchComboBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.upDown_FrequencyInstruction = new ALRIRIO.FrequencyInstructionUpDown();
            this.comboBox_INV_Target = new ALRIRIO.INVTargetComboBox();
            this.button_UpdateInverter = new System.Windows.Forms.Button();
            this.button_FrequencyInstruction = new ALRIRIO.TrialRunUpdateButton();
            this.button_InstructionSwitch = new ALRIRIO.TrialRunUpdateButton();
            this.checkBox_Stp = new ALRIRIO.TrialRunDriveCheckBox();
            this.checkBox_Rst = new ALRIRIO.TrialRunDriveCheckBox();
            this.backgroundWorker = new ALRIRIO.TrialRunMonitorWorker();
            this.timer_MonitorRestart = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.upDown_FrequencyInstruction)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox_Fwd
            // 
            resources.ApplyResources( this.checkBox_Fwd, "checkBox_Fwd" );
            this.checkBox_Fwd.BackColor = System.Drawing.Color.Green;
            this.checkBox_Fwd.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(0)))));
            this.checkBox_Fwd.CheckedBoldFont = true;
            this.checkBox_Fwd.CheckedForeColor = System.Drawing.Color.White;
            this.checkBox_Fwd.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(90)))), ((int)(((byte)(0)))));
            this.checkBox_Fwd.DisabledCheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(190)))), ((int)(((byte)(0)))));
            this.checkBox_Fwd.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_Fwd.InstructionName = "FWD";
            this.checkBox_Fwd.Name = "checkBox_Fwd";
            this.checkBox_Fwd.NormalBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 140 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
            this.checkBox_Fwd.NormalForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_Fwd.Tag = "";
            this.checkBox_Fwd.UseVisualStyleBackColor = false;
            this.checkBox_Fwd.Click += new System.EventHandler(this.checkBox_Drive_Click);
            // 
            // checkBox_Rev
            // 
            resources.ApplyResources( this.checkBox_Rev, "checkBox_Rev" );
            this.checkBox_Rev.BackColor = System.Drawing.Color.Green;
            this.checkBox_Rev.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(0)))));
            this.checkBox_Rev.CheckedBoldFont = true;
            this.checkBox_Rev.CheckedForeColor = System.Drawing.Color.White;
            this.checkBox_Rev.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(90)))), ((int)(((byte)(0)))));
            this.checkBox_Rev.DisabledCheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(190)))), ((int)(((byte)(0)))));
            this.checkBox_Rev.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_Rev.InstructionName = "REV";
            this.checkBox_Rev.Name = "checkBox_Rev";
            this.checkBox_Rev.NormalBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 140 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
            this.checkBox_Rev.NormalForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_Rev.Tag = "";
            this.checkBox_Rev.UseVisualStyleBackColor = false;
            this.checkBox_Rev.Click += new System.EventHandler(this.checkBox_Drive_Click);
            // 
            // comboBox_InstructionSwitch
            // 
            this.comboBox_InstructionSwitch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_InstructionSwitch.FormattingEnabled = true;
            resources.ApplyResources( this.comboBox_InstructionSwitch, "comboBox_InstructionSwitch" );
            this.comboBox_InstructionSwitch.Name = "comboBox_InstructionSwitch";
            this.comboBox_InstructionSwitch.TargetFunction = null;
            this.toolTip.SetToolTip(this.comboBox_InstructionSwitch, resources.GetString("comboBox_InstructionSwitch.ToolTip"));
            this.comboBox_InstructionSwitch.SelectedIndexChanged += new System.EventHandler(this.comboBox_InstructionSwitch_SelectedIndexChanged);
            // 
            // upDown_FrequencyInstruction
            // 
            this.upDown_FrequencyInstruction.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            resources.ApplyResources( this.upDown_FrequencyInstruction, "upDown_FrequencyInstruction" );
            this.upDown_FrequencyInstruction.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.upDown_FrequencyInstruction.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.upDown_FrequencyInstruction.Name = "upDown_FrequencyInstruction";
            this.toolTip.SetToolTip(this.upDown_FrequencyInstruction, resources.GetString("upDown_FrequencyInstruction.ToolTip"));
            this.upDown_FrequencyInstruction.UpDownMaximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.upDown_FrequencyInstruction.UpDownMinimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            // 
            // comboBox_INV_Target
            // 
            this.comboBox_INV_Target.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_INV_Target.FormattingEnabled = true;
            resources.ApplyResources( this.comboBox_INV_Target, "comboBox_INV_Target" );
            this.comboBox_INV_Target.Name = "comboBox_INV_Target";
            this.toolTip.SetToolTip(this.comboBox_INV_Target, resources.GetString("comboBox_INV_Target.ToolTip"));
            this.comboBox_INV_Target.SelectedIndexChanged += new System.EventHandler(this.comboBox_INV_Target_SelectedIndexChanged);
            // 
            // button_UpdateInverter
            // 
            this.button_UpdateInverter.FlatAppearance.BorderSize = 0;
            resources.ApplyResources( this.button_UpdateInverter, "button_UpdateInverter" );
            this.button_UpdateInverter.Image = global::ALRIRIO.Properties.Resources.TrialUpdate;
            this.button_UpdateInverter.Name = "button_UpdateInverter";
            this.toolTip.SetToolTip(this.button_UpdateInverter, resources.GetString("button_UpdateInverter.ToolTip"));
            this.button_UpdateInverter.UseVisualStyleBackColor = true;
            this.button_UpdateInverter.Click += new System.EventHandler(this.button_UpdateInverter_Click);
            // 
            // button_FrequencyInstruction
            // 
            this.button_FrequencyInstruction.ForeColor = System.Drawing.Color.Black;
            this.button_FrequencyInstruction.HighlightForeColor = System.Drawing.Color.Blue;
            this.button_FrequencyInstruction.IsHighlight = false;
            resources.ApplyResources( this.button_FrequencyInstruction, "button_FrequencyInstruction" );
            this.button_FrequencyInstruction.Name = "button_FrequencyInstruction";
            this.button_FrequencyInstruction.NormalForeColor = System.Drawing.Color.Black;
            this.toolTip.SetToolTip(this.button_FrequencyInstruction, resources.GetString("button_FrequencyInstruction.ToolTip"));
            this.button_FrequencyInstruction.UseVisualStyleBackColor = true;
            this.button_FrequencyInstruction.Click += new System.EventHandler(this.button_FrequencyInstruction_Click);
            // 
            // button_InstructionSwitch
            // 
            this.button_InstructionSwitch.ForeColor = System.Drawing.Color.Black;
            this.button_InstructionSwitch.HighlightForeColor = System.Drawing.Color.Blue;
            this.button_InstructionSwitch.IsHighlight = false;
            resources.ApplyResources( this.button_InstructionSwitch, "button_InstructionSwitch" );
            this.button_InstructionSwitch.Name = "button_InstructionSwitch";
            this.button_InstructionSwitch.NormalForeColor = System.Drawing.Color.Black;
            this.toolTip.SetToolTip(this.button_InstructionSwitch, resources.GetString("button_InstructionSwitch.ToolTip"));
            this.button_InstructionSwitch.UseVisualStyleBackColor = true;
            this.button_InstructionSwitch.Click += new System.EventHandler(this.button_InstructionSwitch_Click);
            // 
            // checkBox_Stp
            // 
            resources.ApplyResources( this.checkBox_Stp, "checkBox_Stp" );
            this.checkBox_Stp.BackColor = System.Drawing.Color.Red;
            this.checkBox_Stp.CheckedBackColor = System.Drawing.Color.Empty;
            this.checkBox_Stp.CheckedBoldFont = false;
            this.checkBox_Stp.CheckedForeColor = System.Drawing.Color.Empty;
            this.checkBox_Stp.DisabledBackColor = System.Drawing.Color.Brown;
            this.checkBox_Stp.DisabledCheckedBackColor = System.Drawing.Color.Empty;
            this.checkBox_Stp.ForeColor = System.Drawing.Color.White;
            this.checkBox_Stp.InstructionName = "STOP";
            this.checkBox_Stp.Name = "checkBox_Stp";
            this.checkBox_Stp.NormalBackColor = System.Drawing.Color.Red;
            this.checkBox_Stp.NormalForeColor = System.Drawing.Color.White;
            this.checkBox_Stp.Tag = "";
            this.checkBox_Stp.UseVisualStyleBackColor = false;
            this.checkBox_Stp.Click += new System.EventHandler(this.checkBox_Stp_Click);
            // 
            // checkBox_Rst
            // 
            resources.ApplyResources( this.checkBox_Rst, "checkBox_Rst" );
            this.checkBox_Rst.BackColor = System.Drawing.Color.CornflowerBlue;
            this.checkBox_Rst.CheckedBackColor = System.Drawing.Color.Empty;
            this.checkBox_Rst.CheckedBoldFont = false;
            this.checkBox_Rst.CheckedForeColor = System.Drawing.Color.Empty;
            this.checkBox_Rst.DisabledBackColor = System.Drawing.Color.RoyalBlue;
            this.checkBox_Rst.DisabledCheckedBackColor = System.Drawing.Color.Empty;
            this.checkBox_Rst.ForeColor = System.Drawing.Color.White;
            this.checkBox_Rst.InstructionName = "RESET";
            this.checkBox_Rst.Name = "checkBox_Rst";
            this.checkBox_Rst.NormalBackColor = System.Drawing.Color.CornflowerBlue;
            this.checkBox_Rst.NormalForeColor = System.Drawing.Color.White;
            this.checkBox_Rst.UseVisualStyleBackColor = false;
            this.checkBox_Rst.Click += new System.EventHandler(this.checkBox_Rst_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.IsReadFrequencyInstruction = true;
            this.backgroundWorker.IsReadFrequencyInstructionMaxFunc = true;
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.backgroundWorker.TargetKyoku = ((short)(-1));
            // 
            // timer_MonitorRestart
            // 
            this.timer_MonitorRestart.Interval = 1000;
            this.timer_MonitorRestart.Tick += new System.EventHandler(this.timer_MonitorRestart_Tick);
            // 
            // TrialRunMainControl
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox_INV_Target);
            this.Controls.Add(this.upDown_FrequencyInstruction);
            this.Controls.Add(this.button_UpdateInverter);
            this.Controls.Add(this.button_InstructionSwitch);
            this.Controls.Add(this.button_FrequencyInstruction);
            this.Controls.Add(this.comboBox_InstructionSwitch);
            this.Controls.Add(this.checkBox_Rst);
            this.Controls.Add(this.checkBox_Stp);
            this.Controls.Add(this.checkBox_Rev);
            this.Controls.Add(this.checkBox_Fwd);
            this.Name = "TrialRunMainControl";
            ((System.ComponentModel.ISupportInitialize)(this.upDown_FrequencyInstruction)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The forward and reverse boxes share checkBox_Drive_Click and are paired so that they
        /// exclude each other.
        /// </summary>
        private TrialRunDriveCheckBox checkBox_Fwd;
        private TrialRunDriveCheckBox checkBox_Rev;
        /// <summary>
        /// The combo's WriteValue is the pending start-command switch value. It is compared with
        /// m_usInstructionSwitch and written by writeInstructionSwitch.
        /// </summary>
        private InstructionSwitchComboBox comboBox_InstructionSwitch;
        private System.Windows.Forms.ToolTip toolTip;
        private TrialRunUpdateButton button_FrequencyInstruction;
        private TrialRunDriveCheckBox checkBox_Stp;
        private TrialRunDriveCheckBox checkBox_Rst;
        /// <summary>
        /// The speed box's range, step and decimal places are replaced on every scan by
        /// showMonitorData.
        /// </summary>
        private FrequencyInstructionUpDown upDown_FrequencyInstruction;
        private TrialRunUpdateButton button_InstructionSwitch;
        private INVTargetComboBox comboBox_INV_Target;
        private System.Windows.Forms.Button button_UpdateInverter;
        /// <summary>
        /// The worker receives m_oTrialRunInfo as its argument and TargetKyoku before each run. Its
        /// result is handled in backgroundWorker_RunWorkerCompleted.
        /// </summary>
        private TrialRunMonitorWorker backgroundWorker;
        /// <summary>
        /// The designer sets a 1000 ms interval, so a new scan starts about one second after the
        /// previous one completes, not on a fixed period.
        /// </summary>
        private System.Windows.Forms.Timer timer_MonitorRestart;

        /// <summary>
        /// インバータアクセス処理に使用するデリゲートです
        /// </summary>
        /// <param name="paramlist">
        ///メソッドに渡す引数
        /// </param>
        /// <returns> 実行結果</returns>
        private delegate InverterAccessResult InverterAccessDelegate(params object[] paramlist);
    }
}
