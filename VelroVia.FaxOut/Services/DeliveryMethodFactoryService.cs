/*
 * Holds one instance of each fax delivery method and hands them out by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelroVia.FaxOut.Services.FaxDeliveryServices;
using VelroVia.FaxOut.Entities;

namespace VelroVia.FaxOut.Services
{
    class DeliveryMethodFactoryService : IFaxDeliveryServiceFactory
    {
        private List<IFaxDeliveryService> _services;


        public DeliveryMethodFactoryService()
        {
            Reload();
        }

        public void Reload()
        {
            // Builds fresh instances, so callers still holding or subscribed to the old ones keep
            // those; list order is the order GetAll returns.
            _services = new List<IFaxDeliveryService>();
            _services.Add(new HttpSoapFaxDeliveryService());
            _services.Add(new SmtpFaxDeliveryService());
            _services.Add(new HttpProxySoapFaxDeliveryService());
            _services.Add(new OldSmtpFaxDeliveryService());
        }

        public IFaxDeliveryService[] GetAll()
        {
            return _services.ToArray();
        }

        public IFaxDeliveryService GetSpecific(string serviceName)
        {
            // Exact, case-sensitive name match; the first matching service wins, and an unknown
            // name throws IndexOutOfRangeException.
            foreach (var service in _services)
            {
                if (service.DeliveryMethodName == serviceName)
                {
                    return service;
                }
            }

            throw new IndexOutOfRangeException("Provided service with name " + serviceName + " not found.");
        }
    }
}
