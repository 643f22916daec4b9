using System.Collections.Generic;
using System.ComponentModel;
using VelroVia.Util.BlackIce;

namespace VelroVia.FaxOut.Entities
{
    /// <summary>
    /// The fax being sent, shared by every page. Raises PropertyChanged, and RecipientsChanged for
    /// Mono's bindings, so bound pages show what a controller sets.
    /// </summary>
    public class FaxDescriptor : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event System.EventHandler RecipientsChanged;

        private string _recipients;
        private string _subject;
        // The memo is a mail's body, which Mono's mail client can't send when null.
        private string _memo = string.Empty;
        private bool _useCoverSheet;
        private string _toCompany;
        private List<ImageFileDescriptor> _images = new List<ImageFileDescriptor>();

        public string Recipients { get { return _recipients; } set { _recipients = value; OnPropertyChanged("Recipients"); if (RecipientsChanged != null) RecipientsChanged(this, System.EventArgs.Empty); } }
        public string Subject { get { return _subject; } set { _subject = value; OnPropertyChanged("Subject"); } }
        public string Memo { get { return _memo; } set { _memo = value; OnPropertyChanged("Memo"); } }
        public bool UseCoverSheet { get { return _useCoverSheet; } set { _useCoverSheet = value; OnPropertyChanged("UseCoverSheet"); } }
        public string ToCompany { get { return _toCompany; } set { _toCompany = value; OnPropertyChanged("ToCompany"); } }

        public bool CoverSheetOnly { get; set; }
        public List<ImageFileDescriptor> Images { get { return _images; } }

        public string FromCompany { get; set; }
        public string FromEmail { get; set; }
        public string FromName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public Contact[] GetParsedRecipients()
        {
            return Contact.ParseLots(Recipients);
        }

        /// <summary>
        /// Adds the print job's pages, in page order.
        /// </summary>
        public void LoadGroup(GroupFileStub group)
        {
            foreach (PageDescriptorStub page in group.Pages)
            {
                _images.Add(new ImageFileDescriptor(page.FileName));
            }
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
