/*
 * XML-serialisable root holding the saved contacts as an array.
 */
using System;
using System.Xml.Serialization;

namespace VelroVia.FaxOut.Serialization.Contacts
{
    [Serializable]
    public class ContactRepositoryStub
    {
        public ContactStub[] Contact { get; set; }
    }
}
