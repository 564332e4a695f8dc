/*
 * Wraps a control so it can be dragged on a logic canvas, keeping its position and size at 100%
 * scale as the stored values from which the view is rebuilt. ApplyScale turns those values into
 * view size and location through CustomizableLogicFunc.Convert_ViewPoint and the canvas's
 * ToClientPoint. After each drag move, Move turns the new on-screen location back into a 100%
 * position with ToLogicalPoint and Convert_GridPoint. OnDragStart records the location so that
 * OnDragEnd tells the canvas only when the control really moved. The symbol subclass reports
 * itself locked whenever its symbol is not editable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlDesigner;

namespace ALRIRIO
{
    /// <summary>
    /// Dragging of a control on a logic canvas: moves snap to the grid and keep the 100% scale
    /// position for zooming.
    /// </summary>
    public class CustomizableLogicDraggableControl : DraggableControl
    {
        /// <summary>
        /// Position in logical 100% coordinates; written by Move and read by ApplyScale.
        /// </summary>
        private Point m_scale100Location = Point.Empty;
        /// <summary>
        /// While empty, ApplyScale leaves the control's current size alone.
        /// </summary>
        private Size m_scale100Size = Size.Empty;
        /// <summary>
        /// Compared with the final location in OnDragEnd to tell a real move from a click.
        /// </summary>
        private Point m_locationAtDragStart = Point.Empty;

        public CustomizableLogicDraggableControl(Control control)
            : base(control)
        {
        }

        /// <summary>Location at 100% scale.</summary>
        public Point Scale100Location
        {
            get { return m_scale100Location; }
            set { m_scale100Location = value; }
        }

        /// <summary>Size at 100% scale.</summary>
        public Size Scale100Size
        {
            get { return m_scale100Size; }
            set { m_scale100Size = value; }
        }

        protected int DisplayScale
        {
            get
            {
                // Without a canvas parent the scale is 100, so both conversions return their input
                // unchanged.
                CustomizableLogicCanvasControl canvas = (Control != null) ? Control.Parent as CustomizableLogicCanvasControl : null;
                return (canvas != null) ? canvas.DisplayScale : 100;
            }
        }

        /// <summary>Sets the view size and location from the 100% values for the scale.</summary>
        public void ApplyScale(int nScale)
        {
            if (Control == null)
            {
                return;
            }
            if (!m_scale100Size.IsEmpty)
            {
                Control.Size = CustomizableLogicFunc.Convert_ViewPoint(m_scale100Size, nScale);
            }
            CustomizableLogicCanvasControl canvas = Control.Parent as CustomizableLogicCanvasControl;
            // Example: a 100% location of (40,20) at scale 150 becomes (60,30) before the canvas
            // turns it into a client point.
            Point view = CustomizableLogicFunc.Convert_ViewPoint(m_scale100Location, nScale);
            Control.Location = (canvas != null) ? canvas.ToClientPoint(view) : view;
        }

        public override void Move(Rectangle rcMovable, ref int nMoveX, ref int nMoveY, bool bMultipleMove)
        {
            // The base move runs first, so Control.Location already holds the new position when it
            // is converted back.
            base.Move(rcMovable, ref nMoveX, ref nMoveY, bMultipleMove);
            if (Control != null)
            {
                CustomizableLogicCanvasControl canvas = Control.Parent as CustomizableLogicCanvasControl;
                Point logical = (canvas != null) ? canvas.ToLogicalPoint(Control.Location) : Control.Location;
                // Example: a logical point of (75,30) at display scale 150 is stored as (50,20).
                // This uses the canvas's current scale, not the value last given to ApplyScale.
                m_scale100Location = CustomizableLogicFunc.Convert_GridPoint(logical, DisplayScale);
            }
        }

        protected override void OnDragStart(object sender, MouseEventArgs e)
        {
            base.OnDragStart(sender, e);
            if (Control != null)
            {
                m_locationAtDragStart = Control.Location;
            }
        }

        protected override void OnDragEnd(object sender, MouseEventArgs e)
        {
            base.OnDragEnd(sender, e);
            if (Control == null)
            {
                return;
            }
            CustomizableLogicCanvasControl canvas = Control.Parent as CustomizableLogicCanvasControl;
            // A press and release without movement leaves the location equal to the start, so
            // OnControlsMoved is not called.
            if (Control.Location != m_locationAtDragStart && canvas != null)
            {
                canvas.OnControlsMoved();
            }
        }
    }

    /// <summary>
    /// Dragging of a symbol.
    /// </summary>
    public class CustomizableLogicDraggableSymbol : CustomizableLogicDraggableControl
    {
        public CustomizableLogicDraggableSymbol(CustomizableLogicSymbolControl symbol)
            : base(symbol)
        {
        }

        public CustomizableLogicSymbolControl Symbol
        {
            get { return Control as CustomizableLogicSymbolControl; }
        }

        public override bool Locked
        {
            get
            {
                CustomizableLogicSymbolControl symbol = Symbol;
                // A symbol that is not editable counts as locked whatever base.Locked holds. The
                // setter still stores the value, which takes effect again once the symbol becomes
                // editable.
                if (symbol != null && !symbol.IsEditable)
                {
                    return true;
                }
                return base.Locked;
            }
            set { base.Locked = value; }
        }
    }
}
