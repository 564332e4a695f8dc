/*
 * Provides a monitor variant of the trial-run function-code class, a background worker that reads
 * monitor values for one target, and a button whose text color follows a highlight flag. The
 * worker is started with a TrialRunInfo as its argument. OnDoWork stores that argument, turns on
 * cancellation and progress reporting, then reads the enabled values in a fixed order into one new
 * TrialRunMonitorData placed in e.Result. A cancel seen between reads leaves e.Result unset. The
 * static helpers let a caller request cancellation and then pump UI messages until the worker is
 * no longer busy.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Resources;

using ALRIRIO.FormSource.MainForm.Dialog;
using ALRIRIO.FormSource.MainForm.SettingFile;

namespace ALRIRIO
{
    /// <summary>
    /// トライアルランモニタリングクラス
    /// モニタ機能を読込、表示更新を行う
    /// 目標極番号に対して定期的アクセスによる表示の更新を行う
    /// </summary>
    public class TrialRunMonitor : TrialRunFuncCode
    {
        /// <summary>
        /// モニタリング設定用ファンクションコード抜粋ファイルのデータセクション名を返却、及びセット
        /// </summary>
        protected override string IniEntryFuncNo { get { return "Monitor"; } }

        /// <summary>
        /// コンストラクタ
        /// デフォルトの基底クラス実装を行う
        /// </summary>
        public TrialRunMonitor()
            : base()
        {
        }
    }

    /// <summary>
    /// モニタリング用BackGroundWorker継承クラス
    /// Monitorによるモニタリング処理担当
    /// </summary>
    public class TrialRunMonitorWorker : BackgroundWorker
    {
        /// <summary>
        /// モニタリング対象の極情報
        /// </summary>
        private short m_sTargetKyoku = -1;
        /// <summary>
        /// 周波数指令最大値のモニタ可否
        /// </summary>
        private bool m_bReadFrequencyInstructionMaxFunc = true;
        /// <summary>
        /// 周波数指令のモニタ可否
        /// </summary>
        private bool m_bReadFrequencyInstruction = true;
        /// <summary>
        /// トライアルランインフォメーションクラスのオブジェクト参照を保持
        /// </summary>
        private TrialRunInfo m_oTrialRunInfoRef;

        /// <summary>
        /// モニタリング対象の極情報を取得/設定する
        /// </summary>
        public short TargetKyoku
        {
            // Starts at -1 until a caller sets it, and is passed unchanged to every read made in
            // readMoinitorFunction.
            get { return m_sTargetKyoku; }
            set { m_sTargetKyoku = value; }
        }

        /// <summary>
        /// 周波数指令最大値のモニタ可否を取得/設定する
        /// </summary>
        public bool IsReadFrequencyInstructionMaxFunc
        {
            // When false, readMoinitorFunction skips the maximum frequency instruction read; it
            // defaults to true.
            get { return m_bReadFrequencyInstructionMaxFunc; }
            set { m_bReadFrequencyInstructionMaxFunc = value; }
        }

        /// <summary>
        /// 周波数指令のモニタ可否を取得/設定する
        /// </summary>
        public bool IsReadFrequencyInstruction
        {
            // When false, the frequency instruction read is skipped; it defaults to true.
            get { return m_bReadFrequencyInstruction; }
            set { m_bReadFrequencyInstruction = value; }
        }

        /// <summary>
        /// 指定したバックグラウンドワーカーを安全に呼び出してキャンセルする
        /// </summary>
        /// <param name="oBackgroundWorker">バックグラウンドワーカー</param>
        public static void cancelAsyncSafety(BackgroundWorker oBackgroundWorker)
        {
            // Any exception, including the NullReferenceException from a null worker, is
            // swallowed, so this call never throws.
            try
            {
                // CancelAsync throws InvalidOperationException when WorkerSupportsCancellation is
                // false, so the flag is checked first; OnDoWork only sets it once a run has begun.
                if (oBackgroundWorker.WorkerSupportsCancellation) {
                    oBackgroundWorker.CancelAsync();
                }
            }
            catch
            {
                //Nothing to do
            }
        }

        /// <summary>
        /// 指定したバックグラウンドワーカーが処理中でなくなるまで待機する
        /// </summary>
        /// <param name="oBackgroundWorker">バックグラウンドワーカー</param>
        public static void waitForSingleObject(BackgroundWorker oBackgroundWorker)
        {
            try
            {
                // Spins without sleeping on the calling thread. When called from the UI thread,
                // the worker's completion is posted to the message loop, and DoEvents lets it run
                // so IsBusy can become false.
                while (oBackgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            catch
            {
                //Nothing to do
            }
        }

        /// <summary>
        /// モニター機能を読込む
        /// 読込んだモニタ表示用変数群値をイベントの結果に設定する
        /// </summary>
        /// <param name="e">イベントの引数</param>
        private void readMoinitorFunction(DoWorkEventArgs e)
        {
            // 解析結果
            TrialRunMonitorData oMonitorData = new TrialRunMonitorData();

            // Each of these checks returns without setting e.Result, so a cancelled run yields no
            // partial data.
            if (CancellationPending)
            {
                return;
            }
            // 周波数指令最大値のモニタ
            if (m_bReadFrequencyInstructionMaxFunc)
            {
                // Every read writes its own part of the same oMonitorData object.
                TrialRunInverterAcs.readFrequencyInstructionMaxFunc(m_sTargetKyoku, m_oTrialRunInfoRef, oMonitorData);
            }

            if (CancellationPending)
            {
                return;
            }
            // 周波数指令のモニタ
            if (m_bReadFrequencyInstruction)
            {
                TrialRunInverterAcs.readFrequencyInstruction(m_sTargetKyoku, m_oTrialRunInfoRef, oMonitorData);
            }

            if (CancellationPending)
            {
                return;
            }
            // 運転ステータスのモニタ
            TrialRunInverterAcs.readDriveStatus(m_sTargetKyoku, m_oTrialRunInfoRef, oMonitorData);

            // 起動指令切換のモニタ
            try
            {
                // A failure here is swallowed so the values already read still reach e.Result;
                // InstructionSwitch is just not assigned by this step.
                oMonitorData.InstructionSwitch = PrdAdaptor.ReadFuncCode(m_sTargetKyoku, m_oTrialRunInfoRef.InstructionSwitch.FuncNo);
            }
            catch
            {
            }

            if (CancellationPending)
            {
                return;
            }
            // Reached only when none of the four cancellation checks returned early.
            e.Result = oMonitorData;
        }        

        /// <summary>
        /// 指定した処理の本体を実行する
        /// </summary>
        /// <param name="e">イベントの引数</param>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // An argument that is not a TrialRunInfo becomes null, and then nothing is read and
            // e.Result stays unset.
            m_oTrialRunInfoRef = e.Argument as TrialRunInfo;
            if (m_oTrialRunInfoRef != null)
            {
                WorkerSupportsCancellation = true;
                WorkerReportsProgress = true;

                readMoinitorFunction(e);
            }

            // The base call raises the DoWork event for any attached handlers after the reads have
            // finished.
            base.OnDoWork(e);
        }
    }

    /// <summary>
    /// トライアルラン更新ボタン
    /// </summary>
    public class TrialRunUpdateButton : Button
    {
        /// <summary>
        /// ハイライト状態であるか保持する
        /// </summary>
        private bool m_bHighlight = false;

        /// <summary>
        /// 通常時の色を取得/設定
        /// </summary>
        public Color NormalForeColor { get; set; }

        /// <summary>
        ///ハイライト時の色を取得/設定
        /// </summary>
        public Color HighlightForeColor { get; set; }

        /// <summary>
        /// ハイライト状態を取得/設定する
        /// </summary>
        public bool IsHighlight
        {
            get { return m_bHighlight; }
            set
            {
                // The style is refreshed on every set, even when the value does not change.
                m_bHighlight = value;
                updateControlStyle();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TrialRunUpdateButton()
            : base()
        {
            // Defaults that callers may replace before or after the button is shown.
            NormalForeColor = Color.Black;
            HighlightForeColor = Color.Blue;
        }

        /// <summary>
        /// コントロールの外観を更新する
        /// </summary>
        protected virtual void updateControlStyle()
        {
            Font f = this.Font;
            Color clrFore = NormalForeColor;

            // A disabled button always shows NormalForeColor, so the highlight color appears only
            // while enabled.
            if (this.Enabled)
            {
                clrFore = IsHighlight ? HighlightForeColor : NormalForeColor;
            }

            // If the chosen color is Color.Empty, ForeColor is left as it was.
            if (clrFore != Color.Empty)
            {
                this.ForeColor = clrFore;
            }
        }

        /// <summary>
        /// エネーブル状態が変化した時に発生する
        /// </summary>
        /// <param name="e">イベントの引数</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // The style is updated before the base raises EnabledChanged, so handlers already see
            // the new color.
            updateControlStyle();

            base.OnEnabledChanged(e);
        }
    }
}
