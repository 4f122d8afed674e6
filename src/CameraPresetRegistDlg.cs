/*
 * Runs a modal WinForms dialog that registers a name for one camera preset slot through a
 * CameraPresetCabHandler. The caller constructs it and must call Initialize before ShowDialog.
 * Initialize checks eligibility, loads the preset info into m_presetInfo and fills the combo box
 * with 0-based keys shown as 1-based numbers. Picking a slot copies its stored name into the text
 * box. OK validates the name, confirms any overwrite and re-checks the handler, then runs the
 * registration on an STA thread inside a BackgroundWorker while a progress dialog is shown,
 * reports the result and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Mileria.GXW3.Resource.StringTable.Managed;
using Mileria.GXW3.Resource.Common;
using Mileria.GXW3.Standard.Managed.Globalization;
using Mileria.GXW3.Standard.Managed;
using System.ComponentModel;
using System.Threading;
using System.Linq;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.CameraPresetTypeR
{
    /// <summary>
    /// カメラPreset登録ダイアログ
    /// </summary>
    internal class CameraPresetRegistDlg : Form
    {
        /// <summary>
        /// カメラプリセット数
        /// </summary>
        private const int PRESET_COUNT = 16;
        /// <summary>使用禁止文字</summary>
        /// <remarks>
        /// C0制御文字, C1制御文字, 不可視スペース, 非印字文字, 制御文字などの使用不可文字を設定。
        /// </remarks>
        private const string PROHIBIT_CHARACTERS = @"[\u0000-\u001F\u0080-\u009F\u00A0-\u00BF\u2028-\u2029\uFFFE-\uFFFF]";

        /// <summary>
        /// Created first in the constructor, because the font name and every localized text below
        /// come from it.
        /// </summary>
        private StringTable m_stringTable;
        /// <summary>
        /// Supplies the eligibility checks, the preset info and the registration call; it is
        /// assigned only after the controls are built.
        /// </summary>
        private CameraPresetCabHandler m_handler;
        /// <summary>
        /// Camera number passed unchanged to both GetPresetInfo and RegistPresetPosition.
        /// </summary>
        private int m_cameraNo;

        private IContainer components = null;
        private Label labelGuidance;
        private Label label1;
        private Label label2;
        private ComboBox m_presetNoComboBox;
        private TextBox m_presetNameTextBox;
        private Button m_viewButton;
        private Button m_okButton;
        private Button m_cancelButton;
        private GroupBox m_registGroupBox;

        /// <summary>
        /// URL opened by the view button; it is not checked here.
        /// </summary>
        private string m_cameraURL = "";
        /// <summary>Preset情報</summary>
        private CameraPresetCabHandler.STPRESETINFO[] m_presetInfo = new CameraPresetCabHandler.STPRESETINFO[PRESET_COUNT];

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="handler">カメラPreset CABハンドラ</param>
        /// <param name="cameraNo">対象カメラ番号(1～)</param>
        /// <param name="cameraURL">カメラ画像URL</param>
        /// <param name="cameraAccessEnabled">カメラ画像表示可能フラグ</param>
        public CameraPresetRegistDlg(CameraPresetCabHandler handler, int cameraNo, string cameraURL, bool cameraAccessEnabled)
        {
            // StringTableの生成
            this.m_stringTable = StringTable.CreateStringTable<CameraPresetRegistDlg>(this);
            // フォント設定
            FontSizeAdjustment.ChangeFontName(this, this.m_stringTable.GetFontName());

            // For ko-KR and zh-TW the form font becomes 8 points, keeping its name, style and
            // charset. This runs before InitializeComponent, so controls created there without
            // their own font inherit it.
            if( "ko-KR" == this.m_stringTable.GetCulture() || "zh-TW" == this.m_stringTable.GetCulture() ){
                int adjustFontSize = 8;
                this.Font = new System.Drawing.Font(this.Font.Name, adjustFontSize, this.Font.Style, System.Drawing.GraphicsUnit.Point, this.Font.GdiCharSet, this.Font.GdiVerticalFont);
            }

            // ダイアログを生成
            InitializeComponent();

            // Called after InitializeComponent so the controls it is given already exist.
            IntelliTextRenderCtrl.ChgTextRender( this.Controls );

            // それぞれのコントロールにテキストを設定
            // このダイアログが想定している文字列以上の長さのテキストは設定しないので、
            // コントロールサイズは氏名テキストなどにより自動拡張はしないように設定しておく。
            this.labelGuidance.Text = this.m_stringTable.GetString(StringID.IDS_INTELLIPRESET_REGIST_OPERATION_GUIDANCE);
            this.m_registGroupBox.Text = this.m_stringTable.GetString(StringID.IDS_INTELLIPRESET_REGIST_GROUPBOX);
            this.label1.Text = this.m_stringTable.GetString(StringID.IDS_INTELLIPRESET_REGIST_NO);
            this.label2.Text = this.m_stringTable.GetString(StringID.IDS_INTELLIPRESET_REGIST_NAME);
            this.m_viewButton.Text = this.m_stringTable.GetString(StringID.IDS_INTELLIPRESET_VIEW);
            this.m_okButton.Text = this.m_stringTable.GetString(StringID.IDS_INTELLIPRESET_OK);
            this.m_cancelButton.Text = this.m_stringTable.GetString(StringID.IDS_INTELLIPRESET_CANCEL);

            // Initialize and the event handlers use these, so the dialog must not be used before
            // the constructor finishes.
            this.m_handler = handler;
            this.m_cameraNo = cameraNo;

            this.m_cameraURL = cameraURL;
            // The view button is clickable only when the caller says the camera image is
            // accessible.
            this.m_viewButton.Enabled = cameraAccessEnabled;
        }

        /// <summary>
        /// オブジェクト初期化
        /// </summary>
        /// <param name="presetNo">初期表示に使用するプリセット番号（0～）</param>
        /// <returns>成功状態</returns>
        /// <remarks>
        /// 呼び出し側でShowDialogする前に処理を実施すること。
        /// </remarks>
        public bool Initialize(int presetNo)
        {
            // プリセット位置情報リストを更新する
            if (!UpdatePresetInfo())
            {
                // On failure the combo box is left empty and disabled, because UpdatePresetInfo
                // cleared it before checking.
                return false;
            }

            // PresetNo
            this.m_presetNoComboBox.SelectedValue = presetNo;

            // Setting SelectedValue raises SelectedIndexChanged when the index changes, which
            // loads that slot's name. A value with no matching key leaves no selection and an
            // empty name.
            return true;
        }

        #region Event

        /// <summary>
        /// 「登録」ダイアログの表示時の処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void CameraPresetRegistDlg_Load(object sender, EventArgs e)
        {
            // タイトルを変更
            this.Text = string.Format(NumberFormat.DefaultInfo, this.m_stringTable.GetString(StringID.IDS_INTELLIPRESET_REGIST_DLG_BAR)
                , this.m_handler.GetStartIOString(), this.m_handler.GetUnitName());
        }

        /// <summary>
        /// 「登録」ダイアログの終了時の処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void CameraPresetRegistDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// 選択項目変更時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void m_presetNoComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // コンボボックスの選択行数が0行（登録済み件数が上限)の場合の考慮
            if (0 == this.m_presetNoComboBox.Items.Count || -1 == this.m_presetNoComboBox.SelectedIndex)
            {
                // Clearing here also keeps the line below from casting a null SelectedValue when
                // nothing is selected.
                this.m_presetNameTextBox.Text = "";
                return;
            }

            // SelectedValue is the 0-based dictionary key, so a displayed "3" reads
            // m_presetInfo[2].presetPositionName.
            this.m_presetNameTextBox.Text = this.m_presetInfo[(int)this.m_presetNoComboBox.SelectedValue].presetPositionName;
        }

        /// <summary>
        /// カメラ画像表示
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void m_viewButton_Click(object sender, EventArgs e)
        {
            // Passes the URL to Process.Start, which opens it with whatever program the system
            // shell associates with it.
            Process.Start(this.m_cameraURL);
        }

        /// <summary>
        /// Preset登録
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void m_okButton_Click(object sender, EventArgs e)
        {
            // Preset名の使用禁止文字チェック
            if (Regex.IsMatch(this.m_presetNameTextBox.Text, PROHIBIT_CHARACTERS))
            {
                // Any character in the pattern's ranges (C0, C1, U+00A0–U+00BF, line/paragraph
                // separators, U+FFFE/U+FFFF) blocks registration. The dialog stays open for
                // editing. An empty name passes this check.
                ShowInfoMessage(StringID.IDS_INTELLIPRESET_PROHIBIT_CHARACTERS_MESSAGE);
                return;
            }

            // 選択できるPreset番号がない場合（Preset情報が空）は登録しない
            if (null == this.m_presetNoComboBox.SelectedValue)
            {
                // No selection means nothing is registered, and no message is shown.
                return;
            }

            // 対象Preset番号は登録済みの場合、確認メッセージ表示
            if (this.m_presetInfo[(int)this.m_presetNoComboBox.SelectedValue].isRegisted)
            {
                // The message shows the 1-based number, e.g. key 4 appears as 5. Button2 (No) is
                // the default, so pressing Enter cancels the overwrite.
                if (DialogResult.Yes != this.ShowExclamationMessage(StringID.IDS_INTELLIPRESET_PRESET_ALREADY_MESSAGE, (int)this.m_presetNoComboBox.SelectedValue + 1))
                {
                    return;
                }
            }

            // 登録可能チェックを行う
            bool unitUnmatch = false;
            // Registration is checked again at OK time, not only in Initialize. Only a unit
            // mismatch shows a message here. Other failures return without one.
            if (!this.m_handler.CheckSysMonData(out unitUnmatch))
            {
                // Every failure path returns and leaves the dialog open.
                if (unitUnmatch)
                {
                    // ユニット不一致
                    ShowInfoMessage(StringID.IDS_INTELLIPRESET_ERR_UNITMISSMATCH);
                }

                return;
            }
            
            // リクエスト中かをチェック
            bool requestAlready;
            string requestSource;
            // When requestAlready is set, the returned request source is inserted into the message.
            if (!this.m_handler.IsRequestEnable(out requestAlready, out requestSource))
            {
                if (requestAlready)
                {
                    // 他から要求中
                    this.ShowInfoMessage(StringID.IDS_INTELLIPRESET_CAMERA_OPERATING_MESSAGE, requestSource);
                }
                return;
            }

            // カーソルを「待機」に設定する
            Cursor cursor = Cursor.Current;
            // The previous cursor is kept so that both the failure path and the success path below
            // can restore it.
            Cursor.Current = Cursors.WaitCursor;

            // The slot is sent as a single bit: key 0 gives 1 and key 3 gives 1 << 3 = 8.
            int PresetPositionBitFlag = 1 << (int)this.m_presetNoComboBox.SelectedValue; 

            // 登録メソッド実行結果
            bool isSuccess = false;
            // カメラPreset名称
            string presetPositionName = this.m_presetNameTextBox.Text;
            // After a failed call, 0 selects the parameter-error message and any other value is
            // shown as hex.
            int errorCode = 0;

            // This method never calls RunWorkerAsync; the worker is only handed to ProgressDlg.
            using (var bw = new BackgroundWorker())
            {
                bw.DoWork += (s, a) =>
                {
                    // DoWork runs off the UI thread, so the handler call is moved onto a dedicated
                    // STA thread. Join blocks DoWork until that thread ends, so isSuccess and
                    // errorCode are written before DoWork completes.
                    var runner = new Thread(() =>
                    {
                        // The lambda captures the locals, so the results written here are the ones
                        // read after the progress dialog closes.
                        isSuccess = this.m_handler.RegistPresetPosition(this.m_cameraNo, PresetPositionBitFlag, presetPositionName, out errorCode);
                    });
                    runner.SetApartmentState(ApartmentState.STA); // カレントスレッドをシングルスレッド アパートメントで実行させるよう指定する
                    runner.Start();
                    runner.Join();
                };
                // このブロックを抜けると、Disposeが呼ばれ、リソースは解放される
                using (var progDlg = new ProgressDlg(bw))
                {
                    progDlg.StatusLabel = this.m_stringTable.GetString(StringID.IDS_INTELLIPRESET_RUNNING);
                    progDlg.Text = this.Text;
                    // The dialog is modal to this form, and the results are read only after it
                    // returns.
                    progDlg.ShowDialog(this);
                }
            }

            // 登録失敗の場合
            if (!isSuccess)
            {
                // Example: errorCode 255 is formatted with "X" as FF in the registration-error
                // message.
                if (0 == errorCode)
                {
                    // パラメータエラー
                    this.ShowInfoMessage(StringID.IDS_INTELLIPRESET_REGIST_NOT_COMP_MESSAGE_S);
                }
                else
                {
                    // 登録エラー
                    this.ShowInfoMessage(StringID.IDS_INTELLIPRESET_REGIST_NOT_COMP_MESSAGE, errorCode.ToString("X", CultureInfo.InvariantCulture));
                }

                // カーソルを元に戻す
                Cursor.Current = cursor;
                // After a failure the dialog stays open so the user can change the input and press
                // OK again.
                return;
            }

            // 正常メッセージ
            this.ShowInfoMessage(StringID.IDS_INTELLIPRESET_REGIST_COMP_MESSAGE, (int)this.m_presetNoComboBox.SelectedValue + 1);

            // カーソルを元に戻す
            Cursor.Current = cursor;
            // The caller gets OK only after a successful registration. The cancel button returns
            // Cancel through its own DialogResult.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }



        #endregion

        #region Private method

        /// <summary>
        /// プリセット位置情報リストを更新する
        /// </summary>
        /// <returns>成功状態</returns>
        private bool UpdatePresetInfo()
        {
            // The combo is emptied and disabled first, so any early return below leaves no
            // selectable slot and a blank name.
            this.m_presetNoComboBox.DataSource = new Dictionary<int,string>().ToList();
            this.m_presetNoComboBox.Enabled = false;
            this.m_presetNameTextBox.Text = "";

            // 登録可能チェックを行う
            bool unitUnmatch = false;
            // This is the same check the OK button repeats; only a unit mismatch shows a message.
            if (!this.m_handler.CheckSysMonData(out unitUnmatch))
            {
                if (unitUnmatch)
                {
                    // ユニット不一致
                    ShowInfoMessage(StringID.IDS_INTELLIPRESET_ERR_UNITMISSMATCH);
                }

                return false;
            }

            // The array is passed by ref and may be replaced, and its length then decides how many
            // slots are listed.
            if (!this.m_handler.GetPresetInfo(this.m_cameraNo, ref this.m_presetInfo))
            {
                return false;
            }

            // 使用可能なプリセットIDが少ない場合を考慮
            Dictionary<int, string> pairs = new Dictionary<int, string>();
            // Adds one entry per element, keyed 0-based and shown 1-based; 16 elements give keys
            // 0–15 shown as "1"–"16". Registered slots are listed too, and overwriting them is
            // confirmed at OK.
            for (int presetNo = 0; presetNo < this.m_presetInfo.Length; presetNo++)
            {
                pairs.Add(presetNo, (presetNo + 1).ToString(CultureInfo.InvariantCulture));
            }

            // An empty array leaves the combo empty and disabled, but the method still returns
            // true.
            if (0 < pairs.Count)
            {
                // DisplayMember and ValueMember are set before DataSource, so the
                // SelectedIndexChanged raised by binding already sees int keys as SelectedValue.
                this.m_presetNoComboBox.DisplayMember = "Value";
                this.m_presetNoComboBox.ValueMember = "Key";
                this.m_presetNoComboBox.DataSource = pairs.ToList();
                // Selecting the first entry loads its name; Initialize may then change the
                // selection.
                this.m_presetNoComboBox.SelectedIndex = 0;
                this.m_presetNoComboBox.Enabled = true;
            }

            return true;
        }

        /// <summary>
        /// 選択ダイアログメッセージ表示
        /// </summary>
        /// <param name="stringId">メッセージID</param>
        /// <param name="args">埋め込みオブジェクト</param>
        /// <returns>ダイアログ結果</returns>
        private DialogResult ShowExclamationMessage(GXW3StringID stringId, params object[] args)
        {
            // Every message box uses the application name as its title.
            string title = this.m_stringTable.GetString(GXW3StringID.IDS_COMMON_APPNAME);
            string message = "";
            // With no arguments the template is used as is, so braces in it are not read as format
            // placeholders.
            if (args.Length == 0)
            {
                message = this.m_stringTable.GetString(stringId);
            }
            else
            {
                message = string.Format(NumberFormat.DefaultInfo, this.m_stringTable.GetString(stringId), args);
            }
            // Returns the user's choice; No is the default button.
            return MessageBox.Show(
                message
                , title
                , MessageBoxButtons.YesNo
                , MessageBoxIcon.Exclamation
                , MessageBoxDefaultButton.Button2);

        }

        /// <summary>
        /// 情報ダイアログメッセージ表示
        /// </summary>
        /// <param name="stringId">メッセージID</param>
        /// <param name="args">埋め込みオブジェクト</param>
        private void ShowInfoMessage(GXW3StringID stringId, params object[] args)
        {
            string title = this.m_stringTable.GetString(GXW3StringID.IDS_COMMON_APPNAME);
            string message = "";
            if (args.Length == 0)
            {
                message = this.m_stringTable.GetString(stringId);
            }
            else
            {
                message = string.Format(NumberFormat.DefaultInfo, this.m_stringTable.GetString(stringId), args);
            }
            // Informational box with only an OK button; its result is not used.
            MessageBox.Show(
                  message
                , title
                , MessageBoxButtons.OK
                , MessageBoxIcon.Asterisk);
        }

        #endregion

        #region Designer

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal; the base class then disposes the
            // form's controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.labelGuidance = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.m_presetNoComboBox = new ComboBox();
            this.m_presetNameTextBox = new TextBox();
            this.m_viewButton = new Button();
            this.m_okButton = new Button();
            this.m_cancelButton = new Button();
            this.m_registGroupBox = new GroupBox();
            this.m_registGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelGuidance
            // 
            this.labelGuidance.Location = new System.Drawing.Point(12, 12);
            this.labelGuidance.Name = "labelGuidance";
            this.labelGuidance.Size = new System.Drawing.Size(532, 48);
            this.labelGuidance.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 16);
            this.label1.TabIndex = 1;
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 16);
            this.label2.TabIndex = 3;
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_presetNoComboBox
            // 
            this.m_presetNoComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_presetNoComboBox.FormattingEnabled = true;
            this.m_presetNoComboBox.Location = new System.Drawing.Point(178, 32);
            this.m_presetNoComboBox.Name = "m_presetNoComboBox";
            this.m_presetNoComboBox.Size = new System.Drawing.Size(144, 20);
            this.m_presetNoComboBox.TabIndex = 2;
            this.m_presetNoComboBox.SelectedIndexChanged += new EventHandler(this.m_presetNoComboBox_SelectedIndexChanged);
            // 
            // m_presetNameTextBox
            // 
            this.m_presetNameTextBox.Location = new System.Drawing.Point(178, 69);
            this.m_presetNameTextBox.MaxLength = 32;
            this.m_presetNameTextBox.Name = "m_presetNameTextBox";
            this.m_presetNameTextBox.Size = new System.Drawing.Size(328, 19);
            this.m_presetNameTextBox.TabIndex = 4;
            // 
            // m_viewButton
            // 
            this.m_viewButton.Location = new System.Drawing.Point(12, 180);
            this.m_viewButton.Name = "m_viewButton";
            this.m_viewButton.Size = new System.Drawing.Size(160, 23);
            this.m_viewButton.TabIndex = 3;
            this.m_viewButton.UseVisualStyleBackColor = true;
            this.m_viewButton.Click += new EventHandler(this.m_viewButton_Click);
            // 
            // m_okButton
            // 
            this.m_okButton.Location = new System.Drawing.Point(338, 180);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(100, 23);
            this.m_okButton.TabIndex = 4;
            this.m_okButton.UseVisualStyleBackColor = true;
            this.m_okButton.Click += new EventHandler(this.m_okButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = DialogResult.Cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(444, 180);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(100, 23);
            this.m_cancelButton.TabIndex = 5;
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // m_registGroupBox
            // 
            this.m_registGroupBox.Controls.Add(this.m_presetNoComboBox);
            this.m_registGroupBox.Controls.Add(this.m_presetNameTextBox);
            this.m_registGroupBox.Controls.Add(this.label1);
            this.m_registGroupBox.Controls.Add(this.label2);
            this.m_registGroupBox.Location = new System.Drawing.Point(12, 60);
            this.m_registGroupBox.Name = "m_registGroupBox";
            this.m_registGroupBox.Size = new System.Drawing.Size(532, 108);
            this.m_registGroupBox.TabIndex = 1;
            this.m_registGroupBox.TabStop = false;
            // 
            // CameraPresetRegistDlg
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(556, 215);
            this.Controls.Add(this.m_registGroupBox);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_viewButton);
            this.Controls.Add(this.labelGuidance);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CameraPresetRegistDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(this.CameraPresetRegistDlg_FormClosing);
            this.Load += new EventHandler(this.CameraPresetRegistDlg_Load);
            this.m_registGroupBox.ResumeLayout(false);
            this.m_registGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
