/*
 * Binds the proxy setup page to the proxy part of the user settings. Next is switched off whenever
 * a datasource is set, and only the view's validation event turns it back on. View reaches the
 * page through the base UserControl and yields null if that control is not a SetupProxyPage.
 */
using System;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Pages;
using VelroVia.FaxOut.Workflows;
using VelroVia.FaxOut.Serialization.UserSettings;
using System.Windows.Forms;
using VelroVia.Util;
using VelroVia.FaxOut.CurrentLanguage;
using VelroVia.FaxOut.Services;

namespace VelroVia.FaxOut.Controllers
{
    class SetupProxyPageController : AbstractWizardPageController
    {
        public SetupProxyPageController(SetupProxyPage view)
            : base(view)
        {
            view.ValidationStatusUpdated += new EventHandler<EventArgs<bool>>(view_ValidationStatusUpdated);
        }

        void view_ValidationStatusUpdated(object sender, EventArgs<bool> e)
        {
            NextButtonEnabled = e.Arg;
        }

        public SetupProxyPage View
        {
            get
            {
                return UserControl as SetupProxyPage;
            }
        }

        public override void SetDatasource(FaxDescriptor descriptor, UserSettingsStub settings)
        {
            NextButtonEnabled = false;
            // Missing proxy settings are created on the settings object, so the view is given an
            // object to edit in place.
            if (settings.ProxySettings == null)
            {
                settings.ProxySettings = new ProxySettingsStub();
            }
            View.SetDatasource(settings.ProxySettings);

        }
    }
}
