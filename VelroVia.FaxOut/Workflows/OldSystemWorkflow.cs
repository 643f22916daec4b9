/*
 * Routes forward moves through a fixed wizard path: blank start page, minimal fax page, preview,
 * SMTP setup when needed, uploading, then success or error. PageLeft dispatches on the page being
 * left and sets e.TargetPage; pages with no case or an empty handler leave e untouched. Both
 * routes out of preview and SMTP setup register the old SMTP delivery service with ServiceProvider
 * before starting the upload.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AeroWizard;
using VelroVia.FaxOut.Controllers;
using VelroVia.FaxOut.Pages;
using VelroVia.FaxOut.Constants;
using VelroVia.Util;
using VelroVia.FaxOut.Services;

namespace VelroVia.FaxOut.Workflows
{
    class OldSystemWorkflow : AbstractWizardWorkflow
    {
        public OldSystemWorkflow(MainForm view, Dictionary<string, AbstractWizardPageController> controllers) : base(view, controllers)
        {
        }

        public override void PageLeft(object sender, NextingEventArgs e)
        {
            // Runs before the switch, so Back is re-enabled whichever page is left, including
            // pages with no case.
            _view.WizardControl.BackButtonDisabled = false;

            WizardPage selectedPage = _view.WizardControl.SelectedPage;
            // Each page must host at least one control, whose Name must equal a PageNames constant
            // to get routing.
            switch (selectedPage.Controls[0].Name)
            {
                case PageNames.FirstBlankPage:
                    OnLeaveFirstBlankPage(e);
                    break;
                case PageNames.MinimalFaxPage:
                    OnLeaveMinimalFaxPage(e);
                    break;
                case PageNames.FaxPreviewPage:
                    OnLeaveFaxPreviewPage(e);
                    break;
                case PageNames.SetupSmtpPage:
                    OnLeaveSetupSmtpPage(e);
                    break;
                case PageNames.UploadingPage:
                    OnLeaveUploadingPage(e);
                    break;
                case PageNames.UploadErrorPage:
                    OnLeaveUploadErrorPage(e);
                    break;
                case PageNames.SuccessPage:
                    OnLeaveSuccessPage(e);
                    break;
            }
        }

        private void OnLeaveFirstBlankPage(NextingEventArgs e)
        {
            // Jumps to the minimal fax page whatever page would come next.
            e.TargetPage = GetWizardPage(PageNames.MinimalFaxPage);
        }

        private void OnLeaveSuccessPage(NextingEventArgs e)
        {

        }

        private void OnLeaveUploadErrorPage(NextingEventArgs e)
        {

        }

        private void OnLeaveUploadingPage(NextingEventArgs e)
        {
            // An Exception in e.Args means the upload failed; anything else, including null, is
            // treated as success.
            Exception uploadException = e.Args as Exception;
            if (uploadException != null)
            {
                e.TargetPage = GetWizardPage(PageNames.UploadErrorPage);
                ((UploadErrorController)_controllers[PageNames.UploadErrorPage]).SetUploadException(uploadException);
            }
            else
            {
                e.TargetPage = GetWizardPage(PageNames.SuccessPage);
                // Only the success path flushes page history; the error path keeps it.
                _view.WizardControl.FlushPageHistory();
            }
        }

        private void OnLeaveSetupSmtpPage(NextingEventArgs e)
        {
            GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific(DeliveryServiceNames.OldSMTP));
        }

        private void OnLeaveFaxPreviewPage(NextingEventArgs e)
        {
            // SMTP setup is shown when the stored settings are invalid or SpecifyDeliveryMethod is
            // set; otherwise the upload starts straight from preview.
            if (!UserSettings.SmtpSettings.IsSettingsValid || UserSettings.SenderSettings.SpecifyDeliveryMethod)
            {
                e.TargetPage = GetWizardPage(PageNames.SetupSmtpPage);
            }
            else
            {
                GotoAndStartUploadPage(e, ServiceProvider.Instance.Get<IFaxDeliveryServiceFactory>().GetSpecific(DeliveryServiceNames.OldSMTP));
            }
        }

        private void GotoAndStartUploadPage(NextingEventArgs e, IFaxDeliveryService selectedService)
        {
            // The service is registered before StartUpload is called, so it is already in
            // ServiceProvider when the upload begins.
            ServiceProvider.Instance.RegisterService<IFaxDeliveryService>(selectedService);
            e.TargetPage = GetWizardPage(PageNames.UploadingPage);
			((UploadingPage)GetPage(PageNames.UploadingPage)).StartUpload();
        }

        private void OnLeaveMinimalFaxPage(NextingEventArgs e)
        {
            e.TargetPage = GetWizardPage(PageNames.FaxPreviewPage);
            // History is flushed on entering preview, as it is on reaching success.
            _view.WizardControl.FlushPageHistory();
        }
    }
}
