/*
 * Sends a fax as one email over an SMTP client built from the user's settings. The message is
 * addressed to each recipient's number at a fixed mail domain and carries every page image as a
 * TIFF attachment. Progress is raised through ProgressChanged at fixed points from 10 to 100. A
 * handler must be attached before DeliverFax runs, because the event is invoked without a null
 * check.
 */
using System;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Serialization.UserSettings;
using System.Net.Mail;
using System.Net;
using System.Net.Mime;
using System.IO;
using VelroVia.FaxOut.Constants;

namespace VelroVia.FaxOut.Services.FaxDeliveryServices
{
    class OldSmtpFaxDeliveryService : IFaxDeliveryService
    {
        public event EventHandler<DeliveryProgressEventArgs> ProgressChanged;

        public void DeliverFax(FaxDescriptor faxDescriptor, UserSettingsStub settings)
        {
            ProgressChanged(this, new DeliveryProgressEventArgs(new ProgressState(10, "Initialising SMTP client...")));
            SmtpClient client = GetSmtpClientFromSettings(settings);

            ProgressChanged(this, new DeliveryProgressEventArgs(new ProgressState(20, "Preparing mail message")));
            MailMessage faxMail = new MailMessage();
            // MailAddress throws if FromEmail is null or not a valid address, before anything is
            // sent.
            faxMail.From = new MailAddress(faxDescriptor.FromEmail);

            foreach (Contact contact in faxDescriptor.GetParsedRecipients())
            {
                // Each number becomes the local part of a recipient address; a number that does
                // not form a valid address makes Add throw.
                faxMail.To.Add(contact.Number + "@velrovia.example");
            }
            faxMail.Subject = faxDescriptor.Subject;
            faxMail.Body = faxDescriptor.Memo;

            ProgressChanged(this, new DeliveryProgressEventArgs(new ProgressState(20, "Appending attachments")));
            // Progress climbs by one per attachment from 20 and stops at 90; with three pages it
            // reports 21, 22 and 23.
            int progress = 20;
            foreach (ImageFileDescriptor imageFile in faxDescriptor.Images)
            {
                // The attachment keeps the file open until it is disposed after sending.
                Attachment faxFile = new Attachment(imageFile.Path);
                faxFile.ContentType = new ContentType("image/tiff");
                faxMail.Attachments.Add(faxFile);
                if (progress < 90)
                {
                    progress++;
                }
                ProgressChanged(this, new DeliveryProgressEventArgs(new ProgressState(progress, "attaching")));
            }

            ProgressChanged(this, new DeliveryProgressEventArgs(new ProgressState(90, "sending")));

            // Mono's MailMessage.Dispose leaves the attachments' files open, so they are disposed too.
            using (client)
            using (faxMail)
            using (faxMail.Attachments)
            {
                // Send errors propagate to the caller; the using blocks still dispose the client,
                // the message and the attachments.
                client.Send(faxMail);
            }
            ProgressChanged(this, new DeliveryProgressEventArgs(new ProgressState(100, "Mail sent")));
        }

        private SmtpClient GetSmtpClientFromSettings(UserSettingsStub userSettings)
        {
            SmtpSettingsStub smtpSettings = userSettings.SmtpSettings;
            SmtpClient client =  new SmtpClient(smtpSettings.Host, smtpSettings.Port);
            client.EnableSsl = smtpSettings.UseSSL;
            // Credentials are set only when authentication is required; otherwise none are
            // assigned here.
            if (smtpSettings.RequiresAuthentication)
            {
                client.Credentials = new NetworkCredential(smtpSettings.UserName, smtpSettings.Password);                
            }
            return client;
        }

        public void CancelDelivery()
        {
            
        }

        public string DeliveryMethodName
        {
            get {
                return DeliveryServiceNames.OldSMTP;
            }
        }
    }
}
