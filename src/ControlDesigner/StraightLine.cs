/*
 * Draws a line as a plain control: its direction, length and width are kept in fields and turned
 * into the control's Size, which the constructor and each property setter recompute through
 * UpdateSize, and the visible line is the control's background.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ControlDesigner
{
	/// <summary>
	/// Direction of a straight line.
	/// </summary>
	public enum LineTypes : sbyte
	{
		Horizontal = 0,
		Vertical,
	}

	/// <summary>
	/// A straight line drawn as a thin control (filled with BackColor).
	/// </summary>
	public class StraightLine : Control
	{
		private LineTypes m_eLineType;
		private int m_nLength;
		private short m_sLineWidth;

		public StraightLine(LineTypes type, Point pointLocation, int nLength, short sLineWidth)
		{
			m_eLineType = type;
			m_nLength = nLength;
			m_sLineWidth = sLineWidth;
			this.Location = pointLocation;
			UpdateSize();
		}

		public LineTypes LineType
		{
			get { return m_eLineType; }
			set { m_eLineType = value; UpdateSize(); }
		}

		public int Length
		{
			get { return m_nLength; }
			set { m_nLength = value; UpdateSize(); }
		}

		public short LineWidth
		{
			get { return m_sLineWidth; }
			set { m_sLineWidth = value; UpdateSize(); }
		}

		/// <summary>
		/// Clamps before sizing: for example Vertical with length -5 and width 0 gives Size(1, 0).
		/// </summary>
		private void UpdateSize()
		{
			int nWidth = (m_sLineWidth < 1) ? 1 : m_sLineWidth;
			int nLength = (m_nLength < 0) ? 0 : m_nLength;
			if (m_eLineType == LineTypes.Horizontal)
			{
				this.Size = new Size(nLength, nWidth);
			}
			else
			{
				this.Size = new Size(nWidth, nLength);
			}
		}
	}
}
