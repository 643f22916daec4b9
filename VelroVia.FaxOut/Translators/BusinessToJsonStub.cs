/*
 * Maps a fax descriptor and its recipients to the stubs serialized as the JSON body of SMTP fax
 * mails.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Serialization.Json;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Services;
using VelroVia.Util;

namespace VelroVia.FaxOut.Translators
{
    internal class BusinessToJsonStub
    {
        static public FaxDescriptorStub Translate(FaxDescriptor from, UserSettingsStub userSettings)
        {
            FaxDescriptorStub to = new FaxDescriptorStub();

            to.FromCompany = from.FromCompany;
            to.FromEmail = from.FromEmail;
            to.FromName = from.FromName;
            to.Memo = from.Memo;

            // The password is not sent as typed: its ASCII bytes are hashed with MD5, and the
            // 16-byte digest is Base64-encoded into a 24-character string.
            var pwdBytes = Encoding.ASCII.GetBytes(from.Password);
            to.Password = Convert.ToBase64String(MD5.Create().ComputeHash(pwdBytes));

            to.Recipients = Translate(from.GetParsedRecipients());
            to.Subject = from.Subject;
            to.UseCoverSheet = from.UseCoverSheet;
            to.Username = from.Username;

            return to;
        }

        static public RecipientStub[] Translate(Contact[] from)
        {
            List<RecipientStub> recipients = new List<RecipientStub>();
            foreach (var contact in from)
            {
                var recipient = new RecipientStub();
                recipient.Number = contact.Number;
                // A null or empty name becomes "unknown", and numbers are copied unchanged; an
                // empty input array gives an empty result.
                recipient.Name = string.IsNullOrEmpty(contact.Name) ? "unknown" : contact.Name;
                recipients.Add(recipient);
            }
            return recipients.ToArray();
        }
    }
}
