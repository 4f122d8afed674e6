/*
 * Shows a dialog that lists a camera's preset positions, one checkbox row each, and deletes the
 * checked ones through the handler. After constructing it with a handler and camera number, the
 * caller calls Initialize, which checks the system state and fills in each row's registration
 * state and name. Clicking OK packs the checked rows into a bit mask and asks for confirmation. It
 * then checks the system and request state again, runs the deletion on an STA thread inside a
 * BackgroundWorker handed to ProgressDlg, reports the result, and closes with DialogResult.OK only
 * on success. The two message helpers share the application-name title and optional format
 * arguments.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using Mileria.GXW3.Standard.Managed.Globalization;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.CameraPresetTypeR
{
    /// <summary>
    /// A DialogResult of OK means a deletion succeeded; the cancel button carries
    /// DialogResult.Cancel and is the form's CancelButton, so it and Esc return Cancel.
    /// </summary>
    internal class CameraPresetDeleteDlg : Form
    {
        #region Variables

        /// <summary>
        /// Sets the number of grid data rows (plus one title row) and the size of the array
        /// UpdatePresetInfo reads, so row index, array index and mask bit stay aligned; 16 presets
        /// use bits 0 to 15 of an int.
        /// </summary>
        private const int PRESET_COUNT = 16;
        /// <summary>
        /// Used as the grid's default row size in InitializeComponent and applied again to every
        /// row in InitGrid.
        /// </summary>
        private const int GRID_HEIGHT = 19;

        // string table
        private Mileria.GXW3.Resource.StringTable.Managed.StringTable m_stringTable = null;

        // コンストラクタで受け取ったハンドラーを保持
        CameraPresetCabHandler m_handler;

        // コンストラクタで受け取ったカメラ番号を保持
        int m_cameraNo;

        // コントロール
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelGuidance;
        private System.Windows.Forms.GroupBox m_deleteGroupBox;
        private System.Windows.Forms.Button m_selectAllButton;
        private System.Windows.Forms.Button m_releaseAllButton;
        private C1.Win.C1FlexGrid.C1FlexGrid m_editGrid;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;

        #endregion

        #region Construct
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="handler">プリセット操作ハンドラー</param>
        /// <param name="cameraNo">カメラ番号</param>
        public CameraPresetDeleteDlg(CameraPresetCabHandler handler, int cameraNo)
        {
            // string tableの初期化
            m_stringTable = Mileria.GXW3.Resource.StringTable.Managed.StringTable.CreateStringTable(this);

            // フォント名の差し替え
            Mileria.GXW3.Standard.Managed.FontSizeAdjustment.ChangeFontName(this, m_stringTable.GetFontName());

            // フォントサイズの差し替え （日本以外 タグ付の文字列はフォント変更による割れとならないようText切れの防止措置）
            if ("ko-KR" == m_stringTable.GetCulture() || "zh-TW" == m_stringTable.GetCulture())
            {
                // Only Korean and Traditional Chinese cultures drop to 8 pt; other cultures keep
                // the size after ChangeFontName. This is set before InitializeComponent so
                // controls created there start from the adjusted form font.
                const int FONT_SIZE = 8;
                this.Font = new System.Drawing.Font(this.Font.Name, FONT_SIZE, this.Font.Style,
                    System.Drawing.GraphicsUnit.Point, this.Font.GdiCharSet, this.Font.GdiVerticalFont);
            }

            InitializeComponent();

            // テキストレンダリング変更処理
            IntelliTextRenderCtrl.ChgTextRender(this.Controls);

            // The title-bar string is a format into which the handler's start I/O string and unit
            // name are placed.
            this.Text = string.Format(NumberFormat.DefaultInfo, m_stringTable.GetString(StringID.IDS_INTELLIPRESET_DELETE_DLG_BAR),
                                     handler.GetStartIOString(), handler.GetUnitName());
            labelGuidance.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_DELETE_OPERATION_GUIDANCE);
            m_deleteGroupBox.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_DELETE_GROUPBOX);
            m_selectAllButton.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_DELETE_SELECT_ALL);
            m_releaseAllButton.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_DELETE_RELEASE_ALL);
            m_okButton.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_OK);
            m_cancelButton.Text = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_CANCEL);

            // gridの設定
            InitGrid();

            // The handler and camera number are stored only after the grid is built; Initialize
            // and the OK handler read them, so they work only once the constructor has returned.
            m_handler = handler;
            m_cameraNo = cameraNo;
        }

        /// <summary>
        /// 初期化処理。
        /// </summary>
        /// <returns>成功ならばtrue</returns>
        public bool Initialize()
        {
            // プリセット情報を更新
            if(!UpdatePresetInfo())
            {
                // False comes either from a failed system check (a message only on unit mismatch)
                // or from a failed GetPresetInfo, which shows no message.
                return false;
            }

            return true;
        }

        #endregion

        #region private

        /// <summary>
        ///  "全て選択"ボタンをクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_selectAllButton_Click(object sender, System.EventArgs e)
        {
            // Starts at Rows.Fixed to skip the title row; column 0 holds the checkbox values.
            for (int i = m_editGrid.Rows.Fixed; i < m_editGrid.Rows.Count ; i++)
            {
                m_editGrid[i, 0] = true;
            }
        }

        /// <summary>
        /// "全てを選択解除"ボタンをクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_releaseAllButton_Click(object sender, System.EventArgs e)
        {
            for (int i = m_editGrid.Rows.Fixed; i < m_editGrid.Rows.Count; i++)
            {
                m_editGrid[i, 0] = false;
            }
        }

        /// <summary>
        /// "OK"ボタンをクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_okButton_Click(object sender, System.EventArgs e)
        {
            // チェック状態をビットフラグに変換
            int PresetPositionBitFlag = 0;

            // Each data row maps to one bit, counted from the first row after the title row.
            for (int i = m_editGrid.Rows.Fixed; i < m_editGrid.Rows.Count; i++)
            {
                if ((bool)(m_editGrid[i, 0]))
                {
                    // Example: with Rows.Fixed 1, checking rows 1 and 3 sets bits 0 and 2, giving
                    // 0b101 = 5; preset number N is bit N-1.
                    PresetPositionBitFlag |= (1 << (i - m_editGrid.Rows.Fixed));
                }
            }

            // 削除するプリセット位置が選択されていない場合はエラー
            if (PresetPositionBitFlag == 0)
            {
                // エラーダイアログ
                ShowInfoMessage(StringID.IDS_INTELLIPRESET_CANNOT_DELETE_ITEMS_MESSAGE);
                return;
            }

            // 削除確認画面
            if (DialogResult.Yes != ShowExclamationMessage(StringID.IDS_INTELLIPRESET_DELETE_CONF_MESSAGE))
            {
                // Any answer but Yes aborts; No is the default button, so pressing Enter cancels.
                return;
            }

            bool unitUnmatch = false;
            // The system state is checked again, not only in Initialize, because it may change
            // while the dialog is open. When unitUnmatch is false, this returns with no message.
            if (!m_handler.CheckSysMonData(out unitUnmatch))
            {
                if (unitUnmatch)
                {
                    ShowInfoMessage(StringID.IDS_INTELLIPRESET_ERR_UNITMISSMATCH);
                }
                return;
            }
            // リクエスト中かをチェック
            bool requestAlready = false;
            string requestSource = "";
            // Deletion is refused while a request is not allowed. A message is shown only when
            // another party's request is pending, with its source formatted into the text.
            if (!m_handler.IsRequestEnable(out requestAlready, out requestSource))
            {
                if (requestAlready)
                {
                    ShowInfoMessage(StringID.IDS_INTELLIPRESET_CAMERA_OPERATING_MESSAGE, requestSource);
                }
                return;
            }

            // The cursor is only changed here, so the earlier returns need no restore; both result
            // paths below put it back.
            System.Windows.Forms.Cursor prevCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // プリセット位置を削除
            // プログレスを実行
            // 削除結果をメッセージで表示
            bool ret = false;
            int errorCode = 0;
            using (System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker())
            {
                backgroundWorker.DoWork += (s, a) =>
                {
                    // DoWork runs on a pool thread, so a separate thread is made STA (this must
                    // happen before Start) to run the deletion, and Join keeps DoWork from
                    // finishing until the deletion returns.
                    var t = new System.Threading.Thread(() =>
                    {
                        // ret and errorCode are captured locals written on the STA thread and read
                        // after the progress dialog closes; if this never runs, ret stays false
                        // and errorCode 0, which gives the failure message without a code.
                        ret = m_handler.DeletePresetPosition(m_cameraNo, PresetPositionBitFlag, out errorCode);
                    });

                    // STA指定
                    t.SetApartmentState(System.Threading.ApartmentState.STA);

                    // スレッド開始
                    t.Start();

                    // 立ち上げたスレッドが完了するまで、待機する
                    t.Join();
                };

                // The worker goes to the progress dialog, which is shown modally over this form
                // with the same title; ShowDialog blocks here until it closes.
                using (ProgressDlg dialog = new ProgressDlg(backgroundWorker))
                {
                    dialog.StatusLabel = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_RUNNING);
                    dialog.Text = this.Text;
                    dialog.ShowDialog(this);
                }
            }
            
            // On failure an errorCode of 0 gets the plain message; otherwise the code is shown as
            // uppercase hex, e.g. 6699 becomes "1A2B". DialogResult is left unset, so this dialog
            // stays open and the user can try again.
            if (!ret)
            {
                // 失敗メッセージ
                if(errorCode == 0)
                {
                    ShowInfoMessage(StringID.IDS_INTELLIPRESET_DELETE_NOT_COMP_MESSAGE_S);
                }
                else
                {
                    // XX-XX でエラー
                    ShowInfoMessage(StringID.IDS_INTELLIPRESET_DELETE_NOT_COMP_MESSAGE, errorCode.ToString("X", CultureInfo.InvariantCulture));
                }

                System.Windows.Forms.Cursor.Current = prevCursor;
                return;
            }
            else
            {
                // 成功メッセージ
                ShowInfoMessage(StringID.IDS_INTELLIPRESET_DELETE_COMP_MESSAGE);
            }

            // カーソルを戻す
            System.Windows.Forms.Cursor.Current = prevCursor;

            // OKボタンとして動作する
            this.DialogResult = DialogResult.OK;
            // DialogResult is set before Close, so a successful deletion is the only way this
            // button ends the dialog with OK.
            Close();
        }

        #region グリッド制御
        /// <summary>
        /// GridViewを初期化する。
        /// </summary>
        private void InitGrid()
        {
            // スタイルの設定
            this.m_editGrid.Styles.Add("ColTitleStyle").TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            // Row title style right-aligns the preset numbers in column 1; normal cells are
            // left-aligned.
            this.m_editGrid.Styles.Add("RowTitleStyle").TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
            this.m_editGrid.Styles.Normal.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;

            // 列数
            this.m_editGrid.Cols.Count = 4;
            // タイトル列数
            this.m_editGrid.Cols.Fixed = 0;

            // 行数
            this.m_editGrid.Rows.Count = PRESET_COUNT + 1;
            // タイトル行数
            this.m_editGrid.Rows.Fixed = 1;

            // タイトル行とNo列のスタイル設定
            C1.Win.C1FlexGrid.CellRange crTitleRow = m_editGrid.GetCellRange(0, 0, 0, m_editGrid.Cols.Count - 1);
            // The title row is centred across all four columns.
            crTitleRow.Style = m_editGrid.Styles["ColTitleStyle"];
            // This range covers column 1 of data rows 1 to 16 only.
            crTitleRow = m_editGrid.GetCellRange(m_editGrid.Rows.Fixed, 1, m_editGrid.Rows.Count - 1, 1);
            crTitleRow.Style = m_editGrid.Styles["RowTitleStyle"];

            // 列幅
            m_editGrid.Cols[0].Width = 48;
            // Columns are checkbox, preset number, registration state and name; ExtendLastCol
            // later stretches the name column to fill the grid.
            m_editGrid.Cols[1].Width = 36;
            m_editGrid.Cols[2].Width = 100;
            m_editGrid.Cols[3].Width = 400;


            // Starts at 0 so the title row gets the same height.
            for (int RowLoop = 0; RowLoop < m_editGrid.Rows.Count; RowLoop++)
            {
                m_editGrid.Rows[RowLoop].Height = GRID_HEIGHT;                      // 行高さ
            }

            // タイトル行表示文字列
            m_editGrid[0, 0] = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_TARGET);
            // The number, state and name headers come from the string table; the checkbox header
            // was set on the line above.
            m_editGrid[0, 1] = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_PRESET_NO);
            m_editGrid[0, 2] = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_REGIST_STATE);
            m_editGrid[0, 3] = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_PRESET_NAME);

            // データ行
            //チェックボックスタイプの指定
            m_editGrid.Cols[0].DataType = typeof(Boolean);
            // A Boolean data type makes column 0 a checkbox column, and every data row starts at
            // false so the (bool) cast in the OK handler always finds a value.
            for (int RowLoop = 0; RowLoop < m_editGrid.Rows.Count - m_editGrid.Rows.Fixed; RowLoop++)
            {
                m_editGrid[RowLoop + m_editGrid.Rows.Fixed, 0] = false;
            }

            for (int RowLoop = 0; RowLoop < m_editGrid.Rows.Count - m_editGrid.Rows.Fixed; RowLoop++)//初期化
            {
                // The preset number shown is the row index, 1 to 16, and matches bit number minus
                // one in the delete mask.
                m_editGrid[RowLoop + m_editGrid.Rows.Fixed, 1] = (RowLoop + m_editGrid.Rows.Fixed).ToString(CultureInfo.InvariantCulture);
            }

            // グリッドは編集不可
            for (int ColLoop = 1; ColLoop < m_editGrid.Cols.Count; ColLoop++)
            {
                // Only column 0 stays editable, so the checkboxes are the only cells the user can
                // change.
                m_editGrid.Cols[ColLoop].AllowEditing = false;
            }

            this.m_editGrid.ExtendLastCol = true;
            this.m_editGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;     // セル単位の選択
            this.m_editGrid.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;   // 列のソート位置を表す▲▼を表示しない
            this.m_editGrid.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;                // 選択のハイライト表示をしない
            this.m_editGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Light;                // フォーカス時の枠線の追加
            this.m_editGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;           // ソート禁止
            this.m_editGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;         // 大きさ変更禁止
            // Enter keeps the selection where it is.
            this.m_editGrid.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;            // Enterキーで選択移動しない

        }

        #endregion
        
        /// <summary>
        /// プリセット情報更新
        /// </summary>
        private bool UpdatePresetInfo()
        {
            // システム状態のチェックに失敗した場合はエラー終了
            bool unitUnmatch = false;
            // The same check the OK handler repeats before deleting.
            if (!m_handler.CheckSysMonData(out unitUnmatch))
            {
                if (unitUnmatch)
                {
                    ShowInfoMessage(StringID.IDS_INTELLIPRESET_ERR_UNITMISSMATCH);
                }
                return false;
            }

            // Index k of this array fills grid row k + Rows.Fixed.
            CameraPresetCabHandler.STPRESETINFO[] presetStatus = new CameraPresetCabHandler.STPRESETINFO[PRESET_COUNT];

            if (!m_handler.GetPresetInfo(m_cameraNo, ref presetStatus))
            {
                // On failure the state and name columns stay empty as InitGrid left them.
                return false;
            }

            for (int RowLoop = 0; RowLoop < m_editGrid.Rows.Count - m_editGrid.Rows.Fixed; RowLoop++)
            {
                // Each row defaults to the not-set text and changes to the set text only when
                // isRegisted is true.
                string presetPositionStatus = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_NOSET);
                if (presetStatus[RowLoop].isRegisted)
                {
                    presetPositionStatus = m_stringTable.GetString(StringID.IDS_INTELLIPRESET_SETTING);
                }

                m_editGrid[RowLoop + m_editGrid.Rows.Fixed, 2] = presetPositionStatus;
                // The name is written whatever the registration state.
                m_editGrid[RowLoop + m_editGrid.Rows.Fixed, 3] = presetStatus[RowLoop].presetPositionName;
            }

            return true;
        }


        /// <summary>
        /// "YES"/"NO"ボタンの付いた注意ポップアップを表示する。
        /// </summary>
        /// <param name="stringId">表示する文字列のID</param>
        /// <param name="args">テキスト中のフォーマットにバインドする引数</param>
        /// <returns>選択したボタンに対応するDialogResult</returns>
        private DialogResult ShowExclamationMessage(Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID stringId, params object[] args)
        {
            string titleText = "";
            string msgText = "";

            // The title is always the common application name, cast from the common string ID type
            // to the GXW3 ID type GetString takes.
            titleText = m_stringTable.GetString((Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_COMMON_APPNAME);

            // With no arguments the text is used as is, without string.Format, so braces in it are
            // not read as placeholders.
            if (args.Length == 0)
            {
                msgText = m_stringTable.GetString(stringId);
            }
            else
            {
                msgText = string.Format(NumberFormat.DefaultInfo, m_stringTable.GetString(stringId), args);
            }

            // Button2 is No, so No is the default answer; the caller compares the result with Yes.
            return MessageBox.Show(msgText, titleText, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
        }


        /// <summary>
        /// "OK"ボタンの付いた情報ポップアップを表示する。
        /// </summary>
        /// <param name="stringId">表示する文字列のID</param>
        /// <param name="args">テキスト中のフォーマットにバインドする引数</param>
        private void ShowInfoMessage(Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID stringId, params object[] args)
        {
            string titleText = "";
            string msgText = "";

            // Same title and formatting rules as ShowExclamationMessage.
            titleText = m_stringTable.GetString((Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_COMMON_APPNAME);

            if (args.Length == 0)
            {
                msgText = m_stringTable.GetString(stringId);
            }
            else
            {
                msgText = string.Format(NumberFormat.DefaultInfo, m_stringTable.GetString(stringId), args);
            }

            // The box has only an OK button, so the result is not needed.
            MessageBox.Show(msgText, titleText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }


        #endregion

        #region Windows Form Designer

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合はtrue</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the base class disposes the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.labelGuidance = new System.Windows.Forms.Label();
            this.m_deleteGroupBox = new System.Windows.Forms.GroupBox();
            this.m_releaseAllButton = new System.Windows.Forms.Button();
            this.m_selectAllButton = new System.Windows.Forms.Button();
            this.m_editGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_deleteGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_editGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // labelGuidance
            // 
            this.labelGuidance.AutoSize = true;
            this.labelGuidance.Location = new System.Drawing.Point(12, 12);
            this.labelGuidance.Name = "labelGuidance";
            this.labelGuidance.Size = new System.Drawing.Size(612, 16);
            this.labelGuidance.TabIndex = 0;
            // 
            // m_deleteGroupBox
            // 
            this.m_deleteGroupBox.Controls.Add(this.m_editGrid);
            this.m_deleteGroupBox.Controls.Add(this.m_releaseAllButton);
            this.m_deleteGroupBox.Controls.Add(this.m_selectAllButton);
            this.m_deleteGroupBox.Location = new System.Drawing.Point(12, 36);
            this.m_deleteGroupBox.Name = "m_deleteGroupBox";
            this.m_deleteGroupBox.Size = new System.Drawing.Size(612, 401);
            this.m_deleteGroupBox.TabIndex = 1;
            this.m_deleteGroupBox.TabStop = false;
            // 
            // m_selectAllButton
            // 
            this.m_selectAllButton.Location = new System.Drawing.Point(12, 24);
            this.m_selectAllButton.Name = "m_selectAllButton";
            this.m_selectAllButton.Size = new System.Drawing.Size(100, 23);
            this.m_selectAllButton.TabIndex = 0;
            this.m_selectAllButton.UseVisualStyleBackColor = true;
            this.m_selectAllButton.Click += new System.EventHandler(this.m_selectAllButton_Click);
            // 
            // m_releaseAllButton
            // 
            this.m_releaseAllButton.Location = new System.Drawing.Point(118, 24);
            this.m_releaseAllButton.Name = "m_releaseAllButton";
            this.m_releaseAllButton.Size = new System.Drawing.Size(100, 23);
            this.m_releaseAllButton.TabIndex = 1;
            this.m_releaseAllButton.UseVisualStyleBackColor = true;
            this.m_releaseAllButton.Click += new System.EventHandler(this.m_releaseAllButton_Click);
            // 
            // m_editGrid
            // 
            this.m_editGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.m_editGrid.ColumnInfo = "10,1,0,0,0,90,Columns:";
            this.m_editGrid.Location = new System.Drawing.Point(12, 60);
            this.m_editGrid.Name = "m_editGrid";
            this.m_editGrid.Rows.DefaultSize = GRID_HEIGHT;
            this.m_editGrid.Size = new System.Drawing.Size(588, 327);
            this.m_editGrid.TabIndex = 2;
            // 
            // m_okButton
            // 
            this.m_okButton.Location = new System.Drawing.Point(418, 447);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(100, 23);
            this.m_okButton.TabIndex = 2;
            this.m_okButton.UseVisualStyleBackColor = true;
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(524, 447);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(100, 23);
            this.m_cancelButton.TabIndex = 3;
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // CameraPresetDeleteDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(636, 482);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_deleteGroupBox);
            this.Controls.Add(this.labelGuidance);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CameraPresetDeleteDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.m_deleteGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_editGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
