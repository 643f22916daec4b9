/*
 * Base control for a preview bar that exposes add-page and remove-page events. Subclasses call the
 * protected On methods when their buttons are clicked, and nothing is raised when no handler is
 * attached.
 */
using System;
using System.Windows.Forms;

namespace VelroVia.FaxOut.Controls
{
    public class AbstractPreviewBar : UserControl
    {
        public AbstractPreviewBar()
        {

        }

        public event EventHandler AddPageButtonClicked;
        public event EventHandler RemovePageButtonClicked;

        protected void OnAddPageButtonClicked()
        {
            if (AddPageButtonClicked != null)
            {
                AddPageButtonClicked(this, new EventArgs());
            }
        }

        protected void OnRemovePageButtonClicked()
        {
            if (RemovePageButtonClicked != null)
            {
                RemovePageButtonClicked(this, new EventArgs());
            }
        }
    }
}
