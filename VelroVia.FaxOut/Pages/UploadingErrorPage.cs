/*
 * A page with two lines of text from the current language above and below a red message area,
 * which stays empty until SetAsUploadingError fills it.
 */
using System.Windows.Forms;

namespace VelroVia.FaxOut.Pages
{
    /// <summary>
    /// Shown when the upload failed, with the failure's message.
    /// </summary>
    public class UploadingErrorPage : UserControl
    {
        private Label _line1Label;
        private Label _errorMessageLabel;
        private Label _line2Label;

        public UploadingErrorPage()
        {
            InitializeComponent();

            _line1Label.Text = CurrentLanguage.CurrentLanguage.UploadErrorLine1_LabelText;
            _line2Label.Text = CurrentLanguage.CurrentLanguage.UploadErrorLine2_LabelText;
        }

        public void SetAsUploadingError(string message)
        {
            // The message label is 463 by 60 and not auto-sized, so a long message wraps to the
            // label's width and whatever exceeds its height is cut off.
            _errorMessageLabel.Text = message;
        }

        private void InitializeComponent()
        {
            this._line1Label = new System.Windows.Forms.Label();
            this._errorMessageLabel = new System.Windows.Forms.Label();
            this._line2Label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _line1Label
            // 
            this._line1Label.AutoSize = true;
            this._line1Label.Location = new System.Drawing.Point(16, 16);
            this._line1Label.Name = "_line1Label";
            // 
            // _errorMessageLabel
            // 
            this._errorMessageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._errorMessageLabel.ForeColor = System.Drawing.Color.Red;
            this._errorMessageLabel.Location = new System.Drawing.Point(16, 40);
            this._errorMessageLabel.Name = "_errorMessageLabel";
            this._errorMessageLabel.Size = new System.Drawing.Size(463, 60);
            // 
            // _line2Label
            // 
            this._line2Label.AutoSize = true;
            this._line2Label.Location = new System.Drawing.Point(16, 108);
            this._line2Label.Name = "_line2Label";
            // 
            // UploadingErrorPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._line2Label);
            this.Controls.Add(this._errorMessageLabel);
            this.Controls.Add(this._line1Label);
            this.Name = "UploadingErrorPage";
            this.Size = new System.Drawing.Size(499, 302);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
