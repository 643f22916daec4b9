/*
 * Starts the fax client. It sets certificate checking for HTTPS calls and prepares WinForms
 * rendering before any window exists. It then builds the main controller around a new form and the
 * command-line arguments, and runs the message loop on that controller's view.
 */
using System;
using System.Windows.Forms;
using System.Net;
using VelroVia.FaxOut.Controllers;
using System.Threading;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using VelroVia.Util;

namespace VelroVia.FaxOut
{
    internal static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Accepts a server certificate only when the platform reported no policy errors.
            ServicePointManager.ServerCertificateValidationCallback = delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == SslPolicyErrors.None; };

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var mainController = new MainController(new MainForm(), args);

            Application.ThreadException += Application_ThreadException;

            Application.Run(mainController.View);
        }

        /// <summary>
        /// Logs unhandled UI-thread exceptions as errors instead of ending the application.
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ServiceProvider.Instance.Get<ILoggingService>().Log(e.Exception, LogLevelEnum.Error);
        }
    }
}
