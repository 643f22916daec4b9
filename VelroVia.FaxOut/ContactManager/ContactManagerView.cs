/*
 * Shows a dialog where saved contacts fill a two-column list and chosen ones are copied into a
 * recipients list; the caller reads both back through Contacts and To after OK or Cancel closes
 * it. Each list row keeps its Contact in Tag, so Contacts returns the same objects that were set,
 * in row order. Import is only announced through ImportButtonClicked: whoever handles it must pass
 * a worker to SetBackgroundWorker before calling StartImportProcess.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using VelroVia.FaxOut.Entities;

namespace VelroVia.FaxOut.ContactManager
{
    /// <summary>
    /// Lists the saved contacts; "To ->" adds the selected ones to the recipients.
    /// </summary>
    public class ContactManagerView : Form
    {
        public event EventHandler ImportButtonClicked;

        private IBackgroundWorker _worker;

        private ListView _contactsListView;
        private ColumnHeader _nameColumnHeader;
        private ColumnHeader _numberColumnHeader;
        private Button _importButton;
        private Button _toButton;
        private ListBox _toListBox;
        private Button _okButton;
        private Button _cancelButton;

        public ContactManagerView()
        {
            // The designer's texts are overwritten right after this by the current language's
            // strings.
            InitializeComponent();

            Text = CurrentLanguage.CurrentLanguage.ManageYourFaxingContacts;
            _nameColumnHeader.Text = CurrentLanguage.CurrentLanguage.Name_ColumnHeaderText;
            _numberColumnHeader.Text = CurrentLanguage.CurrentLanguage.Number_ColumnHeaderText;
            _importButton.Text = CurrentLanguage.CurrentLanguage.ImportContactsFromOutlook_ToolTip;
            _toButton.Text = CurrentLanguage.CurrentLanguage.ToArrow_ButtonText;
            _okButton.Text = CurrentLanguage.CurrentLanguage.OK_ButtonText;
            _cancelButton.Text = CurrentLanguage.CurrentLanguage.Cancel_ButtonText;
        }

        public void SetBackgroundWorker(IBackgroundWorker worker)
        {
            _worker = worker;
        }

        public Contact[] Contacts
        {
            get
            {
                List<Contact> contacts = new List<Contact>();
                foreach (ListViewItem item in _contactsListView.Items)
                {
                    contacts.Add((Contact)item.Tag);
                }
                return contacts.ToArray();
            }
            set
            {
                // Replaces the rows rather than appending; value is enumerated without a null
                // check, so it must be an array.
                _contactsListView.Items.Clear();
                foreach (Contact contact in value)
                {
                    ListViewItem item = new ListViewItem(new string[] { contact.Name, contact.Number });
                    item.Tag = contact;
                    _contactsListView.Items.Add(item);
                }
            }
        }

        public Contact[] To
        {
            get
            {
                List<Contact> to = new List<Contact>();
                foreach (Contact contact in _toListBox.Items)
                {
                    to.Add(contact);
                }
                return to.ToArray();
            }
            set
            {
                _toListBox.Items.Clear();
                // A null value just empties the list, so callers can clear the recipients by
                // passing null.
                if (value != null)
                {
                    _toListBox.Items.AddRange(value);
                }
            }
        }

        public void StartImportProcess()
        {
            // Each call makes a new worker with its own handlers; the call returns at once while
            // DoWork runs on a pool thread.
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            // _worker must already be set, since binding a method of a null instance throws here.
            backgroundWorker.DoWork += new DoWorkEventHandler(_worker.OnDoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker.OnRunWorkerCompleted);
            backgroundWorker.RunWorkerAsync();
        }

        private void _importButton_Click(object sender, EventArgs e)
        {
            if (ImportButtonClicked != null)
            {
                ImportButtonClicked(this, e);
            }
        }

        private void _toButton_Click(object sender, EventArgs e)
        {
            // A selected contact is added again even if it is already among the recipients, so
            // pressing twice lists it twice.
            foreach (ListViewItem item in _contactsListView.SelectedItems)
            {
                _toListBox.Items.Add(item.Tag);
            }
        }

        private void InitializeComponent()
        {
            this._contactsListView = new System.Windows.Forms.ListView();
            this._nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this._numberColumnHeader = new System.Windows.Forms.ColumnHeader();
            this._importButton = new System.Windows.Forms.Button();
            this._toButton = new System.Windows.Forms.Button();
            this._toListBox = new System.Windows.Forms.ListBox();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _contactsListView
            // 
            this._contactsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this._nameColumnHeader, this._numberColumnHeader });
            this._contactsListView.FullRowSelect = true;
            this._contactsListView.HideSelection = false;
            this._contactsListView.Location = new System.Drawing.Point(12, 12);
            this._contactsListView.Name = "_contactsListView";
            this._contactsListView.Size = new System.Drawing.Size(300, 260);
            this._contactsListView.TabIndex = 0;
            this._contactsListView.View = System.Windows.Forms.View.Details;
            // 
            // _nameColumnHeader
            // 
            this._nameColumnHeader.Text = "Name";
            this._nameColumnHeader.Width = 160;
            // 
            // _numberColumnHeader
            // 
            this._numberColumnHeader.Text = "Number";
            this._numberColumnHeader.Width = 130;
            // 
            // _importButton
            // 
            this._importButton.Location = new System.Drawing.Point(12, 280);
            this._importButton.Name = "_importButton";
            this._importButton.Size = new System.Drawing.Size(200, 23);
            this._importButton.TabIndex = 1;
            this._importButton.Click += new System.EventHandler(this._importButton_Click);
            // 
            // _toButton
            // 
            this._toButton.Location = new System.Drawing.Point(320, 12);
            this._toButton.Name = "_toButton";
            this._toButton.Size = new System.Drawing.Size(60, 23);
            this._toButton.TabIndex = 2;
            this._toButton.Click += new System.EventHandler(this._toButton_Click);
            // 
            // _toListBox
            // 
            this._toListBox.Location = new System.Drawing.Point(388, 12);
            this._toListBox.Name = "_toListBox";
            this._toListBox.Size = new System.Drawing.Size(220, 260);
            this._toListBox.TabIndex = 3;
            // 
            // _okButton
            // 
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Location = new System.Drawing.Point(452, 280);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.TabIndex = 4;
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(533, 280);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 5;
            // 
            // ContactManagerView
            // 
            this.AcceptButton = this._okButton;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(620, 315);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._toListBox);
            this.Controls.Add(this._toButton);
            this.Controls.Add(this._importButton);
            this.Controls.Add(this._contactsListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContactManagerView";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
