/*
 * Shows a progress dialog for a write that runs elsewhere, and learns its state only by polling.
 * On load, a 30 ms System.Timers.Timer starts calling MyClock on a pool thread. Each tick copies
 * the total and finished record counts from funcCodeCollection into the caller's two counters,
 * then hands the progress update to the UI thread. The shared Singleton.Flg drives shutdown: once
 * it reads 2, the tick stops the timer and EndDialog disposes the form. The Cancel button and
 * window closing both go through CommCancel, which sends the user-cancel code once.
 */
using System;
using System.Windows.Forms;

namespace AlmeTo
{
	public unsafe partial class InfoDialog_CommWrite : Form
	{
		/// <summary>
		/// Set by CommCancel or CancelLabelTextSet; after that, every tick shows the cancel text
		/// again.
		/// </summary>
		private bool				cancelFlg;
		/// <summary>
		/// Set only by EndDialog, so the end text is attempted only after EndDialog has run.
		/// </summary>
		private bool				endFlg;
		/// <summary>
		/// Both pointers are owned by the caller. MyClock overwrites them on each tick, so the
		/// memory they point to must stay valid and fixed while the dialog exists.
		/// </summary>
		private int*				pnSumOfAccecDat;
		private int*				pnSumOfEndDat;
		private System.Timers.Timer Timer;
		/// <summary>
		/// Code passed to setUserCancelFlg when a cancel is accepted.
		/// </summary>
		private const int			SRV_PRD_RET_ERR_USER_CANCEL = -31;
		private WrapFuncCodeCollection funcCodeCollection;

		/// <summary>
		/// 処理を終了者する事を知らせるメソッド
		/// </summary>
		/// <remarks></remarks>
		private void EndDialog()
		{
			endFlg = true;
			//タイマーのインスタンス解放
			Timer.Dispose();
			//シングルトンクラスで通信終了フラグを立てる
			ALRIRIO.Class.Singleton commFlg = ALRIRIO.Class.Singleton.Instance;
			// MyClock has just reset the flag from 2 to 0, and this sets it to 3.
			commFlg.Flg = 3;
			Dispose();
		}

		/// <summary>
		/// キャンセル時文言設定メソッド
		/// </summary>
		/// <remarks></remarks>
		private void CancelLabelTextSet()
		{
			Label1.Text = ALRIRIO.Properties.Resources.Str_CommCancel;
			button_Cancel.Enabled = false;
			cancelFlg = true;
			return;
		}

		/// <summary>
		/// 通信終了時文言設定メソッド
		/// </summary>
		/// <remarks></remarks>
		private void EndLabelTextSet()
		{
			Label1.Text = ALRIRIO.Properties.Resources.Str_CommEnd;
			// A later click still calls CommCancel, which does nothing once the finished count has
			// reached the total.
			button_Cancel.Text = ALRIRIO.Properties.Resources.Str_ButtonClose;
			return;
		}

		public InfoDialog_CommWrite(byte flg, int* tmpAcc, int* tmpEnd, WrapFuncCodeCollection funcCollection ,int TPFlg ,bool UsbRtuTPFlg)
		{
			InitializeComponent();

			// 初期化
			cancelFlg = false;
			pnSumOfAccecDat = tmpAcc;
			pnSumOfEndDat = tmpEnd;
			endFlg = false;
			funcCodeCollection = funcCollection;

			// インバ打ち込み用文言
			if (TPFlg == 0 && (UsbRtuTPFlg == false))
			{
				Label1.Text = ALRIRIO.Properties.Resources.Str_InvWrite;
			}
			// TP打ち込み用文言
			else
			{
				// Reached when TPFlg is nonzero or UsbRtuTPFlg is true.
				Label1.Text = ALRIRIO.Properties.Resources.Str_TPWrite;
			}

			// フォームのスタイル(サイズ可変を不可能にする)
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Load += this.InfoDialog_Comm_Load;
			// Both handlers are added after InitializeComponent. So when the form closes,
			// InfoDialog_CommWrite_FormClosing runs first and requests the cancel, then this
			// handler decides whether to block the close.
			this.FormClosing += this.InfoDialog_Comm_FormClosing;
		}

		private void InfoDialog_Comm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a close by the user is blocked; closes for other reasons go through.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				ALRIRIO.Class.Singleton singleton = ALRIRIO.Class.Singleton.Instance;

