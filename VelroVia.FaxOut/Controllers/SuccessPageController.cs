/*
 * Controls the final success page, which shows no fax data. Loading the page saves the current
 * user settings, so values edited on earlier pages are persisted at that point.
 */
using System;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Pages;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Services;
using VelroVia.Util;
using System.Windows.Forms;
using VelroVia.FaxOut.Workflows;

namespace VelroVia.FaxOut.Controllers
{
    class SuccessPageController : AbstractWizardPageController
    {
        public SuccessPageController(SucessPage view)
            : base(view)
        {

        }

        protected override void OnViewLoaded(object sender, EventArgs e)
        {
            base.OnViewLoaded(sender, e);
            ServiceProvider.Instance.Get<IUserSettingsService>().SaveUserSettings();
        }

        /// <summary>
        /// Left empty because this page uses neither the descriptor nor the settings.
        /// </summary>
        public override void SetDatasource(FaxDescriptor descriptor, UserSettingsStub settings)
        {
        }
    }
}
