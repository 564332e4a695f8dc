/*
 * Polls the device once per second while an operation runs, showing progress text until a result
 * ends the dialog. Each timer tick stops the timer, calls GetInvStatus, and closes the form on
 * failure or FINISH, or restarts the timer otherwise. GetInvStatus checks bit 11 of M14, reading
 * the alarm code from M16 when that bit is set. It then reads the progress code from
 * PresentData.FunctionCode, or from "k80" when that is empty. Any read exception ends with EXP.
 * After the dialog closes, the caller reads the result with GetExitCase and the alarm text with
 * GetAlmCode.
 */
using System;
using System.Windows.Forms;
using ALRIRIO.Class;

namespace VGX_FuncCode_Dialog
{
	public class InfoDialog_Communicating : Form
	{
		public enum ATT_EXIT_STATUS
		{
			FINISH,
			DISP_CANCEL,
			TP_STOP,
			ABNORMALITY,
			ALARM,
			BX,
			TIMEOUT,
			EXP
		}

		/// <summary>
		/// Defaults to DISP_CANCEL, so closing the form by any path that sets no result reports a
		/// cancel.
		/// </summary>
		private ATT_EXIT_STATUS exitCase = ATT_EXIT_STATUS.DISP_CANCEL;

		private readonly short selectKyoku;

		private readonly ushort selectTun;

		private readonly AutoTuningInfo autoInfo;

		/// <summary>
		/// Null unless the alarm bit was set and M16 returned a non-zero code.
		/// </summary>
		private string almCode;

		private const int STATUS_MAX = 100;

		private AlarmCodeXml m_AlarmCodeXML;

		private System.ComponentModel.IContainer components;

		private Label label_1;

		private Button button_Cancel;

		private Label label_Progress;

		private Timer timer_Status;

		private ProgressBar progressBar_Status;

		private Label label_PerStatus;

		/// <summary>
		/// Private, so outside code must use the constructor that supplies the tuning info and
		/// alarm table.
		/// </summary>
		private InfoDialog_Communicating()
		{
		}

		public InfoDialog_Communicating(short kyoku, ushort select, AutoTuningInfo info, AlarmCodeXml alarmCode)
		{
			InitializeComponent();
			FormBorderStyle = FormBorderStyle.FixedSingle;
			selectKyoku = kyoku;
			selectTun = select;
			autoInfo = info;
			SetLabel("");
			progressBar_Status.Visible = false;
			timer_Status.Interval = 1000;
			timer_Status.Start();
			m_AlarmCodeXML = alarmCode;
		}

		public void SetLabel(string inv_str)
		{
			label_Progress.Text = inv_str;
		}

		private void button_Cancel_Click(object sender, EventArgs e)
		{
			timer_Status.Stop();
			exitCase = ATT_EXIT_STATUS.DISP_CANCEL;
			Close();
		}

		private void InfoDialog_Communicating_FormClosing(object sender, FormClosingEventArgs e)
		{
			timer_Status.Stop();
		}

		private void timer_Status_Tick(object sender, EventArgs e)
		{
			// Stopped before the reads so a slow read cannot overlap the next interval; it
			// restarts only when polling continues.
			timer_Status.Stop();
			if (!GetInvStatus())
			{
				Close();
			}
			else if (exitCase == ATT_EXIT_STATUS.FINISH)
			{
				Close();
			}
			else
			{
				timer_Status.Start();
			}
		}