				//通信中はキャンセルして閉じない
				if (singleton.Flg != 2)
				{
					// Keeps the window open until the shared flag reaches 2.
					e.Cancel = true;
				}
				if (singleton.Flg != 2)
				{
					e.Cancel = true;	//閉じない
				}
			}
		}

		private void InfoDialog_Comm_Load(object sender, EventArgs e)
		{
			//タイマー
			Timer = new System.Timers.Timer();
			// Elapsed is raised on a thread-pool thread, so MyClock must reach controls through
			// Invoke.
			Timer.Elapsed += new System.Timers.ElapsedEventHandler(this.MyClock);
			// Interval is in milliseconds.
			Timer.Interval = 30;
			Timer.AutoReset = true;
			Timer.Enabled = true;
		}

		private void SetValue()
		{
			// Read as a double so that the product below is computed in double.
			double total = *pnSumOfEndDat;
			int per = 0;

			if (*pnSumOfAccecDat != 0)
			{
				// Example: 100 finished of 250 gives 100f/250 = 0.4, times 100 = 40.
				per = (int)((100f / *pnSumOfAccecDat) * total);
				// Clamps the value when the finished count exceeds the total.
				if (100 < per)
				{
					per = 100;
				}

				progressBar_Comm.Value = per;
			}
		}

		/*--------------------------------------------------------------*/
		/*【関 数 名】																*/
        /*      MyClock                                                 */

		/// <summary>
		/// 【概　　要】<br />
        /// Timerイベント
		/// </summary>
		/// <remarks></remarks>
		/*--------------------------------------------------------------*/
		private void MyClock(object sender, EventArgs e)
		{
			if (null == this)
			{	//bug848対処。処理の状態でidx５にならない可能性があるから
				return;
			}
            // Records the last step reached, so the trap message can locate where a failure
            // occurred.
            int idx = -1;
            //通信スタート
            ALRIRIO.Class.Singleton commFlg = ALRIRIO.Class.Singleton.Instance;
            try
            {
                idx = 1;
                // Counts are refreshed only while the flag is not 2. The check below reads the
                // flag again, so the same tick can still end the dialog.
                if (commFlg.Flg != 2)
                {
                    idx = 2;
                    // プログレスバー参照の件数データ
                    // ここを呼ばれると検索などがブロックされていても止まらない！
                    try
                    {
                        *pnSumOfAccecDat = this.funcCodeCollection.getSizeAllCommData();
                        *pnSumOfEndDat = this.funcCodeCollection.getSizeEndCommData();
                    }
                    catch
                    {
                        *pnSumOfAccecDat = 0;
                        *pnSumOfEndDat = 0;
                    }



                    idx = 3;
                    // A zero total skips the update, which also keeps SetValue from dividing by
                    // zero.
                    if (*pnSumOfAccecDat != 0)
                    {
                        idx = 4;
                        if (this.InvokeRequired)
                        {
                            idx = 5;
                            this.Invoke(
                                    new SetValueDelegate(SetValue)
                                );
                        }
                        else
                        {
                            //プログレスバーの値をセットする
                            SetValue();
                        }

                    }
                }

                idx = 6;
                if (commFlg.Flg == 2)
                {
                    idx = 7;
                    // Stops further ticks before the dialog is disposed.
                    Timer.Enabled = false;
                    Timer.Stop();
                    // Reset to 0 here; EndDialog then sets it to 3.
                    commFlg.Flg = 0;
                    idx = 8;
                    if (this.InvokeRequired)
                    {
                        idx = 9;
                        this.Invoke(
                            new EndDialogDelegate(EndDialog)
                        );
                    }
                    else
                    {
                        EndDialog();
                    }
                }

                idx = 10;
                if (*pnSumOfAccecDat != 0)
                {
                    idx = 11;
                    // True when every record is finished, for example 250 of 250.
                    if (*pnSumOfAccecDat <= *pnSumOfEndDat)
                    {
                        idx = 12;

                        // 終了フラグ
                        if (endFlg)
                        {
                            idx = 13;
                            if (this.InvokeRequired)
                            {
                                idx = 14;
                                this.Invoke(
                                    new EndLabelTextSetDelegate(EndLabelTextSet)
                                );
                            }
                            else
                            {
                                // 終了文言
                                EndLabelTextSet();
                            }
                        }
                    }
                }

                idx = 15;
                // キャンセルフラグ
                if (cancelFlg)
                {
                    idx = 16;
                    if (this.InvokeRequired)
                    {
                        idx = 17;
                        this.Invoke(
                            new CancelLabelTextSetDelegate(CancelLabelTextSet)
                        );
                    }
                    else
                    {
                        // キャンセル文言
                        CancelLabelTextSet();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the tick, including one from Invoke, is logged with idx and
                // swallowed, so the timer keeps running.
                ALRIRIO.Common.WriteTrapMessage("[DEBUG:CommWrite:MyClock]" + idx + Environment.NewLine+ ex.Message 
                                                     + Environment.NewLine + ex.Source.ToString() + Environment.NewLine + ex.Data.ToString());
            }
        }

		private void button_Cancel_Click(object sender, EventArgs e)
		{
			CommCancel(true);
		}

		private void InfoDialog_CommWrite_FormClosing(object sender, FormClosingEventArgs e)
		{
			// CloseReason.None does not count as a cancel; any other close reason does.
			CommCancel(e.CloseReason != CloseReason.None);
		}

		/// <summary>
		/// Communication cancellation
		/// </summary>
		/// <param name="isCancel">true if it is a cancellation</param>
		/// <remarks></remarks>
		private void CommCancel(bool isCancel)
		{
			//もし、処理速度が速くて ４件以上の描画に時間がかかり キャンセルが利かなかった(bug843)否応なしにも
			//今の件数で中断。

			ALRIRIO.Class.Singleton nCancelFlg = ALRIRIO.Class.Singleton.Instance;
			// A cancel is accepted while records remain (100 of 250) or while no total is known
			// yet. At 250 of 250 it is ignored.
			if (*pnSumOfAccecDat > *pnSumOfEndDat || *pnSumOfAccecDat <= 0)
			{
				// Only the first request acts: NCancelFlg is 0 until this sets it to 10, and the
				// bar must already have moved past 0.
				if (isCancel && nCancelFlg.NCancelFlg == 0 && progressBar_Comm.Value > 0)
				{
					nCancelFlg.NCancelFlg = 10;
					cancelFlg = true;
					button_Cancel.Enabled = false;
					this.funcCodeCollection.setUserCancelFlg(SRV_PRD_RET_ERR_USER_CANCEL); // "ユーザーキャンセルフラグを立てるんじゃー！"メソッド
				}
			}
		}
		#region チェック用処理

		// 同じ処理をマルチスレッド内から呼ぶとき用
		private delegate void CancelLabelTextSetDelegate();
		/// <summary>
		/// These parameterless delegates let Control.Invoke run the matching methods on the UI
		/// thread when the timer thread calls them.
		/// </summary>
		private delegate void EndDialogDelegate();
		private delegate void EndLabelTextSetDelegate();
		private delegate void SetValueDelegate();
		#endregion


	}
}
