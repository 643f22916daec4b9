/*
 * Lets the user choose how the fax is delivered, then moves the wizard on with the matching
 * delivery method. Each of the three view buttons raises an event. Its handler passes one
 * SelectedDeliveryMethodEnum value to NextPageForArgument, and the workflow reads that argument to
 * decide which page comes next. When the application settings limit delivery to the default
 * method, OnViewLoaded skips the choice and advances straight away.
 */
using System;
using VelroVia.FaxOut.Pages;
using VelroVia.FaxOut.Workflows;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Constants;

namespace VelroVia.FaxOut.Controllers
{
	class DeliveryMethodSpecifyPageController : AbstractWizardPageController
	{
		/// <summary>
		/// The three buttons map only to HttpSoap, HttpSoapProxy and Smtp; OldSmtp is reached here
		/// only through the default-method setting in OnViewLoaded.
		/// </summary>
		public enum SelectedDeliveryMethodEnum { HttpSoap, HttpSoapProxy, Smtp, OldSmtp, Outlook }

		DeliveryMethodSpecifyPage _view;

		public DeliveryMethodSpecifyPageController(DeliveryMethodSpecifyPage view)
			: base(view)
		{
			_view = view;
			_view.UseInternet += new EventHandler(OnUseInternet);
			_view.UseProxyButtonClicked += new EventHandler(OnUseProxySelected);
			_view.UseSMTPButtonClicked += new EventHandler(OnUseSMTPSelected);

		}

		void OnUseSMTPSelected(object sender, EventArgs e)
		{
			NextPageForArgument(SelectedDeliveryMethodEnum.Smtp);
		}

		void OnUseProxySelected(object sender, EventArgs e)
		{
			NextPageForArgument(SelectedDeliveryMethodEnum.HttpSoapProxy);
		}

		void OnUseInternet(object sender, EventArgs e)
		{
			NextPageForArgument(SelectedDeliveryMethodEnum.HttpSoap);
		}

		protected override void OnViewLoaded(object sender, EventArgs e)
		{
			base.OnViewLoaded(sender, e);
			
			// Only the four configured names checked below cause an automatic advance. Any other
			// DefaultDeliveryMethod value leaves the page on screen for a manual choice.
			if (Properties.Settings.Default.UseDefaultDeliveryMethodOnly)
			{
				if (Properties.Settings.Default.DefaultDeliveryMethod == DeliveryServiceNames.HttpProxySoap)
				{
					NextPageForArgument(SelectedDeliveryMethodEnum.HttpSoapProxy);
				}
				else if (Properties.Settings.Default.DefaultDeliveryMethod == DeliveryServiceNames.HttpSoap)
				{
					NextPageForArgument(SelectedDeliveryMethodEnum.HttpSoap);
				}
				else if (Properties.Settings.Default.DefaultDeliveryMethod == DeliveryServiceNames.SMTP)
				{
					NextPageForArgument(SelectedDeliveryMethodEnum.Smtp);
				}
				else if (Properties.Settings.Default.DefaultDeliveryMethod == DeliveryServiceNames.OldSMTP)
				{
					NextPageForArgument(SelectedDeliveryMethodEnum.OldSmtp);
				}
			}
		}

		public override void SetDatasource(FaxDescriptor datasource, UserSettingsStub userSettings)
		{
			_view.SetDatasource(datasource);
		}
	}
}
