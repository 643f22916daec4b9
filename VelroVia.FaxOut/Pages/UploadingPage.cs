/*
 * Shows the progress of an upload that an IBackgroundWorker carries out on a BackgroundWorker
 * thread. SetWorker must come before StartUpload, and StartUpload must run on the UI thread: it
 * captures that thread's SynchronizationContext, clears the bar and message, and starts a new
 * BackgroundWorker whose DoWork and RunWorkerCompleted events go to the worker's handlers.
 * ReportProgress hands each ProgressState to the captured context, so it can only be used after
 * StartUpload has run.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using VelroVia.FaxOut.Constants;
using VelroVia.FaxOut.Entities;

namespace VelroVia.FaxOut.Pages
{
    /// <summary>
    /// Runs the upload on a background worker and shows its progress.
    /// </summary>
    public class UploadingPage : UserControl
    {
        private IBackgroundWorker _worker;
        /// <summary>
        /// Set by StartUpload and used by ReportProgress to reach the UI thread; it stays null
        /// until the first StartUpload, and is also null if StartUpload runs on a thread with no
        /// current context.
        /// </summary>
        private SynchronizationContext _uiContext;

        private Label _uploadingLabel;
        private ProgressBar _progressBar;
        private Label _messageLabel;

        public UploadingPage()
        {
            InitializeComponent();

            _uploadingLabel.Text = CurrentLanguage.CurrentLanguage.UploadingPages_LabelText;
        }

        public void SetWorker(IBackgroundWorker worker)
        {
            _worker = worker;
        }

        /// <summary>
        /// Called on the UI thread; the worker's handlers do the work and handle its completion.
        /// </summary>
        public void StartUpload()
        {
            _uiContext = SynchronizationContext.Current;
            _progressBar.Value = 0;
            _messageLabel.Text = string.Empty;
            // A fresh BackgroundWorker on each call, wired to the IBackgroundWorker's handlers, so
            // _worker must already have been set through SetWorker.
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(_worker.OnDoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker.OnRunWorkerCompleted);
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Called on the worker thread; the page is updated on the UI thread.
        /// </summary>
        public void ReportProgress(ProgressState state)
        {
            // Post queues the update and returns at once, so the worker thread does not wait for
            // the UI; the state's fields are read when the UI thread runs the delegate.
            _uiContext.Post(delegate
            {
                // Clamped to 0 to 100, the bar's default Minimum and Maximum, because Value
                // outside them throws: 130 shows as 100 and -5 as 0.
                _progressBar.Value = Math.Max(0, Math.Min(100, state.Percentage));
                _messageLabel.Text = state.Message;
                _messageLabel.ForeColor = state.MessageColor;
            }, null);
        }

        private void InitializeComponent()
        {
            this._uploadingLabel = new System.Windows.Forms.Label();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this._messageLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _uploadingLabel
            // 
            this._uploadingLabel.AutoSize = true;
            this._uploadingLabel.Location = new System.Drawing.Point(16, 16);
            this._uploadingLabel.Name = "_uploadingLabel";
            this._uploadingLabel.Text = "Uploading pages...";
            // 
            // _progressBar
            // 
            this._progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._progressBar.Location = new System.Drawing.Point(19, 40);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(460, 23);
            this._progressBar.TabIndex = 0;
            // 
            // _messageLabel
            // 
            this._messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._messageLabel.Location = new System.Drawing.Point(16, 72);
            this._messageLabel.Name = "_messageLabel";
            this._messageLabel.Size = new System.Drawing.Size(463, 80);
            // 
            // UploadingPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._messageLabel);
            this.Controls.Add(this._progressBar);
            this.Controls.Add(this._uploadingLabel);
            this.Name = "UploadingPage";
            this.Size = new System.Drawing.Size(499, 302);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
