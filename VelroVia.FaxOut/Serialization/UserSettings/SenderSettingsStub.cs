/*
 * Stores the sender's identity, credentials and dial domain for the XML settings, and judges
 * whether they are complete enough to send. Each setter assigns the new value and calls MarkDirty
 * only when the value actually changes. The password lives in one field reached through two
 * properties: Password, hidden from the serializer, for use in code, and SenderPassword, which is
 * the form written to XML and yields null unless RememberPassword is set.
 */
using System;
using System.Xml.Serialization;

namespace VelroVia.FaxOut.Serialization.UserSettings
{
    [Serializable]
    public class SenderSettingsStub : AbstractValidatableStub
    {
        public SenderSettingsStub()
        {
        }

        public override bool IsValid
        {
            get 
            {
                // A null or empty user name fails at once, whatever else is set.
                if( SenderUserName == null || SenderUserName == string.Empty)
                {  
                    return false; // username always must be present!
                }
                // A remembered password must be non-empty, while without remembering any password
                // passes. Example: with a user name set, RememberPassword true and Password empty,
                // the result is false; with RememberPassword false and FromEmail set, it is true.
                if( (_rememberPassword && Password != null && Password != string.Empty ) || ! _rememberPassword)
                {
                    // Past the password check, a non-null, non-empty FromEmail is still required.
                    if (FromEmail != null)
                    {
                        return FromEmail != string.Empty;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Kept only in memory; when false, CsDefaultWorkflow skips the delivery method chooser and
        /// goes to the default method.
        /// </summary>
        [XmlIgnore]
        public bool SpecifyDeliveryMethod { get; set; }

        private bool _rememberPassword;
        public bool RememberPassword
        {
            get { return _rememberPassword; }
            set { _rememberPassword = value; }
        }

        private string _senderUserName;
        public string SenderUserName
        {
            get
            {
                return _senderUserName;
            }
            set
            {
                if (_senderUserName != value)
                {
                    _senderUserName = value;
                    MarkDirty();
                }
            }
        }

        private string _senderPassword;
        [XmlIgnore]
        public string Password
        {
            get
            {
                return _senderPassword;
            }
            set
            {
                if (_senderPassword != value)
                {
                    _senderPassword = value;
                    MarkDirty();
                }
            }
        }
        /// <summary>
        /// Serialized view of the same field Password uses: on load the setter fills the password,
        /// and on save the getter returns null unless RememberPassword is set, so the password is
        /// stored only when remembered.
        /// </summary>
        public string SenderPassword
        {
            get
            {
                if (_rememberPassword)
                {
                    return _senderPassword;
                }
                return null;
            }
            set
            {
                if (_senderPassword != value)
                {
                    _senderPassword = value;
                    MarkDirty();
                }
            }
        }

        private string _senderName;
        public string SenderName
        {
            get
            {
                return _senderName;
            }
            set
            {
                if (_senderName != value)
                {
                    _senderName = value;
                    MarkDirty();
                }
            }
        }

        private string _companyName;
        public string CompanyName
        {
            get
            {
                return _companyName;
            }
            set
            {
                if (_companyName != value)
                {
                    _companyName = value;
                    MarkDirty();
                }
            }
        }

        private string _fromEmail;
        public string FromEmail
        {
            get
            {
                return _fromEmail;
            }
            set
            {
                if (_fromEmail != value)
                {
                    _fromEmail = value;
                    MarkDirty();
                }
            }
        }

        private string _licensee;
        public string Licensee
        {
            get
            {
                return _licensee;
            }
            set
            {
                if (_licensee != value)
                {
                    _licensee = value;
                    MarkDirty();
                }
            }
        }

        private string _dialDomain;
        public string DialDomain
        {
            get
            {
                return _dialDomain;
            }
            set
            {
                if (_dialDomain != value)
                {
                    _dialDomain = value;
                    MarkDirty();
                }
            }
        }

    }
}
