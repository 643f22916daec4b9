/*
 * Decides where the fax wizard goes when the user leaves each page, keyed by the name of the
 * control hosted on the current page. The path runs from the fax page, through preview unless only
 * a cover sheet is sent, to sender information. From there it goes either straight to a delivery
 * service or through pages for choosing the method and entering SMTP or proxy details. Choosing a
 * service registers it with the service provider and starts the upload, and the uploading page's
 * result then leads to the success or error page. The SMTP setup controller's Dest carries which
 * SMTP variant was chosen until that page is left.
 */
using System.Collections.Generic;
using AeroWizard;
using VelroVia.FaxOut.Controllers;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Pages;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Services;
using VelroVia.Util;
using VelroVia.FaxOut.Properties;
using VelroVia.FaxOut.Constants;

namespace VelroVia.FaxOut.Workflows
{
    class CsDefaultWorkflow : AbstractWizardWorkflow
    {
        public CsDefaultWorkflow(MainForm view, Dictionary<string, AbstractWizardPageController> controllers) 
            : base(view, controllers)
        {
        }

        #region IWizardWorkflow Members

        public override void PageLeft(object sender, NextingEventArgs e)
        {
            // Back is re-enabled on every transition, whichever page is left.
            _view.WizardControl.BackButtonDisabled = false;
            WizardPage currentPage = _view.WizardControl.SelectedPage;
            // The first control on each wizard page is its content, and that control's name
            // identifies the page.
            switch (currentPage.Controls[0].Name)
            {
                case PageNames.FirstBlankPage:
                    e.TargetPage = GetWizardPage(PageNames.FaxPage);
                    break;
                case PageNames.FaxPage:
                    // A cover-sheet-only fax has nothing to preview, so the preview page is
                    // skipped and the next page is chosen as if leaving it.
                    if( (e.Args is FaxDescriptor) && (e.Args as FaxDescriptor).CoverSheetOnly)
                    {
                        OnLeavingFaxPreviewPage(e);
                    }
                    else
                    {
                        e.TargetPage = GetWizardPage(PageNames.FaxPreviewPage);
                    }
                    break;
                case PageNames.FaxPreviewPage:
                    OnLeavingFaxPreviewPage(e);
                    break;
                case PageNames.SenderInformationPage:
                    OnLeavingSenderInformationPage(e);
                    break;
                case PageNames.DeliveryMethodSpecifyPage:
                    OnLeavingDeliveryMethodSpecifyPage(e);
                    break;
                case PageNames.SetupSmtpPage:
                    OnLeavingSetupSmtpPage(e);
                    break;
                case PageNames.SetupProxyPage:
                    OnLeavingSetupProxyPage(e);
                    break;
                case PageNames.UploadingPage:
                    OnLeavingUploadingPage(e);
                    break;
                // Unknown pages leave e.TargetPage as the caller set it.
                default:
                    break;
            }
        }

        private void OnLeavingFaxPreviewPage(NextingEventArgs e)
        {
            e.TargetPage = GetWizardPage(PageNames.SenderInformationPage);
        }

        private void OnLeavingUploadingPage(NextingEventArgs e)
        {
            // Success is signalled only by the string "OK" in Args; any other value, including
            // null, counts as a failure.
            System.Exception uploadException = e.Args as System.Exception;
            if (e.Args as string != "OK") // we got an error...
            {
                e.TargetPage = GetWizardPage(PageNames.UploadErrorPage);
                // An exception passed in Args is shown as it is; otherwise a generic message is
                // wrapped in a new exception for the error page.
                if (uploadException != null)
                {
                    (_controllers[PageNames.UploadErrorPage] as UploadErrorController).SetUploadException(uploadException);
                }
                else
                {
                    (_controllers[PageNames.UploadErrorPage] as UploadErrorController).SetUploadException(new System.Exception("There was a problem in uploading your document. Please press back to resolve problems or press the 'Finish' button to abort."));
                }
            }
            else
            {
                e.TargetPage = GetWizardPage(PageNames.SuccessPage);
                // Page history is flushed only on success; after a failure it stays, so the error
                // page can lead back to earlier pages.
                _view.WizardControl.FlushPageHistory();
            }
        }

        private void OnLeavingSetupProxyPage(NextingEventArgs e)
        {
            // Leaving the proxy page always starts the proxy SOAP service.
            GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific(DeliveryServiceNames.HttpProxySoap));
        }





