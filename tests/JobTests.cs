/*
 * Drives the camera preset dialog through each of its jobs on the shipped module data: opening,
 * switching camera, View, execute, register, delete and closing. Each test loads the simulated
 * controller, builds a DialogRun whose steps read or work the dialog's private controls by
 * reflection, runs it, and then asserts on the values the steps captured, the message box texts
 * that were answered, and the buffer words read back from the simulated unit.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.CameraPresetTypeR;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.UnitToolCommonOperationController;
using Xunit;

namespace CameraPresetTypeR.Tests
{
    /// <summary>
    /// One test for each job of the dialog, on the shipped module data.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void OpenListsConnectedCamerasAndTheFirstCamerasPresets()
        {
            // Every test here starts from the shipped data with no lines appended, so the names,
            // addresses and counts expected below all come from that file.
            SimulatedController.Load(DialogRun.Data());
            // Values are captured into locals inside the step, which runs on the UI thread. They
            // are asserted only after Run returns, because Run disposes the dialog before it gives
            // control back.
            string title = null;
            string[] cameras = null;
            C1FlexGrid cameraGrid = null;
            C1FlexGrid presetGrid = null;
            int buttons = 0;
            DialogRun run = new DialogRun();
            run.Step(() =>
            {
                title = run.Dialog.Text;
                // GetItemText compares the string the combo box shows, not the bound item object.
                cameras = DialogRun.Get<ComboBox>(run.Dialog, "m_cameraComboBox").Items.Cast<object>()
                    .Select(i => DialogRun.Get<ComboBox>(run.Dialog, "m_cameraComboBox").GetItemText(i)).ToArray();
                cameraGrid = DialogRun.Get<C1FlexGrid>(run.Dialog, "m_cameraGrid");
                presetGrid = DialogRun.Get<C1FlexGrid>(run.Dialog, "m_presetGrid");
                buttons = presetGrid.Controls.OfType<Button>().Count();
            }).Run();

            Assert.True(run.Initialized);
            Assert.Equal(DialogRun.Format(StringID.IDS_INTELLIPRESET_DLG_BAR, "0040", "CAMERA-UNIT"), title);
            // Camera No.3 is absent, so a combo index is not the camera number minus one: index 1
            // is Camera No.2 and index 2 is Camera No.4.
            Assert.Equal(new[] { "Camera No.1", "Camera No.2", "Camera No.4" }, cameras);
            Assert.Equal(new object[] { "Example Optics", "PTZ-100", "Loading bay", "127.0.0.1" },
                Enumerable.Range(0, 4).Select(r => cameraGrid[r, 1]).ToArray());
            // The grid is expected to hold 17 rows, one more than its 16 row buttons.
            Assert.Equal(17, presetGrid.Rows.Count);
            Assert.Equal("Conveyor entry", presetGrid[2, 2]);
            Assert.Equal(DialogRun.Text(StringID.IDS_INTELLIPRESET_SETTING), presetGrid[5, 1]);
            Assert.Equal(DialogRun.Text(StringID.IDS_INTELLIPRESET_NOSET), presetGrid[16, 1]);
            Assert.Equal(16, buttons);
            // Opening on the shipped data must raise no message box at all.
            Assert.Empty(run.Messages);
        }
    
        [Fact]
        public void ChoosingAnotherCameraShowsItsPresetsAndNoticeOnce()
        {
            SimulatedController.Load(DialogRun.Data());
            bool[] execEnabled = null;
            bool registEnabled = true;
            string name = null;
            DialogRun run = new DialogRun();
            ComboBox combo = null;
            // The combo box is kept in a local so that later steps can switch cameras without
            // fetching it again.
            run.Step(() => { combo = DialogRun.Get<ComboBox>(run.Dialog, "m_cameraComboBox"); combo.SelectedIndex = 1; })
               .Step(() =>
               {
                   execEnabled = DialogRun.Get<Button[]>(run.Dialog, "m_execButtonList").Select(b => b.Enabled).ToArray();
                   registEnabled = DialogRun.Get<Button>(run.Dialog, "m_registButton").Enabled;
                   name = (string)DialogRun.Get<C1FlexGrid>(run.Dialog, "m_presetGrid")[3, 2];
               })
               .Step(() => combo.SelectedIndex = 0)
               .Step(() => combo.SelectedIndex = 1)
               .Run();

            Assert.Equal(new[] { DialogRun.Format(StringID.IDS_INTELLIPRESET_PTZ_PERMISSION_MESSAGE, DialogRun.Text(StringID.IDS_INTELLIPRESET_PRESET_REGIST_DELETE)) }, run.Messages);
            Assert.Equal("Gripper", name);
            // Of the 16 exec buttons, only indices 0 and 2 are expected to be enabled for the
            // second camera, and register is disabled.
            Assert.Equal(Enumerable.Range(0, 16).Select(i => i == 0 || i == 2).ToArray(), execEnabled);
            Assert.False(registEnabled);
        }
    
        [Fact]
        public void ViewIsOfferedWithTheCameraPageInBothDialogs()
        {
            // Mono's shell execute finds no URL handler here, so the page that View opens is read
            // from the register dialog, which gets it from the main dialog.
            SimulatedController.Load(DialogRun.Data());

            Assert.Equal(new object[] { true, true, "http://127.0.0.1:8080/" }, ViewButtons());
        }

        /// <summary>
        /// Whether View is enabled in the main and in the register dialog, and the page that the
        /// register dialog's View opens.
        /// </summary>
        internal static object[] ViewButtons()
        {
            // Slot 0 holds whether the main View is enabled, slot 1 whether the register dialog's
            // View is enabled, and slot 2 the register dialog's m_cameraURL.
            object[] view = new object[3];
            DialogRun run = new DialogRun();
            run.Step(() =>
               {
                   view[0] = DialogRun.Get<Button>(run.Dialog, "m_viewButton").Enabled;
                   // PerformClick opens the register dialog modally, so this step keeps running;
                   // DialogRun still starts the next step because a register dialog is open.
                   DialogRun.Get<Button>(run.Dialog, "m_registButton").PerformClick();
               })
               .Step(DialogRun.In<CameraPresetRegistDlg>(regist =>
               {
                   view[1] = DialogRun.Get<Button>(regist, "m_viewButton").Enabled;
                   view[2] = DialogRun.Get<string>(regist, "m_cameraURL");
                   // Cancelling the register dialog lets the first step return, after which Run
                   // closes the main dialog.
                   regist.DialogResult = DialogResult.Cancel;
               }))
               .Run();
            return view;
        }

        [Fact]
        public void ExecuteSendsThePresetAndReportsSuccess()
        {
            SimulatedController.Load(DialogRun.Data());
            Button button = null;
            DialogRun run = new DialogRun();
            run.Step(() => DialogRun.Get<ComboBox>(run.Dialog, "m_cameraComboBox").SelectedIndex = 1)
               .Step(() => { button = DialogRun.Get<Button[]>(run.Dialog, "m_execButtonList")[2]; button.PerformClick(); })
               .Step(() => Assert.Equal(DialogRun.Text(StringID.IDS_INTELLIPRESET_MOVE), button.Text))
               .Run();

            Assert.Equal(DialogRun.Text(StringID.IDS_INTELLIPRESET_MOVE_COMP_MESSAGE), run.Messages.Last());
            // Combo index 1 is Camera No.2 and button index 2 was clicked, so the expected words
            // are 2 and 1 << 2 = 4, a single bit at the button's index.
            Assert.Equal(new ushort[] { 2, 1 << 2 }, DialogRun.Words(47059, 2));
            Assert.Equal(new ushort[] { 0, 0 }, DialogRun.Words(44000, 2));
        }
    
        [Fact]
        public void RegisterWritesNumberAndNameAndReloadsTheList()
        {
            SimulatedController.Load(DialogRun.Data());
            object[] row = null;
            DialogRun run = new DialogRun();
            run.Step(() => DialogRun.Get<Button>(run.Dialog, "m_registButton").PerformClick())
               .Step(DialogRun.In<CameraPresetRegistDlg>(regist =>
               {
                   // List index 3 is expected to be reported as preset 4 in the completion
                   // message.
                   DialogRun.Get<ComboBox>(regist, "m_presetNoComboBox").SelectedIndex = 3;
                   DialogRun.Get<TextBox>(regist, "m_presetNameTextBox").Text = "Dock";
                   DialogRun.Get<Button>(regist, "m_okButton").PerformClick();
               }))
               .Step(() =>
               {
                   C1FlexGrid grid = DialogRun.Get<C1FlexGrid>(run.Dialog, "m_presetGrid");
                   row = new[] { grid[4, 1], grid[4, 2] };
               })
               .Run();

            Assert.Equal(new[] { DialogRun.Format(StringID.IDS_INTELLIPRESET_REGIST_COMP_MESSAGE, 4) }, run.Messages);
            // The expected words are 1 for the first camera (the default selection), 1 << 3 = 8
            // for list index 3, then the name one character per word, ending in 0.
            Assert.Equal(new ushort[] { 1, 1 << 3, 'D', 'o', 'c', 'k', 0 }, DialogRun.Words(47025, 7));
            Assert.Equal(new object[] { DialogRun.Text(StringID.IDS_INTELLIPRESET_SETTING), "Dock" }, row);
        }

        [Fact]
        public void DeleteSendsTheTickedPresetsAndReloadsTheList()
        {
            SimulatedController.Load(DialogRun.Data());
            object[] status = null;
            // The single Yes answers the delete confirmation; the completion box that follows gets
            // the default No.
            DialogRun run = new DialogRun().Answer(DialogResult.Yes);
            run.Step(() => DialogRun.Get<Button>(run.Dialog, "m_deleteButton").PerformClick())
               .Step(DialogRun.In<CameraPresetDeleteDlg>(delete =>
               {
                   DialogRun.Get<Button>(delete, "m_selectAllButton").PerformClick();
                   // Select all followed by release all exercises both buttons and leaves nothing
                   // ticked, so only the two rows clicked below are sent.
                   DialogRun.Get<Button>(delete, "m_releaseAllButton").PerformClick();
                   C1FlexGrid grid = DialogRun.Get<C1FlexGrid>(delete, "m_editGrid");
                   foreach (int presetRow in new[] { 1, 5 })
                   {
                       Rectangle cell = grid.GetCellRect(presetRow, 0, false);
                       // OnMouseClick is protected, so it is called by reflection at the centre of
                       // the row's column 0 cell.
                       DialogRun.Call(grid, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0));
                   }
                   DialogRun.Get<Button>(delete, "m_okButton").PerformClick();
               }))
               .Step(() =>
               {
                   C1FlexGrid grid = DialogRun.Get<C1FlexGrid>(run.Dialog, "m_presetGrid");
                   status = new[] { grid[1, 1], grid[2, 1], grid[5, 1] };
               })
               .Run();

            Assert.Equal(new[] { DialogRun.Text(StringID.IDS_INTELLIPRESET_DELETE_CONF_MESSAGE), DialogRun.Text(StringID.IDS_INTELLIPRESET_DELETE_COMP_MESSAGE) }, run.Messages);
            // Rows 1 and 5 map to bits 0 and 4, giving 1 | 1 << 4 = 17 after the camera number 1.
            Assert.Equal(new ushort[] { 1, 1 | 1 << 4 }, DialogRun.Words(47062, 2));
            string registered = DialogRun.Text(StringID.IDS_INTELLIPRESET_SETTING);
            string unregistered = DialogRun.Text(StringID.IDS_INTELLIPRESET_NOSET);
            // The unticked row 2 stays registered, while the ticked rows 1 and 5 read back as
            // unregistered.
            Assert.Equal(new object[] { unregistered, registered, unregistered }, status);
        }

        [Fact]
        public void EscClosesTheDialogAndDisposeReleasesTheConnection()
        {
            SimulatedController.Load(DialogRun.Data());
            DialogRun run = new DialogRun();
            // ProcessDialogKey is protected, so Escape is fed to it by reflection; the dialog is
            // expected to close with Cancel.
            run.Step(() => DialogRun.Call(run.Dialog, "ProcessDialogKey", Keys.Escape)).Run();

            Assert.Equal(DialogResult.Cancel, run.Result);
            // The handler is read after Run, when the dialog has already been disposed.
            Assert.Null(DialogRun.Get(run.Dialog, "m_handler"));

            // A host that disposes the dialog through a using block releases the same.
            CameraPresetDlg disposed = null;
            // The dialog is created on the shared UI thread and disposed by the using block
            // without ShowDialog ever being called.
            DialogRun.OnUiThread(() => { using (disposed = new CameraPresetDlg()) { disposed.Initialize(); } });
            Assert.Null(DialogRun.Get(disposed, "m_handler"));
            Assert.Null(DialogRun.Get(disposed, "m_stringTable"));
        }
    }
}
