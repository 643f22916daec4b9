/*
 * Declares a source of delivery services that can reload, list all, or return one by name.
 */
using VelroVia.Util;

namespace VelroVia.FaxOut.Services
{
    interface IFaxDeliveryServiceFactory
    {
        void Reload();
        IFaxDeliveryService[] GetAll();
        IFaxDeliveryService GetSpecific(string serviceName);
    }
}
