/*
 * Shows a fixed dialog with localised text and a marquee bar, which animates without progress
 * values; with no control box the user can't close it, so its owner must.
 */
using System.Windows.Forms;

namespace VelroVia.FaxOut.ContactManager
{
    /// <summary>
    /// The "searching for contacts" dialog shown while the import runs.
    /// </summary>
    public class ProgressView : Form
    {
        private Label _searchingLabel;
        private ProgressBar _progressBar;

        public ProgressView()
        {
            InitializeComponent();

            Text = CurrentLanguage.CurrentLanguage.SearchingForContacts_FormTitle;
            _searchingLabel.Text = CurrentLanguage.CurrentLanguage.SearchingForMSOutlookContactsPleaseWait_LabelText;
        }

        private void InitializeComponent()
        {
            this._searchingLabel = new System.Windows.Forms.Label();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // _searchingLabel
            // 
            this._searchingLabel.AutoSize = true;
            this._searchingLabel.Location = new System.Drawing.Point(12, 12);
            this._searchingLabel.Name = "_searchingLabel";
            // 
            // _progressBar
            // 
            this._progressBar.Location = new System.Drawing.Point(15, 36);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(330, 20);
            this._progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // ProgressView
            // 
            this.ClientSize = new System.Drawing.Size(360, 70);
            this.ControlBox = false;
            this.Controls.Add(this._progressBar);
            this.Controls.Add(this._searchingLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressView";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
