/*
 * Controller for a reduced fax entry page. As on the full fax page, view validation drives the
 * Next button, and the contact manager fills Recipients on the shared descriptor. Unlike that
 * page, it switches Next off on load until the view reports valid input, and it passes the user
 * settings to the view along with the descriptor.
 */
using System;
using VelroVia.FaxOut.Entities;
using System.Windows.Forms;
using VelroVia.FaxOut.ContactManager;
using VelroVia.FaxOut.CurrentLanguage;
using VelroVia.FaxOut.Pages;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Services;
using VelroVia.FaxOut.Workflows;
using VelroVia.Util;

namespace VelroVia.FaxOut.Controllers
{
    class MinimalFaxPageController : AbstractWizardPageController
    {
        MinimalFaxPage _view;
        FaxDescriptor _datasource;

        public MinimalFaxPageController(MinimalFaxPage faxPage)
            : base(faxPage)
        {
            _view = faxPage;
            _view.ValidationStatusUpdated += new EventHandler<EventArgs<bool>>(OnValidationStatusUpdated);
            _view.OpenContactsClicked += new EventHandler<EventArgs<ContactManagerView>>(_view_OpenContactsClicked);
        }

        void _view_OpenContactsClicked(object sender, EventArgs<ContactManagerView> e)
        {
            try
            {
                ContactManagerView view = e.Arg;
                ContactManagerController contactManagerController = new ContactManagerController(view);
                // The To text is parsed so that the dialog opens with the recipients already
                // entered on the page.
                contactManagerController.To = Contact.ParseLots(_view.To);
                DialogResult result = contactManagerController.Show(e.Arg.Owner, ServiceProvider.Instance.Get<IContactRepositoryService>().LoadContacts());
                // Only an OK result saves the contact list and overwrites Recipients on the shared
                // descriptor; this needs SetDatasource to have run first.
                if (result == DialogResult.OK)
                {
                    ServiceProvider.Instance.Get<IContactRepositoryService>().SaveContacts(contactManagerController.Contacts);
                    _datasource.Recipients = Contact.ToString(contactManagerController.To);
                }
            }
            catch (Exception ex)
            {
                // Any failure in loading, showing or saving is rethrown with a localized message,
                // and the original exception is kept as inner exception.
                throw new Exception(CurrentLanguage.CurrentLanguage.CouldNotOpenTheContactManagerPleaseReportThisBug_ErrorMessage, ex);
            }
        }

        private void OnValidationStatusUpdated(object sender, EventArgs<bool> e)
        {
            NextButtonEnabled = e.Arg;
        }

        protected override void OnViewLoaded(object sender, EventArgs e)
        {
            base.OnViewLoaded(sender, e);
            // Both buttons start disabled; Next comes back only when the view raises
            // ValidationStatusUpdated with true.
            BackButtonEnabled = false;
            NextButtonEnabled = false;
        }

        public override void SetDatasource(FaxDescriptor datasource, UserSettingsStub userSettings)
        {
            _datasource = datasource;
            _view.SetDatasource(datasource, userSettings);
        }

    }
}
