using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// A split container that hands command keys to a control (the tab control: its canvas)
    /// while the focus is inside it, so editing keys reach the canvas.
    /// </summary>
    public class CustomizableLogicKeyInputSplitContainer : SplitContainer, ICustomizableLogicKeyInputControl
    {
        /// <summary>The control that takes the keys.</summary>
        public Control KeyInputControl { get; set; }

        public bool SendCmdKey(ref Message msg, Keys keyData)
        {
            ICustomizableLogicKeyInputControl target = GetTarget();
            return (target != null) && target.SendCmdKey(ref msg, keyData);
        }

        public void SendKeyEvent(KeyEventArgs e)
        {
            ICustomizableLogicKeyInputControl target = GetTarget();
            if (target != null)
            {
                target.SendKeyEvent(e);
            }
        }

        private ICustomizableLogicKeyInputControl GetTarget()
        {
            Control control = KeyInputControl;
            if (control == null || !control.ContainsFocus)
            {
                return null;
            }
            CustomizableLogicTabControl tabControl = control as CustomizableLogicTabControl;
            if (tabControl != null)
            {
                CustomizableLogicTabPage page = tabControl.SelectedCustomizableLogicTabPage;
                return (page != null) ? page.CanvasControl : null;
            }
            return control as ICustomizableLogicKeyInputControl;
        }
    }
}
