/*
 * Paints a two-pixel etched rule across the control's full width, a dark line just above a light
 * one at the vertical centre.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CustomControl
{
	/// <summary>
	/// A horizontal etched separator line.
	/// </summary>
	public class SplitterLine : Control
	{
		public SplitterLine()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			this.TabStop = false;
			this.Size = new Size(100, 2);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int y = this.Height / 2;
			using (Pen dark = new Pen(SystemColors.ControlDark))
			using (Pen light = new Pen(SystemColors.ControlLightLight))
			{
				// Height 2 gives y = 1, so the dark line is on row 0 and the light line on row 1;
				// at height 1 the dark row clamps to 0 and the light line overdraws it.
				e.Graphics.DrawLine(dark, 0, y - 1 < 0 ? 0 : y - 1, this.Width, y - 1 < 0 ? 0 : y - 1);
				e.Graphics.DrawLine(light, 0, y, this.Width, y);
			}
		}
	}
}
