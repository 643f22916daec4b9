/*
 * Gives the preview page two buttons whose clicks are passed on through the base class's
 * OnAddPageButtonClicked and OnRemovePageButtonClicked.
 */
using System;
using System.Windows.Forms;

namespace VelroVia.FaxOut.Controls
{
    /// <summary>
    /// Preview toolbar with an insert and a remove button.
    /// </summary>
    internal class PreviewBar : AbstractPreviewBar
    {
        private Button _insertPageButton;
        private Button _removePageButton;

        public PreviewBar()
        {
            InitializeComponent();

            // These replace the designer's fixed English texts with localised ones.
            _insertPageButton.Text = CurrentLanguage.CurrentLanguage.InsertPage_ButtonText;
            _removePageButton.Text = CurrentLanguage.CurrentLanguage.RemovePage_ButtonText;
        }

        /// <summary>
        /// Remove applies to the selected page, so it is enabled only while one is selected.
        /// </summary>
        public bool RemoveEnabled
        {
            get { return _removePageButton.Enabled; }
            // Setting it only toggles the button; the owner must keep it in step with its
            // selection, and it starts false.
            set { _removePageButton.Enabled = value; }
        }

        private void InitializeComponent()
        {
            this._insertPageButton = new System.Windows.Forms.Button();
            this._removePageButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _insertPageButton
            // 
            this._insertPageButton.Location = new System.Drawing.Point(3, 3);
            this._insertPageButton.Name = "_insertPageButton";
            this._insertPageButton.Size = new System.Drawing.Size(100, 23);
            this._insertPageButton.TabIndex = 0;
            this._insertPageButton.Text = "Insert page";
            this._insertPageButton.Click += new System.EventHandler((s, e) => OnAddPageButtonClicked());
            // 
            // _removePageButton
            // 
            this._removePageButton.Enabled = false;
            this._removePageButton.Location = new System.Drawing.Point(109, 3);
            this._removePageButton.Name = "_removePageButton";
            this._removePageButton.Size = new System.Drawing.Size(100, 23);
            this._removePageButton.TabIndex = 1;
            this._removePageButton.Text = "Remove page";
            this._removePageButton.Click += new System.EventHandler((s, e) => OnRemovePageButtonClicked());
            // 
            // PreviewBar
            // 
            this.Controls.Add(this._insertPageButton);
            this.Controls.Add(this._removePageButton);
            this.Name = "PreviewBar";
            this.Size = new System.Drawing.Size(400, 30);
            this.ResumeLayout(false);
        }
    }
}
