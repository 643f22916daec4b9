/*
 * Copies each contact's name and number into the stubs used for XML contact storage, one stub per
 * contact in input order.
 */
using System.Collections.Generic;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Serialization.Contacts;

namespace VelroVia.FaxOut.Translators
{
    internal class BusinessToXmlStub
    {
        static public ContactStub[] Translate(Contact[] from)
        {
            List<ContactStub> to = new List<ContactStub>();
            foreach (Contact item in from)
            {
                to.Add(Translate(item));
            }
            return to.ToArray();
        }


        static public ContactStub Translate(Contact item)
        {
            return new ContactStub { Name = item.Name, Number = item.Number };
        }
    }
}
