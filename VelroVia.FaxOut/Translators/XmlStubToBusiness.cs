/*
 * Turns stored contact stubs back into Contact objects in input order; the Contact constructor
 * takes the number before the name.
 */
using System.Collections.Generic;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Serialization.Contacts;

namespace VelroVia.FaxOut.Translators
{
    internal class XmlStubToBusiness
    {
        static internal List<Contact> Translate(ContactStub[] from)
        {
            List<Contact> to = new List<Contact>();
            foreach (ContactStub item in from)
            {
                to.Add(Translate(item));
            }
            return to;
        }

        static private Contact Translate(ContactStub from)
        {
            return new Contact(from.Number, from.Name);
        }
    }
}
