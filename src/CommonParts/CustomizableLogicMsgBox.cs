/*
 * Warning and error boxes for the logic editor. Each one formats a single resource string with its
 * argument, uses the product name as the title, and returns the button pressed.
 */
using System.Windows.Forms;

namespace CommonParts
{
	/// <summary>
	/// Common message boxes of the customizable logic editor.
	/// </summary>
	public static class CustomizableLogicMsgBox
	{
		/// <summary>
		/// The title is read on every call, so it follows the product name of the running
		/// application.
		/// </summary>
		private static string Caption
		{
			get { return Application.ProductName; }
		}

		public static DialogResult ShowRangeOver(decimal dMin, decimal dMax)
		{
			return MessageBox.Show(string.Format(ALRIRIO.CustomizableLogicResources.Parameter_Range_Format, dMin, dMax), Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static DialogResult ShowRangeOver(NumericUpDown numericUpDown)
		{
			// The message shows the control's own limits, so it matches the range the control
			// enforces; a null control throws here.
			return ShowRangeOver(numericUpDown.Minimum, numericUpDown.Maximum);
		}

		public static DialogResult ShowStringLengthOver(int nMaxLength)
		{
			return MessageBox.Show(string.Format(ALRIRIO.CustomizableLogicResources.Parameter_MaxLength_Format, nMaxLength), Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static DialogResult ShowFileWriteFailed(string strFilePath)
		{
			return MessageBox.Show(string.Format(ALRIRIO.CustomizableLogicResources.FileWrite_Failed_Format, strFilePath), Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static DialogResult ShowFileReadFailed(string strFilePath)
		{
			return MessageBox.Show(string.Format(ALRIRIO.CustomizableLogicResources.FileRead_Failed_Format, strFilePath), Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
