/*
 * A page of three labels stacked 24 pixels apart at the left edge, whose texts the constructor
 * takes from the current language's three success lines; the first is bold, and the page does
 * nothing else.
 */
using System.Windows.Forms;

namespace VelroVia.FaxOut.Pages
{
    /// <summary>
    /// Shown once the fax is delivered.
    /// </summary>
    public class SucessPage : UserControl
    {
        private Label _line1Label;
        private Label _line2Label;
        private Label _line3Label;

        public SucessPage()
        {
            InitializeComponent();

            _line1Label.Text = CurrentLanguage.CurrentLanguage.success_line1;
            _line2Label.Text = CurrentLanguage.CurrentLanguage.sucess_line2;
            _line3Label.Text = CurrentLanguage.CurrentLanguage.sucess_line3;
        }

        private void InitializeComponent()
        {
            this._line1Label = new System.Windows.Forms.Label();
            this._line2Label = new System.Windows.Forms.Label();
            this._line3Label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _line1Label
            // 
            this._line1Label.AutoSize = true;
            this._line1Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this._line1Label.Location = new System.Drawing.Point(16, 16);
            this._line1Label.Name = "_line1Label";
            // 
            // _line2Label
            // 
            this._line2Label.AutoSize = true;
            this._line2Label.Location = new System.Drawing.Point(16, 40);
            this._line2Label.Name = "_line2Label";
            // 
            // _line3Label
            // 
            this._line3Label.AutoSize = true;
            this._line3Label.Location = new System.Drawing.Point(16, 64);
            this._line3Label.Name = "_line3Label";
            // 
            // SucessPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._line3Label);
            this.Controls.Add(this._line2Label);
            this.Controls.Add(this._line1Label);
            this.Name = "SucessPage";
            this.Size = new System.Drawing.Size(499, 302);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
