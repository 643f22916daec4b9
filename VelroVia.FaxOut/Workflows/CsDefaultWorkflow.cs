using System.Collections.Generic;
using AeroWizard;
using VelroVia.FaxOut.Controllers;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Pages;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Services;
using VelroVia.Util;
using VelroVia.FaxOut.Properties;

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
            _view.WizardControl.BackButtonDisabled = false;
            WizardPage currentPage = _view.WizardControl.SelectedPage;
            switch (currentPage.Controls[0].Name)
            {
                case "FirstBlankPage":
                    e.TargetPage = GetWizardPage("FaxPage");
                    break;
                case "FaxPage":
                    if( (e.Args is FaxDescriptor) && (e.Args as FaxDescriptor).CoverSheetOnly)
                    {
                        OnLeavingFaxPreviewPage(e);
                    }
                    else
                    {
                        e.TargetPage = GetWizardPage("FaxPreviewPage");
                    }
                    break;
                case "FaxPreviewPage":
                    OnLeavingFaxPreviewPage(e);
                    break;
                case "SenderInformationPage":
                    OnLeavingSenderInformationPage(e);
                    break;
                case "DeliveryMethodSpecifyPage":
                    OnLeavingDeliveryMethodSpecifyPage(e);
                    break;
                case "SetupSmtpPage":
                    OnLeavingSetupSmtpPage(e);
                    break;
                case "SetupProxyPage":
                    OnLeavingSetupProxyPage(e);
                    break;
                case "UploadingPage":
                    OnLeavingUploadingPage(e);
                    break;
                default:
                    break;
            }
        }

        private void OnLeavingFaxPreviewPage(NextingEventArgs e)
        {
            e.TargetPage = GetWizardPage("SenderInformationPage");
        }

        private void OnLeavingUploadingPage(NextingEventArgs e)
        {
            System.Exception uploadException = e.Args as System.Exception;
            if (e.Args as string != "OK") // we got an error...
            {
                e.TargetPage = GetWizardPage("UploadErrorPage");
                if (uploadException != null)
                {
                    (_controllers["UploadErrorPage"] as UploadErrorController).SetUploadException(uploadException);
                }
                else
                {
                    (_controllers["UploadErrorPage"] as UploadErrorController).SetUploadException(new System.Exception("There was a problem in uploading your document. Please press back to resolve problems or press the 'Finish' button to abort."));
                }
            }
            else
            {
                e.TargetPage = GetWizardPage("SuccessPage");
                _view.WizardControl.FlushPageHistory();
            }
        }

        private void OnLeavingSetupProxyPage(NextingEventArgs e)
        {
            GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific("HTTP Proxy Soap"));
        }





        private void OnLeavingSetupSmtpPage(NextingEventArgs e)
        {
            if (_controllers["SetupSmtpPage"].Dest == "SMTP")
            {
                GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific("SMTP"));
            }
            else
            {
                GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific("Old SMTP"));
            }
        }

        private void OnLeavingDeliveryMethodSpecifyPage(NextingEventArgs e)
        {
            DeliveryMethodSpecifyPageController dmsPageController = _controllers["DeliveryMethodSpecifyPage"] as DeliveryMethodSpecifyPageController;

            switch ((DeliveryMethodSpecifyPageController.SelectedDeliveryMethodEnum)e.Args)
            {
                case DeliveryMethodSpecifyPageController.SelectedDeliveryMethodEnum.HttpSoap:
                    GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific("HTTP Soap"));
                    break;
                case DeliveryMethodSpecifyPageController.SelectedDeliveryMethodEnum.HttpSoapProxy:
                    e.TargetPage = GetWizardPage("SetupProxyPage");
                    break;
                case DeliveryMethodSpecifyPageController.SelectedDeliveryMethodEnum.Outlook:
                    throw new System.NotSupportedException("Outlook delivery is not supported.");
                case DeliveryMethodSpecifyPageController.SelectedDeliveryMethodEnum.OldSmtp:
                    e.TargetPage = GetWizardPage("SetupSmtpPage");
                    _controllers["SetupSmtpPage"].Dest = "Old SMTP";
                    break;
                case DeliveryMethodSpecifyPageController.SelectedDeliveryMethodEnum.Smtp:
                    e.TargetPage = GetWizardPage("SetupSmtpPage");
                    _controllers["SetupSmtpPage"].Dest = "SMTP";
                    break;
                default:
                    break;
            }
        }

        private void OnLeavingSenderInformationPage(NextingEventArgs e)
        {
            if (Settings.Default.UseDefaultDeliveryMethodOnly || ! ServiceProvider.Instance.Get<IUserSettingsService>().CurrentUserSettings.SenderSettings.SpecifyDeliveryMethod)
            {
                switch (Settings.Default.DefaultDeliveryMethod)
                {
                    case "SMTP":
                        SmtpSettingsStub smtpSettings = ServiceProvider.Instance.Get<IUserSettingsService>().CurrentUserSettings.SmtpSettings;
                        if (!smtpSettings.IsSettingsValid)
                        {
                            e.TargetPage = GetWizardPage("SetupSmtpPage");
                            _controllers["SetupSmtpPage"].Dest = "SMTP";
                            return;
                        }
                        // otherwise...
                        GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific("SMTP"));
                        break;
                    case "Old SMTP":
                        SmtpSettingsStub print2FaxSettings = ServiceProvider.Instance.Get<IUserSettingsService>().CurrentUserSettings.SmtpSettings;
                        if (!print2FaxSettings.IsSettingsValid)
                        {
                            e.TargetPage = GetWizardPage("SetupSmtpPage");
                            _controllers["SetupSmtpPage"].Dest = "Old SMTP";
                            return;
                        }
                        // otherwise...
                        GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific("Old SMTP"));
                        break;
                    case "HTTP Proxy Soap":
                        e.TargetPage = GetWizardPage("SetupProxyPage");
                        _controllers["SetupProxyPage"].Dest = "HTTP Proxy Soap";
                        break;
                    
                    default:
                        GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific(Settings.Default.DefaultDeliveryMethod));
                        break;
                }
            }
            else
            {
                e.TargetPage = GetWizardPage("DeliveryMethodSpecifyPage");
            }
        }


        private void GotoAndStartUploadPage(NextingEventArgs e, IFaxDeliveryService selectedService)
        {
            ServiceProvider.Instance.RegisterService<IFaxDeliveryService>(selectedService);
            e.TargetPage = GetWizardPage("UploadingPage");
            (GetPage("UploadingPage") as UploadingPage).StartUpload();
        }
        #endregion
    }
}
