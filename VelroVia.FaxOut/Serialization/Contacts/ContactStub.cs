/*
 * One saved contact as stored in XML: name and number.
 */
using System;

namespace VelroVia.FaxOut.Serialization.Contacts
{
    [Serializable]
    public class ContactStub
    {
        public string Name { get; set; }
        public string Number { get; set; }
    }
}
