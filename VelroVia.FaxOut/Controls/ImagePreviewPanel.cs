/*
 * Builds a fixed-size tile showing a page image zoomed to fit its box, keeping its aspect ratio,
 * above a label with the given page number.
 */
using System;
using System.Windows.Forms;
using VelroVia.FaxOut.Entities;

namespace VelroVia.FaxOut.Controls
{
    /// <summary>
    /// One page's preview: its image scaled to fit, with the page number below. A click anywhere on
    /// it counts as a click on the panel.
    /// </summary>
    public class ImagePreviewPanel : AbstractPreviewPanel
    {
        private PictureBox _pictureBox;
        private Label _pageNumberLabel;

        public ImagePreviewPanel(ImageFileDescriptor image, int pageNumber)
        {
            InitializeComponent();

            // The descriptor's Image is shown as it is; nothing here resizes or copies it.
            _pictureBox.Image = image.Image;
            _pageNumberLabel.Text = pageNumber.ToString();
        }

        private void InitializeComponent()
        {
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._pageNumberLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _pictureBox
            // 
            this._pictureBox.BackColor = System.Drawing.Color.White;
            this._pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._pictureBox.Location = new System.Drawing.Point(5, 5);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(100, 130);
            this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._pictureBox.Click += new System.EventHandler((s, e) => OnClick(e));
            // 
            // _pageNumberLabel
            // 
            this._pageNumberLabel.Location = new System.Drawing.Point(5, 137);
            this._pageNumberLabel.Name = "_pageNumberLabel";
            this._pageNumberLabel.Size = new System.Drawing.Size(100, 16);
            this._pageNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._pageNumberLabel.Click += new System.EventHandler((s, e) => OnClick(e));
            // 
            // ImagePreviewPanel
            // 
            this.Controls.Add(this._pictureBox);
            this.Controls.Add(this._pageNumberLabel);
            this.Name = "ImagePreviewPanel";
            this.Size = new System.Drawing.Size(110, 156);
            this.ResumeLayout(false);
        }
    }
}
