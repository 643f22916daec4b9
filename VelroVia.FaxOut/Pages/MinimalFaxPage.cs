/*
 * Collects fax recipients, the sender e-mail and a delivery-method flag, binding the recipients to
 * a FaxDescriptor and the other two to the user's sender settings. Each edit to the recipient or
 * e-mail box re-runs validation, which sets or clears error icons and reports the combined result
 * through ValidationStatusUpdated. The "To..." button builds a contact manager view owned by the
 * host form and hands it to OpenContactsClicked subscribers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using CC.Controls;
using VelroVia.FaxOut.ContactManager;
using VelroVia.FaxOut.CurrentLanguage;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.Util;

namespace VelroVia.FaxOut.Pages
{
    /// <summary>
    /// First page of the old-system workflow: recipients, plus the sender's e-mail that the mail is
    /// sent from and the choice to specify the delivery method, since that flow has no sender page.
    /// </summary>
    public class MinimalFaxPage : UserControl
    {
        public event EventHandler<EventArgs<ContactManagerView>> OpenContactsClicked;
        /// <summary>
        /// The argument is true only when the recipients and the sender e-mail both pass.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ValidationStatusUpdated;

        private IContainer components;
        private Button _toEditButton;
        private WatermarkTextBox _toTextBox;
        private Label _fromEmailLabel;
        private WatermarkTextBox _fromEmailTextBox;
        private CheckBox _specifyDeliveryMethodCheckBox;
        private ErrorProvider _errorProvider;

        public MinimalFaxPage()
        {
            // Must run first: the localised strings below overwrite text on controls it creates.
            InitializeComponent();

            _toEditButton.Text = Localised.ToEditButton;
            _toTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.DestinationOfFaxEg_WaterMark;
            _fromEmailLabel.Text = CurrentLanguage.CurrentLanguage.FromEmail_LabelText;
            _fromEmailTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.EmailAddressWhereReceiptWillBeSent_WaterMark;
        }

        public void SetDatasource(FaxDescriptor datasource, UserSettingsStub settings)
        {
            // Missing sender settings are created and stored on settings so the two sender
            // bindings have an object to attach to.
            if (settings.SenderSettings == null)
            {
                settings.SenderSettings = new SenderSettingsStub();
            }
            // OnPropertyChanged pushes each keystroke into the source at once. Adding a second
            // binding for the same control property throws, so call this once per page.
            _toTextBox.DataBindings.Add("Text", datasource, "Recipients", true, DataSourceUpdateMode.OnPropertyChanged);
            _fromEmailTextBox.DataBindings.Add("Text", settings.SenderSettings, "FromEmail", true, DataSourceUpdateMode.OnPropertyChanged);
            _specifyDeliveryMethodCheckBox.DataBindings.Add("Checked", settings.SenderSettings, "SpecifyDeliveryMethod", true, DataSourceUpdateMode.OnPropertyChanged);
            UpdateValidationStatus();
        }

        public string To
        {
            get { return _toTextBox.Text; }
            // Setting this raises TextChanged, so it revalidates and, through the binding, updates
            // Recipients.
            set { _toTextBox.Text = value; }
        }

        private void UpdateValidationStatus()
        {
            bool valid = ShowValidationErrors();
            if (ValidationStatusUpdated != null)
            {
                ValidationStatusUpdated(this, new EventArgs<bool>(valid));
            }
        }

        /// <summary>
        /// Recipients are checked as on FaxPage; the mail needs a well-formed sender e-mail.
        /// </summary>
        private bool ShowValidationErrors()
        {
            Contact[] parsedNumbers = Contact.ParseLots(_toTextBox.Text.Trim());
            // An empty box, or text that ParseLots turns into null or no contacts, fails; passing
            // null to SetError clears the icon.
            bool toValid = parsedNumbers != null && parsedNumbers.Length > 0;
            _errorProvider.SetError(_toTextBox, toValid ? null : Localised.NumberNotValid);

            string error;
            bool emailValid = ValidationAssistant.IsValidEmail(_fromEmailTextBox.Text.Trim(), out error);
            // The message from IsValidEmail is passed through unchanged.
            _errorProvider.SetError(_fromEmailTextBox, error);
            // Both checks run before combining, so each icon stays current even when the other
            // field fails.
            return toValid && emailValid;
        }

        private void OnFieldChanged(object sender, EventArgs e)
        {
            UpdateValidationStatus();
        }

        private void _toEditButton_Click(object sender, EventArgs e)
        {
            ContactManagerView contactManagerView = new ContactManagerView();
            // FindForm returns null while the page is not on a form.
            contactManagerView.Owner = FindForm();
            OpenContactsClicked(this, new EventArgs<ContactManagerView>(contactManagerView));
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
        /// Both text boxes feed TextChanged into OnFieldChanged; the checkbox has no handler, so
        /// toggling it never revalidates.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._toEditButton = new System.Windows.Forms.Button();
            this._toTextBox = new CC.Controls.WatermarkTextBox();
            this._fromEmailLabel = new System.Windows.Forms.Label();
            this._fromEmailTextBox = new CC.Controls.WatermarkTextBox();
            this._specifyDeliveryMethodCheckBox = new System.Windows.Forms.CheckBox();
            this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _toEditButton
            // 
            this._toEditButton.Location = new System.Drawing.Point(3, 4);
            this._toEditButton.Name = "_toEditButton";
            this._toEditButton.Size = new System.Drawing.Size(54, 23);
            this._toEditButton.TabIndex = 0;
            this._toEditButton.Text = "To...";
            this._toEditButton.UseVisualStyleBackColor = true;
            this._toEditButton.Click += new System.EventHandler(this._toEditButton_Click);
            // 
            // _toTextBox
            // 
            this._toTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._toTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this._toTextBox.Location = new System.Drawing.Point(63, 6);
            this._toTextBox.Name = "_toTextBox";
            this._toTextBox.Size = new System.Drawing.Size(352, 20);
            this._toTextBox.TabIndex = 1;
            this._toTextBox.WatermarkColor = System.Drawing.Color.Gray;
            this._toTextBox.TextChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // _fromEmailLabel
            // 
            this._fromEmailLabel.AutoSize = true;
            this._fromEmailLabel.Location = new System.Drawing.Point(3, 38);
            this._fromEmailLabel.Name = "_fromEmailLabel";
            this._fromEmailLabel.Size = new System.Drawing.Size(60, 13);
            this._fromEmailLabel.TabIndex = 2;
            this._fromEmailLabel.Text = "From email:";
            // 
            // _fromEmailTextBox
            // 
            this._fromEmailTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._fromEmailTextBox.Location = new System.Drawing.Point(63, 35);
            this._fromEmailTextBox.Name = "_fromEmailTextBox";
            this._fromEmailTextBox.Size = new System.Drawing.Size(352, 20);
            this._fromEmailTextBox.TabIndex = 3;
            this._fromEmailTextBox.WatermarkColor = System.Drawing.Color.Gray;
            this._fromEmailTextBox.TextChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // _specifyDeliveryMethodCheckBox
            // 
            this._specifyDeliveryMethodCheckBox.AutoSize = true;
            this._specifyDeliveryMethodCheckBox.Location = new System.Drawing.Point(63, 66);
            this._specifyDeliveryMethodCheckBox.Name = "_specifyDeliveryMethodCheckBox";
            this._specifyDeliveryMethodCheckBox.Size = new System.Drawing.Size(138, 17);
            this._specifyDeliveryMethodCheckBox.TabIndex = 4;
            this._specifyDeliveryMethodCheckBox.Text = "Specify delivery method";
            this._specifyDeliveryMethodCheckBox.UseVisualStyleBackColor = true;
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // MinimalFaxPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._specifyDeliveryMethodCheckBox);
            this.Controls.Add(this._fromEmailTextBox);
            this.Controls.Add(this._fromEmailLabel);
            this.Controls.Add(this._toTextBox);
            this.Controls.Add(this._toEditButton);
            this.Name = "MinimalFaxPage";
            this.Size = new System.Drawing.Size(507, 260);
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