        private void OnLeavingSetupSmtpPage(NextingEventArgs e)
        {
            // Dest was set by whichever step sent the user to this page; any value other than SMTP
            // falls back to the old SMTP service.
            if (_controllers[PageNames.SetupSmtpPage].Dest == DeliveryServiceNames.SMTP)
            {
                GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific(DeliveryServiceNames.SMTP));
            }
            else
            {
                GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific(DeliveryServiceNames.OldSMTP));
            }
        }

        private void OnLeavingDeliveryMethodSpecifyPage(NextingEventArgs e)
        {
            // Args must hold the enum chosen on the page; any other type makes this cast throw.
            switch ((DeliveryMethodSpecifyPageController.SelectedDeliveryMethodEnum)e.Args)
            {
                case DeliveryMethodSpecifyPageController.SelectedDeliveryMethodEnum.HttpSoap:
                    GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific(DeliveryServiceNames.HttpSoap));
                    break;
                case DeliveryMethodSpecifyPageController.SelectedDeliveryMethodEnum.HttpSoapProxy:
                    e.TargetPage = GetWizardPage(PageNames.SetupProxyPage);
                    break;
                case DeliveryMethodSpecifyPageController.SelectedDeliveryMethodEnum.Outlook:
                    // Choosing Outlook throws NotSupportedException out of PageLeft instead of
                    // navigating.
                    throw new System.NotSupportedException("Outlook delivery is not supported.");
                case DeliveryMethodSpecifyPageController.SelectedDeliveryMethodEnum.OldSmtp:
                    e.TargetPage = GetWizardPage(PageNames.SetupSmtpPage);
                    // Dest tells OnLeavingSetupSmtpPage which SMTP service to start once the
                    // details are entered.
                    _controllers[PageNames.SetupSmtpPage].Dest = DeliveryServiceNames.OldSMTP;
                    break;
                case DeliveryMethodSpecifyPageController.SelectedDeliveryMethodEnum.Smtp:
                    e.TargetPage = GetWizardPage(PageNames.SetupSmtpPage);
                    _controllers[PageNames.SetupSmtpPage].Dest = DeliveryServiceNames.SMTP;
                    break;
                default:
                    break;
            }
        }

        private void OnLeavingSenderInformationPage(NextingEventArgs e)
        {
            // The chooser page is skipped when settings force the default method or the sender did
            // not ask to specify one; with the first flag set, short-circuiting means the sender
            // settings are not read at all.
            if (Settings.Default.UseDefaultDeliveryMethodOnly || ! ServiceProvider.Instance.Get<IUserSettingsService>().CurrentUserSettings.SenderSettings.SpecifyDeliveryMethod)
            {
                switch (Settings.Default.DefaultDeliveryMethod)
                {
                    case DeliveryServiceNames.SMTP:
                        SmtpSettingsStub smtpSettings = ServiceProvider.Instance.Get<IUserSettingsService>().CurrentUserSettings.SmtpSettings;
                        // Incomplete SMTP settings send the user to the SMTP setup page first,
                        // marked for the same service, instead of uploading.
                        if (!smtpSettings.IsSettingsValid)
                        {
                            e.TargetPage = GetWizardPage(PageNames.SetupSmtpPage);
                            _controllers[PageNames.SetupSmtpPage].Dest = DeliveryServiceNames.SMTP;
                            return;
                        }
                        // otherwise...
                        GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific(DeliveryServiceNames.SMTP));
                        break;
                    case DeliveryServiceNames.OldSMTP:
                        SmtpSettingsStub print2FaxSettings = ServiceProvider.Instance.Get<IUserSettingsService>().CurrentUserSettings.SmtpSettings;
                        if (!print2FaxSettings.IsSettingsValid)
                        {
                            e.TargetPage = GetWizardPage(PageNames.SetupSmtpPage);
                            _controllers[PageNames.SetupSmtpPage].Dest = DeliveryServiceNames.OldSMTP;
                            return;
                        }
                        // otherwise...
                        GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific(DeliveryServiceNames.OldSMTP));
                        break;
                    case DeliveryServiceNames.HttpProxySoap:
                        e.TargetPage = GetWizardPage(PageNames.SetupProxyPage);
                        // No settings check is made here; the proxy page is always shown for this
                        // method.
                        _controllers[PageNames.SetupProxyPage].Dest = DeliveryServiceNames.HttpProxySoap;
                        break;
                    
                    default:
                        // Any other method name goes straight to the factory, and uploading starts
                        // without a settings check.
                        GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific(Settings.Default.DefaultDeliveryMethod));
                        break;
                }
            }
            else
            {
                e.TargetPage = GetWizardPage(PageNames.DeliveryMethodSpecifyPage);
            }
        }


        private void GotoAndStartUploadPage(NextingEventArgs e, IFaxDeliveryService selectedService)
        {
            // Registration comes before the target page is set and StartUpload is called, so
            // anything resolving IFaxDeliveryService from the provider during the upload gets this
            // choice.
            ServiceProvider.Instance.RegisterService<IFaxDeliveryService>(selectedService);
            e.TargetPage = GetWizardPage(PageNames.UploadingPage);
            (GetPage(PageNames.UploadingPage) as UploadingPage).StartUpload();
        }
        #endregion
    }
}
