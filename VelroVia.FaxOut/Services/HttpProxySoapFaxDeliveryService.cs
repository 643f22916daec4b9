/*
 * Delivery method that sends exactly like the HTTP SOAP service, reusing its client and steps;
 * only the name it is registered under differs.
 */
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Constants;

namespace VelroVia.FaxOut.Services
{
    public class HttpProxySoapFaxDeliveryService : HttpSoapFaxDeliveryService
    {
        public override string DeliveryMethodName
        {
            get
            {
                return DeliveryServiceNames.HttpProxySoap;
            }
        }

        public override void  DeliverFax(FaxDescriptor faxDescriptor, UserSettingsStub settings)
        {
            base.DeliverFax(faxDescriptor, settings);
        }
    }
}
