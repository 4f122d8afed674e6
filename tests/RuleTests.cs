/*
 * Checks the rules that the preset dialog's jobs rest on: failures at opening, permission modes,
 * when View is allowed, a request area held by another party, failed requests, register input
 * checks, registering by double click, and delete with nothing ticked. Tests load the shipped
 * data, some with lines appended or the data swapped partway through a run to change what the
 * simulated unit reports. They then assert on the answered message texts, button states and buffer
 * words read back.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.CameraPresetTypeR;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.UnitToolCommonOperationController;
using Mileria.GXW3.Resource.StringTable.Managed;
using Xunit;

namespace CameraPresetTypeR.Tests
{
    /// <summary>
    /// The checks, branches and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// The host's message for a controller that does not answer is compared as a literal, not
        /// through DialogRun.Text.
        /// </summary>
        private static readonly string NOT_ANSWERING = "The programmable controller does not answer.";

        /// <summary>
        /// Each row's lines are split on '|' and appended to the shipped data. The second column
        /// names a StringID field, or is "host" for the host's message, or is empty when no message
        /// box is expected.
        /// </summary>
        [Theory]
        [InlineData("camera1.status = 0|camera2.status = 0|camera4.status = 0", "IDS_INTELLIPRESET_CAMERA_NOT_SET_MESSAGE")]
        [InlineData("unit.startio = 0020", "IDS_INTELLIPRESET_ERR_UNITMISSMATCH")]
        [InlineData("controller.answers = no", "host")]
        [InlineData("unit.code = 6482", "")]
        public void OpeningFailsWithOneMessageOrNone(string lines, string message)
        {
            SimulatedController.Load(DialogRun.Data(lines.Split('|')));
            DialogRun run = new DialogRun().Run();

            Assert.False(run.Initialized);
            // For example, "IDS_INTELLIPRESET_ERR_UNITMISSMATCH" is read as a static field of
            // StringID by reflection and turned into its text, while the "unit.code = 6482" row
            // expects an empty list.
            string[] expected = (message == "host") ? new[] { NOT_ANSWERING }
                : (message.Length == 0) ? new string[0]
                : new[] { DialogRun.Text((GXW3StringID)typeof(StringID).GetField(message).GetValue(null)) };
            Assert.Equal(expected, run.Messages);
        }

        [Fact]
        public void PermissionModesDecideButtonsAndNotice()
        {
            SimulatedController.Load(DialogRun.Data());
            bool[] enable = null;
            bool[] disable = null;
            DialogRun run = new DialogRun();
            // Collects 18 flags: the 16 exec buttons, then register, then delete.
            Func<bool[]> buttons = () => DialogRun.Get<Button[]>(run.Dialog, "m_execButtonList").Select(b => b.Enabled)
                .Concat(new[] { DialogRun.Get<Button>(run.Dialog, "m_registButton").Enabled, DialogRun.Get<Button>(run.Dialog, "m_deleteButton").Enabled }).ToArray();
            run.Step(() => DialogRun.Get<ComboBox>(run.Dialog, "m_cameraComboBox").SelectedIndex = 2)
               .Step(() => { enable = buttons(); DialogRun.Get<ComboBox>(run.Dialog, "m_cameraComboBox").SelectedIndex = 0; })
               .Step(() => disable = buttons())
               .Run();

            Assert.Equal(new[] { DialogRun.Format(StringID.IDS_INTELLIPRESET_PTZ_PERMISSION_MESSAGE, DialogRun.Text(StringID.IDS_INTELLIPRESET_PRESET_REGIST_DELETE_EXEC)) }, run.Messages);
            // For Camera No.4, only exec button 15 is enabled, and register and delete are
            // disabled.
            Assert.Equal(Enumerable.Range(0, 18).Select(i => i == 15).ToArray(), enable);
            // Back on index 0, no exec button is enabled but register and delete are, and no
            // second notice is expected.
            Assert.Equal(Enumerable.Range(0, 18).Select(i => i >= 16).ToArray(), disable);
        }

        [Fact]
        public void ViewIsDisabledForTheDialogsOwnMaker()
        {
            // The private static constant is read by reflection so the test follows its value; the
            // appended line gives the first camera a maker that begins with it.
            string maker = (string)typeof(CameraPresetDlg).GetField("MELOOK_MAKER", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            SimulatedController.Load(DialogRun.Data("camera1.maker = " + maker + " Vision"));

            // The page address still reaches the register dialog even though View is disabled in
            // both dialogs.
            Assert.Equal(new object[] { false, false, "http://127.0.0.1:8080/" }, JobTests.ViewButtons());
        }

        [Fact]
        public void AnotherPartyHoldingTheRequestAreaIsNamedAndNothingIsSent()
        {
            SimulatedController.Load(DialogRun.Data("request.source = 2"));
            DialogRun run = new DialogRun();
            run.Step(() => DialogRun.Get<ComboBox>(run.Dialog, "m_cameraComboBox").SelectedIndex = 1)
               .Step(() => DialogRun.Get<Button[]>(run.Dialog, "m_execButtonList")[0].PerformClick())
               .Run();

            // The message names who holds the area through the IDS_INTELLIPRESET_GOT text.
            Assert.Equal(DialogRun.Format(StringID.IDS_INTELLIPRESET_CAMERA_OPERATING_MESSAGE, DialogRun.Text(StringID.IDS_INTELLIPRESET_GOT)), run.Messages.Last());
            // The request words are expected to read 2 and 0 after the exec click.
            Assert.Equal(new ushort[] { 2, 0 }, DialogRun.Words(44000, 2));
        }

        [Fact]
        public void FailedExecuteShowsTheErrorCodeInHexAndRestoresTheButtons()
        {
            // The preset is deleted elsewhere after the list was read: the unit refuses it.
            SimulatedController.Load(DialogRun.Data());
            bool[] enabled = null;
            DialogRun run = new DialogRun();
            run.Step(() => DialogRun.Get<ComboBox>(run.Dialog, "m_cameraComboBox").SelectedIndex = 1)
               .Step(() =>
               {
                   // Reloading before the click removes the second camera's preset 3 from what the
                   // unit reports, so the list the dialog shows is out of date.
                   SimulatedController.Load(DialogRun.Data().Replace("camera2.preset = 3 Gripper", ""));
                   DialogRun.Get<Button[]>(run.Dialog, "m_execButtonList")[2].PerformClick();
               })
               .Step(() => enabled = DialogRun.Get<Button[]>(run.Dialog, "m_execButtonList").Select(b => b.Enabled).ToArray())
               .Run();

            // The refusal code is expected as four hex digits, "1C02".
            Assert.Equal(DialogRun.Format(StringID.IDS_INTELLIPRESET_MOVE_NOT_COMP_MESSAGE, "1C02"), run.Messages.Last());
            // After the failure, the enabled set is the same as before the click: buttons 0 and 2.
            Assert.Equal(Enumerable.Range(0, 16).Select(i => i == 0 || i == 2).ToArray(), enabled);
        }

        [Fact]
        public void RequestCutOffByTheControllerFailsWithoutCodeAndOneHostMessage()
        {
            SimulatedController.Load(DialogRun.Data());
            bool result = true;
            int errorCode = -1;
            DialogRun run = new DialogRun();
            run.Step(() =>
            {
                // The handler is taken from the open dialog so that ExecPresetPosition can be
                // called directly once the data has been swapped for a controller that does not
                // answer.
                CameraPresetCabHandler handler = DialogRun.Get<CameraPresetCabHandler>(run.Dialog, "m_handler");
                SimulatedController.Load(DialogRun.Data("controller.answers = no"));
                result = handler.ExecPresetPosition(1, 1, out errorCode);
            }).Run();

            Assert.False(result);
            // A request that got no answer returns error code 0, and the host's message is
            // expected exactly once.
            Assert.Equal(0, errorCode);
            Assert.Equal(new[] { NOT_ANSWERING }, run.Messages);
        }

        [Fact]
        public void RegisterRefusesProhibitedCharactersAndDeclinedOverwrite()
        {
            SimulatedController.Load(DialogRun.Data());
            DialogRun run = new DialogRun();
            run.Step(() => DialogRun.Get<Button>(run.Dialog, "m_registButton").PerformClick())
               .Step(DialogRun.In<CameraPresetRegistDlg>(regist =>
               {
                   DialogRun.Get<ComboBox>(regist, "m_presetNoComboBox").SelectedIndex = 3;
                   DialogRun.Get<TextBox>(regist, "m_presetNameTextBox").Text = "Dock\u0007";
                   DialogRun.Get<Button>(regist, "m_okButton").PerformClick();
                   // Index 0 is preset 1, which the data already holds; the overwrite question
                   // gets the default No.
                   DialogRun.Get<ComboBox>(regist, "m_presetNoComboBox").SelectedIndex = 0;
                   DialogRun.Get<Button>(regist, "m_okButton").PerformClick();
                   // The register dialog stays open after both refusals, so the step closes it
                   // itself.
                   regist.DialogResult = DialogResult.Cancel;
               }))
               .Run();

            Assert.Equal(new[] { DialogRun.Text(StringID.IDS_INTELLIPRESET_PROHIBIT_CHARACTERS_MESSAGE), DialogRun.Format(StringID.IDS_INTELLIPRESET_PRESET_ALREADY_MESSAGE, 1) }, run.Messages);
            // Neither refused attempt writes the register words.
            Assert.Equal(new ushort[] { 0, 0 }, DialogRun.Words(47025, 2));
        }

        [Fact]
        public void DoubleClickOnARowRegistersThatPreset()
        {
            SimulatedController.Load(DialogRun.Data());
            object presetNo = null;
            string name = null;
            DialogRun run = new DialogRun();
            run.Step(() =>
               {
                   C1FlexGrid grid = DialogRun.Get<C1FlexGrid>(run.Dialog, "m_presetGrid");
                   System.Drawing.Rectangle cell = grid.GetCellRect(2, 2, false);
                   // OnMouseDoubleClick is protected, so it is called by reflection with a click
                   // count of 2, five pixels inside row 2, column 2.
                   DialogRun.Call(grid, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, cell.X + 5, cell.Y + 5, 0));
               })
               .Step(DialogRun.In<CameraPresetRegistDlg>(regist =>
               {
                   presetNo = DialogRun.Get<ComboBox>(regist, "m_presetNoComboBox").SelectedValue;
                   name = DialogRun.Get<TextBox>(regist, "m_presetNameTextBox").Text;
                   regist.DialogResult = DialogResult.Cancel;
               }))
               .Run();

            // The register dialog opens on preset 1 with its current name already filled in.
            Assert.Equal(1, presetNo);
            Assert.Equal("Conveyor entry", name);
        }

        [Fact]
        public void DeleteWithNothingTickedSendsNothing()
        {
            SimulatedController.Load(DialogRun.Data());
            DialogRun run = new DialogRun();
            run.Step(() => DialogRun.Get<Button>(run.Dialog, "m_deleteButton").PerformClick())
               .Step(DialogRun.In<CameraPresetDeleteDlg>(delete =>
               {
                   DialogRun.Get<Button>(delete, "m_okButton").PerformClick();
                   // The refusal leaves the delete dialog open, so the step cancels it.
                   delete.DialogResult = DialogResult.Cancel;
               }))
               .Run();

            Assert.Equal(new[] { DialogRun.Text(StringID.IDS_INTELLIPRESET_CANNOT_DELETE_ITEMS_MESSAGE) }, run.Messages);
            Assert.Equal(new ushort[] { 0, 0 }, DialogRun.Words(47062, 2));
        }
    }
}
