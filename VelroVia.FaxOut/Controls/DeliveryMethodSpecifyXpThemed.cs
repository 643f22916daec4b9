/*
 * Stacks four 420×50 buttons 58 pixels apart and fills its parent; the fields are public so the
 * hosting page sets texts, handlers and visibility, and the outbox button starts hidden.
 */
using System.Windows.Forms;

namespace VelroVia.FaxOut.Controls
{
    /// <summary>
    /// The delivery choices as large command buttons; the page sets their texts and handlers.
    /// </summary>
    public class DeliveryMethodSpecifyXpThemed : UserControl
    {
        public Button _tryAgainCommandLink;
        public Button _setupProxyCommandLink;
        public Button _customMailServerCommandLink;
        public Button _placeInOutboxCommandLink;

        public DeliveryMethodSpecifyXpThemed()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this._tryAgainCommandLink = new System.Windows.Forms.Button();
            this._setupProxyCommandLink = new System.Windows.Forms.Button();
            this._customMailServerCommandLink = new System.Windows.Forms.Button();
            this._placeInOutboxCommandLink = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _tryAgainCommandLink
            // 
            this._tryAgainCommandLink.Location = new System.Drawing.Point(12, 8);
            this._tryAgainCommandLink.Name = "_tryAgainCommandLink";
            this._tryAgainCommandLink.Size = new System.Drawing.Size(420, 50);
            this._tryAgainCommandLink.TabIndex = 0;
            this._tryAgainCommandLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _setupProxyCommandLink
            // 
            this._setupProxyCommandLink.Location = new System.Drawing.Point(12, 66);
            this._setupProxyCommandLink.Name = "_setupProxyCommandLink";
            this._setupProxyCommandLink.Size = new System.Drawing.Size(420, 50);
            this._setupProxyCommandLink.TabIndex = 1;
            this._setupProxyCommandLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _customMailServerCommandLink
            // 
            this._customMailServerCommandLink.Location = new System.Drawing.Point(12, 124);
            this._customMailServerCommandLink.Name = "_customMailServerCommandLink";
            this._customMailServerCommandLink.Size = new System.Drawing.Size(420, 50);
            this._customMailServerCommandLink.TabIndex = 2;
            this._customMailServerCommandLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _placeInOutboxCommandLink
            // 
            this._placeInOutboxCommandLink.Location = new System.Drawing.Point(12, 182);
            this._placeInOutboxCommandLink.Name = "_placeInOutboxCommandLink";
            this._placeInOutboxCommandLink.Size = new System.Drawing.Size(420, 50);
            this._placeInOutboxCommandLink.TabIndex = 3;
            this._placeInOutboxCommandLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._placeInOutboxCommandLink.Visible = false;
            // 
            // DeliveryMethodSpecifyXpThemed
            // 
            this.Controls.Add(this._tryAgainCommandLink);
            this.Controls.Add(this._setupProxyCommandLink);
            this.Controls.Add(this._customMailServerCommandLink);
            this.Controls.Add(this._placeInOutboxCommandLink);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "DeliveryMethodSpecifyXpThemed";
            this.Size = new System.Drawing.Size(458, 308);
            this.ResumeLayout(false);
        }
    }
}
