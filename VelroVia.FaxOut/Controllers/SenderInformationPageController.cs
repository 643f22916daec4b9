/*
 * Connects the sender details page to the user's stored sender settings, and enables Next whenever
 * the view reports its input valid.
 */
using System;
using System.Windows.Forms;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Pages;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Services;
using VelroVia.FaxOut.Workflows;
using VelroVia.Util;

namespace VelroVia.FaxOut.Controllers
{
    public class SenderInformationPageController : AbstractWizardPageController
    {
        SenderInformationPage _view;

        public SenderInformationPageController(SenderInformationPage view)
            : base(view)
        {
            _view = view;
            _view.ValidationStatusUpdated += new EventHandler<EventArgs<bool>>(OnViewValidationStatusUpdated);
        }

        void OnViewValidationStatusUpdated(object sender, EventArgs<bool> e)
        {
            NextButtonEnabled = e.Arg;
        }

        public override void SetDatasource(FaxDescriptor datasource, UserSettingsStub userSettings)
        {
            // When no sender settings exist yet, an empty SenderSettingsStub is attached to the
            // user settings object itself. The page then edits that object in place, and later
            // readers of the same settings find it there.
            if (userSettings.SenderSettings == null) {
                ServiceProvider.Instance.Get<ILoggingService>().Log("SenderInformationPageController:SetDatasource -> No sender settings specified. Creating default.", LogLevelEnum.DEBUG);
                userSettings.SenderSettings = new SenderSettingsStub();
            }
            _view.SetDatasource(datasource, userSettings.SenderSettings);
        }
    }
}
