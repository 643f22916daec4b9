/*
 * Unit tests of the rules under the wizard: contact parsing and formatting, validity of sender and
 * SMTP settings, the parsing and validation helpers, progress colours, translation of a fax into
 * the service descriptor, and the settings and contacts files. Tests that touch files first point
 * XDG_CONFIG_HOME at a new empty folder, so each starts without saved data. The contacts test also
 * resets the process-wide ServiceProvider and registers a logging service before it reads a
 * corrupt file.
 */
using System;
using System.Drawing;
using System.IO;
using VelroVia.FaxOut.Constants;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Services;
using VelroVia.FaxOut.Translators;
using VelroVia.Util;
using Xunit;

namespace VelroVia.FaxOut.Tests
{
    /// <summary>
    /// The rules the jobs rest on: recipients, settings validity, parsing and validation helpers,
    /// and the services' files.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// A bare number loses its spaces and has no name. In the form name &lt;number&gt;, the
        /// name keeps its trailing space and the number loses its spaces.
        /// </summary>
        [Theory]
        [InlineData("+27 11 555 0100", null, "+27115550100")]
        [InlineData("Bob <021 555 0199>", "Bob ", "0215550199")]
        public void ContactParsesNumberAloneOrNameWithNumber(string text, string name, string number)
        {
            Contact contact = Contact.Parse(text);
            Assert.Equal(name, contact.Name);
            Assert.Equal(number, contact.Number);
        }

        /// <summary>
        /// A number that is too short, non-digits inside the brackets, or text before a number
        /// without brackets each parse to null.
        /// </summary>
        [Theory]
        [InlineData("1234")]
        [InlineData("Bob <abc>")]
        [InlineData("call 0215550199")]
        public void ContactRejectsShortOrNonNumericEntries(string text)
        {
            Assert.Null(Contact.Parse(text));
        }

        [Fact]
        public void ContactListsSplitOnBothSeparatorsAndFailWholeOnOneBadEntry()
        {
            // Both ; and , separate entries, and the empty entry between ;; is skipped. ToString
            // puts "; " between contacts and ends with a semicolon.
            Contact[] list = Contact.ParseLots("0215550199;; Bob <0115550100>, 0315550100");
            Assert.Equal(new[] { "0215550199", "0115550100", "0315550100" }, Array.ConvertAll(list, c => c.Number));
            Assert.Equal("0215550199; Bob <0115550100>; 0315550100;", Contact.ToString(list));
            // One unreadable entry makes the whole list null, while empty input gives an empty
            // array.
            Assert.Null(Contact.ParseLots("0215550199; nobody"));
            Assert.Empty(Contact.ParseLots(""));
            Assert.False(Contact.IsValidFaxNumber("12345"));
            Assert.False(new Contact("abc", "x").IsValid);
        }

        [Fact]
        public void SenderSettingsNeedUserEmailAndARememberedPassword()
        {
            // A user name and a sender email are both needed. Setting RememberPassword makes the
            // settings invalid until a password is given, as the steps show: valid, invalid, then
            // valid again.
            SenderSettingsStub sender = new SenderSettingsStub { FromEmail = "a@b.org" };
            Assert.False(sender.IsValid);
            sender.SenderUserName = "alice";
            Assert.True(sender.IsValid);
            sender.RememberPassword = true;
            Assert.False(sender.IsValid);
            sender.Password = "secret";
            Assert.True(sender.IsValid);
            sender.FromEmail = "";
            Assert.False(sender.IsValid);
        }

        [Fact]
        public void SmtpSettingsNeedHostPortAndCredentialsWhenAuthenticating()
        {
            // A new stub has no host. Once authentication is on, it needs both user name and
            // password, and a zero port makes the settings invalid whatever else is set.
            SmtpSettingsStub smtp = new SmtpSettingsStub();
            Assert.False(smtp.IsSettingsValid);
            smtp.Host = "127.0.0.1";
            Assert.True(smtp.IsSettingsValid);
            smtp.RequiresAuthentication = true;
            smtp.UserName = "u";
            Assert.False(smtp.IsSettingsValid);
            smtp.Password = "p";
            Assert.True(smtp.IsSettingsValid);
            smtp.Port = 0;
            Assert.False(smtp.IsSettingsValid);
            Assert.Equal("print2fax@velrovia.example", smtp.Print2FaxEmailDestination);
            // A negative proxy port reads back as 3128.
            Assert.Equal(3128, new ProxySettingsStub { Port = -1 }.Port);
        }

        /// <summary>
        /// Text containing both a true word and a false word reads as true. A padded non-zero
        /// number is true, while zero and None are false.
        /// </summary>
        [Theory]
        [InlineData("yes/no", true)]
        [InlineData(" 10 ", true)]
        [InlineData("None", false)]
        [InlineData("0", false)]
        public void BoolParseMatchesTrueWordsFirst(string text, bool expected)
        {
            Assert.Equal(expected, ParsingAssistant.BoolParse(text));
        }

        [Fact]
        public void BoolParseRefusesWhatItCannotRead()
        {
            // Text it cannot read throws a plain Exception, and null throws
            // NullReferenceException.
            Assert.Throws<Exception>(() => ParsingAssistant.BoolParse("maybe"));
            Assert.Throws<NullReferenceException>(() => ParsingAssistant.BoolParse(null));
        }

