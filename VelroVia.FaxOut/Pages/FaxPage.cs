/*
 * Edits the recipients, subject and optional cover-sheet fields of a FaxDescriptor through
 * WinForms data binding, and reports whether the recipient text parses. SetDatasource has to run
 * before use: it stores and binds the descriptor, forces the cover sheet on for cover-sheet-only
 * faxes, and runs a first validation. Each recipient edit, validation pass or cover-sheet toggle
 * goes through UpdateValidationStatus, which sets or clears an error icon and raises
 * ValidationStatusUpdated with the result. The To... button builds a ContactManagerView owned by
 * the page's form and hands it out through OpenContactsClicked.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using CC.Controls;
using VelroVia.FaxOut.ContactManager;
using VelroVia.FaxOut.CurrentLanguage;
using VelroVia.FaxOut.Entities;
using VelroVia.Util;

namespace VelroVia.FaxOut.Pages
{
    public class FaxPage : UserControl
    {
        public event EventHandler<EventArgs<ContactManagerView>> OpenContactsClicked;
        /// <summary>
        /// Holds the descriptor passed to SetDatasource and is null until then, yet the cover-sheet
        /// handler writes to it.
        /// </summary>
        FaxDescriptor _datasource;

        private IContainer components;
        private Button _toEditButton;
        private Label _subjectLabel;
        private Label _faxMemoLabel;
        private TextBox _faxMemoTextBox;
        private ErrorProvider _errorProvider;
        private WatermarkTextBox _toTextBox;
        private WatermarkTextBox _subjectTextBox;
        private CheckBox _coverSheetCheckBox;
        private GroupBox _coverSheetGroupBox;
        private Label _toCompanyLabel;
        private WatermarkTextBox _toCompanyTextBox;

        public FaxPage()
        {
            InitializeComponent();

            _toEditButton.Text = CurrentLanguage.CurrentLanguage.ToEdit_ButtonText;
            _subjectLabel.Text = CurrentLanguage.CurrentLanguage.Subject_LabelText;
            _subjectTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.SubjectForYourOwnReference_WaterMark;
            _toTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.DestinationOfFaxEg_WaterMark;
            _coverSheetCheckBox.Text = CurrentLanguage.CurrentLanguage.IncludeCoverSheet_CheckBoxText;
            _coverSheetGroupBox.Text = CurrentLanguage.CurrentLanguage.CoverSheet_GroupBoxText;
            _toCompanyLabel.Text = CurrentLanguage.CurrentLanguage.ToCompany_LabelText;
            _toCompanyTextBox.WatermarkText = CurrentLanguage.CurrentLanguage.NameOfThePersonOrCompanyWhoThisFaxIsFor_WaterMark;
            _faxMemoLabel.Text = CurrentLanguage.CurrentLanguage.FaxMemo_LabelText;
            _toEditButton.Text = CurrentLanguage.Localised.ToEditButton;
        }

        public void SetDatasource(FaxDescriptor datasource)
        {
            // The descriptor is stored before the bindings are added, because binding Checked can
            // change the check box and fire CheckedChanged, whose handler reads _datasource.
            _datasource = datasource;
            _toTextBox.DataBindings.Add("Text", datasource, "Recipients");
            _subjectTextBox.DataBindings.Add("Text", datasource, "Subject");
            _faxMemoTextBox.DataBindings.Add("Text", datasource, "Memo");
            _coverSheetCheckBox.DataBindings.Add("Checked", datasource, "UseCoverSheet");
            _toCompanyTextBox.DataBindings.Add("Text", datasource, "ToCompany");

            // The group box is set here by hand because CheckedChanged does not fire when the
            // bound value leaves Checked at false.
            _coverSheetGroupBox.Enabled = _coverSheetCheckBox.Checked;
            _toTextBox.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            // For a cover-sheet-only fax, both the descriptor and the check box are forced on, and
            // the check box is hidden so the cover sheet cannot be turned off.
            if (datasource.CoverSheetOnly)
            {
                datasource.UseCoverSheet = true;
                _coverSheetCheckBox.Checked = true;
                _coverSheetCheckBox.Visible = false;
            }
            UpdateValidationStatus();
        }

        public event EventHandler<EventArgs<bool>> ValidationStatusUpdated;
        private void UpdateValidationStatus()
        {
            // ShowValidationErrors updates the error icon and also returns the verdict, and the
            // event is raised only when it has subscribers.
            bool goodStatus = ShowValidationErrors();
            if (ValidationStatusUpdated != null)
            {
                ValidationStatusUpdated(this, new EventArgs<bool>(goodStatus));
            }
        }

        /// <summary>
        /// To reads and writes the text box, not the descriptor; setting it raises TextChanged,
        /// which revalidates.
        /// </summary>
        public string To
        {
            get { return _toTextBox.Text; }
            set { _toTextBox.Text = value; }
        }

        private bool ShowValidationErrors()
        {
            // A null result and an empty array from ParseLots both count as invalid and show the
            // localized error, and any non-empty result clears it.
            Contact[] parsedNumbers = Contact.ParseLots(_toTextBox.Text.Trim());
            if (parsedNumbers == null || parsedNumbers.Length == 0)
            {
                _errorProvider.SetError(_toTextBox, Localised.NumberNotValid);
                return false;
            }
            else
            {
                // A null message removes the error icon from the text box.
                _errorProvider.SetError(_toTextBox, null);
            }
            return true;
        }
        private void _toTextBox_Validating(object sender, CancelEventArgs e)
        {
            UpdateValidationStatus();
        }

        private void _toTextBox_TextChanged(object sender, EventArgs e)
        {
            // ValidateChildren raises Validating on child controls, and _toTextBox's handler also
            // calls UpdateValidationStatus, so a single keystroke can raise
            // ValidationStatusUpdated more than once.
            ValidateChildren();
            UpdateValidationStatus();
        }

        private void _coverSheetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Status is reported before the descriptor is written. The group box then follows the
            // descriptor, so the company and memo fields can be edited only while a cover sheet is
            // included.
            UpdateValidationStatus();
            _datasource.UseCoverSheet = _coverSheetCheckBox.Checked;
            _coverSheetGroupBox.Enabled = _datasource.UseCoverSheet;
        }

        private void _toEditButton_Click(object sender, EventArgs e)
        {
            ContactManagerView contactManagerView = new ContactManagerView();
            // FindForm returns null when the page is not yet on a form, which leaves the view
            // without an owner.
            contactManagerView.Owner = FindForm();
            // The view is not shown here: subscribers receive it and must be attached, because the
            // event is invoked directly.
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._toEditButton = new System.Windows.Forms.Button();
            this._subjectLabel = new System.Windows.Forms.Label();
            this._faxMemoLabel = new System.Windows.Forms.Label();
            this._faxMemoTextBox = new System.Windows.Forms.TextBox();
            this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this._toTextBox = new CC.Controls.WatermarkTextBox();
            this._subjectTextBox = new CC.Controls.WatermarkTextBox();
            this._coverSheetGroupBox = new System.Windows.Forms.GroupBox();
            this._toCompanyLabel = new System.Windows.Forms.Label();
            this._toCompanyTextBox = new CC.Controls.WatermarkTextBox();
            this._coverSheetCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this._coverSheetGroupBox.SuspendLayout();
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
            // _subjectLabel
            // 
            this._subjectLabel.AutoSize = true;
            this._subjectLabel.Location = new System.Drawing.Point(3, 32);
            this._subjectLabel.Name = "_subjectLabel";
            this._subjectLabel.Size = new System.Drawing.Size(46, 13);
            this._subjectLabel.TabIndex = 4;
            this._subjectLabel.Text = "Subject:";
            // 
            // _faxMemoLabel
            // 
            this._faxMemoLabel.AutoSize = true;
            this._faxMemoLabel.Location = new System.Drawing.Point(6, 48);
            this._faxMemoLabel.Name = "_faxMemoLabel";
            this._faxMemoLabel.Size = new System.Drawing.Size(58, 13);
            this._faxMemoLabel.TabIndex = 5;
            this._faxMemoLabel.Text = "Fax memo:";
            // 
            // _faxMemoTextBox
            // 
            this._faxMemoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._faxMemoTextBox.Location = new System.Drawing.Point(21, 64);
            this._faxMemoTextBox.Multiline = true;
            this._faxMemoTextBox.Name = "_faxMemoTextBox";
            this._faxMemoTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._faxMemoTextBox.Size = new System.Drawing.Size(351, 62);
            this._faxMemoTextBox.TabIndex = 1;
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // _toTextBox
            // 
            this._toTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._toTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._toTextBox.Location = new System.Drawing.Point(63, 6);
            this._toTextBox.Name = "_toTextBox";
            this._toTextBox.Size = new System.Drawing.Size(352, 20);
            this._toTextBox.TabIndex = 1;
            this._toTextBox.WatermarkAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this._toTextBox.WatermarkColor = System.Drawing.Color.Gray;
            this._toTextBox.WatermarkText = "[Destination of fax eg +986543210; 012 345 6789]";
            this._toTextBox.TextChanged += new System.EventHandler(this._toTextBox_TextChanged);
            this._toTextBox.Validating += new System.ComponentModel.CancelEventHandler(this._toTextBox_Validating);
            // 
            // _subjectTextBox
            // 
            this._subjectTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._subjectTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._subjectTextBox.Location = new System.Drawing.Point(63, 32);
            this._subjectTextBox.Name = "_subjectTextBox";
            this._subjectTextBox.Size = new System.Drawing.Size(352, 20);
            this._subjectTextBox.TabIndex = 2;
            this._subjectTextBox.WatermarkAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this._subjectTextBox.WatermarkColor = System.Drawing.Color.Gray;
            this._subjectTextBox.WatermarkText = "[Subject for your own reference]";
            // 
            // _coverSheetGroupBox
            // 
            this._coverSheetGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._coverSheetGroupBox.Controls.Add(this._toCompanyLabel);
            this._coverSheetGroupBox.Controls.Add(this._toCompanyTextBox);
            this._coverSheetGroupBox.Controls.Add(this._faxMemoTextBox);
            this._coverSheetGroupBox.Controls.Add(this._faxMemoLabel);
            this._coverSheetGroupBox.Location = new System.Drawing.Point(16, 80);
            this._coverSheetGroupBox.Name = "_coverSheetGroupBox";
            this._coverSheetGroupBox.Size = new System.Drawing.Size(399, 134);
            this._coverSheetGroupBox.TabIndex = 4;
            this._coverSheetGroupBox.TabStop = false;
            this._coverSheetGroupBox.Text = "Cover sheet";
            // 
            // _toCompanyLabel
            // 
            this._toCompanyLabel.AutoSize = true;
            this._toCompanyLabel.Location = new System.Drawing.Point(6, 25);
            this._toCompanyLabel.Name = "_toCompanyLabel";
            this._toCompanyLabel.Size = new System.Drawing.Size(69, 13);
            this._toCompanyLabel.TabIndex = 8;
            this._toCompanyLabel.Text = "To company:";
            // 
            // _toCompanyTextBox
            // 
            this._toCompanyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._toCompanyTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._toCompanyTextBox.Location = new System.Drawing.Point(81, 22);
            this._toCompanyTextBox.Name = "_toCompanyTextBox";
            this._toCompanyTextBox.Size = new System.Drawing.Size(291, 20);
            this._toCompanyTextBox.TabIndex = 0;
            this._toCompanyTextBox.WatermarkAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this._toCompanyTextBox.WatermarkColor = System.Drawing.Color.Gray;
            this._toCompanyTextBox.WatermarkText = "[Name of the person or company who this fax is for]";
            // 
            // _coverSheetCheckBox
            // 
            this._coverSheetCheckBox.AutoSize = true;
            this._coverSheetCheckBox.Location = new System.Drawing.Point(3, 62);
            this._coverSheetCheckBox.Name = "_coverSheetCheckBox";
            this._coverSheetCheckBox.Size = new System.Drawing.Size(120, 17);
            this._coverSheetCheckBox.TabIndex = 3;
            this._coverSheetCheckBox.Text = "Include cover sheet";
            this._coverSheetCheckBox.UseVisualStyleBackColor = true;
            this._coverSheetCheckBox.CheckedChanged += new System.EventHandler(this._coverSheetCheckBox_CheckedChanged);
            // 
            // FaxPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._coverSheetCheckBox);
            this.Controls.Add(this._coverSheetGroupBox);
            this.Controls.Add(this._subjectLabel);
            this.Controls.Add(this._toTextBox);
            this.Controls.Add(this._subjectTextBox);
            this.Controls.Add(this._toEditButton);
            this.Name = "FaxPage";
            this.Size = new System.Drawing.Size(507, 260);
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this._coverSheetGroupBox.ResumeLayout(false);
            this._coverSheetGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
