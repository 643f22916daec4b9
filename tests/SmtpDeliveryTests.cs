/*
 * Exercises mail delivery of a fax job end to end. Each test drives the wizard through its pages
 * and points the SMTP page, or saved settings, at a local sink's port. It then inspects the single
 * mail the sink captured. With the delivery method chosen by hand, one mail carries a JSON part
 * followed by one part per page image. With the "Old SMTP" default and the old-system workflow,
 * the mail is addressed per recipient number instead. The last test reuses the port of a sink that
 * was already disposed, so the upload ends on the error page.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace VelroVia.FaxOut.Tests
{
    /// <summary>
    /// Delivery by mail ("SMTP" and "Old SMTP") against a local mail sink, and the old-system
    /// workflow.
    /// </summary>
    public class SmtpDeliveryTests
    {
        /// <summary>
        /// Sets XDG_CONFIG_HOME before asking AppDataHelper for the settings path, so the path is
        /// resolved with the given home in place. The variable stays set for the whole process
        /// after return. The smtp fragment is spliced in right after the sender settings, so an
        /// empty string writes sender details only. Call this before constructing the WizardRun
        /// that should read the file.
        /// </summary>
        private static void SaveSettings(string home, string smtp)
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            File.WriteAllText(new VelroVia.Util.AppDataHelper().GetUserSettingsPath("settings.xml"),
                "<UserSettingsStub><SenderSettings><RememberPassword>true</RememberPassword><SenderUserName>alice</SenderUserName>" +
                "<SenderPassword>secret</SenderPassword><FromEmail>alice@example.org</FromEmail></SenderSettings>" + smtp + "</UserSettingsStub>");
        }

        /// <summary>
        /// Precondition: the wizard is on SetupSmtpPage. Only host and port are typed, which is
        /// enough to enable Next when no authentication is asked for.
        /// </summary>
        private static void FillSmtpPage(WizardRun w, int port)
        {
            Assert.Equal("SetupSmtpPage", w.PageName);
            w.Type("SetupSmtpPage", "_hostTextBox", "127.0.0.1");
            w.Type("SetupSmtpPage", "_portTextBox", port.ToString());
            w.Next();
            // Waits for any page other than UploadingPage, so callers can then assert whichever
            // page the upload ended on, success or error.
            Ui.WaitFor(() => w.PageName != "UploadingPage");
        }

        private static void AssertPages(SmtpSink.Mail mail, string[] images)
        {
            // The first part is skipped. The remaining parts must match the image files byte for
            // byte, in the same order and count, so a missing, extra or reordered page fails.
            Assert.Equal(images.Select(File.ReadAllBytes), mail.Parts.Skip(1).Select(p => p.Body));
            // Once sent, the page files are let go: opening one alone fails while a handle stays.
            foreach (string image in images)
                File.Open(image, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void SmtpSendsTheJsonDescriptorAndPagesToThePrint2FaxAddress()
        {
            Ui.Run(() =>
            {
                using (SmtpSink sink = new SmtpSink())
                using (WizardRun w = new WizardRun())
                {
                    // Distinct colours make the two pages different files, so the ordered
                    // comparison in AssertPages can tell them apart.
                    string[] images = { WizardRun.Image(w.Home, "one.png", Color.Red), WizardRun.Image(w.Home, "two.png", Color.Blue) };
                    // The cover sheet is on so that ToSenderPage fills the subject and memo
                    // checked in the JSON below.
                    WizardJobTests.ToSenderPage(w, "+27 11 555 0100; Bob <0215550199>", true, images);
                    WizardJobTests.FillSender(w, "alice", "secret", "alice@example.org");
                    // Ticking this makes Next open the delivery-method choice instead of uploading
                    // at once. The custom mail server link then leads to the SMTP page.
                    w.Control<CheckBox>("SenderInformationPage", "_specifyDeliveryMethod").Checked = true;
                    w.Next();
                    w.Click("_customMailServerCommandLink");
                    FillSmtpPage(w, sink.Port);

                    Assert.Equal("SuccessPage", w.PageName);
                    SmtpSink.Mail mail = sink.Mails.Single();
                    // All recipients travel in one mail to one fixed address. The individual
                    // numbers are carried only inside the JSON.
                    Assert.Equal(new[] { "print2fax@velrovia.example" }, mail.To);
                    JObject json = JObject.Parse(mail.Parts[0].Text);
                    // Numbers are normalised: "+27 11 555 0100" loses its spaces to give
                    // "+27115550100", and the bracketed number in the second entry becomes
                    // "0215550199".
                    Assert.Equal(new[] { "+27115550100", "0215550199" }, json["Recipients"].Select(r => (string)r["Number"]));
                    // The name keeps the space that stood before the angle bracket; only the text
                    // inside the brackets is treated as the number.
                    Assert.Equal("Bob ", (string)json["Recipients"][1]["Name"]);
                    Assert.Equal("Quarterly figures", (string)json["Subject"]);
                    Assert.Equal("Please see attached", (string)json["Memo"]);
                    Assert.Equal("alice", (string)json["Username"]);
                    // The password is not sent as typed: it is the Base64 text of the MD5 hash of
                    // its ASCII bytes.
                    Assert.Equal(Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes("secret"))), (string)json["Password"]);
                    AssertPages(mail, images);
                }
            });
        }

        [Fact]
        public void OldSmtpByDefaultAsksForTheServerOnlyWhenItsSettingsAreInvalid()
        {
            // Both settings stay in force across the two wizard runs below, and both end when the
            // using block ends.
            using (new AppSetting("DefaultDeliveryMethod", "Old SMTP"))
            using (SmtpSink sink = new SmtpSink())
            {
                Ui.Run(() =>
                {
                    using (WizardRun w = new WizardRun())
                    {
                        // This run uses a fresh home with no saved server, so Next stops on
                        // SetupSmtpPage instead of uploading.
                        WizardJobTests.ToSenderPage(w, "0215550199", false, WizardRun.Image(w.Home, "one.png", Color.Red));
                        WizardJobTests.FillSender(w, "alice", "secret", "");
                        w.Next();
                        Assert.Equal("SetupSmtpPage", w.PageName);
                    }

                    string home = WizardRun.NewHome();
                    // The second home holds saved settings with a usable host and port, so Next
                    // goes straight to the upload.
                    SaveSettings(home, "<SmtpSettings><Host>127.0.0.1</Host><Port>" + sink.Port + "</Port></SmtpSettings>");
                    using (WizardRun w = new WizardRun(home))
                    {
                        string[] images = { WizardRun.Image(w.Home, "one.png", Color.Red), WizardRun.Image(w.Home, "two.png", Color.Blue) };
                        // No FillSender here: the sender page is already filled from the saved
                        // settings.
                        WizardJobTests.ToSenderPage(w, "+27 11 555 0100; 0215550199", false, images);
                        w.Next();
                        Ui.WaitFor(() => w.PageName == "SuccessPage");
                        SmtpSink.Mail mail = sink.Mails.Single();
                        // The sender address comes from the saved FromEmail.
                        Assert.Equal("alice@example.org", mail.From);
                        // Each recipient becomes its own address, made of the normalised number
                        // followed by the fixed mail domain.
                        Assert.Equal(new[] { "+27115550100@velrovia.example", "0215550199@velrovia.example" }, mail.To);
                        AssertPages(mail, images);
                    }
                });
            }
        }

        [Fact]
        public void OldSystemWorkflowGoesFromTheMinimalPageThroughTheSmtpPage()
        {
            // Under this workflow the wizard opens on MinimalFaxPage instead of FaxPage.
            using (new AppSetting("Workflow", "OldSystemWorkflow"))
            using (SmtpSink sink = new SmtpSink())
            {
                Ui.Run(() =>
                {
                    using (WizardRun w = new WizardRun())
                    {
                        string image = WizardRun.Image(w.Home, "one.png", Color.Red);
                        Assert.Equal("MinimalFaxPage", w.PageName);
                        w.Type("MinimalFaxPage", "_toTextBox", "0215550199");
                        // Next needs both a recipient and a from address; the recipient alone
                        // leaves it disabled.
                        Assert.False(w.NextEnabled);
                        w.Type("MinimalFaxPage", "_fromEmailTextBox", "carol@example.org");
                        Assert.True(w.NextEnabled);
                        w.Next();
                        // The answer is arranged before the click because the click opens the Open
                        // dialog.
                        Ui.AnswerDialog("Open", image);
                        w.Click("_insertPageButton");
                        w.Next();
                        Assert.Equal("SetupSmtpPage", w.PageName);
                        // The preview leads straight to the SMTP page here, and Next stays off
                        // until a host is entered.
                        Assert.False(w.NextEnabled);
                        FillSmtpPage(w, sink.Port);

                        Assert.Equal("SuccessPage", w.PageName);
                        SmtpSink.Mail mail = sink.Mails.Single();
                        // The sender address is the one typed on the minimal page.
                        Assert.Equal("carol@example.org", mail.From);
                        Assert.Equal(new[] { "0215550199@velrovia.example" }, mail.To);
                        AssertPages(mail, new[] { image });
                    }
                });
            }
        }

        [Fact]
        public void NoMailServerListeningEndsOnTheErrorPage()
        {
            int port;
            // A sink that is opened and disposed straight away yields a port on which the test
            // expects no listener when the wizard connects.
            using (SmtpSink closed = new SmtpSink())
                port = closed.Port;
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun())
                {
                    WizardJobTests.ToSenderPage(w, "0215550199", true, WizardRun.Image(w.Home, "one.png", Color.Red));
                    WizardJobTests.FillSender(w, "alice", "secret", "alice@example.org");
                    w.Control<CheckBox>("SenderInformationPage", "_specifyDeliveryMethod").Checked = true;
                    w.Next();
                    w.Click("_customMailServerCommandLink");
                    FillSmtpPage(w, port);
                    Assert.Equal("UploadErrorPage", w.PageName);
                    // Only a non-empty message is required; its wording is not pinned here.
                    Assert.NotEmpty(w.Control<Label>("UploadErrorPage", "_errorMessageLabel").Text);
                }
            });
        }
    }
}
