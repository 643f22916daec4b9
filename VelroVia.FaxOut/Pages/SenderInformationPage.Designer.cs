namespace VelroVia.FaxOut.Pages
{
    partial class SenderInformationPage
    {
        private System.ComponentModel.IContainer components;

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
            this._userNameLabel = new System.Windows.Forms.Label();
            this._usernameTextBox = new CC.Controls.WatermarkTextBox();
            this._passwordTextBox = new CC.Controls.WatermarkTextBox();
            this._passwordLabel = new System.Windows.Forms.Label();
            this._fromNameTextBox = new CC.Controls.WatermarkTextBox();
            this._nameLabel = new System.Windows.Forms.Label();
            this._fromCompanyTextBox = new CC.Controls.WatermarkTextBox();
            this._companyLabel = new System.Windows.Forms.Label();
            this._fromEmail = new CC.Controls.WatermarkTextBox();
            this._fromEmailLabel = new System.Windows.Forms.Label();
            this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this._senderDetailsGroupBox = new System.Windows.Forms.GroupBox();
            this._accountGroupBox = new System.Windows.Forms.GroupBox();
            this._rememberPasswordCheckBox = new System.Windows.Forms.CheckBox();
            this._showCharactersCheckBox = new System.Windows.Forms.CheckBox();
            this._specifyDeliveryMethod = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this._senderDetailsGroupBox.SuspendLayout();
            this._accountGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _userNameLabel
            // 
            this._userNameLabel.AutoSize = true;
            this._userNameLabel.Location = new System.Drawing.Point(16, 30);
            this._userNameLabel.Name = "_userNameLabel";
            this._userNameLabel.Size = new System.Drawing.Size(58, 13);
            this._userNameLabel.TabIndex = 0;
            this._userNameLabel.Text = "Username:";
            // 
            // _usernameTextBox
            // 
            this._usernameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._usernameTextBox.Location = new System.Drawing.Point(160, 27);
            this._usernameTextBox.Name = "_usernameTextBox";
            this._usernameTextBox.Size = new System.Drawing.Size(233, 20);
            this._usernameTextBox.TabIndex = 2;
            this._usernameTextBox.WatermarkAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this._usernameTextBox.WatermarkColor = System.Drawing.Color.Gray;
            this._usernameTextBox.WatermarkText = "[Username your fax provider gave you]";
            // 
            // _passwordTextBox
            // 
            this._passwordTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._passwordTextBox.Location = new System.Drawing.Point(160, 53);
            this._passwordTextBox.Name = "_passwordTextBox";
            this._passwordTextBox.Size = new System.Drawing.Size(233, 20);
            this._passwordTextBox.TabIndex = 3;
            this._passwordTextBox.WatermarkAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this._passwordTextBox.WatermarkColor = System.Drawing.Color.Gray;
            this._passwordTextBox.WatermarkText = "[Password you fax provider gave you]";
            // 
            // _passwordLabel
            // 
            this._passwordLabel.AutoSize = true;
            this._passwordLabel.Location = new System.Drawing.Point(16, 56);
            this._passwordLabel.Name = "_passwordLabel";
            this._passwordLabel.Size = new System.Drawing.Size(56, 13);
            this._passwordLabel.TabIndex = 2;
            this._passwordLabel.Text = "Password:";
            // 
            // _fromNameTextBox
            // 
            this._fromNameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._fromNameTextBox.Location = new System.Drawing.Point(160, 24);
            this._fromNameTextBox.Name = "_fromNameTextBox";
            this._fromNameTextBox.Size = new System.Drawing.Size(233, 20);
            this._fromNameTextBox.TabIndex = 0;
            this._fromNameTextBox.WatermarkAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this._fromNameTextBox.WatermarkColor = System.Drawing.Color.Gray;
            this._fromNameTextBox.WatermarkText = "[Your name to appear on cover sheet]";
            // 
            // _nameLabel
            // 
            this._nameLabel.AutoSize = true;
            this._nameLabel.Location = new System.Drawing.Point(16, 27);
            this._nameLabel.Name = "_nameLabel";
            this._nameLabel.Size = new System.Drawing.Size(38, 13);
            this._nameLabel.TabIndex = 6;
            this._nameLabel.Text = "Name:";
            // 
            // _fromCompanyTextBox
            // 
            this._fromCompanyTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._fromCompanyTextBox.Location = new System.Drawing.Point(160, 50);
            this._fromCompanyTextBox.Name = "_fromCompanyTextBox";
            this._fromCompanyTextBox.Size = new System.Drawing.Size(233, 20);
            this._fromCompanyTextBox.TabIndex = 1;
            this._fromCompanyTextBox.WatermarkAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this._fromCompanyTextBox.WatermarkColor = System.Drawing.Color.Gray;
            this._fromCompanyTextBox.WatermarkText = "[Company name on the cover sheet]";
            // 
            // _companyLabel
            // 
            this._companyLabel.AutoSize = true;
            this._companyLabel.Location = new System.Drawing.Point(16, 53);
            this._companyLabel.Name = "_companyLabel";
            this._companyLabel.Size = new System.Drawing.Size(54, 13);
            this._companyLabel.TabIndex = 8;
            this._companyLabel.Text = "Company:";
            // 
            // _fromEmail
            // 
            this._fromEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._fromEmail.Location = new System.Drawing.Point(160, 77);
            this._fromEmail.Name = "_fromEmail";
            this._fromEmail.Size = new System.Drawing.Size(233, 20);
            this._fromEmail.TabIndex = 2;
            this._fromEmail.WatermarkAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this._fromEmail.WatermarkColor = System.Drawing.Color.Gray;
            this._fromEmail.WatermarkText = "[Email address where receipt will be sent]";
            // 
            // _fromEmailLabel
            // 
            this._fromEmailLabel.AutoSize = true;
            this._fromEmailLabel.Location = new System.Drawing.Point(16, 80);
            this._fromEmailLabel.Name = "_fromEmailLabel";
            this._fromEmailLabel.Size = new System.Drawing.Size(60, 13);
            this._fromEmailLabel.TabIndex = 10;
            this._fromEmailLabel.Text = "From email:";
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // _senderDetailsGroupBox
            // 
            this._senderDetailsGroupBox.Controls.Add(this._companyLabel);
            this._senderDetailsGroupBox.Controls.Add(this._fromEmail);
            this._senderDetailsGroupBox.Controls.Add(this._nameLabel);
            this._senderDetailsGroupBox.Controls.Add(this._fromEmailLabel);
            this._senderDetailsGroupBox.Controls.Add(this._fromNameTextBox);
            this._senderDetailsGroupBox.Controls.Add(this._fromCompanyTextBox);
            this._senderDetailsGroupBox.Location = new System.Drawing.Point(19, 155);
            this._senderDetailsGroupBox.Name = "_senderDetailsGroupBox";
            this._senderDetailsGroupBox.Size = new System.Drawing.Size(443, 111);
            this._senderDetailsGroupBox.TabIndex = 1;
            this._senderDetailsGroupBox.TabStop = false;
            this._senderDetailsGroupBox.Text = "Sender details";
            // 
            // _accountGroupBox
            // 
            this._accountGroupBox.Controls.Add(this._rememberPasswordCheckBox);
            this._accountGroupBox.Controls.Add(this._showCharactersCheckBox);
            this._accountGroupBox.Controls.Add(this._passwordLabel);
            this._accountGroupBox.Controls.Add(this._userNameLabel);
            this._accountGroupBox.Controls.Add(this._passwordTextBox);
            this._accountGroupBox.Controls.Add(this._usernameTextBox);
            this._accountGroupBox.Location = new System.Drawing.Point(20, 3);
            this._accountGroupBox.Name = "_accountGroupBox";
            this._accountGroupBox.Size = new System.Drawing.Size(443, 136);
            this._accountGroupBox.TabIndex = 0;
            this._accountGroupBox.TabStop = false;
            this._accountGroupBox.Text = "Account credentials";
            // 
            // _rememberPasswordCheckBox
            // 
            this._rememberPasswordCheckBox.AutoSize = true;
            this._rememberPasswordCheckBox.Location = new System.Drawing.Point(160, 103);
            this._rememberPasswordCheckBox.Name = "_rememberPasswordCheckBox";
            this._rememberPasswordCheckBox.Size = new System.Drawing.Size(144, 17);
            this._rememberPasswordCheckBox.TabIndex = 5;
            this._rememberPasswordCheckBox.Text = "&Remember this password";
            this._rememberPasswordCheckBox.UseVisualStyleBackColor = true;
            // 
            // _showCharactersCheckBox
            // 
            this._showCharactersCheckBox.AutoSize = true;
            this._showCharactersCheckBox.Location = new System.Drawing.Point(160, 80);
            this._showCharactersCheckBox.Name = "_showCharactersCheckBox";
            this._showCharactersCheckBox.Size = new System.Drawing.Size(106, 17);
            this._showCharactersCheckBox.TabIndex = 4;
            this._showCharactersCheckBox.Text = "&Show characters";
            this._showCharactersCheckBox.UseVisualStyleBackColor = true;
            this._showCharactersCheckBox.CheckedChanged += new System.EventHandler(this._showCharactersCheckBox_CheckedChanged);
            // 
            // _specifyDeliveryMethod
            // 
            this._specifyDeliveryMethod.AutoSize = true;
            this._specifyDeliveryMethod.Location = new System.Drawing.Point(325, 272);
            this._specifyDeliveryMethod.Name = "_specifyDeliveryMethod";
            this._specifyDeliveryMethod.Size = new System.Drawing.Size(138, 17);
            this._specifyDeliveryMethod.TabIndex = 2;
            this._specifyDeliveryMethod.Text = "Specify delivery method";
            this._specifyDeliveryMethod.UseVisualStyleBackColor = true;
            // 
            // SenderInformationPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._specifyDeliveryMethod);
            this.Controls.Add(this._accountGroupBox);
            this.Controls.Add(this._senderDetailsGroupBox);
            this.Name = "SenderInformationPage";
            this.Size = new System.Drawing.Size(499, 302);
            this.Load += new System.EventHandler(this.SenderInformationPage_Load);
            this.VisibleChanged += new System.EventHandler(this.SenderInformationPage_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this._senderDetailsGroupBox.ResumeLayout(false);
            this._senderDetailsGroupBox.PerformLayout();
            this._accountGroupBox.ResumeLayout(false);
            this._accountGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label _userNameLabel;
        private CC.Controls.WatermarkTextBox _usernameTextBox;
        private CC.Controls.WatermarkTextBox _passwordTextBox;
        private System.Windows.Forms.Label _passwordLabel;
        private CC.Controls.WatermarkTextBox _fromNameTextBox;
        private System.Windows.Forms.Label _nameLabel;
        private CC.Controls.WatermarkTextBox _fromCompanyTextBox;
        private System.Windows.Forms.Label _companyLabel;
        private CC.Controls.WatermarkTextBox _fromEmail;
        private System.Windows.Forms.Label _fromEmailLabel;
        private System.Windows.Forms.ErrorProvider _errorProvider;
        private System.Windows.Forms.GroupBox _senderDetailsGroupBox;
        private System.Windows.Forms.GroupBox _accountGroupBox;
        private System.Windows.Forms.CheckBox _rememberPasswordCheckBox;
        private System.Windows.Forms.CheckBox _showCharactersCheckBox;
        private System.Windows.Forms.CheckBox _specifyDeliveryMethod;
    }
}
