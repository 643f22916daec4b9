/*
 * Holds proxy host, port and credentials for XML serialization, and hands the password to the
 * serializer only when the user chose to remember it.
 */
using System;
using System.Xml.Serialization;
using VelroVia.FaxOut.Properties;

namespace VelroVia.FaxOut.Serialization.UserSettings
{
    [Serializable]
    public class ProxySettingsStub
    {
        public string Host { get; set; }
        private int _port = 0;
        public int Port
        {
            get
            {
                // A zero or negative port is replaced and stored, so a port of 0 reads back as
                // 3128.
                if (_port <= 0 )
                {
                    _port = 3128;
                }
                return _port;
            }
            set { _port = value;}
        }

        public bool RequiresAuthentication { get; set; }
        public string Username { get; set; }
        private string _password;
        [XmlIgnore]
        public string Password { get { return _password; } set { _password = value; } }
        /// <summary>
        /// Password is ignored by the serializer, so this getter decides what gets written (null
        /// unless remembered) and its setter restores the password on load.
        /// </summary>
        public string UnsafePassword
        {
            get
            {
                if (!RememberPassword)
                {
                    return null;
                }
                return _password;
            }
            set { _password = value; }
        }

        public bool RememberPassword { get; set; }
    }
}
