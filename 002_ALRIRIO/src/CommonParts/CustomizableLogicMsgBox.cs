using System.Windows.Forms;

namespace CommonParts
{
	/// <summary>
	/// Common message boxes of the customizable logic editor.
	/// </summary>
	public static class CustomizableLogicMsgBox
	{
		private static string Caption
		{
			get { return Application.ProductName; }
		}

		public static DialogResult ShowRangeOver(decimal dMin, decimal dMax)
		{
			return MessageBox.Show(string.Format("Enter a value from {0} to {1}.", dMin, dMax), Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static DialogResult ShowRangeOver(NumericUpDown numericUpDown)
		{
			return ShowRangeOver(numericUpDown.Minimum, numericUpDown.Maximum);
		}

		public static DialogResult ShowStringLengthOver(int nMaxLength)
		{
			return MessageBox.Show(string.Format("Enter at most {0} characters.", nMaxLength), Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static DialogResult ShowFileWriteFailed(string strFilePath)
		{
			return MessageBox.Show(string.Format("The file could not be written.\n{0}", strFilePath), Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static DialogResult ShowFileReadFailed(string strFilePath)
		{
			return MessageBox.Show(string.Format("The file could not be read.\n{0}", strFilePath), Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
