using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.CameraPresetTypeR
{
    /// <summary>
    /// Progress dialog: runs the request's worker while it is shown and closes when the worker completes.
    /// </summary>
    internal class ProgressDlg : Form
    {
        private BackgroundWorker m_backgroundWorker;
        private bool m_isCompleted = false;

        private IContainer components = null;
        private Label m_statusLabel;
        private ProgressBar m_progressBar;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="backgroundWorker">The worker that carries out the request</param>
        public ProgressDlg(BackgroundWorker backgroundWorker)
        {
            InitializeComponent();

            IntelliTextRenderCtrl.ChgTextRender(this.Controls);

            m_backgroundWorker = backgroundWorker;
            m_backgroundWorker.RunWorkerCompleted += m_backgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// The status text shown in the dialog.
        /// </summary>
        public string StatusLabel
        {
            get { return m_statusLabel.Text; }
            set { m_statusLabel.Text = value; }
        }

        #region Event

        private void ProgressDlg_Shown(object sender, EventArgs e)
        {
            m_backgroundWorker.RunWorkerAsync();
        }

        private void m_backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_isCompleted = true;
            this.Close();
        }

        private void ProgressDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The user cannot close the dialog before the request has ended.
            e.Cancel = !m_isCompleted;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_backgroundWorker.RunWorkerCompleted -= m_backgroundWorker_RunWorkerCompleted;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_statusLabel = new Label();
            this.m_progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // m_statusLabel
            // 
            this.m_statusLabel.Location = new System.Drawing.Point(12, 12);
            this.m_statusLabel.Name = "m_statusLabel";
            this.m_statusLabel.Size = new System.Drawing.Size(336, 32);
            this.m_statusLabel.TabIndex = 0;
            // 
            // m_progressBar
            // 
            this.m_progressBar.Location = new System.Drawing.Point(12, 48);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(336, 16);
            this.m_progressBar.Style = ProgressBarStyle.Marquee;
            this.m_progressBar.TabIndex = 1;
            // 
            // ProgressDlg
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(360, 76);
            this.ControlBox = false;
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_statusLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(this.ProgressDlg_FormClosing);
            this.Shown += new EventHandler(this.ProgressDlg_Shown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
