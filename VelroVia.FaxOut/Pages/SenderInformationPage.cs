/*
 * Collects fax account credentials and sender details and localizes the page's labels and
 * watermarks from CurrentLanguage. SetDatasource binds the fields to a SenderSettingsStub. The
 * username, password and email boxes trigger a validation pass on text changes, key presses and
 * validation, and the page does the same on load and on visibility changes. Each pass raises
 * ValidationStatusUpdated with the result. Once a handler is subscribed, SetDatasource must run
 * before the page loads or changes visibility, because UpdateValidationStatus then reads
 * _descriptor.
 */
using System;
using System.Windows.Forms;
using VelroVia.FaxOut.CurrentLanguage;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Properties;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.Util;

namespace VelroVia.FaxOut.Pages
{
    public partial class SenderInformationPage : UserControl
    {
        /// <summary>
        /// A boolean value is passed to the event handler set containing the new validation status of this page
        /// </summary>
        public event EventHandler<EventArgs<bool>> ValidationStatusUpdated;

        /// <summary>
        /// Set by SetDatasource and read only for UseCoverSheet, which decides whether the sender
        /// details group is shown.
        /// </summary>
        private FaxDescriptor _descriptor;

        public SenderInformationPage()
        {
            InitializeComponent();

            if (Settings.Default.UseDefaultDeliveryMethodOnly)
                _specifyDeliveryMethod.Visible = false;

            _accountGroupBox.Text = CurrentLanguage.CurrentLanguage.AccountCredentials_GroupBoxText;

            _userNameLabel.Text = CurrentLanguage.CurrentLanguage.Username_LabelText;
            _passwordLabel.Text = CurrentLanguage.CurrentLanguage.Password_LabelText;

            _usernameTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.UsernameYourFaxProviderGaveYou_WaterMark;
            _passwordTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.PasswordYouFaxProviderGaveYou_WaterMark;

            _showCharactersCheckBox.Text = CurrentLanguage.CurrentLanguage.ShowCharacters_CheckBoxText;
            _rememberPasswordCheckBox.Text = CurrentLanguage.CurrentLanguage.RememberThisPassword_CheckBoxText;

            _senderDetailsGroupBox.Text = CurrentLanguage.CurrentLanguage.SenderDetails_GroupBox;

            _nameLabel.Text = CurrentLanguage.CurrentLanguage.Name;
            _companyLabel.Text = CurrentLanguage.CurrentLanguage.Company_LabelText;
            _fromEmailLabel.Text = CurrentLanguage.CurrentLanguage.FromEmail_LabelText;

            _fromNameTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.YourNameToAppearOnFaxHeader_WaterMark;
            _fromCompanyTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.CompanyNameToAppearOnFaxHeader_WaterMark;
            _fromEmail.WatermarkText = CurrentLanguage.CurrentLanguage.EmailAddressWhereReceiptWillBeSent_WaterMark;

            // Only these three boxes get live revalidation, matching the fields
            // ShowValidationErrors checks; name and company are never validated.
            FineGrainedModificationHandler(_usernameTextBox);
            FineGrainedModificationHandler(_passwordTextBox);
            FineGrainedModificationHandler(_fromEmail);

            // The designer leaves the checkbox unchecked, so the password starts masked.
            _passwordTextBox.UseSystemPasswordChar = !_showCharactersCheckBox.Checked;
        }

        public void SetDatasource(FaxDescriptor desc, SenderSettingsStub datasource)
        {
            // Reset before binding so the delivery method checkbox always starts unchecked,
            // whatever value was stored.
            datasource.SpecifyDeliveryMethod = false;
            _descriptor = desc;
            _usernameTextBox.DataBindings.Add(new Binding("Text", datasource, "SenderUserName"));
            _passwordTextBox.DataBindings.Add(new Binding("Text", datasource, "Password"));
            _fromNameTextBox.DataBindings.Add(new Binding("Text", datasource, "SenderName"));
            _fromCompanyTextBox.DataBindings.Add(new Binding("Text", datasource, "CompanyName"));
            _fromEmail.DataBindings.Add(new Binding("Text", datasource, "FromEmail"));
            _rememberPasswordCheckBox.DataBindings.Add(new Binding("Checked", datasource, "RememberPassword"));
            _specifyDeliveryMethod.DataBindings.Add(new Binding("Checked", datasource, "SpecifyDeliveryMethod"));

            // Derived after binding from the stored password, for example "abc" gives true while
            // null or "   " gives false.
            datasource.RememberPassword = datasource.Password != null && datasource.Password.Trim() != string.Empty;

            // Called last, after both programmatic assignments above.
            datasource.MarkClean();
        }

        /// <summary>
        /// Checks username, then password, then email, and stops at the first failure. A later
        /// field's old error is cleared only when its check is reached, so a blank username leaves
        /// any earlier password error showing. Email is optional: an empty value passes, and any
        /// other value must satisfy IsValidEmail.
        /// </summary>
        private bool ShowValidationErrors()
        {
            if (_usernameTextBox.Text.Trim() == string.Empty)
            {
                _errorProvider.SetError(_usernameTextBox, "Username required");
                return false;
            }
            _errorProvider.SetError(_usernameTextBox, "");

            if (_passwordTextBox.Text.Trim() == string.Empty)
            {
                _errorProvider.SetError(_passwordTextBox, "Password required");
                return false;
            }
            _errorProvider.SetError(_passwordTextBox, "");
            
            if (_fromEmail.Text.Trim() != string.Empty)
            {
                string error;
                if (!ValidationAssistant.IsValidEmail(_fromEmail.Text, out error))
                {
                    _errorProvider.SetError(_fromEmail, error);
                    return false;
                }
            }
            _errorProvider.SetError(_fromEmail, "");
            
            return true;
        }

        public void UpdateValidationStatus()
        {
            bool valid = ShowValidationErrors();

            // The sender group visibility is refreshed only when someone is subscribed, because it
            // sits inside this check.
            if (ValidationStatusUpdated != null)
            {
                _senderDetailsGroupBox.Visible = _descriptor.UseCoverSheet;
                ValidationStatusUpdated(this, new EventArgs<bool>(valid));
            }
        }

        private void _showCharactersCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // A checked box shows plain text; an unchecked box masks the password.
            _passwordTextBox.UseSystemPasswordChar = !_showCharactersCheckBox.Checked;
        }

        private void FineGrainedModificationHandler(TextBox textBox)
        {
            // Handlers are attached by event name through reflection, so each of the three events
            // runs a full validation pass. A single keystroke can therefore validate twice, once
            // on KeyDown and once on TextChanged.
            textBox.GetType().GetEvent("TextChanged").AddEventHandler(textBox, new EventHandler((a, b) => UpdateValidationStatus()));
            textBox.GetType().GetEvent("KeyDown").AddEventHandler(textBox, new KeyEventHandler((a, b) => UpdateValidationStatus()));
            textBox.GetType().GetEvent("Validating").AddEventHandler(textBox, new System.ComponentModel.CancelEventHandler((a, b) => UpdateValidationStatus()));
        }

        private void SenderInformationPage_Load(object sender, EventArgs e)
        {
            // Publishes the initial status as soon as the page loads.
            UpdateValidationStatus();
        }

        private void SenderInformationPage_VisibleChanged(object sender, EventArgs e)
        {
            // Revalidates on every visibility change, so the status and the sender group follow
            // any cover sheet choice made while the page was hidden.
            this.UpdateValidationStatus();
        }
    }
}
