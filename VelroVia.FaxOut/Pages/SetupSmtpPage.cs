/*
 * Edits outbound mail server settings bound to a SmtpSettingsStub kept in _datasource. Validity is
 * read from the stub, not the controls. Each edit therefore first pushes the edited control's
 * bindings into the stub with WriteValue, then re-runs the check. The check enables the
 * credentials group from the authentication box, sets the host icon and raises
 * ValidationStatusUpdated. Edits before setDatasource are ignored.
 */
using System;
using System.Windows.Forms;
using CC.Controls;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.Util;

namespace VelroVia.FaxOut.Pages
{
    /// <summary>
    /// Outbound mail server settings. The status reported after each edit is the settings'
    /// IsSettingsValid.
    /// </summary>
    public class SetupSmtpPage : UserControl
    {
        public event EventHandler<EventArgs<bool>> ValidationStatusUpdated;

        /// <summary>
        /// Null until setDatasource; UpdateValidationStatus dereferences it, so OnFieldChanged must
        /// return early while it is null.
        /// </summary>
        private SmtpSettingsStub _datasource;

        private System.ComponentModel.IContainer components;
        private Label _hostLabel;
        private WatermarkTextBox _hostTextBox;
        private Label _portLabel;
        private WatermarkTextBox _portTextBox;
        private CheckBox _useSslCheckBox;
        private CheckBox _requiresAuthenticationCheckBox;
        private GroupBox _credentialsGroupBox;
        private Label _userNameLabel;
        private WatermarkTextBox _userNameTextBox;
        private Label _passwordLabel;
        private WatermarkTextBox _passwordTextBox;
        private CheckBox _rememberPasswordCheckBox;
        private ErrorProvider _errorProvider;

        public SetupSmtpPage()
        {
            InitializeComponent();

            _hostLabel.Text = CurrentLanguage.CurrentLanguage.SMTPHost_LabelText;
            _hostTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.EgSmtpMydomainCom_WaterMark;
            _portLabel.Text = CurrentLanguage.CurrentLanguage.Port_LabelText;
            _portTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.Eg25_WaterMark;
            _useSslCheckBox.Text = CurrentLanguage.CurrentLanguage.UseEncryption;
            _requiresAuthenticationCheckBox.Text = CurrentLanguage.CurrentLanguage.MyOutboundMailServerRequiresAuthentication_CheckBox;
            _credentialsGroupBox.Text = CurrentLanguage.CurrentLanguage.SMTPCredentials_GroupBox;
            _userNameLabel.Text = CurrentLanguage.CurrentLanguage.Username_LabelText;
            _userNameTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.EgJohnSmith_WaterMark;
            _passwordLabel.Text = CurrentLanguage.CurrentLanguage.Password_LabelText;
            _passwordTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.PasswordMark_WaterMark;
            _rememberPasswordCheckBox.Text = CurrentLanguage.CurrentLanguage.RememberThisPassword_CheckBoxText;
        }

        public void setDatasource(SmtpSettingsStub datasource)
        {
            // Stored before the bindings and the first validation pass, which read it.
            _datasource = datasource;
            // These bindings use the default update mode, which writes to the stub only when the
            // control validates. OnFieldChanged therefore forces the write on each change.
            _hostTextBox.DataBindings.Add("Text", datasource, "Host", true);
            _portTextBox.DataBindings.Add("Text", datasource, "Port", true);
            _requiresAuthenticationCheckBox.DataBindings.Add("Checked", datasource, "RequiresAuthentication", true);
            _userNameTextBox.DataBindings.Add("Text", datasource, "UserName", true);
            _passwordTextBox.DataBindings.Add("Text", datasource, "Password", true);
            _rememberPasswordCheckBox.DataBindings.Add("Checked", datasource, "RememberPassword", true);
            _useSslCheckBox.DataBindings.Add("Checked", datasource, "UseSSL", true);
            UpdateValidationStatus();
        }

        private void UpdateValidationStatus()
        {
            _credentialsGroupBox.Enabled = _requiresAuthenticationCheckBox.Checked;
            // The reported status is the stub's own verdict; no other control is checked here.
            bool valid = _datasource.IsSettingsValid;
            // Tests the stub's Host for null or empty only, so a host of spaces gets no icon.
            _errorProvider.SetError(_hostTextBox, string.IsNullOrEmpty(_datasource.Host) ? CurrentLanguage.Localised.HostRequired : null);
            if (ValidationStatusUpdated != null)
            {
                ValidationStatusUpdated(this, new EventArgs<bool>(valid));
            }
        }

