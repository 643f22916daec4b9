/*
 * Builds and runs the fax wizard. The constructor order matters. Services are registered first,
 * because every later step looks them up through ServiceProvider. Page controllers are then
 * created and bound, the workflow is chosen over that controller map, and only then is the shared
 * FaxDescriptor built from the command-line arguments and handed to every controller. Each Next in
 * the wizard control goes to the workflow's PageLeft, with the descriptor as the default argument.
 * Button-state and next-page requests from controllers reach the wizard control through handlers
 * attached in BindController.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Pages;
using AeroWizard;
using VelroVia.Util;
using VelroVia.FaxOut.Workflows;
using VelroVia.FaxOut.Services;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Constants;

namespace VelroVia.FaxOut.Controllers
{
	/// <summary>
	/// Event data holding one wizard command button state, fixed at construction.
	/// </summary>
	internal class ButtonStateChangeEventArgs : EventArgs
	{
		WizardCommandButtonState _newState;

		public ButtonStateChangeEventArgs(WizardCommandButtonState newState)
		{
			_newState = newState;
		}

		public WizardCommandButtonState State
		{
			get { return _newState; }
		}
	}

	internal class MainController
	{
		FaxDescriptor _faxDescriptor;
		MainForm _view;
		AbstractWizardWorkflow _workflow;
		Dictionary<string, AbstractWizardPageController> _controllers;

		public MainController(MainForm view, string[]args)
		{
			_view = view;
			RegisterServices(args);
			SetupControllers(view);
			SelectWorkflow();
			InitialiseDescriptor(args);
			_view.WizardControl.Nexting += new EventHandler<NextingEventArgs>(OnWizardControlNextPage);
			View.Load += new EventHandler(View_Load);
		}

		/// <summary>
		/// Advances the wizard once as soon as the form loads, without any user action.
		/// </summary>
		private void View_Load(object sender, EventArgs e)
		{
			_view.WizardControl.NextPage();
		}

		private void SelectWorkflow()
		{
			// Only the exact value "OldSystemWorkflow" selects OldSystemWorkflow; any other value
			// falls through to CsDefaultWorkflow.
			if (Properties.Settings.Default.Workflow == "OldSystemWorkflow")
				_workflow = new OldSystemWorkflow(View, _controllers);
			else
				_workflow = new CsDefaultWorkflow(View, _controllers);
		}
		#region UI Helper Methods
		private UserControl GetPage(string pageName)
		{
			return _view.InnerPage(pageName);
		}

		private WizardPage GetWizardPage(string pageName)
		{
			// Each page control sits inside a WizardPage, so the wizard page is its parent. The as
			// cast yields null if the parent is anything else.
			return GetPage(pageName).Parent as WizardPage;
		}
		#endregion

		#region Event Handlers

		private void OnWizardControlNextPage(object sender, NextingEventArgs e)
		{
			// A page that passes no argument gets the shared descriptor, so PageLeft receives the
			// descriptor rather than null.
			if (e.Args == null)
			{
				e.Args = _faxDescriptor;
			}
			_workflow.PageLeft(sender, e);
		}

		#endregion

		private void InitialiseDescriptor(string[] args)
		{
			_faxDescriptor = new FaxDescriptor();

			// Only the first argument is checked for the cover-sheet flag, case-insensitively
			// through ToLower.
			if (args.Length > 0 && args[0].ToLower() == "coversheetonly")
			{
				_faxDescriptor.CoverSheetOnly = true;
			}
			else
			{
				_faxDescriptor.CoverSheetOnly = false;
			}

			// Any failure while reading the group is logged and then ignored, so the wizard still
			// starts with a descriptor that has no group loaded.
			try
			{
				VelroVia.Util.BlackIce.GroupFileStub group = null;
				if (args.Length > 0)
				{
					group = ServiceProvider.Instance.Get<Common.IBlackIceProxyService>().GetGroup(args);
				}
				if (group != null)
				{
					_faxDescriptor.LoadGroup(group);
				}
			}
			catch(Exception e)
			{
				ServiceProvider.Instance.Get<ILoggingService>().Log(e, LogLevelEnum.ERROR);
			}

			// Every controller receives the same descriptor instance and the current user
			// settings, so edits made on one page are visible to the others.
			foreach (string pageKey in _controllers.Keys)
			{
				_controllers[pageKey].SetDatasource(_faxDescriptor, ServiceProvider.Instance.Get<IUserSettingsService>().CurrentUserSettings);
			}

		}

		private void SetupControllers(MainForm view)
		{
			_view = view;

			_controllers = new Dictionary<string, AbstractWizardPageController>();
			// Each entry pairs a controller with its inner page cast by as; a page of the wrong
			// type would reach the controller as null.
			_controllers[PageNames.FaxPage] = BindController(new FaxPageController(GetPage(PageNames.FaxPage) as FaxPage), GetWizardPage(PageNames.FaxPage));
			_controllers[PageNames.MinimalFaxPage] = BindController(new MinimalFaxPageController(GetPage(PageNames.MinimalFaxPage) as MinimalFaxPage), GetWizardPage(PageNames.MinimalFaxPage));
			_controllers[PageNames.FaxPreviewPage] = BindController(new FaxPreviewPageController(GetPage(PageNames.FaxPreviewPage) as FaxPreviewPage), GetWizardPage(PageNames.FaxPreviewPage));
			_controllers[PageNames.SenderInformationPage] = BindController(new SenderInformationPageController(GetPage(PageNames.SenderInformationPage) as SenderInformationPage), GetWizardPage(PageNames.SenderInformationPage));
			_controllers[PageNames.SetupProxyPage] = BindController(new SetupProxyPageController(GetPage(PageNames.SetupProxyPage) as SetupProxyPage), GetWizardPage(PageNames.SetupProxyPage));
			_controllers[PageNames.DeliveryMethodSpecifyPage] = BindController(new DeliveryMethodSpecifyPageController(GetPage(PageNames.DeliveryMethodSpecifyPage) as DeliveryMethodSpecifyPage), GetWizardPage(PageNames.DeliveryMethodSpecifyPage));
			_controllers[PageNames.UploadingPage] = BindController(new UploadingPageController(GetPage(PageNames.UploadingPage) as UploadingPage), GetWizardPage(PageNames.UploadingPage));
			_controllers[PageNames.SetupSmtpPage] = BindController(new SetupSmtpController(GetPage(PageNames.SetupSmtpPage) as SetupSmtpPage), GetWizardPage(PageNames.SetupSmtpPage));
			_controllers[PageNames.SuccessPage] = BindController(new SuccessPageController(GetPage(PageNames.SuccessPage) as SucessPage), GetWizardPage(PageNames.SuccessPage));
			_controllers[PageNames.UploadErrorPage] = BindController(new UploadErrorController(GetPage(PageNames.UploadErrorPage) as UploadingErrorPage), GetWizardPage(PageNames.UploadErrorPage));
		}

		/// <summary>
		/// Wires one controller's requests to its own WizardPage and to the wizard control, and
		/// returns the controller so it can be stored in the map.
		/// </summary>
		private AbstractWizardPageController BindController(AbstractWizardPageController controller, WizardPage wizardPage)
		{
			controller.NextButtonStateUpdateRequested += delegate(object sender, EventArgs<bool> args)
			{
				wizardPage.AllowNext = args.Arg;
			};

			controller.CancelButtonStateUpdateRequested += delegate(object sender, EventArgs<bool> args)
			{
				wizardPage.AllowCancel = args.Arg;
			};

			// AllowNext is forced on first, so the click goes through even when validation had
			// disabled Next. The controller's argument is then handed to ClickNextButton.
			controller.NextPageRequested += delegate(object sender, EventArgs<object> args)
			{
				wizardPage.AllowNext = true;
				View.WizardControl.ClickNextButton(args.Arg);
			};

			controller.BackButtonStateUpdateRequested += delegate(object sender, EventArgs<bool> args)
			{
				// The Back state is held on the wizard control, not on each page, so the most
				// recent request from any controller decides it.
				View.WizardControl.BackButtonDisabled = !args.Arg;
			};

			// A Cancelled handler is attached for each bound controller; it notifies that
			// controller and then ends the process.
			View.WizardControl.Cancelled += delegate(object sender, EventArgs args)
			{
				controller.OnCancelButtonClicked();
				OnCancel();
			};

			return controller;
		}

		private void OnCancel()
		{
			// Exit code 0 is used, so a cancel ends the process as a normal exit.
			System.Environment.Exit(0);
		}

		private void RegisterServices(string[] args)
		{
			// Each service is registered as a single instance that every later ServiceProvider
			// lookup shares.
			ServiceProvider.Instance.RegisterService<ILoggingService>(new VelroVia.Util.Services.LoggingService());
			ServiceProvider.Instance.RegisterService<IFaxDeliveryServiceFactory>(new DeliveryMethodFactoryService());
			ServiceProvider.Instance.RegisterService<VelroVia.Common.IBlackIceProxyService>(new VelroVia.Util.BlackIce.BlackIceServiceProxy());
			ServiceProvider.Instance.RegisterService<IImageLoadingService>(new PureDotNetImageLoadingService());
			ServiceProvider.Instance.RegisterService<IUserSettingsService>(new UserSettingsService());
			ServiceProvider.Instance.RegisterService<IContactRepositoryService>(new ContactRepositoryService());

			ServiceProvider.Instance.Get<ILoggingService>().Log("MainController:RegisterServices -> All required services registered.", LogLevelEnum.DEBUG);
		}

		public MainForm View
		{
			get { return _view; }
		}
	}
}
