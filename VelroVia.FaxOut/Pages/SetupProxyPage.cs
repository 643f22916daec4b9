/*
 * Edits proxy host, port and optional credentials, two-way bound to a ProxySettingsStub.
 * Validation reads the controls' text rather than the stub, so it gives the same answer before and
 * after binding. It runs on each text or authentication change, updates the error icons and the
 * credentials group's enabled state, and raises ValidationStatusUpdated; SetDatasource runs the
 * first pass.
 */
using System;
using System.Windows.Forms;
using CC.Controls;
using VelroVia.FaxOut.CurrentLanguage;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.Util;

namespace VelroVia.FaxOut.Pages
{
    /// <summary>
    /// Proxy server settings: host and port, and credentials when the proxy requires them.
    /// </summary>
    public class SetupProxyPage : UserControl
    {
        /// <summary>
        /// The argument is true when host and port pass and, if authentication is on, username and
        /// password too.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ValidationStatusUpdated;

        private System.ComponentModel.IContainer components;
        private Label _hostLabel;
        private WatermarkTextBox _hostTextBox;
        private Label _portLabel;
        private WatermarkTextBox _portTextBox;
        private CheckBox _requiresAuthenticationCheckBox;
        private GroupBox _credentialsGroupBox;
        private Label _usernameLabel;
        private WatermarkTextBox _usernameTextBox;
        private Label _passwordLabel;
        private WatermarkTextBox _passwordTextBox;
        private CheckBox _rememberPasswordCheckBox;
        private ErrorProvider _errorProvider;

        public SetupProxyPage()
        {
            InitializeComponent();

            _hostLabel.Text = CurrentLanguage.CurrentLanguage.Hostname_LabelText;
            _hostTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.TheDNSHostnameOfTheProxyMachine_WaterMark;
            _portLabel.Text = CurrentLanguage.CurrentLanguage.Port_LabelText;
            _portTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.ProxyPort_WaterMark;
            _requiresAuthenticationCheckBox.Text = CurrentLanguage.CurrentLanguage.ProxyRequiresAuthentication_CheckBoxText;
            _credentialsGroupBox.Text = CurrentLanguage.CurrentLanguage.ProxyCredentials_GroupBoxText;
            _usernameLabel.Text = CurrentLanguage.CurrentLanguage.Username_LabelText;
            _usernameTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.UsernameRequiredForTheProxyService_WaterMark;
            _passwordLabel.Text = CurrentLanguage.CurrentLanguage.Password_LabelText;
            _passwordTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.PasswordForTheProxy_WaterMark;
            _rememberPasswordCheckBox.Text = CurrentLanguage.CurrentLanguage.RememberThisPassword_CheckBoxText;
        }

        public void SetDatasource(ProxySettingsStub datasource)
        {
            // Each change is written to the stub as it happens; a second binding to the same
            // control property throws, so call this once.
            _hostTextBox.DataBindings.Add("Text", datasource, "Host", true, DataSourceUpdateMode.OnPropertyChanged);
            _portTextBox.DataBindings.Add("Text", datasource, "Port", true, DataSourceUpdateMode.OnPropertyChanged);
            _requiresAuthenticationCheckBox.DataBindings.Add("Checked", datasource, "RequiresAuthentication", true, DataSourceUpdateMode.OnPropertyChanged);
            _usernameTextBox.DataBindings.Add("Text", datasource, "Username", true, DataSourceUpdateMode.OnPropertyChanged);
            _passwordTextBox.DataBindings.Add("Text", datasource, "Password", true, DataSourceUpdateMode.OnPropertyChanged);
            _rememberPasswordCheckBox.DataBindings.Add("Checked", datasource, "RememberPassword", true, DataSourceUpdateMode.OnPropertyChanged);
            // Also enables the credentials group when the loaded settings require authentication.
            UpdateValidationStatus();
        }

        /// <summary>
        /// Checks the fields as shown; every failing field gets its error icon.
        /// </summary>
        private bool ShowValidationErrors()
        {
            int port;
            bool auth = _requiresAuthenticationCheckBox.Checked;
            // The host is trimmed, so a host of only spaces fails.
            bool hostOk = _hostTextBox.Text.Trim() != string.Empty;
            // The port must parse as a positive int after trimming: " 8080 " passes, while "0",
            // "-1", "abc" and empty fail. There is no upper limit, so 70000 passes.
            bool portOk = int.TryParse(_portTextBox.Text.Trim(), out port) && port > 0;
            // With authentication off, both credential checks pass and their icons are cleared.
            // The username is trimmed but the password is not, so a password of only spaces counts
            // as entered.
            bool userOk = !auth || _usernameTextBox.Text.Trim() != string.Empty;
            bool passwordOk = !auth || _passwordTextBox.Text != string.Empty;
            // Set on every pass so the group follows the checkbox; the designer starts it
            // disabled.
            _credentialsGroupBox.Enabled = auth;
            _errorProvider.SetError(_hostTextBox, hostOk ? null : Localised.HostRequired);
            _errorProvider.SetError(_portTextBox, portOk ? null : Localised.ProxyPortRequired);
            _errorProvider.SetError(_usernameTextBox, userOk ? null : Localised.UsernameRequired);
            _errorProvider.SetError(_passwordTextBox, passwordOk ? null : Localised.PasswordRequired);
            // All four icons are set before this, so every failing field is marked at once.
            return hostOk && portOk && userOk && passwordOk;
        }

        private void UpdateValidationStatus()
        {
            bool valid = ShowValidationErrors();
            if (ValidationStatusUpdated != null)
            {
                ValidationStatusUpdated(this, new EventArgs<bool>(valid));
            }
        }

