/*
 * Runs fax delivery as the background worker for the uploading page. The constructor hands the
 * controller to the view, and OnDoWork and OnRunWorkerCompleted follow the BackgroundWorker
 * handler signatures. OnDoWork copies the sender details into the descriptor, forwards progress to
 * the view and delivers the fax. The completion handler then moves the wizard on with either the
 * error or "OK".
 */
using System;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Pages;
using System.Windows.Forms;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Services;
using VelroVia.FaxOut.Workflows;
using VelroVia.Util;
using System.ComponentModel;

namespace VelroVia.FaxOut.Controllers
{
    public class UploadingPageController : AbstractWizardPageController, IBackgroundWorker
    {
        UploadingPage _view;
        FaxDescriptor _datasource;

        public UploadingPageController(UploadingPage view)
            : base(view)
        {
            _view = view;
            view.SetWorker(this);
        }

        public override void SetDatasource(FaxDescriptor datasource, UserSettingsStub settings)
        {
            _datasource = datasource;
        }

        protected override void OnViewLoaded(object sender, EventArgs e)
        {
            base.OnViewLoaded(sender, e);
            BackButtonEnabled = false;
            // Both buttons stay off while uploading; the page leaves only through
            // NextPageForArgument on completion.
            NextButtonEnabled = false;
        }

        public void OnDoWork(object sender, DoWorkEventArgs e)
        {
            IFaxDeliveryService service = ServiceProvider.Instance.Get<IFaxDeliveryService>();
            UserSettingsStub settings = ServiceProvider.Instance.Get<IUserSettingsService>().CurrentUserSettings;
			
			// Sender details are copied just before delivery, so the latest values from the sender
			// page are used. A null SenderSettings throws here, and that exception arrives as
			// e.Error in OnRunWorkerCompleted.
			_datasource.FromCompany = settings.SenderSettings.CompanyName;
			_datasource.FromEmail = settings.SenderSettings.FromEmail;
			_datasource.FromName = settings.SenderSettings.SenderName;
			_datasource.Username = settings.SenderSettings.SenderUserName;
			_datasource.Password = settings.SenderSettings.Password;

			// Each progress event from the service is passed straight to the view, from the worker
			// thread.
			service.ProgressChanged += delegate(Object s, DeliveryProgressEventArgs args)
            {
                _view.ReportProgress(args.Progress);
            };
            // Delivery runs synchronously on the worker, so any exception it throws also ends up
            // in the completion handler's Error.
            service.DeliverFax(_datasource, settings);
        }

        public event EventHandler<EventArgs<bool>> UploadCompleted;

        public void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On error, the exception itself becomes the next-page argument for the workflow, and
            // UploadCompleted is not raised.
            if (e.Error != null)
            {
                ServiceProvider.Instance.Get<ILoggingService>().Log(e.Error);
                NextPageForArgument(e.Error);
            }
            else
            {
                if (UploadCompleted != null)
                {
                    // The event carries true unless the worker was cancelled; the next-page
                    // argument is "OK" in both cases.
                    UploadCompleted(this, new EventArgs<bool>(!e.Cancelled));
                }
                NextPageForArgument("OK");
            }
        }
    }
}
