/*
 * Drives the main fax entry page. The view's validation result turns the Next button on or off,
 * Back is kept disabled, and the contact manager opens on request. Contacts confirmed in the
 * manager are saved to the contact repository and written into Recipients on the shared
 * FaxDescriptor. SetDatasource must run before a contacts dialog is confirmed, because the handler
 * writes to the stored descriptor.
 */
using System;
using VelroVia.FaxOut.Entities;
using VelroVia.Util;
using VelroVia.FaxOut.Pages;
using VelroVia.FaxOut.Workflows;
using System.Windows.Forms;
using VelroVia.FaxOut.ContactManager;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Services;
using VelroVia.FaxOut.CurrentLanguage;

namespace VelroVia.FaxOut.Controllers
{
	class FaxPageController : AbstractWizardPageController
	{
		FaxPage _view;
		FaxDescriptor _datasource;

		public FaxPageController(FaxPage faxPage)
			: base(faxPage)
		{
			_view = faxPage;
			_view.ValidationStatusUpdated += new EventHandler<EventArgs<bool>>(OnValidationStatusUpdated);
			_view.OpenContactsClicked += new EventHandler<VelroVia.Util.EventArgs<ContactManagerView>>(_view_OpenContactsClicked);
			_view.VisibleChanged += new EventHandler(_view_VisibleChanged);
		}

		/// <summary>
		/// Back is disabled again on every visibility change, not only on first load, so it stays
		/// off however the page is reached.
		/// </summary>
		private void _view_VisibleChanged(object sender, EventArgs e)
		{
			BackButtonEnabled = false;
		}

		void _view_OpenContactsClicked(object sender, VelroVia.Util.EventArgs<ContactManagerView> e)
		{
			try
			{
				ContactManagerView view = e.Arg;
				ContactManagerController contactManagerController = new ContactManagerController(view);
				// The To text is parsed into contacts so that the dialog opens with the recipients
				// already typed in the view.
				contactManagerController.To = Contact.ParseLots(_view.To);

				DialogResult result = contactManagerController.Show(e.Arg.Owner, ServiceProvider.Instance.Get<IContactRepositoryService>().LoadContacts());
				// Only an OK result saves the whole contact list and replaces Recipients; any
				// other result leaves the repository and the descriptor untouched.
				if (result == DialogResult.OK)
				{
					ServiceProvider.Instance.Get<IContactRepositoryService>().SaveContacts(contactManagerController.Contacts);
					_datasource.Recipients = Contact.ToString(contactManagerController.To);
				}
			}
			catch (Exception ex)
			{
				// Any failure, including a failure while loading or saving contacts, is rethrown
				// with a localized message and the original exception as inner exception.
				throw new Exception(CurrentLanguage.CurrentLanguage.CouldNotOpenTheContactManagerPleaseReportThisBug_ErrorMessage, ex);
			}
		}

		private void OnValidationStatusUpdated(object sender, EventArgs<bool> e)
		{
			NextButtonEnabled = e.Arg;
		}

		public override void SetDatasource(FaxDescriptor datasource, UserSettingsStub userSettings)
		{
			_datasource = datasource;
			_view.SetDatasource(datasource);
		}

		protected override void OnViewLoaded(object sender, EventArgs e)
		{
			base.OnViewLoaded(sender, e);
			BackButtonEnabled = false;
		}
	}
}