        private void OnFieldChanged(object sender, EventArgs e)
        {
            UpdateValidationStatus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns the ErrorProvider, so it is disposed here.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The remember-password box is the one input with no handler, so toggling it does not
        /// revalidate.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._hostLabel = new System.Windows.Forms.Label();
            this._hostTextBox = new CC.Controls.WatermarkTextBox();
            this._portLabel = new System.Windows.Forms.Label();
            this._portTextBox = new CC.Controls.WatermarkTextBox();
            this._requiresAuthenticationCheckBox = new System.Windows.Forms.CheckBox();
            this._credentialsGroupBox = new System.Windows.Forms.GroupBox();
            this._usernameLabel = new System.Windows.Forms.Label();
            this._usernameTextBox = new CC.Controls.WatermarkTextBox();
            this._passwordLabel = new System.Windows.Forms.Label();
            this._passwordTextBox = new CC.Controls.WatermarkTextBox();
            this._rememberPasswordCheckBox = new System.Windows.Forms.CheckBox();
            this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this._credentialsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _hostLabel
            // 
            this._hostLabel.AutoSize = true;
            this._hostLabel.Location = new System.Drawing.Point(16, 12);
            this._hostLabel.Name = "_hostLabel";
            this._hostLabel.Text = "Hostname:";
            // 
            // _hostTextBox
            // 
            this._hostTextBox.Location = new System.Drawing.Point(160, 9);
            this._hostTextBox.Name = "_hostTextBox";
            this._hostTextBox.Size = new System.Drawing.Size(233, 20);
            this._hostTextBox.TabIndex = 0;
            this._hostTextBox.TextChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // _portLabel
            // 
            this._portLabel.AutoSize = true;
            this._portLabel.Location = new System.Drawing.Point(16, 38);
            this._portLabel.Name = "_portLabel";
            this._portLabel.Text = "Port:";
            // 
            // _portTextBox
            // 
            this._portTextBox.Location = new System.Drawing.Point(160, 35);
            this._portTextBox.Name = "_portTextBox";
            this._portTextBox.Size = new System.Drawing.Size(80, 20);
            this._portTextBox.TabIndex = 1;
            this._portTextBox.TextChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // _requiresAuthenticationCheckBox
            // 
            this._requiresAuthenticationCheckBox.AutoSize = true;
            this._requiresAuthenticationCheckBox.Location = new System.Drawing.Point(19, 64);
            this._requiresAuthenticationCheckBox.Name = "_requiresAuthenticationCheckBox";
            this._requiresAuthenticationCheckBox.TabIndex = 2;
            this._requiresAuthenticationCheckBox.Text = "Proxy requires authentication";
            this._requiresAuthenticationCheckBox.CheckedChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // _credentialsGroupBox
            // 
            this._credentialsGroupBox.Controls.Add(this._usernameLabel);
            this._credentialsGroupBox.Controls.Add(this._usernameTextBox);
            this._credentialsGroupBox.Controls.Add(this._passwordLabel);
            this._credentialsGroupBox.Controls.Add(this._passwordTextBox);
            this._credentialsGroupBox.Controls.Add(this._rememberPasswordCheckBox);
            this._credentialsGroupBox.Enabled = false;
            this._credentialsGroupBox.Location = new System.Drawing.Point(19, 90);
            this._credentialsGroupBox.Name = "_credentialsGroupBox";
            this._credentialsGroupBox.Size = new System.Drawing.Size(443, 110);
            this._credentialsGroupBox.TabIndex = 3;
            this._credentialsGroupBox.TabStop = false;
            this._credentialsGroupBox.Text = "Proxy credentials";
            // 
            // _usernameLabel
            // 
            this._usernameLabel.AutoSize = true;
            this._usernameLabel.Location = new System.Drawing.Point(16, 25);
            this._usernameLabel.Name = "_usernameLabel";
            this._usernameLabel.Text = "Username:";
            // 
            // _usernameTextBox
            // 
            this._usernameTextBox.Location = new System.Drawing.Point(141, 22);
            this._usernameTextBox.Name = "_usernameTextBox";
            this._usernameTextBox.Size = new System.Drawing.Size(233, 20);
            this._usernameTextBox.TabIndex = 0;
            this._usernameTextBox.TextChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // _passwordLabel
            // 
            this._passwordLabel.AutoSize = true;
            this._passwordLabel.Location = new System.Drawing.Point(16, 51);
            this._passwordLabel.Name = "_passwordLabel";
            this._passwordLabel.Text = "Password:";
            // 
            // _passwordTextBox
            // 
            this._passwordTextBox.Location = new System.Drawing.Point(141, 48);
            this._passwordTextBox.Name = "_passwordTextBox";
            this._passwordTextBox.Size = new System.Drawing.Size(233, 20);
            this._passwordTextBox.TabIndex = 1;
            this._passwordTextBox.UseSystemPasswordChar = true;
            this._passwordTextBox.TextChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // _rememberPasswordCheckBox
            // 
            this._rememberPasswordCheckBox.AutoSize = true;
            this._rememberPasswordCheckBox.Location = new System.Drawing.Point(141, 76);
            this._rememberPasswordCheckBox.Name = "_rememberPasswordCheckBox";
            this._rememberPasswordCheckBox.TabIndex = 2;
            this._rememberPasswordCheckBox.Text = "Remember this password";
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // SetupProxyPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._credentialsGroupBox);
            this.Controls.Add(this._requiresAuthenticationCheckBox);
            this.Controls.Add(this._portTextBox);
            this.Controls.Add(this._portLabel);
            this.Controls.Add(this._hostTextBox);
            this.Controls.Add(this._hostLabel);
            this.Name = "SetupProxyPage";
            this.Size = new System.Drawing.Size(499, 302);
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this._credentialsGroupBox.ResumeLayout(false);
            this._credentialsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
