/*
 * Rebuilds a flow of page previews from the fax's images, tracks which preview is selected, and
 * turns toolbar clicks into events carrying that index, so a handler can change the image list and
 * call UpdateImages again. The index is a preview's position in the panel, which matches its
 * image's position because previews are added in list order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VelroVia.FaxOut.Controls;
using VelroVia.FaxOut.Entities;
using VelroVia.Util;

namespace VelroVia.FaxOut.Pages
{
    /// <summary>
    /// Shows one preview per page image. Insert and remove report the selected page's index, or -1
    /// when no page is selected.
    /// </summary>
    public class FaxPreviewPage : UserControl
    {
        public event EventHandler<EventArgs<int>> OnAddPreviewPageButtonClicked;
        public event EventHandler<EventArgs<int>> OnRemovePreviewPageButtonClicked;

        private PreviewBar _previewBar;
        private FlowLayoutPanel _pagesPanel;
        /// <summary>
        /// -1 means no page is selected; insert reports this value too when clicked then.
        /// </summary>
        private int _selectedIndex = -1;

        public FaxPreviewPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lets the user pick one or more files; an empty array when the dialog is cancelled.
        /// </summary>
        public string[] RequestChooseFileDialog(string filter)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = filter;
                dialog.Multiselect = true;
                // FindForm makes the window holding this page the dialog's owner.
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    return dialog.FileNames;
                }
            }
            return new string[0];
        }

        public void UpdateImages(List<ImageFileDescriptor> images)
        {
            _pagesPanel.SuspendLayout();
            while (_pagesPanel.Controls.Count > 0)
            {
                // Disposing a control removes it from its parent, so index 0 is the next one each
                // time and the loop ends when the panel is empty.
                _pagesPanel.Controls[0].Dispose();
            }
            for (int i = 0; i < images.Count; i++)
            {
                // Labels are one-based: the image at index 0 shows page 1.
                ImagePreviewPanel preview = new ImagePreviewPanel(images[i], i + 1);
                preview.Click += new EventHandler(OnPreviewClicked);
                _pagesPanel.Controls.Add(preview);
            }
            _pagesPanel.ResumeLayout();
            // The old selection may no longer exist after a rebuild, so it is cleared, which also
            // disables Remove.
            SelectPage(-1);
        }

        private void OnPreviewClicked(object sender, EventArgs e)
        {
            SelectPage(_pagesPanel.Controls.IndexOf((Control)sender));
        }

        private void SelectPage(int index)
        {
            _selectedIndex = index;
            for (int i = 0; i < _pagesPanel.Controls.Count; i++)
            {
                ((AbstractPreviewPanel)_pagesPanel.Controls[i]).IsSelected = i == index;
            }
            // Remove needs a page to act on, while insert is raised even with -1.
            _previewBar.RemoveEnabled = index >= 0;
        }

        private void _previewBar_AddPageButtonClicked(object sender, EventArgs e)
        {
            if (OnAddPreviewPageButtonClicked != null)
            {
                OnAddPreviewPageButtonClicked(this, new EventArgs<int>(_selectedIndex));
            }
        }

        private void _previewBar_RemovePageButtonClicked(object sender, EventArgs e)
        {
            if (OnRemovePreviewPageButtonClicked != null)
            {
                OnRemovePreviewPageButtonClicked(this, new EventArgs<int>(_selectedIndex));
            }
        }

        private void InitializeComponent()
        {
            this._previewBar = new VelroVia.FaxOut.Controls.PreviewBar();
            this._pagesPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // _previewBar
            // 
            this._previewBar.Dock = System.Windows.Forms.DockStyle.Top;
            this._previewBar.Name = "_previewBar";
            this._previewBar.Size = new System.Drawing.Size(507, 30);
            this._previewBar.TabIndex = 0;
            this._previewBar.AddPageButtonClicked += new System.EventHandler(this._previewBar_AddPageButtonClicked);
            this._previewBar.RemovePageButtonClicked += new System.EventHandler(this._previewBar_RemovePageButtonClicked);
            // 
            // _pagesPanel
            // 
            this._pagesPanel.AutoScroll = true;
            this._pagesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pagesPanel.Name = "_pagesPanel";
            this._pagesPanel.TabIndex = 1;
            // 
            // FaxPreviewPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pagesPanel);
            this.Controls.Add(this._previewBar);
            this.Name = "FaxPreviewPage";
            this.Size = new System.Drawing.Size(507, 260);
            this.ResumeLayout(false);
        }
    }
}
