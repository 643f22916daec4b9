/*
 * Binds the SMTP setup page to the SMTP part of the user settings. Next starts disabled, and only
 * the view's validation event turns it back on.
 */
using System;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Pages;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Services;
using VelroVia.Util;
using VelroVia.FaxOut.Workflows;

namespace VelroVia.FaxOut.Controllers
{
    class SetupSmtpController : AbstractWizardPageController
    {
        public SetupSmtpController(SetupSmtpPage view)
            : base (view)
        {
            view.ValidationStatusUpdated += new EventHandler<EventArgs<bool>>(view_ValidationStatusUpdated);
        }

        void view_ValidationStatusUpdated(object sender, EventArgs<bool> e)
        {
            NextButtonEnabled = e.Arg;
        }

        private SetupSmtpPage View
        {
            get
            {
                return UserControl as SetupSmtpPage;
            }
        }

        public override void SetDatasource(FaxDescriptor descriptor, UserSettingsStub settings)
        {
            NextButtonEnabled = false;
            // SmtpSettings is passed exactly as stored; no default object is created here when it
            // is missing.
            View.setDatasource(settings.SmtpSettings);
        }
    }
}
