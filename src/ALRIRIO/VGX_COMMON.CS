using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using System.Management;
using AxGRPVGLDRLib;

namespace ALRIRIO
{
	public class CommStatus
	{
		public enum CommSts : int
		{
			CMS_ERR_DEF = -1,
			CMS_SUCCESS,
			CMS_ERR_FORMAT,
			CMS_ERR_COMMAND,
			CMS_ERR_CMDAUTH,
			CMS_ERR_ADDRESS,
			CMS_ERR_WRITEAUTH,
			CMS_ERR_RANGE,
			CMS_ERR_WRITING,
			CMS_ERR_PW_FUNC,
			CMS_ERR_PW_RW,
			CMS_ERR_RESERVED
		};

		static public int GetCommResult(ushort inSTR)
		{
			return (int)GetCommResult((byte)((inSTR & 0xFF00) >> 8));
		}

		static public CommSts GetCommResult(byte inSTR2)
		{
			CommSts rc = CommSts.CMS_SUCCESS;

			switch ((byte)((inSTR2 & 0x00F0) >> 4))
			{
				case 0:
					rc = CommSts.CMS_SUCCESS;
					break;
				case 1:
					rc = CommSts.CMS_ERR_FORMAT;
					break;
				case 2:
					rc = CommSts.CMS_ERR_COMMAND;
					break;
				case 3:
					rc = CommSts.CMS_ERR_CMDAUTH;
					break;
				case 4:
					rc = CommSts.CMS_ERR_ADDRESS;
					break;
				case 5:
					rc = CommSts.CMS_ERR_WRITEAUTH;
					break;
				case 6:
					rc = CommSts.CMS_ERR_RANGE;
					break;
				case 7:
					rc = CommSts.CMS_ERR_WRITING;
					break;
				case 8:
					rc = CommSts.CMS_ERR_PW_FUNC;
					break;
				case 9:
					rc = CommSts.CMS_ERR_PW_RW;
					break;
				default: // A - F
					rc = CommSts.CMS_ERR_RESERVED;
					break;
			}

			return rc;
		}

	}

	public class InstructionSwitchComboBox : ComboBox
	{
		//-------------------------------------------------------------------------------
		private InstructionSwitch m_oTargetFunction;
		public InstructionSwitch TargetFunction
		{
			get { return m_oTargetFunction; }
			set
			{
				m_oTargetFunction = value;
				updateItems();
			}
		}
		//-------------------------------------------------------------------------------
		public InstructionSwitchItem SelectedItemData
		{
			get
			{
				return SelectedItem as InstructionSwitchItem;
			}
		}

		public bool IsSelected { get { return SelectedIndex == -1 ? false : true; } }
		//-------------------------------------------------------------------------------
		public ushort WriteValue
		{
			get
			{
				if (SelectedValue is ushort)
				{
					return (ushort)SelectedValue;
				}

				return 0;
			}
		}
		//-------------------------------------------------------------------------------
	 
		public void updateItems()
		{
			DataSource = m_oTargetFunction == null ? null : m_oTargetFunction.BindingSource;
			DisplayMember = m_oTargetFunction == null ? string.Empty : "Caption";
			ValueMember = m_oTargetFunction == null ? string.Empty : "Value";
		}
		//-------------------------------------------------------------------------------
		public void resetItems()
		{
			DisplayMember = string.Empty;
			ValueMember = string.Empty;
			DataSource = null;
		}

	}

}
