/*
 * Declares one fax delivery method that delivers a FaxDescriptor using given user settings, can be
 * cancelled, raises progress events and has a name.
 */
using System;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.Util;
using VelroVia.FaxOut.Entities;

namespace VelroVia.FaxOut.Services
{
    interface IFaxDeliveryService
    {
        void DeliverFax(FaxDescriptor faxDescriptor, UserSettingsStub settings);
        void CancelDelivery();
        event EventHandler<DeliveryProgressEventArgs> ProgressChanged;
        string DeliveryMethodName { get; }
    }
}
