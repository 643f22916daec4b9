// Stand-in for Microsoft.Office.Interop.Outlook. Outlook is a host program and is not rebuilt: its
// contacts folder holds the contacts of the plain file named by the environment variable
// VELROVIA_OUTLOOK_CONTACTS, one contact a line: FullName;BusinessFax;HomeFax;OtherFax. Unset: no contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders { olFolderContacts = 10 }

    public interface _ContactItem
    {
        string FullName { get; }
        string BusinessFaxNumber { get; }
        string HomeFaxNumber { get; }
        string OtherFaxNumber { get; }
    }

    public class ContactItem : _ContactItem
    {
        public string FullName { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string HomeFaxNumber { get; set; }
        public string OtherFaxNumber { get; set; }
    }

    public class Items : IEnumerable
    {
        private readonly List<object> _items;

        internal Items(List<object> items)
        {
            _items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    public class MAPIFolder
    {
        public Items Items { get; internal set; }
    }

    public class NameSpace
    {
        /// <summary>
        /// The folder argument is ignored and each call reads the file again, unlike Outlook, which
        /// returns the folder asked for.
        /// </summary>
        public MAPIFolder GetDefaultFolder(OlDefaultFolders folder)
        {
            List<object> items = new List<object>();
            string file = Environment.GetEnvironmentVariable("VELROVIA_OUTLOOK_CONTACTS");
            if (!string.IsNullOrEmpty(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Trim().Length == 0)
                        continue;
                    string[] f = (line + ";;;").Split(';');
                    items.Add(new ContactItem { FullName = f[0].Trim(), BusinessFaxNumber = f[1].Trim(), HomeFaxNumber = f[2].Trim(), OtherFaxNumber = f[3].Trim() });
                }
            }
            return new MAPIFolder { Items = new Items(items) };
        }
    }

    public class Application
    {
        public NameSpace Session { get { return new NameSpace(); } }
    }
}
