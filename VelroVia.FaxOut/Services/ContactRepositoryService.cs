/*
 * Loads and saves the user's contact list as an XML file in the user settings folder. The
 * translators convert between the XML stub types and business Contact objects in both directions.
 * Loading is forgiving and saving is not: a missing or unreadable file loads as an empty list,
 * while save errors reach the caller.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using VelroVia.FaxOut.Serialization.Contacts;
using VelroVia.FaxOut.Properties;
using VelroVia.FaxOut.Translators;
using VelroVia.FaxOut.Entities;
using VelroVia.Util;

namespace VelroVia.FaxOut.Services
{
    class ContactRepositoryService : IContactRepositoryService
    {
        private AppDataHelper _appDataHelper;

        public ContactRepositoryService()
        {
            this._appDataHelper = new AppDataHelper();
        }

        public Contact[] LoadContacts()
        {
            string contactsPath = _appDataHelper.GetUserSettingsPath(Settings.Default.ContactsFileName);

            // A missing file is not an error; it reads as zero contacts.
            if (!File.Exists(contactsPath))
            {
                return new Contact[]{};
            }
            else
            {
                try
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(ContactRepositoryStub));
                    using (FileStream fileStream = new FileStream(contactsPath, FileMode.Open, FileAccess.Read))
                    {
                        ContactRepositoryStub stubRepository = deserializer.Deserialize(fileStream) as ContactRepositoryStub;
                        fileStream.Close();
                        return XmlStubToBusiness.Translate(stubRepository.Contact).ToArray();
                    }

                }
                catch (Exception e)
                {
                    // Any failure, from malformed XML to a translation error, is logged and yields
                    // an empty array, so a bad file does not stop loading.
                    ServiceProvider.Instance.Get<ILoggingService>().Log("ContactRepositoryService.LoadContacts Could not deserialize contacts file, ignoring problem : " + e.Message, LogLevelEnum.Error);
                    return new Contact[] { };
                }
            }
        }

        public void SaveContacts(Contact[] contacts)
        {
            // FileMode.Create truncates an existing file, so the whole list is rewritten on each
            // save; I/O and serialization errors are not caught here.
            using (FileStream fileStream = new FileStream(_appDataHelper.GetUserSettingsPath(Settings.Default.ContactsFileName), FileMode.Create, FileAccess.Write))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ContactRepositoryStub));
                ContactRepositoryStub businessRepository = new ContactRepositoryStub();
                businessRepository.Contact = BusinessToXmlStub.Translate(contacts);
                serializer.Serialize(fileStream, businessRepository);
                fileStream.Close();
            }
        }
    }
}
