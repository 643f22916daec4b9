/*
 * Drives a contact-manager view. It registers itself as the view's background worker, opens the
 * view modally through Show, and runs an import when the import button is clicked or when the user
 * accepts the prompt shown for an empty contact list. During an import a modal progress dialog
 * stays open while OnDoWork gathers fax contacts from Outlook's default contacts folder.
 * OnRunWorkerCompleted then closes the dialog and merges the result into the view's contacts by
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

using CodeProject.Dialog;
using VelroVia.FaxOut.ContactManager;
using VelroVia.FaxOut.CurrentLanguage;
using VelroVia.FaxOut.Entities;

namespace VelroVia.FaxOut.ContactManager
{
    class ContactManagerController : VelroVia.FaxOut.Entities.IBackgroundWorker
    {
        ContactManagerView _view;
        /// <summary>
        /// Created on the first import and reused for later ones.
        /// </summary>
        ProgressView _progressView;
        public ContactManagerController(ContactManagerView view) 
        {
            _view = view;
            _view.SetBackgroundWorker(this);
            _view.ImportButtonClicked += new EventHandler(_view_ImportButtonClicked);
        }

        void _view_ImportButtonClicked(object sender, EventArgs e)
        {
            StartImportProcess();
        }

        public VelroVia.FaxOut.Entities.Contact[] Contacts
        {
            get
            {
                return _view.Contacts;
            }
        }

        public Contact[] To
        {
            get
            {
                return _view.To;
            }
            set
            {
                _view.To = value;
            }
        }

       

        private void StartImportProcess()
        {
            if (_progressView == null)
            {
                _progressView = new ProgressView();
            }
            _progressView.TopMost = true;
            _progressView.StartPosition = FormStartPosition.CenterParent;
            // The view's work is started before ShowDialog because ShowDialog blocks here until
            // OnRunWorkerCompleted closes the dialog.
            _view.StartImportProcess();
            _progressView.ShowDialog(_view);
        }

        /// <summary>
        /// Null arguments throw. For an empty array the user is asked whether to import: Yes
        /// imports once the view loads, No opens the view empty, and Cancel returns Cancel without
        /// showing it.
        /// </summary>
        public DialogResult Show(IWin32Window parent, Contact[] contacts)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");
            if (contacts == null)
                throw new ArgumentNullException("contacts");

            if (contacts == null || contacts.Length == 0)
            {
                DialogResult dr = AppBox.Show(CurrentLanguage.CurrentLanguage.NoContactsFoundWouldYouLikeToImportFaxingContactsFrom,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (dr == DialogResult.Yes)
                {
                    // Hooked to Load so the import starts while the view opens through the
                    // ShowDialog below.
                    _view.Load += (a,b) => { StartImportProcess(); };
                }
                else if (dr == DialogResult.Cancel)                
                {
                    return DialogResult.Cancel;
                }
            }
            else
            {
                // ToArray gives the view its own array, separate from the caller's.
                _view.Contacts = contacts.ToArray();
            }
            
           
           
            _view.StartPosition = FormStartPosition.CenterParent;
            return _view.ShowDialog(parent);
            
        }
           
        #region IBackgroundWorker Members

        public void OnDoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(2000);

            List<Contact> lst = new List<Contact>();
            Outlook.Application oApp = new Outlook.Application();
            Outlook.MAPIFolder oFolder = oApp.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
                // Items that are not contact items are skipped. Each contact can add up to three
                // entries under its full name, one for each non-empty business, home and other fax
                // number that passes IsValid.
                foreach (object entry in oFolder.Items)
                {
                    Outlook._ContactItem item = entry as Outlook._ContactItem;
                    if (item == null)
                        continue;
                    if (!string.IsNullOrEmpty(item.BusinessFaxNumber))
                    { 
                        Contact c = new Contact(item.BusinessFaxNumber, item.FullName);
                        if (c.IsValid)
                        {
                            lst.Add(c);
                        }
                    }
                    if (!string.IsNullOrEmpty(item.HomeFaxNumber))
                    { 
                        Contact c = new Contact(item.HomeFaxNumber, item.FullName);
                        if (c.IsValid)
                        {
                            lst.Add(c);
                        }
                    }
                    if (!string.IsNullOrEmpty(item.OtherFaxNumber))
                    { 
                        Contact c = new Contact(item.OtherFaxNumber, item.FullName);
                        if (c.IsValid)
                        {
                            lst.Add(c);
                        }
                    }
                }
            e.Result = lst;
           
        }

        public void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closing first ends the modal ShowDialog in StartImportProcess even on failure. The
            // early return on error also avoids reading Result, which throws when Error is set.
            _progressView.Close();
            if (e.Error != null)
            {
                return;
            }
            List<Contact> lstContacts = e.Result as List<Contact>;
            _view.Contacts = UnionContacts(lstContacts, _view.Contacts);
        }

        /// <summary>
        /// Imported contacts come first, and an existing contact is appended only if no contact
        /// already in the list has its number. Example: imported [A 111, B 222] and existing [C
        /// 222, D 333] give [A 111, B 222, D 333].
        /// </summary>
        private Contact[] UnionContacts(List<Contact> lstContacts, Contact[] array)
        {
            List<Contact> newList = new List<Contact>(lstContacts);
            foreach (var contact in array)
            {
                Contact[] sameNumber = newList.Where(t => t.Number == contact.Number).ToArray();
                if (sameNumber.Length == 0)
                    newList.Add(contact);
            }
            return newList.ToArray();
        }

        #endregion
    }
}
