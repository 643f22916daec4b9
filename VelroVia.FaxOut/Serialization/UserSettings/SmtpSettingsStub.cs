/*
 * Holds SMTP server, credentials and the destination address for faxes sent by mail, and checks
 * whether the server settings are complete; Password is kept out of XML, and PasswordSaved carries
 * it only when RememberPassword is set.
 */
using System;
using System.Xml.Serialization;
using VelroVia.FaxOut.Properties;

namespace VelroVia.FaxOut.Serialization.UserSettings
{
    [Serializable]
    public class SmtpSettingsStub
    {
        public string Host { get; set; }
        /// <summary>
        /// Standard SMTP port until settings assign another.
        /// </summary>
        private int _port = 25;
        public int Port { get { return _port; } set { _port = value; } }

        private bool _requiresAuthentication;
        public bool RequiresAuthentication { get { return _requiresAuthentication; } set { _requiresAuthentication = value; } }

        private bool _useSSL;
        public bool UseSSL { get { return _useSSL; } set { _useSSL = value; } }

        private string _username;
        public string UserName { get { return _username; } set { _username = value; } }

        private string _password;
        [XmlIgnore]
        public string Password { get { return _password; } set { _password = value; } }

        private bool _rememberPassword;
        public bool RememberPassword { get { return _rememberPassword; } set { _rememberPassword = value; } }

        public string PasswordSaved { get { if (_rememberPassword) { return _password; } return null; } set { _password = value; } }

        [XmlIgnore]
        public bool IsSettingsValid
        {
            get
            {
                // Checks run in order: port, then user name and password when authentication is
                // on, then a non-empty host.
                if (Port == 0)
                {
                    return false;
                }
                if (RequiresAuthentication && (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password)))
                {
                    return false;
                } 
                return ! string.IsNullOrEmpty(Host);
            }
        }


        private string _print2FaxEmailDestination = null;
        public string Print2FaxEmailDestination
        {
            get
            {
                // A null or empty destination is replaced by the application default and kept, so
                // it is saved along with the settings the next time they are serialized.
                if (string.IsNullOrEmpty(_print2FaxEmailDestination))
                {
                    _print2FaxEmailDestination = Settings.Default.DefaultPrint2FaxDestination;
                }
                return _print2FaxEmailDestination;
            }
            set
            {
                _print2FaxEmailDestination = value;
            }
        }
    }
}
