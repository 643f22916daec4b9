/*
 * Drives the wizard's pages through WizardRun, checking which page is shown, whether Back and Next
 * are enabled, and how each page validates its input. FillSender and ToSenderPage are shared with
 * the mail tests to reach the sender page with recipients, optional cover-sheet text and inserted
 * page images. Most tests run inside Ui.Run with a fresh WizardRun. CancelEndsTheProgram instead
 * starts the test assembly as a separate mono process and reads its output.
 * SecondStartShowsTheSavedSenderDetails writes a settings file into a new config home before the
 * wizard starts.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelroVia.FaxOut.Entities;
using Xunit;

namespace VelroVia.FaxOut.Tests
{
    /// <summary>
    /// The wizard's jobs, driven through MainForm and MainController as Program joins them.
    /// </summary>
    public class WizardJobTests
    {
        internal static void FillSender(WizardRun w, string user, string password, string email)
        {
            // All three fields are typed on every call, empty strings included. The validation
            // tests use this to try one missing or bad field at a time.
            w.Type("SenderInformationPage", "_usernameTextBox", user);
            w.Type("SenderInformationPage", "_passwordTextBox", password);
            w.Type("SenderInformationPage", "_fromEmail", email);
        }

        /// <summary>
        /// Recipients, a cover sheet when asked for, the page images inserted, then on to the sender
        /// page.
        /// </summary>
        internal static void ToSenderPage(WizardRun w, string recipients, bool coverSheet, params string[] images)
        {
            // Precondition: the wizard is on FaxPage.
            w.Type("FaxPage", "_toTextBox", recipients);
            // The cover-sheet texts are fixed; the mail tests check the subject and memo in the
            // sent JSON.
            if (coverSheet)
            {
                w.Control<CheckBox>("FaxPage", "_coverSheetCheckBox").Checked = true;
                w.Type("FaxPage", "_subjectTextBox", "Quarterly figures");
                w.Type("FaxPage", "_toCompanyTextBox", "Acme");
                w.Type("FaxPage", "_faxMemoTextBox", "Please see attached");
            }
            w.Next();
            // Each image is inserted by answering the Open dialog and then clicking insert. With
            // no images, the preview's Next stays disabled and the final assertion fails.
            foreach (string image in images)
            {
                Ui.AnswerDialog("Open", image);
                w.Click("_insertPageButton");
            }
            w.Next();
            Assert.Equal("SenderInformationPage", w.PageName);
        }

        [Fact]
        public void OpensOnFaxDetailsWithBackDisabled()
        {
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun())
                {
                    Assert.Equal("FaxPage", w.PageName);
                    Assert.False(w.BackEnabled);
                }
            });
        }

        [Fact]
        public void FaxDetailsNeedParsableRecipientsAndCoverSheetEnablesItsFields()
        {
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun())
                {
                    // The error provider is private, so reflection reads FaxPage's _errorProvider
                    // field to see the message set on the recipient box.
                    ErrorProvider errors = (ErrorProvider)typeof(Pages.FaxPage).GetField("_errorProvider", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(w.Page("FaxPage"));
                    Control to = w.Control<Control>("FaxPage", "_toTextBox");
                    // A bracketed entry that is not a number cannot be parsed, so Next turns off
                    // and an error message is set.
                    w.Type("FaxPage", "_toTextBox", "Bob <abc>");
                    Assert.False(w.NextEnabled);
                    Assert.NotEmpty(errors.GetError(to));

                    w.Type("FaxPage", "_toTextBox", "+27 11 555 0100; Bob <0215550199>");
                    Assert.True(w.NextEnabled);
                    Assert.Empty(errors.GetError(to));

                    GroupBox cover = w.Control<GroupBox>("FaxPage", "_coverSheetGroupBox");
                    // The cover-sheet fields are disabled until the check box is ticked.
                    Assert.False(cover.Enabled);
                    w.Control<CheckBox>("FaxPage", "_coverSheetCheckBox").Checked = true;
                    Assert.True(cover.Enabled);
                }
            });
        }

        [Fact]
        public void PreviewInsertsBeforeSelectionOrAtEndAndRemovesButNeverTheLastPage()
        {
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun())
                {
                    string red = WizardRun.Image(w.Home, "red.png", Color.Red);
                    string blue = WizardRun.Image(w.Home, "blue.png", Color.Blue);
                    string green = WizardRun.Image(w.Home, "green.png", Color.Green);
                    w.Type("FaxPage", "_toTextBox", "0215550199");
                    w.Next();
                    Assert.Equal("FaxPreviewPage", w.PageName);
                    // With no pages yet, Next is disabled.
                    Assert.False(w.NextEnabled);

                    Ui.AnswerDialog("Open", red);
                    w.Click("_insertPageButton");
                    Ui.AnswerDialog("Open", blue);
                    w.Click("_insertPageButton");
                    // Selecting page 1 (blue) makes the next insert go before it, giving red,
                    // green, blue. With nothing selected, the earlier inserts went to the end.
                    w.ClickPage(1);
                    Ui.AnswerDialog("Open", green);
                    w.Click("_insertPageButton");

                    Assert.True(w.NextEnabled);
                    Assert.Equal(new[] { Color.Red, Color.Green, Color.Blue }.Select(c => c.ToArgb()), w.PageColours());

                    // Cancelling the Open dialog inserts nothing, so the count stays at 3.
                    Ui.AnswerDialog("Cancel");
                    w.Click("_insertPageButton");
                    Assert.Equal(3, w.PageColours().Length);

                    Button remove = w.Control<Button>("FaxPreviewPage", "_removePageButton");
                    // Trace: removing the first page of [red, green, blue] gives [green, blue],
                    // then [blue]. The third click finds the button still enabled but leaves the
                    // last page in place.
                    for (int i = 0; i < 3; i++)
                    {
                        w.ClickPage(0);
                        Assert.True(remove.Enabled);
                        remove.PerformClick();
                        // Pumping lets the removal reach the page list before the next selection.
                        Ui.Pump(50);
                    }
                    Assert.Equal(new[] { Color.Blue.ToArgb() }, w.PageColours());
                }
            });
        }

        [Fact]
        public void SenderDetailsNeedUserPasswordAndWellFormedEmail()
        {
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun())
                {
                    ToSenderPage(w, "0215550199", true, WizardRun.Image(w.Home, "p.png", Color.Red));
                    // The from-address field is shown in this workflow, so it takes part in
                    // validation.
                    Assert.True(w.Control<Control>("SenderInformationPage", "_fromEmail").Visible);
                    Assert.False(w.NextEnabled);
                    FillSender(w, "alice", "", "");
                    Assert.False(w.NextEnabled);
                    // A string with no address form is rejected even with user and password
                    // present.
                    FillSender(w, "alice", "secret", "not-an-address");
                    Assert.False(w.NextEnabled);
                    FillSender(w, "alice", "secret", "alice@example.org");
                    Assert.True(w.NextEnabled);

                    TextBox password = w.Control<TextBox>("SenderInformationPage", "_passwordTextBox");
                    // The password is masked until "show characters" is ticked.
                    Assert.True(password.UseSystemPasswordChar);
                    w.Control<CheckBox>("SenderInformationPage", "_showCharactersCheckBox").Checked = true;
                    Assert.False(password.UseSystemPasswordChar);
                }
            });
        }

        [Fact]
        public void DeliveryMethodPageLeadsToProxyAndSmtpPagesThatWaitForValidFields()
        {
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun())
                {
                    ToSenderPage(w, "0215550199", false, WizardRun.Image(w.Home, "p.png", Color.Red));
                    FillSender(w, "alice", "secret", "alice@example.org");
                    w.Control<CheckBox>("SenderInformationPage", "_specifyDeliveryMethod").Checked = true;
                    w.Next();
                    Assert.Equal("DeliveryMethodSpecifyPage", w.PageName);
                    // Only visible buttons are counted; three choices are expected on this page.
                    Button[] links = Ui.All<Button>(w.Page("DeliveryMethodSpecifyPage")).Where(b => b.Visible).ToArray();
                    Assert.Equal(3, links.Length);

                    w.Click("_setupProxyCommandLink");
                    Assert.Equal("SetupProxyPage", w.PageName);
                    Assert.False(w.NextEnabled);
                    w.Type("SetupProxyPage", "_hostTextBox", "proxy.example.org");
                    Assert.True(w.NextEnabled);
                    // The port must be numeric: a host alone enables Next, and a port of "x"
                    // disables it again.
                    w.Type("SetupProxyPage", "_portTextBox", "x");
                    Assert.False(w.NextEnabled);

                    // Back returns to the choice page, so the SMTP link can be tried in the same
                    // run.
                    w.Back();
                    Assert.Equal("DeliveryMethodSpecifyPage", w.PageName);
                    w.Click("_customMailServerCommandLink");
                    Assert.Equal("SetupSmtpPage", w.PageName);
                    Assert.False(w.NextEnabled);
                    w.Type("SetupSmtpPage", "_hostTextBox", "127.0.0.1");
                    Assert.True(w.NextEnabled);
                    w.Control<CheckBox>("SetupSmtpPage", "_requiresAuthenticationCheckBox").Checked = true;
                    // Requiring authentication adds fields that are still empty, so Next goes off
                    // again after a pump lets the change apply.
                    Ui.Pump(50);
                    Assert.False(w.NextEnabled);
                }
            });
        }

        [Fact]
        public void UploadWithNoFaxServerEndsOnErrorPageAndBackLeadsToTheDetails()
        {
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun())
                {
                    ToSenderPage(w, "0215550199", false, WizardRun.Image(w.Home, "p.png", Color.Red));
                    FillSender(w, "alice", "secret", "alice@example.org");
                    // Without the delivery-method box ticked, Next starts the upload at once.
                    w.Next();
                    Assert.Equal("UploadingPage", w.PageName);
                    Ui.WaitFor(() => w.PageName == "UploadErrorPage");
                    // No fax server is reachable in the test setup, and the message says it could
                    // not be found.
                    Assert.Contains("could not be found", w.Control<Label>("UploadErrorPage", "_errorMessageLabel").Text);
                    w.Back();
                    // Two Backs lead from the error page to the sender page.
                    w.Back();
                    Assert.Equal("SenderInformationPage", w.PageName);
                }
            });
        }

        [Fact]
        public void CancelEndsTheProgram()
        {
            // The value is passed as the child program's argument. Its output must name FaxPage
            // for "0" and FaxPreviewPage for "1".
            foreach (string nexts in new[] { "0", "1" })
            {
                // CodeBase is a URI, so it is turned into a local path before it is handed to
                // mono.
                string exe = new System.Uri(typeof(WizardJobTests).Assembly.CodeBase).LocalPath;
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + nexts) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                // Only the child process gets the fresh config home; this process's environment is
                // untouched.
                start.EnvironmentVariables["XDG_CONFIG_HOME"] = WizardRun.NewHome();
                using (Process process = Process.Start(start))
                {
                    // Standard output is read to the end before waiting, so the child cannot block
                    // on a full pipe.
                    string output = process.StandardOutput.ReadToEnd();
                    Assert.True(process.WaitForExit(30000));
                    // Standard error becomes the failure message when the exit code is not zero.
                    Assert.True(process.ExitCode == 0, process.StandardError.ReadToEnd());
                    Assert.Contains(nexts == "0" ? "on FaxPage" : "on FaxPreviewPage", output);
                    // The child must not report that it is "still running" on exit.
                    Assert.DoesNotContain("still running", output);
                }
            }
        }

        [Fact]
        public void SecondStartShowsTheSavedSenderDetails()
        {
            string home = WizardRun.NewHome();
            // The environment is set first so the settings path points into the new home, the same
            // home the wizard is given below.
            System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            File.WriteAllText(new VelroVia.Util.AppDataHelper().GetUserSettingsPath("settings.xml"),
                "<UserSettingsStub><SenderSettings><RememberPassword>true</RememberPassword><SenderUserName>alice</SenderUserName>" +
                "<SenderPassword>secret</SenderPassword><SenderName>Alice</SenderName><FromEmail>alice@example.org</FromEmail></SenderSettings></UserSettingsStub>");
            Ui.Run(() =>
            {
                using (WizardRun w = new WizardRun(home))
                {
                    ToSenderPage(w, "0215550199", false, WizardRun.Image(home, "p.png", Color.Red));
                    Assert.Equal("alice", w.Control<Control>("SenderInformationPage", "_usernameTextBox").Text);
                    Assert.Equal("secret", w.Control<Control>("SenderInformationPage", "_passwordTextBox").Text);
                    Assert.Equal("alice@example.org", w.Control<Control>("SenderInformationPage", "_fromEmail").Text);
                    // The saved user, password and from address are already filled in, so Next is
                    // enabled without typing anything.
                    Assert.True(w.NextEnabled);
                }
            });
        }
    }
}
