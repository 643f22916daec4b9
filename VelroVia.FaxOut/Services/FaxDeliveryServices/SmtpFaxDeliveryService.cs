/*
 * Sends a fax as one e-mail: a JSON description of the fax goes in the body, and each page image
 * is a Base64 attachment, addressed to the configured print-to-fax destination. DeliverFax builds
 * the message, sends it through an SmtpClient made from the SMTP settings, and raises
 * ProgressChanged at 0, 10 and 60 percent, then twice at 100.
 */
using System;
using System.Net.Mail;
using VelroVia.FaxOut.Constants;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Serialization.Json;
using VelroVia.FaxOut.Translators;
using System.Net.Mime;
using Newtonsoft.Json;

namespace VelroVia.FaxOut.Services.FaxDeliveryServices
{
    public class SmtpFaxDeliveryService : IFaxDeliveryService
    {
        #region IFaxDeliveryService Members

        public event EventHandler<DeliveryProgressEventArgs> ProgressChanged;

        private SmtpClient GetSmtpClientFromSettings(UserSettingsStub userSettings)
        {
            SmtpSettingsStub smtpSettings = userSettings.SmtpSettings;

            var smtp = new SmtpClient(smtpSettings.Host, smtpSettings.Port);

            //authentication...
            smtp.EnableSsl = smtpSettings.UseSSL;
            // Credentials are set only when authentication is required; the password used is the
            // in-memory one, present even when it is not remembered.
            if (smtpSettings.RequiresAuthentication)
            {
                smtp.Credentials = new System.Net.NetworkCredential(smtpSettings.UserName, smtpSettings.Password);
            }

            return smtp;
        }


        private void Report(ProgressState state)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, new DeliveryProgressEventArgs(state));
            }
        }

        public void DeliverFax(VelroVia.FaxOut.Entities.FaxDescriptor faxDescriptor, UserSettingsStub userSettings)
        {
            Report(new ProgressState(0, "Started"));
            // Mono's MailMessage.Dispose leaves the attachments' files open, so they are disposed too.
            using (MailMessage msg = BuildMailMessage(faxDescriptor, userSettings))
            using (msg.Attachments)
            using (SmtpClient smtp = GetSmtpClientFromSettings(userSettings))
            {
                // If building or sending throws, the exception leaves DeliverFax and no 100
                // percent report follows.
                smtp.Send(msg);
            }

            Report(new ProgressState(100, "Done"));
            Report(new ProgressState(100, ""));
        }

        private MailMessage BuildMailMessage(FaxDescriptor faxDescriptor, UserSettingsStub userSettings)
        {
            var mail = new MailMessage();

            //create email
            mail.Subject = faxDescriptor.Subject;
            // Sender and From both come from the fax's FromEmail, not from the SMTP account;
            // MailAddress throws on a malformed address.
            mail.Sender = new System.Net.Mail.MailAddress(faxDescriptor.FromEmail);
            mail.From = mail.Sender;
            // When the user set no destination, Print2FaxEmailDestination supplies the application
            // default.
            mail.To.Add(new MailAddress(userSettings.SmtpSettings.Print2FaxEmailDestination));

            mail.Body = BuildDescriptorText(faxDescriptor, userSettings);
            Report(new ProgressState(10, "Descriptor made"));
            foreach (ImageFileDescriptor image in faxDescriptor.Images)
            {
                // Each image is attached by file path with a fixed media type, and the files are
                // opened from disk, which is why DeliverFax also disposes the attachment
                // collection.
                var attachment = new Attachment(image.Path, "image/print2fx");
                attachment.TransferEncoding = TransferEncoding.Base64;
                mail.Attachments.Add(attachment);
            }
            Report(new ProgressState(60, "Loaded attachments."));

            return mail;
        }

        private string BuildDescriptorText(VelroVia.FaxOut.Entities.FaxDescriptor faxDescriptor, UserSettingsStub settings)
        {
            // The body holds the translated descriptor, whose password is an MD5 hash rather than
            // the typed text.
            FaxDescriptorStub faxDescriptorStub = BusinessToJsonStub.Translate(faxDescriptor, settings);

            return JsonConvert.SerializeObject(faxDescriptorStub);
        }

        public void CancelDelivery()
        {
        }

        public string DeliveryMethodName
        {
            get { return DeliveryServiceNames.SMTP; }
        }

        #endregion
    }
}
