/*
 * Shows a page that asks how a fax should be delivered: two localized question labels sit above a
 * panel holding a DeliveryMethodSpecifyXpThemed control of command links. The constructor sets the
 * links' text and wires three of their clicks to handlers. Each handler re-raises a public event,
 * UseInternet, UseProxyButtonClicked or UseSMTPButtonClicked, so the page's owner decides what
 * happens next. The page keeps no state of its own about the choice.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VelroVia.Util;
using VelroVia.FaxOut.CurrentLanguage;
using VelroVia.FaxOut.Entities;

namespace VelroVia.FaxOut.Pages
{
    public class DeliveryMethodSpecifyPage : UserControl
    {
        private IContainer components;
        private Label _areYouConnectedLabel;
        private Label _requireAdvancedSetupLabel;
        private Panel _buttonsPanel;

        public DeliveryMethodSpecifyPage()
        {
            // InitializeComponent has to run first, because it creates the labels and panel that
            // the next lines assign to.
            InitializeComponent();

            _areYouConnectedLabel.Text = CurrentLanguage.CurrentLanguage.AreYouConnectedToTheInternet_LabelText;
            _requireAdvancedSetupLabel.Text = CurrentLanguage.CurrentLanguage.DoYouRequireAnAdvancedSetup_LabelText;

            // The command-link control is built in code rather than by the designer, and it is
            // added to _buttonsPanel only after its texts and click handlers are set.
            FaxOut.Controls.DeliveryMethodSpecifyXpThemed setupButtonsUsingCommandLinks = new FaxOut.Controls.DeliveryMethodSpecifyXpThemed();

            setupButtonsUsingCommandLinks._tryAgainCommandLink.Text = CurrentLanguage.CurrentLanguage.SendOverInternet_CommandLinkText;
            setupButtonsUsingCommandLinks._setupProxyCommandLink.Text = CurrentLanguage.CurrentLanguage.SetUpASecureInternetConnectionUsingAProxy_CommandLinkText;
            setupButtonsUsingCommandLinks._customMailServerCommandLink.Text = CurrentLanguage.CurrentLanguage.SendUsingACustomMailServer_CommandLinkText;
            setupButtonsUsingCommandLinks._placeInOutboxCommandLink.Text = CurrentLanguage.CurrentLanguage.PlaceTheDocumentInTheOutboxOfYourMicrosoftOutlookMail_CommandLinkText;

            setupButtonsUsingCommandLinks._tryAgainCommandLink.Click += new EventHandler(_tryAgainCommandLink_Click);
            setupButtonsUsingCommandLinks._setupProxyCommandLink.Click += new EventHandler(_setupProxyCommandLink_Click);
            setupButtonsUsingCommandLinks._customMailServerCommandLink.Click += new EventHandler(_customMailServerCommandLink_Click);

            _buttonsPanel.Controls.Add(setupButtonsUsingCommandLinks);
        }

        internal void SetDatasource(FaxDescriptor datasource)
        {
        }

        public event EventHandler UseInternet;
        private void _tryAgainCommandLink_Click(object sender, EventArgs e)
        {
            // The event is invoked directly, so a handler has to be subscribed before this link is
            // clicked.
            UseInternet(this, e);
        }

        public event EventHandler UseProxyButtonClicked;
        private void _setupProxyCommandLink_Click(object sender, EventArgs e)
        {
            // Unlike the other two events, this one forwards the clicked proxy command link as the
            // sender, not this page.
            UseProxyButtonClicked(sender, e);
        }

        public event EventHandler UseSMTPButtonClicked;
        private void _customMailServerCommandLink_Click(object sender, EventArgs e)
        {
            UseSMTPButtonClicked(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose disposes the child
            // controls in Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._areYouConnectedLabel = new System.Windows.Forms.Label();
            this._requireAdvancedSetupLabel = new System.Windows.Forms.Label();
            this._buttonsPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // _areYouConnectedLabel
            // 
            this._areYouConnectedLabel.AutoSize = true;
            this._areYouConnectedLabel.Location = new System.Drawing.Point(16, 9);
            this._areYouConnectedLabel.Name = "_areYouConnectedLabel";
            this._areYouConnectedLabel.Size = new System.Drawing.Size(171, 13);
            this._areYouConnectedLabel.TabIndex = 4;
            this._areYouConnectedLabel.Text = "Are you connected to the internet?";
            // 
            // _requireAdvancedSetupLabel
            // 
            this._requireAdvancedSetupLabel.AutoSize = true;
            this._requireAdvancedSetupLabel.Location = new System.Drawing.Point(16, 28);
            this._requireAdvancedSetupLabel.Name = "_requireAdvancedSetupLabel";
            this._requireAdvancedSetupLabel.Size = new System.Drawing.Size(177, 13);
            this._requireAdvancedSetupLabel.TabIndex = 5;
            this._requireAdvancedSetupLabel.Text = "Do you require an advanced setup?";
            // 
            // _buttonsPanel
            // 
            this._buttonsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonsPanel.Location = new System.Drawing.Point(4, 45);
            this._buttonsPanel.Name = "_buttonsPanel";
            this._buttonsPanel.Size = new System.Drawing.Size(458, 308);
            this._buttonsPanel.TabIndex = 6;
            // 
            // DeliveryMethodSpecifyPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._buttonsPanel);
            this.Controls.Add(this._requireAdvancedSetupLabel);
            this.Controls.Add(this._areYouConnectedLabel);
            this.Name = "DeliveryMethodSpecifyPage";
            this.Size = new System.Drawing.Size(472, 356);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
