/*
 * Receives the control's COM event callbacks for double click and mouse down, up and move, and
 * forwards each one to the owning AxGrpVGLdr wrapper. Each callback builds an event-args object
 * and calls the wrapper's matching Raise method, passing the wrapper itself as sender.
 */
namespace AxGRPVGLDRLib {
    using System;

    /// <summary>
    /// With ClassInterfaceType.None, COM sees no generated class interface, so it reaches this
    /// object only through the event interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxGrpVGLdrEventMulticaster : GRPVGLDRLib._DGrpVGLdrEvents
    {
        
        private AxGrpVGLdr parent;

        public AxGrpVGLdrEventMulticaster(AxGrpVGLdr parent)
        {
            this.parent = parent;
        }

        public virtual void DblClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDblClick(parent, e);
        }

        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            // The button, shift and coordinate values pass into the args unchanged; the mouse up
            // and move handlers below do the same.
            AxGRPVGLDRLib._DGrpVGLdrEvents_MouseDownEvent e = new _DGrpVGLdrEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }

        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            AxGRPVGLDRLib._DGrpVGLdrEvents_MouseUpEvent e = new _DGrpVGLdrEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }

        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            AxGRPVGLDRLib._DGrpVGLdrEvents_MouseMoveEvent e = new _DGrpVGLdrEvents_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }
    }
}
