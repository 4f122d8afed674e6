using C1.Win.C1FlexGrid;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.CameraPresetTypeR
{
    partial class CameraPresetDlg
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// クリーンアップ
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelGuidance = new System.Windows.Forms.Label();
            this.labelCamera = new System.Windows.Forms.Label();
            this.m_cameraComboBox = new System.Windows.Forms.ComboBox();
            this.m_viewButton = new System.Windows.Forms.Button();
            this.m_registButton = new System.Windows.Forms.Button();
            this.m_deleteButton = new System.Windows.Forms.Button();
            this.m_closeButton = new System.Windows.Forms.Button();
            this.m_cameraGroupBox = new System.Windows.Forms.GroupBox();
            this.m_presetGroupBox = new System.Windows.Forms.GroupBox();
            this.labelPreset = new System.Windows.Forms.Label();
            this.m_cameraGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.m_presetGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.m_cameraGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cameraGrid)).BeginInit();
            this.m_presetGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_presetGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // labelGuidance
            // 
            this.labelGuidance.Location = new System.Drawing.Point(12, 9);
            this.labelGuidance.Name = "labelGuidance";
            this.labelGuidance.Size = new System.Drawing.Size(630, 48);
            this.labelGuidance.TabIndex = 1;
            // 
            // m_cameraGroupBox
            // 
            this.m_cameraGroupBox.Controls.Add(this.labelCamera);
            this.m_cameraGroupBox.Controls.Add(this.m_cameraComboBox);
            this.m_cameraGroupBox.Controls.Add(this.m_viewButton);
            this.m_cameraGroupBox.Controls.Add(this.m_cameraGrid);
            this.m_cameraGroupBox.Location = new System.Drawing.Point(12, 60);
            this.m_cameraGroupBox.Name = "m_cameraGroupBox";
            this.m_cameraGroupBox.Size = new System.Drawing.Size(660, 148);
            this.m_cameraGroupBox.TabIndex = 2;
            this.m_cameraGroupBox.TabStop = false;
            this.AutoSize = true;
            // 
            // m_presetGroupBox
            // 
            this.m_presetGroupBox.Controls.Add(this.labelPreset);
            this.m_presetGroupBox.Controls.Add(this.m_presetGrid);
            this.m_presetGroupBox.Controls.Add(this.m_deleteButton);
            this.m_presetGroupBox.Controls.Add(this.m_registButton);
            this.m_presetGroupBox.Location = new System.Drawing.Point(12, 220);
            this.m_presetGroupBox.Name = "m_presetGroupBox";
            this.m_presetGroupBox.Size = new System.Drawing.Size(660, 437);
            this.m_presetGroupBox.TabIndex = 3;
            this.m_presetGroupBox.TabStop = false;
            // 
            // labelCamera
            // 
            this.labelCamera.Location = new System.Drawing.Point(12, 24);
            this.labelCamera.Name = "labelCamera";
            this.labelCamera.Size = new System.Drawing.Size(96, 16);
            this.labelCamera.TabIndex = 1;
            // 
            // m_cameraComboBox
            // 
            this.m_cameraComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cameraComboBox.FormattingEnabled = true;
            this.m_cameraComboBox.Location = new System.Drawing.Point(108, 21);
            this.m_cameraComboBox.Name = "m_cameraComboBox";
            this.m_cameraComboBox.Size = new System.Drawing.Size(168, 20);
            this.m_cameraComboBox.TabIndex = 2;
            this.m_cameraComboBox.SelectedIndexChanged += new System.EventHandler(this.m_cameraComboBox_SelectedIndexChanged);
            // 
            // m_viewButton
            // 
            this.m_viewButton.Location = new System.Drawing.Point(488, 19);
            this.m_viewButton.Name = "m_viewButton";
            this.m_viewButton.Size = new System.Drawing.Size(160, 23);
            this.m_viewButton.TabIndex = 3;
            this.m_viewButton.UseVisualStyleBackColor = true;
            this.m_viewButton.Click += new System.EventHandler(this.m_viewButton_Click);
            // 
            // m_cameraGrid
            // 
            this.m_cameraGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.m_cameraGrid.ColumnInfo = "10,1,0,0,0,90,Columns:";
            this.m_cameraGrid.Location = new System.Drawing.Point(12, 56);
            this.m_cameraGrid.Name = "m_editGrid";
            this.m_cameraGrid.Rows.DefaultSize = 19;
            this.m_cameraGrid.Size = new System.Drawing.Size(636, 80);
            this.m_cameraGrid.TabIndex = 4;
            this.m_cameraGrid.TabStop = false;
            // 
            // labelPreset
            // 
            this.labelPreset.Location = new System.Drawing.Point(12, 24);
            this.labelPreset.Name = "labelPreset";
            this.labelPreset.Size = new System.Drawing.Size(636, 36);
            this.labelPreset.TabIndex = 1;
            // 
            // m_presetGrid
            // 
            this.m_presetGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.m_presetGrid.ColumnInfo = "10,1,0,0,0,90,Columns:";
            this.m_presetGrid.Location = new System.Drawing.Point(12, 60);
            this.m_presetGrid.Name = "m_editGrid";
            this.m_presetGrid.Rows.DefaultSize = 19;
            this.m_presetGrid.Size = new System.Drawing.Size(636, 327);
            this.m_presetGrid.TabIndex = 2;
            this.m_presetGrid.TabStop = false;
            this.m_presetGrid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_presetGrid_DoubleClick);
            // 
            // m_registButton
            // 
            this.m_registButton.Location = new System.Drawing.Point(12, 399);
            this.m_registButton.Name = "m_registButton";
            this.m_registButton.Size = new System.Drawing.Size(100, 23);
            this.m_registButton.TabIndex = 3;
            this.m_registButton.UseVisualStyleBackColor = true;
            this.m_registButton.Click += new System.EventHandler(this.m_registButton_Click);
            // 
            // m_deleteButton
            // 
            this.m_deleteButton.Location = new System.Drawing.Point(118, 399);
            this.m_deleteButton.Name = "m_deleteButton";
            this.m_deleteButton.Size = new System.Drawing.Size(100, 23);
            this.m_deleteButton.TabIndex = 4;
            this.m_deleteButton.UseVisualStyleBackColor = true;
            this.m_deleteButton.Click += new System.EventHandler(this.m_deleteButton_Click);
            // 
            // m_closeButton
            // 
            this.m_closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_closeButton.Location = new System.Drawing.Point(572, 669);
            this.m_closeButton.Name = "m_closeButton";
            this.m_closeButton.Size = new System.Drawing.Size(100, 23);
            this.m_closeButton.TabIndex = 4;
            this.m_closeButton.UseVisualStyleBackColor = true;
            // 
            // CameraPresetDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_closeButton;
            this.ClientSize = new System.Drawing.Size(684, 704);
            this.Controls.Add(this.m_presetGroupBox);
            this.Controls.Add(this.m_cameraGroupBox);
            this.Controls.Add(this.m_closeButton);
            this.Controls.Add(this.labelGuidance);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CameraPresetDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CameraPresetDlg_FormClosing);
            this.Load += new System.EventHandler(this.CameraPresetDlg_Load);
            this.m_cameraGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_cameraGrid)).EndInit();
            this.m_presetGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_presetGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelGuidance;
        private System.Windows.Forms.Label labelCamera;
        private System.Windows.Forms.ComboBox m_cameraComboBox;
        private System.Windows.Forms.Button m_viewButton;
        private System.Windows.Forms.Button m_registButton;
        private System.Windows.Forms.Button m_deleteButton;
        private System.Windows.Forms.Button m_closeButton;
        private System.Windows.Forms.GroupBox m_cameraGroupBox;
        private System.Windows.Forms.GroupBox m_presetGroupBox;
        private System.Windows.Forms.Label labelPreset;
        private C1FlexGrid m_cameraGrid;
        private C1FlexGrid m_presetGrid;
    }
}
