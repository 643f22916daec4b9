/*
 * Groups string constants naming four delivery services: two HTTP SOAP variants and two SMTP
 * variants.
 */
namespace VelroVia.FaxOut.Constants
{
    internal class DeliveryServiceNames
    {
        public const string HttpSoap = "HTTP Soap";
        public const string HttpProxySoap = "HTTP Proxy Soap";
        public const string SMTP = "SMTP";
        public const string OldSMTP = "Old SMTP";
    }
}
