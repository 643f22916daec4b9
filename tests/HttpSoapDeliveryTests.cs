/*
 * Sends faxes through the wizard to a faxing web service started by the test, then checks the
 * wizard's last page, the fax folders the server writes into its outbox, and the saved settings.
 * StartServer must be given the wizard's home, so that the outbox and users file sit where the
 * assertions look. Send walks the wizard from the job through the sender details, optionally via
 * the proxy page, and waits until uploading ends; each test then reads SuccessPage or the error
 * text.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using Xunit;

namespace VelroVia.FaxOut.Tests
{
    /// <summary>
    /// Delivery over the faxing web service, against the stand-in server at the address App.config
    /// names.
    /// </summary>
    public class HttpSoapDeliveryTests
    {
        /// <summary>
        /// Writes two accounts, one with yes and one with no in the third field, creates the
        /// outbox, and starts the server on a fixed port with the lowest client version it accepts.
        /// The returned host has to be disposed so the next test can use the same port.
        /// </summary>
        internal static ServiceHost StartServer(string folder, string minimumVersion = "1.0")
        {
            string users = Path.Combine(folder, "users.txt");
            File.WriteAllText(users, "alice;secret;yes\nbob;pass;no\n");
            Directory.CreateDirectory(Path.Combine(folder, "outbox"));
            return FaxServer.FaxingServer.Start(8731, Path.Combine(folder, "outbox"), users, minimumVersion);
        }

        /// <summary>
        /// The job is two solid-colour images and two recipients in one field. The user and
        /// password typed on the sender page reach the server unchanged, so a wrong password or the
        /// account marked no produces the server's refusal.
        /// </summary>
        private static string[] Send(WizardRun w, string password, bool throughProxy = false, string user = "alice")
        {
            string[] images = { WizardRun.Image(w.Home, "one.png", Color.Red), WizardRun.Image(w.Home, "two.png", Color.Blue) };
            WizardJobTests.ToSenderPage(w, "+27 11 555 0100; 0215550199", true, images);
            WizardJobTests.FillSender(w, user, password, "alice@example.org");
            if (throughProxy)
            {
                // Ticking the delivery-method box adds a step after the sender page. The link
                // there opens proxy setup, and the final Next starts the upload from that page.
                w.Control<CheckBox>("SenderInformationPage", "_specifyDeliveryMethod").Checked = true;
                w.Next();
                w.Click("_setupProxyCommandLink");
                w.Type("SetupProxyPage", "_hostTextBox", "proxy.example.org");
            }
            w.Next();
            // Sending shows the uploading page first. WaitFor then pumps messages until the wizard
            // moves on to success or error.
            Assert.Equal("UploadingPage", w.PageName);
            Ui.WaitFor(() => w.PageName != "UploadingPage");
            return images;
        }

        private static string ErrorText(WizardRun w)
        {
            Assert.Equal("UploadErrorPage", w.PageName);
            return w.Control<Label>("UploadErrorPage", "_errorMessageLabel").Text;
        }

        [Fact]
        public void FaxLandsInTheOutboxAndSettingsAreSaved()
        {
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun())
                using (StartServer(w.Home))
                {
                    string[] images = Send(w, "secret");
                    Assert.Equal("SuccessPage", w.PageName);

                    string fax = Directory.GetDirectories(Path.Combine(w.Home, "outbox")).Single();
                    string descriptor = File.ReadAllText(Path.Combine(fax, "fax.txt"));
                    // Spaces inside the numbers are dropped, and entries are joined by a semicolon
                    // with no space.
                    Assert.Contains("dial=+27115550100;0215550199", descriptor);
                    Assert.Contains("subject=Quarterly figures\nuseCoverSheet=True\ncoverMemo=Please see attached\ntoCompany=Acme", descriptor);
                    Assert.Contains("from=alice@example.org", descriptor);
                    // Pages are stored as page1.png and page2.png in send order, byte for byte
                    // equal to the source images.
                    Assert.Equal(File.ReadAllBytes(images[0]), File.ReadAllBytes(Path.Combine(fax, "page1.png")));
                    Assert.Equal(File.ReadAllBytes(images[1]), File.ReadAllBytes(Path.Combine(fax, "page2.png")));
                    // A successful send also saves the user name into settings.xml in the user
                    // settings folder.
                    Assert.Contains("<SenderUserName>alice</SenderUserName>", File.ReadAllText(new VelroVia.Util.AppDataHelper().GetUserSettingsPath("settings.xml")));
                }
            });
        }

        [Fact]
        public void WrongPasswordShowsAuthenticationErrorAndBackLetsTheUserSendAgain()
        {
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun())
                using (StartServer(w.Home))
                {
                    Send(w, "wrong");
                    Assert.Contains("could not be authenticated", ErrorText(w));
                    // A failed authentication leaves the outbox with no fax folder.
                    Assert.Empty(Directory.GetDirectories(Path.Combine(w.Home, "outbox")));

                    // Two Backs return to the sender page, where correct credentials are entered;
                    // the same wizard then sends successfully.
                    w.Back();
                    w.Back();
                    WizardJobTests.FillSender(w, "alice", "secret", "alice@example.org");
                    w.Next();
                    Ui.WaitFor(() => w.PageName == "SuccessPage");
                    Assert.Single(Directory.GetDirectories(Path.Combine(w.Home, "outbox")));
                }
            });
        }

        [Fact]
        public void UserWithoutCreditsAndOutdatedClientAreRefused()
        {
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun())
                using (StartServer(w.Home))
                {
                    Send(w, "pass", user: "bob");
                    Assert.Contains("enough credits", ErrorText(w));
                }
                // The second run uses a fresh wizard and a server that requires version 999.0, so
                // this client is refused as too old.
                using (WizardRun w = new WizardRun())
                using (StartServer(w.Home, "999.0"))
                {
                    Send(w, "secret");
                    Assert.Contains("oudated", ErrorText(w));
                }
            });
        }

        [Fact]
        public void DeliveryThroughTheProxyPage()
        {
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun())
                using (StartServer(w.Home))
                {
                    Send(w, "secret", throughProxy: true);
                    Assert.Equal("SuccessPage", w.PageName);
                    Assert.Single(Directory.GetDirectories(Path.Combine(w.Home, "outbox")));
                }
            });
        }
    }
}
