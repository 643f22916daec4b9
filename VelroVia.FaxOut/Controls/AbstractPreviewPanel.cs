/*
 * Base control for a single preview panel. It adds a selection flag whose setter also sets the
 * background colour.
 */
using System.Windows.Forms;
using VelroVia.Util;
using System.Drawing;

namespace VelroVia.FaxOut.Controls
{
    public class AbstractPreviewPanel: UserControl
    {
        protected bool _isSelected;

        /// <summary>
        /// Returns null in this base class; a subclass that hosts a bar overrides it.
        /// </summary>
        internal virtual PreviewBar PreviewBar
        {
            get 
            {
                return null;
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set 
            { 
                _isSelected = value;
                // Selected panels take the system button-shadow colour and unselected ones a
                // transparent background, so setting the flag alone keeps appearance and state in
                // step.
                if (_isSelected == true)
                {
                    this.BackColor = SystemColors.ButtonShadow;
                }
                else
                {
                    this.BackColor = Color.Transparent;
                }
            }
        }

        public AbstractPreviewPanel()
        {

        }
    }
}