        [Fact]
        public void EmailValidation()
        {
            string msg;
            // Empty text gives the EMAIL_REQUIRED message, but whitespace alone gives the general
            // invalid message. Surrounding spaces are accepted on a valid address, and success
            // sets the message to null.
            Assert.False(ValidationAssistant.IsValidEmail("", out msg));
            Assert.Equal(ValidationAssistant.EMAIL_REQUIRED, msg);
            Assert.False(ValidationAssistant.IsValidEmail("  ", out msg));
            Assert.Equal("Not a valid email address.", msg);
            Assert.False(ValidationAssistant.IsValidEmail("a@b@c.org", out msg));
            Assert.True(ValidationAssistant.IsValidEmail(" alice.smith+fax@example.org ", out msg));
            Assert.Null(msg);
        }

        [Fact]
        public void ProgressColoursFollowTheLevel()
        {
            // The default level is black, errors are red and audit is green. DEBUG has no colour,
            // so its getter throws NotImplementedException.
            Assert.Equal(Color.Black, new ProgressState(10, "step").MessageColor);
            Assert.Equal(Color.Red, new ProgressState(10, "x", LogLevelEnum.ERROR).MessageColor);
            Assert.Equal(Color.Green, new ProgressState(10, "x", LogLevelEnum.Audit).MessageColor);
            Assert.Throws<NotImplementedException>(() => new ProgressState(10, "x", LogLevelEnum.DEBUG).MessageColor);
        }

        [Fact]
        public void ServiceDescriptorCarriesCoverFieldsOnlyWithACoverSheet()
        {
            // Without a cover sheet the memo and company stay null. Recipients are joined by a
            // bare semicolon, with the space after it dropped.
            FaxDescriptor fax = new FaxDescriptor { Recipients = "Bob <0215550199>; 0115550100", Subject = "s", Memo = "m", ToCompany = "Acme" };
            FaxingService.FaxDescriptorType plain = BusinessToService.Translate(fax);
            Assert.Equal("Bob <0215550199>;0115550100", plain.dial);
            Assert.Null(plain.coverMemo);
            Assert.Null(plain.toCompany);
            fax.UseCoverSheet = true;
            FaxingService.FaxDescriptorType covered = BusinessToService.Translate(fax);
            Assert.Equal("m", covered.coverMemo);
            Assert.Equal("Acme", covered.toCompany);
            // A delivery method name the factory does not know throws IndexOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => new DeliveryMethodFactoryService().GetSpecific("Fax by pigeon"));
        }

        [Fact]
        public void UserSettingsRoundTripKeepsThePasswordOnlyWhenRemembered()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", WizardRun.NewHome());
            UserSettingsService service = new UserSettingsService();
            // Without RememberPassword, the password is not written, and SpecifyDeliveryMethod
            // comes back false after the reload. The user name and the SMTP host survive.
            service.CurrentUserSettings.SenderSettings = new SenderSettingsStub { SenderUserName = "alice", Password = "secret", SpecifyDeliveryMethod = true };
            service.CurrentUserSettings.SmtpSettings.Host = "mail.example.org";
            service.SaveUserSettings();
            service.ReLoadUserSettings();
            Assert.Equal("alice", service.CurrentUserSettings.SenderSettings.SenderUserName);
            Assert.Null(service.CurrentUserSettings.SenderSettings.Password);
            Assert.False(service.CurrentUserSettings.SenderSettings.SpecifyDeliveryMethod);
            Assert.Equal("mail.example.org", service.CurrentUserSettings.SmtpSettings.Host);

            // Once the password is remembered, it survives the save and reload.
            service.CurrentUserSettings.SenderSettings.RememberPassword = true;
            service.CurrentUserSettings.SenderSettings.Password = "secret";
            service.SaveUserSettings();
            service.ReLoadUserSettings();
            Assert.Equal("secret", service.CurrentUserSettings.SenderSettings.Password);
        }

        [Fact]
        public void ContactsRoundTripAndACorruptFileReadsAsEmpty()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", WizardRun.NewHome());
            ContactRepositoryService repository = new ContactRepositoryService();
            Assert.Empty(repository.LoadContacts());
            // Saving keeps numbers without spaces, and a contact with a name is written back as
            // name <number>.
            repository.SaveContacts(new[] { new Contact("021 555 0199", "Bob"), new Contact("0115550100", null) });
            Contact[] loaded = repository.LoadContacts();
            Assert.Equal(new[] { "Bob <0215550199>", "0115550100" }, Array.ConvertAll(loaded, c => c.ToString()));

            // The process-wide provider is reset, and a logging service is registered before the
            // corrupt read.
            typeof(ServiceProvider).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            ServiceProvider.Instance.RegisterService<ILoggingService>(new VelroVia.Util.Services.LoggingService());
            // A contacts.xml whose root is not a contacts list loads as an empty array rather than
            // throwing.
            File.WriteAllText(new AppDataHelper().GetUserSettingsPath("contacts.xml"), "<not-contacts/>");
            Assert.Empty(repository.LoadContacts());
        }
    }
}
