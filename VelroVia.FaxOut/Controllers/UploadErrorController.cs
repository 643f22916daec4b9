/*
 * Controls the page that reports an upload failure. It shows the exception's message and does not
 * use the descriptor or the settings.
 */
using System;
using VelroVia.FaxOut.Pages;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Workflows;

namespace VelroVia.FaxOut.Controllers
{
    class UploadErrorController : AbstractWizardPageController
    {
        public UploadErrorController(UploadingErrorPage view)
            : base(view)
        {

        }

        /// <summary>
        /// Only the exception's Message is shown; the cast expects the view to be an
        /// UploadingErrorPage.
        /// </summary>
        public void SetUploadException(Exception e)
        {
            (UserControl as UploadingErrorPage).SetAsUploadingError(e.Message);
        }

        public override void SetDatasource(FaxDescriptor descriptor, UserSettingsStub settings)
        {
        }
    }
}
