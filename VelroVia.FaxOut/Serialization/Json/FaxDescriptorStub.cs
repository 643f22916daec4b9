/*
 * Plain data shape for a fax job: sender credentials and identity, cover-sheet choice, subject,
 * memo and recipients, each a name and number.
 */
using VelroVia.FaxOut.Serialization.Contacts;
using System.Xml.Serialization;

namespace VelroVia.FaxOut.Serialization.Json
{
    public class FaxDescriptorStub
    {
        public bool UseCoverSheet { get;set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public string FromName { get; set; }
        public string FromCompany { get; set; }
        public RecipientStub[] Recipients { get; set; }

        public string Subject { get; set; }

        public string Memo { get; set; }
        public string FromEmail { get; set; }
    }
}
