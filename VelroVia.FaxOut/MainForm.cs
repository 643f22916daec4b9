/*
 * Builds the wizard's window by wrapping each inner page in a WizardPage, in the order the pages
 * are added, and lets callers find an inner page by name. The first page is an empty placeholder,
 * and only the success and upload-error pages are finish pages.
 */
using System.Windows.Forms;
using AeroWizard;
using VelroVia.FaxOut.Constants;
using VelroVia.FaxOut.Pages;

namespace VelroVia.FaxOut
{
    /// <summary>
    /// The wizard's window: one WizardPage per page, each holding its inner page as Controls[0].
    /// </summary>
    public class MainForm : Form
    {
        private WizardControl _wizardControl;

        public MainForm()
        {
            InitializeComponent();
        }

        public WizardControl WizardControl
        {
            get { return _wizardControl; }
        }

        /// <summary>
        /// Returns the inner page whose name is <paramref name="pageName"/>, or null.
        /// </summary>
        public UserControl InnerPage(string pageName)
        {
            foreach (WizardPage page in _wizardControl.Pages)
            {
                // Only Controls[0] is checked, which AddPage makes the inner page; the wizard page
                // itself carries a WizardPage suffix, so a name such as PageNames.FaxPage matches
                // only the inner page.
                if (page.Controls.Count > 0 && page.Controls[0].Name == pageName)
                {
                    return page.Controls[0] as UserControl;
                }
            }
            return null;
        }

        private void AddPage(UserControl innerPage, string name, string title, bool isFinishPage)
        {
            WizardPage wizardPage = new WizardPage();
            wizardPage.Name = name + "WizardPage";
            wizardPage.Text = title;
            wizardPage.IsFinishPage = isFinishPage;
            // The inner page gets the bare name that InnerPage searches for.
            innerPage.Name = name;
            innerPage.Dock = DockStyle.Fill;
            wizardPage.Controls.Add(innerPage);
            _wizardControl.AddPage(wizardPage);
        }

        private void InitializeComponent()
        {
            this._wizardControl = new AeroWizard.WizardControl();
            this.SuspendLayout();
            // 
            // _wizardControl
            // 
            this._wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._wizardControl.Name = "_wizardControl";
            this.AddPage(new UserControl(), PageNames.FirstBlankPage, "", false);
            this.AddPage(new FaxPage(), PageNames.FaxPage, CurrentLanguage.CurrentLanguage.FaxDetails_PageTitle, false);
            this.AddPage(new MinimalFaxPage(), PageNames.MinimalFaxPage, CurrentLanguage.CurrentLanguage.FaxDetails_PageTitle, false);
            this.AddPage(new FaxPreviewPage(), PageNames.FaxPreviewPage, CurrentLanguage.CurrentLanguage.FaxPreview_PageTitle, false);
            this.AddPage(new SenderInformationPage(), PageNames.SenderInformationPage, CurrentLanguage.CurrentLanguage.SenderDetails_PageTitle, false);
            this.AddPage(new DeliveryMethodSpecifyPage(), PageNames.DeliveryMethodSpecifyPage, CurrentLanguage.CurrentLanguage.DoYouRequireAnAdvancedSetup_LabelText, false);
            this.AddPage(new SetupProxyPage(), PageNames.SetupProxyPage, CurrentLanguage.CurrentLanguage.ProxyServerDetails_PageTitle, false);
            this.AddPage(new SetupSmtpPage(), PageNames.SetupSmtpPage, CurrentLanguage.Localised.OutboundMailSettings, false);
            this.AddPage(new UploadingPage(), PageNames.UploadingPage, CurrentLanguage.CurrentLanguage.UploadingPages_LabelText, false);
            this.AddPage(new SucessPage(), PageNames.SuccessPage, CurrentLanguage.Localised.DocumentSuccessFullyUploaded, true);
            this.AddPage(new UploadingErrorPage(), PageNames.UploadErrorPage, CurrentLanguage.Localised.UploadError, true);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 440);
            this.Controls.Add(this._wizardControl);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = CurrentLanguage.CurrentLanguage.FaxSendingWizard_WizardTitle;
            this.ResumeLayout(false);
        }
    }
}
