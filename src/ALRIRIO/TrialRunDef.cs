using System;
using Microsoft.Win32;
using System.Windows.Forms;


namespace ALRIRIO
{
	/// <summary>
	/// 試験走行定義集
	/// </summary>
	public static class TrialRunDef
	{
		/// <summary>
		/// カラムの番号定義
		/// </summary>
		public enum Control {
			/// <summary>
			/// Column numbers start at 0.
			/// </summary>
			MainControl = 0,
			TerminalControl = 1
		}

		/// <summary>
		/// マスク設定値
		/// </summary>
		public enum MaskPattern {
			/// <summary>
			/// マスクせず
			/// </summary>
			NotUse = -1,

			/// <summary>
			/// ON/OFF
			/// </summary>
			OnOrOff = 0,

			/// <summary>
			/// 強制OFF
			/// </summary>
			ForceOff = 1
		}

		/// <summary>
		/// ILM用定義
		/// </summary>
		public static class ILM_MONITOR_STS {
			/// <summary>
			/// The OK flags are separate bits 0x0008 and 0x0010. DRIVE_FREQUENCY is DRIVE_OPE |
			/// FREQUENCY_INST, which is 0x0001 | 0x0002 = 0x0003.
			/// </summary>
			public const UInt16 DRIVE_OPE_OK		= 0x0008;
			public const UInt16 FREQUENCY_INST_OK	= 0x0010;
			public const UInt16 DRIVE_FREQUENCY		= 0x0003;	
			public const UInt16 DRIVE_OPE			= 0x0001;
			public const UInt16 FREQUENCY_INST		= 0x0002;			
		}
	}
}
