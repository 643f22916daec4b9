// Stand-in for CC.Controls.WatermarkTextBox (a TextBox that shows a grey hint while empty), which no
// package registry serves. The hint is a label over the box; Text stays what was typed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CC.Controls
{
    public class WatermarkTextBox : TextBox
    {
        private readonly Label _watermark = new Label();

        public WatermarkTextBox()
        {
            _watermark.Dock = DockStyle.Fill;
            _watermark.ForeColor = Color.Gray;
            _watermark.BackColor = SystemColors.Window;
            _watermark.Click += (s, e) => Focus();
            Controls.Add(_watermark);
        }

        public string WatermarkText
        {
            get { return _watermark.Text; }
            set { _watermark.Text = value; }
        }

        public Color WatermarkColor
        {
            get { return _watermark.ForeColor; }
            set { _watermark.ForeColor = value; }
        }

        public HorizontalAlignment WatermarkAlign
        {
            get { return _watermark.TextAlign == ContentAlignment.MiddleRight ? HorizontalAlignment.Right : _watermark.TextAlign == ContentAlignment.MiddleCenter ? HorizontalAlignment.Center : HorizontalAlignment.Left; }
            set { _watermark.TextAlign = value == HorizontalAlignment.Right ? ContentAlignment.MiddleRight : value == HorizontalAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            UpdateWatermark();
            base.OnTextChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            UpdateWatermark();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            UpdateWatermark();
        }

        private void UpdateWatermark()
        {
            _watermark.Visible = Text.Length == 0 && !Focused;
        }
    }
}
