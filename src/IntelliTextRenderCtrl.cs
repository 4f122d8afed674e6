/*
 * Walks a WinForms control tree depth-first and sets UseCompatibleTextRendering to false on every
 * Label, Button, CheckBox, RadioButton and GroupBox, so they draw text with GDI instead of GDI+.
 */
using System.Windows.Forms;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.CameraPresetTypeR
{
    public class IntelliTextRenderCtrl
    {
        public static void ChgTextRender(Control.ControlCollection ctrls)
        {
            // A null collection makes the call return without doing anything.
            if (ctrls == null)
            {
                return;
            }
            foreach (Control ctrl in ctrls)
            {
                // A control of any other type keeps its setting, but its children are still
                // visited below.
                if (ctrl is Label)
                {
                    (ctrl as Label).UseCompatibleTextRendering = false;
                }
                if (ctrl is Button)
                {
                    (ctrl as Button).UseCompatibleTextRendering = false;
                }
                if (ctrl is CheckBox)
                {
                    (ctrl as CheckBox).UseCompatibleTextRendering = false;
                }
                if (ctrl is RadioButton)
                {
                    (ctrl as RadioButton).UseCompatibleTextRendering = false;
                }
                if (ctrl is GroupBox)
                {
                    (ctrl as GroupBox).UseCompatibleTextRendering = false;
                }
                // Recursing into each child's own Controls reaches controls nested inside panels
                // and group boxes at any depth.
                ChgTextRender(ctrl.Controls);
            }
        }
    }
}
