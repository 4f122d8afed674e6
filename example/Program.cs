using System;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.CameraPresetTypeR;

namespace CameraPresetExample
{
    /// <summary>
    /// The host's part: create the dialog, initialize it, show it when that succeeded, dispose it.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            CameraPresetDlg dlg = new CameraPresetDlg();
            if (dlg.Initialize())
            {
                dlg.ShowDialog();
            }
            dlg.Dispose();
        }
    }
}