        /// <summary>
        /// Writes the edited control's value to the settings before they are checked.
        /// </summary>
        private void OnFieldChanged(object sender, EventArgs e)
        {
            // Handlers are wired in InitializeComponent, before any datasource exists, so early
            // events stop here.
            if (_datasource == null)
            {
                return;
            }
            // sender is the control whose event fired. For example, typing in the port box writes
            // only its Port binding before the check runs.
            foreach (Binding binding in ((Control)sender).DataBindings)
            {
                binding.WriteValue();
            }
            UpdateValidationStatus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every input, including the SSL and remember-password boxes, is wired to OnFieldChanged,
        /// so each change is written and rechecked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._hostLabel = new System.Windows.Forms.Label();
            this._hostTextBox = new CC.Controls.WatermarkTextBox();
            this._portLabel = new System.Windows.Forms.Label();
            this._portTextBox = new CC.Controls.WatermarkTextBox();
            this._useSslCheckBox = new System.Windows.Forms.CheckBox();
            this._requiresAuthenticationCheckBox = new System.Windows.Forms.CheckBox();
            this._credentialsGroupBox = new System.Windows.Forms.GroupBox();
            this._userNameLabel = new System.Windows.Forms.Label();
            this._userNameTextBox = new CC.Controls.WatermarkTextBox();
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
            this._hostLabel.Text = "SMTP host:";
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
            // _useSslCheckBox
            // 
            this._useSslCheckBox.AutoSize = true;
            this._useSslCheckBox.Location = new System.Drawing.Point(160, 61);
            this._useSslCheckBox.Name = "_useSslCheckBox";
            this._useSslCheckBox.TabIndex = 2;
            this._useSslCheckBox.Text = "Use encryption (SSL)";
            this._useSslCheckBox.CheckedChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // _requiresAuthenticationCheckBox
            // 
            this._requiresAuthenticationCheckBox.AutoSize = true;
            this._requiresAuthenticationCheckBox.Location = new System.Drawing.Point(19, 87);
            this._requiresAuthenticationCheckBox.Name = "_requiresAuthenticationCheckBox";
            this._requiresAuthenticationCheckBox.TabIndex = 3;
            this._requiresAuthenticationCheckBox.Text = "My outbound mail server requires authentication";
            this._requiresAuthenticationCheckBox.CheckedChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // _credentialsGroupBox
            // 
            this._credentialsGroupBox.Controls.Add(this._userNameLabel);
            this._credentialsGroupBox.Controls.Add(this._userNameTextBox);
            this._credentialsGroupBox.Controls.Add(this._passwordLabel);
            this._credentialsGroupBox.Controls.Add(this._passwordTextBox);
            this._credentialsGroupBox.Controls.Add(this._rememberPasswordCheckBox);
            this._credentialsGroupBox.Enabled = false;
            this._credentialsGroupBox.Location = new System.Drawing.Point(19, 113);
            this._credentialsGroupBox.Name = "_credentialsGroupBox";
            this._credentialsGroupBox.Size = new System.Drawing.Size(443, 110);
            this._credentialsGroupBox.TabIndex = 4;
            this._credentialsGroupBox.TabStop = false;
            this._credentialsGroupBox.Text = "SMTP credentials";
            // 
            // _userNameLabel
            // 
            this._userNameLabel.AutoSize = true;
            this._userNameLabel.Location = new System.Drawing.Point(16, 25);
            this._userNameLabel.Name = "_userNameLabel";
            this._userNameLabel.Text = "Username:";
            // 
            // _userNameTextBox
            // 
            this._userNameTextBox.Location = new System.Drawing.Point(141, 22);
            this._userNameTextBox.Name = "_userNameTextBox";
            this._userNameTextBox.Size = new System.Drawing.Size(233, 20);
            this._userNameTextBox.TabIndex = 0;
            this._userNameTextBox.TextChanged += new System.EventHandler(this.OnFieldChanged);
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
            this._rememberPasswordCheckBox.CheckedChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // SetupSmtpPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._credentialsGroupBox);
            this.Controls.Add(this._requiresAuthenticationCheckBox);
            this.Controls.Add(this._useSslCheckBox);
            this.Controls.Add(this._portTextBox);
            this.Controls.Add(this._portLabel);
            this.Controls.Add(this._hostTextBox);
            this.Controls.Add(this._hostLabel);
            this.Name = "SetupSmtpPage";
            this.Size = new System.Drawing.Size(499, 302);
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this._credentialsGroupBox.ResumeLayout(false);
            this._credentialsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