		private bool GetInvStatus()
		{
			ushort num = 0;
			try
			{
				// Isolates bit 11: a raw value of 0x0800 gives 1, and 0x07FF gives 0.
				num = (ushort)((PrdAdaptor.ReadFuncCode("M14") >> 11) & 1);
			}
			catch
			{
				exitCase = ATT_EXIT_STATUS.EXP;
				return false;
			}
			if (num == 1)
			{
				almCode = null;
				try
				{
					ushort num2 = PrdAdaptor.ReadFuncCode("M16");
					if (num2 != 0)
					{
						AlarmCodeXml.ErrorCode errorCode = m_AlarmCodeXML.GetErrorCode(num2);
						// The lookup runs only for a non-zero code, so M16 = 0 leaves almCode null
						// while still ending with ALARM.
						almCode = errorCode.Display;
					}
				}
				catch
				{
					exitCase = ATT_EXIT_STATUS.EXP;
					return false;
				}
			}
			if (num != 0)
			{
				exitCase = ATT_EXIT_STATUS.ALARM;
				return false;
			}
			ushort num3 = 0;
			try
			{
				if (string.IsNullOrEmpty(autoInfo.PresentData.FunctionCode))
				{
					num3 = PrdAdaptor.ReadFuncCode("k80");
				}
				else
				{
					num3 = PrdAdaptor.ReadFuncCode(autoInfo.PresentData.FunctionCode);
				}
			}
			catch
			{
				exitCase = ATT_EXIT_STATUS.EXP;
				return false;
			}
			// A progress code of 0 is the only value that ends polling successfully, and 30 is the
			// only value that ends it as ABNORMALITY; every other value just updates the label.
			if (num3 == 0)
			{
				timer_Status.Stop();
				exitCase = ATT_EXIT_STATUS.FINISH;
				return true;
			}
			if (num3 == 30)
			{
				timer_Status.Stop();
				exitCase = ATT_EXIT_STATUS.ABNORMALITY;
				return false;
			}
			SetLabel(autoInfo.ConvertPresentToString(num3));
			return true;
		}

		private string GetInvFuncCodeValue(string fc, ushort format)
		{
			ushort num = 0;
			// An empty code skips the read and formats 0; a failed read returns null instead of a
			// formatted string.
			if (fc != "")
			{
				try
				{
					num = PrdAdaptor.ReadFuncCode(fc);
				}
				catch
				{
					return null;
				}
			}
			return autoInfo.ToDataFormatString(num, format);
		}

		public ATT_EXIT_STATUS GetExitCase()
		{
			return exitCase;
		}

		public string GetAlmCode()
		{
			return almCode;
		}

		private void label_Progress_Click(object sender, EventArgs e)
		{
		}

		private void InfoDialog_Communicating_KeyDown(object sender, KeyEventArgs e)
		{
			// Every key event with Alt held is marked as handled.
			if (e.Alt)
			{
				e.Handled = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoDialog_Communicating));
			label_1 = new Label();
			button_Cancel = new Button();
			label_Progress = new Label();
			timer_Status = new Timer(components);
			progressBar_Status = new ProgressBar();
			label_PerStatus = new Label();
			SuspendLayout();
			resources.ApplyResources(label_1, "label_1");
			label_1.Name = "label_1";
			resources.ApplyResources(button_Cancel, "button_Cancel");
			button_Cancel.Name = "button_Cancel";
			button_Cancel.UseVisualStyleBackColor = true;
			button_Cancel.Click += new EventHandler(button_Cancel_Click);
			resources.ApplyResources(label_Progress, "label_Progress");
			label_Progress.Name = "label_Progress";
			label_Progress.Click += new EventHandler(label_Progress_Click);
			timer_Status.Tick += new EventHandler(timer_Status_Tick);
			resources.ApplyResources(progressBar_Status, "progressBar_Status");
			progressBar_Status.Name = "progressBar_Status";
			resources.ApplyResources(label_PerStatus, "label_PerStatus");
			label_PerStatus.Name = "label_PerStatus";
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(label_PerStatus);
			Controls.Add(progressBar_Status);
			Controls.Add(label_Progress);
			Controls.Add(button_Cancel);
			Controls.Add(label_1);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "InfoDialog_Communicating";
			ShowIcon = false;
			ShowInTaskbar = false;
			FormClosing += new FormClosingEventHandler(InfoDialog_Communicating_FormClosing);
			KeyDown += new KeyEventHandler(InfoDialog_Communicating_KeyDown);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
