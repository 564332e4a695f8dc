/*
 * Drawing label that shows a monitor value in the configured monitor value color, aligned as the
 * caller asks.
 */
using System.Drawing;

namespace ALRIRIO
{
	internal class CustomizableLogicMonitorValueLabel : CustomizableLogicDrawingLabel
	{
        public CustomizableLogicMonitorValueLabel(Color backColor, ContentAlignment eTextAlign) : base(backColor)
        {
            ForeColor = CustomizableLogicIni.MONITOR.MonitorValueRGB;
            this.TextAlign = eTextAlign;
        }

	}
}
