/*
 * A modal dialog for choosing one connected camera, viewing its details and its 16 preset
 * positions, and moving, registering or deleting presets through a CameraPresetCabHandler. The
 * constructor builds both grids and the per-row buttons, and Initialize must then succeed before
 * the form is shown, because it creates the handler, loads camera data and binds the camera combo
 * box. The selected combo value is a zero-based camera index that every handler uses to index
 * m_cameraInfo and m_ptzPermissionNotified and to address the handler. Selecting a camera
 * refreshes both grids, while preset moves run on a separate STA thread inside a BackgroundWorker
 * while a progress dialog is shown.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Mileria.GXW3.Resource.StringTable.Managed;
using Mileria.GXW3.Standard.Managed.Globalization;
using System.Globalization;



using System.Threading;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.CameraPresetTypeR
{
    /// <summary>
    /// [CameraPresetDlg] Camera preset definition.
    /// </summary>
    public partial class CameraPresetDlg : Form, IDisposable
    {
        /// <summary>
        /// CAMERA_COUNT sizes both per-camera arrays, and PRESET_COUNT sizes m_execButtonList and
        /// the preset info array. The preset grid's 17 rows minus 1 fixed header give the loop
        /// bound of 16, which must match PRESET_COUNT or the array indexing goes out of range.
        /// </summary>
        private const int CAMERA_COUNT = 4;
        private const int PRESET_COUNT = 16;
        /// <summary>
        /// Row height for both grids, equal to the designer's Rows.DefaultSize.
        /// </summary>
        private const int GRID_HEIGHT = 19;
        /// <summary>
        /// Compared as a substring of the camera maker, and a match disables the view button in
        /// UpdateCameraInfo. That enabled state is also passed on to the register dialog.
        /// </summary>
        private const String MELOOK_MAKER = "MITSUBISHI";
        /// <summary>
        /// Takes the camera address as {0} and the TCP port as {1}, and is used by both the view
        /// button and the register dialog.
        /// </summary>
        private const String CAMERA_URL_FORMAT = "http://{0}:{1}/";

        /// <summary>
        /// Back colour of the camera grid's fixed title column.
        /// </summary>
        private readonly Color CELL_DEFAULT_FIXED_BACKCOLOR = Color.FromArgb(214, 232, 255);
        private StringTable m_stringTable = null;
        /// <summary>
        /// Stays null until Initialize runs, and Load, the event handlers and Dispose all depend on
        /// it.
        /// </summary>
        private CameraPresetCabHandler m_handler = null;
        /// <summary>
        /// Index by camera number 0 to 3. m_ptzPermissionNotified false means that camera's
        /// permission notice has not been handled yet.
        /// </summary>
        private CameraPresetCabHandler.STCAMERAINFO[] m_cameraInfo = new CameraPresetCabHandler.STCAMERAINFO[CAMERA_COUNT];
        /// <summary>
        /// Filled in InitPresetInfoGrid, and a button's array index is its zero-based preset
        /// number, which becomes the bit position of the move command.
        /// </summary>
        private Button[] m_execButtonList = new Button[PRESET_COUNT];
        /// <summary>
        /// Set to true the first time a camera is selected, whatever its permission, so the notice
        /// appears at most once per camera while the dialog lives.
        /// </summary>
        private Boolean[] m_ptzPermissionNotified = new Boolean[CAMERA_COUNT];

        /// <summary>
        /// Constructor
        /// </summary>
        public CameraPresetDlg()
        {
            // Created before anything else because the font name and culture it supplies are
            // applied before InitializeComponent runs.
            m_stringTable = StringTable.CreateStringTable(this);

            Mileria.GXW3.Standard.Managed.FontSizeAdjustment.ChangeFontName(this, m_stringTable.GetFontName());
            // For these two cultures the size is forced to 8 points, keeping the chosen font name,
            // style and character set.
            if ("ko-KR" == m_stringTable.GetCulture() || "zh-TW" == m_stringTable.GetCulture())
            {
                int size = 8;
                this.Font = new Font(this.Font.Name, size, this.Font.Style, GraphicsUnit.Point, this.Font.GdiCharSet, this.Font.GdiVerticalFont);
            }

            InitializeComponent();

            // Runs after InitializeComponent so that it receives the populated control collection.
            IntelliTextRenderCtrl.ChgTextRender(this.Controls);

            this.labelGuidance.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_OPERATION_GUIDANCE);

            this.m_cameraGroupBox.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_CAMERA_GROUPBOX);
            this.labelCamera.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_TARGET_CAMERA);
            this.m_viewButton.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_VIEW);

            this.m_presetGroupBox.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_PRESET_GROUPBOX);
            this.labelPreset.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_PRESET_GUIDANCE);
            this.m_registButton.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_REGIST);
            this.m_deleteButton.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_DELETE);

            this.m_closeButton.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_CLOSE);

            // The grids are built here rather than in Initialize, so their layout and buttons
            // exist even if Initialize fails, and UpdatePresetInfo fills the rows later.
            InitCameraInfoGrid();
            InitPresetInfoGrid();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public Boolean Initialize()
        {
            // Assigned before any check, so Dispose still releases the handler when a later step
            // fails.
            m_handler = new CameraPresetCabHandler();

            // Each step returns false at the first failure and skips the rest, and the caller is
            // expected to show the form only after true.
            if (! m_handler.Initialize())
            {
                return false;
            }

            if (! m_handler.ShowUnitSelectDlg())
            {
                return false;
            }

            Boolean unitUnmatch = false;
            // A failed check shows a message only when unitUnmatch is true. Otherwise it fails
            // without a message.
            if (! m_handler.CheckSysMonData(out unitUnmatch))
            {
                if (unitUnmatch)
                {
                    ShowInfoMessage(StringID.IDS_INTELLIPRESET_ERR_UNITMISSMATCH);
                }

                return false;
            }

            if (! m_handler.ReadPTZPermission())
            {
                return false;
            }

            // Fills the CAMERA_COUNT-sized array in place.
            if (!m_handler.GetCameraInfo(ref m_cameraInfo))
            {
                return false;
            }

            // Keys are zero-based camera indexes into m_cameraInfo and m_ptzPermissionNotified.
            // Values show the number plus one, so index 2 is listed as camera 3.
            Dictionary<int, String> cameraInfoList = new Dictionary<int,String>();
            for (int cameraNo = 0; cameraNo < m_cameraInfo.Length; ++cameraNo)
            {
                // Only cameras whose status is 1 are listed. For example, if cameras 0 and 2 have
                // status 1, the combo shows two entries with keys 0 and 2.
                if (1 == m_cameraInfo[cameraNo].cameraConnectStatus)
                {
                    cameraInfoList.Add(cameraNo, m_stringTable.GetString(StringID.IDS_INTELLIPRESET_CAMERA_NO) + (cameraNo + 1).ToString(CultureInfo.InvariantCulture));
                }
            }

            // With no connected camera the user is told and initialization fails.
            if (0 == cameraInfoList.Count)
            {
                ShowInfoMessage(StringID.IDS_INTELLIPRESET_CAMERA_NOT_SET_MESSAGE);
                return false;
            }

            // KeyValuePair exposes Key and Value, so SelectedValue yields the int camera index
            // that the handlers cast back. ToList is needed because a Dictionary is not an IList,
            // which a DataSource needs.
            this.m_cameraComboBox.DisplayMember = "Value";
            this.m_cameraComboBox.ValueMember = "Key";
            this.m_cameraComboBox.DataSource = cameraInfoList.ToList();

            return true;
        }

        /// <summary>
        /// Release the resources
        /// </summary>
        /// <remarks>
        /// The class lists IDisposable, so a using block or an IDisposable caller also reaches this method.
        /// </remarks>
        public new void Dispose()
        {
            // Dispose the DX client 
            if (m_handler != null)
            {
                // Released first, while the form's controls still exist, and set to null so a
                // second Dispose call skips it.
                m_handler.DisposeDzClient();
                m_handler = null;
            }

            if (null != m_stringTable)
            {
                m_stringTable.Dispose();
                m_stringTable = null;
            }

            // Runs the designer's Dispose(bool), which disposes the components container and then
            // the form.
            base.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region private method

        #region eventHandle

        private void CameraPresetDlg_Load(object sender, EventArgs e)
        {
            // The title template takes the handler's start IO string as {0} and the unit name as
            // {1}.
            this.Text = String.Format(NumberFormat.DefaultInfo,
                m_stringTable.GetString(StringID.IDS_INTELLIPRESET_DLG_BAR),
                m_handler.GetStartIOString(),
                m_handler.GetUnitName());

            // Selects the first listed camera, whose key may be nonzero if camera 0 is not
            // connected.
            this.m_cameraComboBox.SelectedIndex = 0;
        }

        private void CameraPresetDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Both grids are refreshed before the one-time permission notice, so the message box
        /// appears over the new camera's data.
        /// </summary>
        private void m_cameraComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCameraInfo();
            UpdatePresetInfo();
            if (!m_ptzPermissionNotified[(int)m_cameraComboBox.SelectedValue])
            {
                CameraPresetCabHandler.PTZ_PERMISSION permission = m_handler.GetPTZPermission((int)m_cameraComboBox.SelectedValue);
                // DISABLE_MODE shows no notice, PRESET_MODE inserts the register/delete text, and
                // every other mode inserts the register/delete/execute text.
                if (CameraPresetCabHandler.PTZ_PERMISSION.DISABLE_MODE != permission)
                {
                    if (CameraPresetCabHandler.PTZ_PERMISSION.PRESET_MODE == permission)
                    {
                        ShowInfoMessage(StringID.IDS_INTELLIPRESET_PTZ_PERMISSION_MESSAGE, m_stringTable.GetString(StringID.IDS_INTELLIPRESET_PRESET_REGIST_DELETE));
                    }
                    else
                    {
                        ShowInfoMessage(StringID.IDS_INTELLIPRESET_PTZ_PERMISSION_MESSAGE, m_stringTable.GetString(StringID.IDS_INTELLIPRESET_PRESET_REGIST_DELETE_EXEC));
                    }
                }
                m_ptzPermissionNotified[(int)m_cameraComboBox.SelectedValue] = true;
            }
        }

        private void m_viewButton_Click(object sender, EventArgs e)
        {
            // Hands the formatted camera address to Process.Start, using the camera currently
            // selected in the combo box.
            System.Diagnostics.Process.Start(String.Format(NumberFormat.DefaultInfo,
                CAMERA_URL_FORMAT,
                m_cameraInfo[(int)m_cameraComboBox.SelectedValue].cameraIPAddress,
                m_cameraInfo[(int)m_cameraComboBox.SelectedValue].cameraTCPPortNo.ToString(CultureInfo.InvariantCulture)));
        }

        private void m_presetGrid_DoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicked the coordinates
            var p = m_presetGrid.HitTest(e.X, e.Y);

            // If the rows are col headers  
            if (m_presetGrid.Rows.Fixed > p.Row)
            {
                return;
            }
            // The last column holds the move buttons, so double-clicks there do not open the
            // register dialog.
            if (m_presetGrid.Cols.Count - 1 == p.Column)
            {
                return;
            }

            // The register button is enabled only under DISABLE_MODE permission and is turned off
            // during a move, so double-click editing follows the same rule.
            if (m_registButton.Enabled == false)
            {
                return;
            }

            // Converts a grid row to a zero-based preset number. Row 5 becomes preset 4.
            ShowPresetRegistDialog(p.Row - m_presetGrid.Rows.Fixed);
        }

        /// <summary>
        /// Execution of PTZ PRESET POSITION command.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_execButton_Click(object sender, EventArgs e)
        {
            // To acquire a target preset button
            Button presetButton = sender as Button;

            // Check the SysMon
            Boolean unitUnmatch = false;
            // SysMon is checked again before every move, and only a unit mismatch produces a
            // message.
            if (! m_handler.CheckSysMonData(out unitUnmatch))
            {
                if (unitUnmatch)
                {
                    ShowInfoMessage(StringID.IDS_INTELLIPRESET_ERR_UNITMISSMATCH);
                }

                return;
            }

            Boolean isBusy = false;
            String requestSource = "";

            // Check the busy status on the CAB
            if (!m_handler.IsRequestEnable(out isBusy, out requestSource))
            {
                // A busy request source is named in the message, and any other refusal returns
                // silently.
                if (isBusy)
                {
                    ShowInfoMessage(StringID.IDS_INTELLIPRESET_CAMERA_OPERATING_MESSAGE, requestSource);
                }

                return;
            }

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The register and delete states are saved because they depend on permission and must
            // come back unchanged after the move.
            bool oldRegistButtonEnableStatus = m_registButton.Enabled;
            bool oldDeleteButtonEnableStatus = m_deleteButton.Enabled;

            // Set the state to button disable state temporarily during execution processing.
            SetAllControlEnabled(false);
            m_registButton.Enabled = false;
            m_deleteButton.Enabled = false;
            // Refresh repaints the moving text at once, before the modal progress dialog takes
            // over.
            presetButton.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_MOVING);
            presetButton.Refresh();

            // PTZ Preset position to be performed (positional bitflag)
            int PresetPositionBitFlag = 1 << Array.IndexOf(m_execButtonList, presetButton);
            bool result = false;
            // Read on the UI thread before the worker starts, so the worker never touches the
            // combo box.
            int cameraNo = (int)m_cameraComboBox.SelectedValue;
            int errorCode = 0;

            // Execution of PTZ PRESET POSITION command.
            using (BackgroundWorker backgroundWorker = new BackgroundWorker())
            {
                // Respond process of a background worker can not run the IO-CAB Process.
                backgroundWorker.DoWork += (s, a) =>
                {
                    // The worker thread starts a dedicated STA thread for the handler call and
                    // blocks on Join. The result and errorCode are written into captured locals
                    // that are read after the progress dialog closes.
                    Thread newThread = new Thread(delegate ()
                    {
                        result = m_handler.ExecPresetPosition(cameraNo, PresetPositionBitFlag, out errorCode);
                    });

                    newThread.SetApartmentState(ApartmentState.STA);
                    newThread.Start();
                    newThread.Join();
                };

                // Start the Progress Bar-Dialog
                using (ProgressDlg dlg = new ProgressDlg(backgroundWorker))
                {
                    dlg.StatusLabel = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_RUNNING);
                    dlg.Text = this.Text;
                    // Modal, so execution continues below only after ShowDialog returns, and only
                    // then are result and errorCode examined.
                    dlg.ShowDialog(this);
                }                
            }

            if (false == result)
            {
                // A zero error code gives the short message. Otherwise the code is shown in
                // hexadecimal, so 255 appears as FF.
                if (errorCode == 0)
                {
                    // Communicate the error status.
                    ShowInfoMessage(StringID.IDS_INTELLIPRESET_MOVE_NOT_COMP_MESSAGE_S);
                }
                else
                {
                    // Communicate the error status.
                    ShowInfoMessage(StringID.IDS_INTELLIPRESET_MOVE_NOT_COMP_MESSAGE, errorCode.ToString("X", CultureInfo.InvariantCulture));
                }

                // Revert the state
                SetAllControlEnabled(true);
                // The failure path restores the same state as the success path, then returns
                // early.
                m_registButton.Enabled = oldRegistButtonEnableStatus;
                m_deleteButton.Enabled = oldDeleteButtonEnableStatus;
                presetButton.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_MOVE);

                Cursor.Current = oldCursor;
                return;
            }

            // Shown before controls are restored, so the buttons stay disabled while the message
            // box is open.
            ShowInfoMessage(StringID.IDS_INTELLIPRESET_MOVE_COMP_MESSAGE);

            // Revert the status
            SetAllControlEnabled(true);
            m_registButton.Enabled = oldRegistButtonEnableStatus;
            m_deleteButton.Enabled = oldDeleteButtonEnableStatus;
            presetButton.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_MOVE);

            Cursor.Current = oldCursor;
        }

        private void m_registButton_Click(object sender, EventArgs e)
        {
            ShowPresetRegistDialog();
        }

        private void m_deleteButton_Click(object sender, EventArgs e)
        {
            ShowPresetDeleteDialog();
        }

        #endregion

        #region grid

        /// <summary>
        /// Builds a 4×2 read-only grid with titles in fixed column 0, and UpdateCameraInfo writes
        /// the values into column 1 in the same row order: maker, model, comment, IP address.
        /// </summary>
        private void InitCameraInfoGrid()
        {
            // Defines the cell style
            CellStyle rowTitleStyle = this.m_cameraGrid.Styles.Add("RowTitleStyle");
            rowTitleStyle.TextAlign = TextAlignEnum.LeftCenter;                
            rowTitleStyle.BackColor = CELL_DEFAULT_FIXED_BACKCOLOR;
            this.m_cameraGrid.Styles.Normal.TextAlign = TextAlignEnum.LeftCenter;

            this.m_cameraGrid.Cols.Count = 2;
            this.m_cameraGrid.Cols.Fixed = 1;
            this.m_cameraGrid.Rows.Count = 4;
            // With no fixed rows, all four rows are data rows titled by the fixed column.
            this.m_cameraGrid.Rows.Fixed = 0;
            
            // line header
            var rowTitleRange = this.m_cameraGrid.GetCellRange(0, 0, this.m_cameraGrid.Rows.Count - 1, 0);
            // The style is looked up by the name registered above, so the two strings must stay
            // identical.
            rowTitleRange.Style = this.m_cameraGrid.Styles["RowTitleStyle"];

            // Setting the column widths
            m_cameraGrid.Cols[0].Width = 160;
            m_cameraGrid.Cols[1].Width = 240;

            // Setting the row heights
            for (int rowNum = 0; rowNum < m_cameraGrid.Rows.Count; ++rowNum)
            {
                m_cameraGrid.Rows[rowNum].Height = GRID_HEIGHT;
            }

            this.m_cameraGrid[0, 0] = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_CAMERA_MAKER);
            this.m_cameraGrid[1, 0] = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_CAMERA_MODEL);
            this.m_cameraGrid[2, 0] = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_CAMERA_COMMENT);
            this.m_cameraGrid[3, 0] = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_CAMERA_IPADDR);

            // These settings make the grid display-only, with no editing, sorting, resizing,
            // highlight or focus rectangle.
            this.m_cameraGrid.AllowEditing = false;
            this.m_cameraGrid.ExtendLastCol = true;
            this.m_cameraGrid.SelectionMode = SelectionModeEnum.Cell;
            this.m_cameraGrid.ShowSortPosition = ShowSortPositionEnum.None;
            this.m_cameraGrid.HighLight = HighLightEnum.Never;
            this.m_cameraGrid.FocusRect = FocusRectEnum.None;
            this.m_cameraGrid.AllowSorting = AllowSortingEnum.None;
            this.m_cameraGrid.AllowResizing = AllowResizingEnum.None;
            this.m_cameraGrid.KeyActionEnter = KeyActionEnum.None;
        }

        /// <summary>
        /// Builds the preset grid with columns for number, status, name and move button, plus one
        /// fixed header row over 16 preset rows. It then overlays a move button on each row's last
        /// cell.
        /// </summary>
        private void InitPresetInfoGrid()
        {
            // Defines the cell style
            this.m_presetGrid.Styles.Add("ColTitleStyle").TextAlign = TextAlignEnum.CenterCenter;
            this.m_presetGrid.Styles.Add("RowTitleStyle").TextAlign = TextAlignEnum.RightCenter;
            this.m_presetGrid.Styles.Normal.TextAlign = TextAlignEnum.LeftCenter;

            this.m_presetGrid.Cols.Count = 4;
            this.m_presetGrid.Cols.Fixed = 0;
            // 17 rows of 19 pixels make 323, and the column widths sum to 616, so everything fits
            // inside the 636×327 grid without scrolling the fixed-position buttons.
            this.m_presetGrid.Rows.Count = 17;
            this.m_presetGrid.Rows.Fixed = 1;
            
            // Column Header dress formatting
            var colTitleRange = this.m_presetGrid.GetCellRange(0, 0, 0, this.m_presetGrid.Cols.Count - 1);
            colTitleRange.Style = this.m_presetGrid.Styles["ColTitleStyle"];

            // Line Header dress formatting
            var rowTitleRange = this.m_presetGrid.GetCellRange(this.m_presetGrid.Rows.Fixed, 0, this.m_presetGrid.Rows.Count - 1, 0);
            rowTitleRange.Style = this.m_presetGrid.Styles["RowTitleStyle"];

            // Setting the column widths
            m_presetGrid.Cols[0].Width = 36;
            m_presetGrid.Cols[1].Width = 100;
            m_presetGrid.Cols[2].Width = 400;
            m_presetGrid.Cols[3].Width = 80;

            // Setting the row heights
            for (int rowNum = 0; rowNum < m_presetGrid.Rows.Count; ++rowNum)
            {
                m_presetGrid.Rows[rowNum].Height = GRID_HEIGHT;
            }

            this.m_presetGrid[0, 0] = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_PRESET_NO);
            this.m_presetGrid[0, 1] = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_REGIST_STATE);
            this.m_presetGrid[0, 2] = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_PRESET_NAME);
            this.m_presetGrid[0, 3] = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_EXEC);

            for (int row = 0; row < this.m_presetGrid.Rows.Count - this.m_presetGrid.Rows.Fixed; row++)
            {
                // Writes one-based numbers, so zero-based preset 0 appears in row 1 as "1".
                this.m_presetGrid[row + this.m_presetGrid.Rows.Fixed, 0] = Convert.ToString(row + this.m_presetGrid.Rows.Fixed, CultureInfo.InvariantCulture);
            }

            this.m_presetGrid.AllowEditing = false;
            this.m_presetGrid.ExtendLastCol = true;
            this.m_presetGrid.SelectionMode = SelectionModeEnum.Cell;
            this.m_presetGrid.ShowSortPosition = ShowSortPositionEnum.None;
            this.m_presetGrid.HighLight = HighLightEnum.Never;
            this.m_presetGrid.FocusRect = FocusRectEnum.None;
            this.m_presetGrid.AllowSorting = AllowSortingEnum.None;
            this.m_presetGrid.AllowResizing = AllowResizingEnum.None;
            this.m_presetGrid.KeyActionEnter = KeyActionEnum.None;

            // Create the execution buttons
            for (int presetNo = 0; presetNo < this.m_presetGrid.Rows.Count - this.m_presetGrid.Rows.Fixed; presetNo++)
            {
                // The hard-coded +1 equals Rows.Fixed. The rectangle is then grown one pixel up
                // and left and one pixel larger so the button covers the cell border.
                Rectangle rect = m_presetGrid.GetCellRect(presetNo + 1, 3, true);

                rect.X -= 1;
                rect.Y -= 1;
                rect.Width += 1;
                rect.Height += 1;
                m_execButtonList[presetNo] = new Button();
                m_execButtonList[presetNo].Bounds = rect;
                m_execButtonList[presetNo].TabStop = true;
                m_execButtonList[presetNo].Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_MOVE);
                m_execButtonList[presetNo].UseVisualStyleBackColor = true;
                // Every row's button shares this handler, which identifies the preset by the
                // sender's array index.
                m_execButtonList[presetNo].Click += new EventHandler(m_execButton_Click);
                m_presetGrid.Controls.Add(m_execButtonList[presetNo]);
            }
        }

        #endregion

        /// <summary>
        /// Reads the selected camera's entry, which must already be filled by Initialize.
        /// </summary>
        private void UpdateCameraInfo()
        {
            m_cameraGrid[0, 1] = m_cameraInfo[(int)m_cameraComboBox.SelectedValue].cameraMaker;
            m_cameraGrid[1, 1] = m_cameraInfo[(int)m_cameraComboBox.SelectedValue].cameraModel;
            m_cameraGrid[2, 1] = m_cameraInfo[(int)m_cameraComboBox.SelectedValue].cameraComment;
            m_cameraGrid[3, 1] = m_cameraInfo[(int)m_cameraComboBox.SelectedValue].cameraIPAddress;
            // The view button is disabled when the maker text contains MELOOK_MAKER.
            this.m_viewButton.Enabled = !(m_cameraInfo[(int)m_cameraComboBox.SelectedValue].cameraMaker.Contains(MELOOK_MAKER));
        }

        private void UpdatePresetInfo()
        {
            // Check whether the Camera is possible to communicate with.
            Boolean unitUnmatch = false;
            // Any failure here disables the whole preset group box until a later refresh succeeds.
            if (!m_handler.CheckSysMonData(out unitUnmatch))
            {
                if (unitUnmatch)
                {
                    ShowInfoMessage(StringID.IDS_INTELLIPRESET_ERR_UNITMISSMATCH);
                }
                m_presetGroupBox.Enabled = false;
                return;
            }

            CameraPresetCabHandler.STPRESETINFO[] presetInfoList = new CameraPresetCabHandler.STPRESETINFO[PRESET_COUNT];
            // The PRESET_COUNT array is filled in place and indexed by the same zero-based preset
            // numbers as the grid rows.
            if (!m_handler.GetPresetInfo((int)m_cameraComboBox.SelectedValue, ref presetInfoList))
            {
                m_presetGroupBox.Enabled = false;
                return;
            }

            CameraPresetCabHandler.PTZ_PERMISSION permission
                = m_handler.GetPTZPermission((int)m_cameraComboBox.SelectedValue);

            for (int presetNo = 0; presetNo < this.m_presetGrid.Rows.Count - this.m_presetGrid.Rows.Fixed; presetNo++)
            {
                String status = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_NOSET);
                // The status text written here is what SetAllControlEnabled later compares against
                // to find registered presets.
                if (presetInfoList[presetNo].isRegisted)
                {
                    status = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_SETTING);
                }
                
                m_presetGrid[presetNo + this.m_presetGrid.Rows.Fixed, 1] = status;
                m_presetGrid[presetNo + this.m_presetGrid.Rows.Fixed, 2] = presetInfoList[presetNo].presetPositionName;

                // A move button is enabled only when its preset is registered and the permission
                // is not DISABLE_MODE.
                if (CameraPresetCabHandler.PTZ_PERMISSION.DISABLE_MODE != permission)
                {
                    m_execButtonList[presetNo].Enabled = presetInfoList[presetNo].isRegisted;
                }
                else
                {
                    m_execButtonList[presetNo].Enabled = false;
                }
            }

            // Register and delete are enabled only under DISABLE_MODE, the opposite of the move
            // buttons, so editing and moving are never available at the same time.
            if (CameraPresetCabHandler.PTZ_PERMISSION.DISABLE_MODE == permission)
            {
                m_registButton.Enabled = true;
                m_deleteButton.Enabled = true;
            }
            else
            {
                m_registButton.Enabled = false;
                m_deleteButton.Enabled = false;
            }
            m_presetGroupBox.Enabled = true;
        }

        /// <summary>
        /// The register button passes the default preset 0, while a double-click passes the clicked
        /// row's preset.
        /// </summary>
        private void ShowPresetRegistDialog(int presetNo = 0)
        {
            String cameraUrl = String.Format(NumberFormat.DefaultInfo,
                CAMERA_URL_FORMAT,
                m_cameraInfo[(int)m_cameraComboBox.SelectedValue].cameraIPAddress,
                m_cameraInfo[(int)m_cameraComboBox.SelectedValue].cameraTCPPortNo.ToString(CultureInfo.InvariantCulture));

            using (CameraPresetRegistDlg dlg = new CameraPresetRegistDlg(
                m_handler,
                (int)m_cameraComboBox.SelectedValue,
                cameraUrl,
                m_viewButton.Enabled))
            {
                // A failed Initialize closes the dialog without showing it.
                if (!dlg.Initialize(presetNo))
                {
                    return;
                }
                // The grid is reloaded only on OK, so a cancel leaves the displayed presets
                // untouched.
                if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog(this))
                {
                    this.UpdatePresetInfo();
                }
            }
        }

        private void ShowPresetDeleteDialog()
        {
            using (CameraPresetDeleteDlg dlg = new CameraPresetDeleteDlg(
                m_handler,
                (int)m_cameraComboBox.SelectedValue))
            {
                if (!dlg.Initialize())
                {
                    return;
                }
                // As with registration, only OK reloads the preset grid.
                if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog(this))
                {
                    this.UpdatePresetInfo();
                }
            }
        }

        /// <summary>
        /// Switching the control availability(Enable/Disable)
        /// </summary>
        /// <param name="enabled"></param>
        private void SetAllControlEnabled(bool enabled)
        {
            for (int presetNo = 0; presetNo < this.m_presetGrid.Rows.Count - this.m_presetGrid.Rows.Fixed; presetNo++)
            {
                // Only registered presets are the target of the process
                if (m_stringTable.GetString(StringID.IDS_INTELLIPRESET_SETTING)
                    != Convert.ToString(this.m_presetGrid[presetNo + this.m_presetGrid.Rows.Fixed, 1], CultureInfo.InvariantCulture))
                {
                    continue;
                }

                m_execButtonList[presetNo].Enabled = enabled;
            }
        }

        #region utility

        /// <summary>
        /// The caption is always the application name. With no args the string is shown as stored,
        /// and otherwise it is used as a format template with args filling {0}, {1} and so on.
        /// </summary>
        private void ShowInfoMessage(GXW3StringID stringId, params object[] args)
        {
            String caption = m_stringTable.GetString((GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_COMMON_APPNAME);
            
            String message = "";
            if (0 == args.Length)
            {
                message = m_stringTable.GetString(stringId);
            }
            else
            {
                message = String.Format(NumberFormat.DefaultInfo,
                    m_stringTable.GetString(stringId),
                    args);
            }

            MessageBox.Show(message,
                            caption,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }

        #endregion

        #endregion
    }
}
