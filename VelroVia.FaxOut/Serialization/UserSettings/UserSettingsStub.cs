/*
 * Root object of the XML user settings, grouping sender, proxy and SMTP settings with the chosen
 * delivery mechanism name; its validity is that of the sender settings alone.
 */
using System;
using System.Xml.Serialization;

namespace VelroVia.FaxOut.Serialization.UserSettings
{
    [Serializable]
    public class UserSettingsStub : AbstractValidatableStub
    {
        private SenderSettingsStub _senderSettings;
        private string _deliveryMechanism;
        private SmtpSettingsStub _smtpSettings;

        public UserSettingsStub()
        {
        }

        public override bool IsValid
        {
            // With no sender settings loaded there is nothing to check, so the stub counts as
            // valid.
            get { return _senderSettings == null ? true : _senderSettings.IsValid; }
        }

        public bool SkipSenderSettingsIfValid { get; set; }

        public SenderSettingsStub SenderSettings
        {
            get { return _senderSettings; }
            set { _senderSettings = value; }
        }

        public string DeliveryMechanismName
        {
            get
            {
                return _deliveryMechanism;
            }
            set
            {
                if (_deliveryMechanism != value)
                {
                    _deliveryMechanism = value;
                    MarkDirty();
                }
            }
        }

        public ProxySettingsStub ProxySettings { get; set; }

        public SmtpSettingsStub SmtpSettings
        {
            // Created on first read, so callers never get null here, unlike SenderSettings and
            // ProxySettings.
            get { if (_smtpSettings == null) { _smtpSettings = new SmtpSettingsStub(); }return _smtpSettings; }
            set { _smtpSettings = value; }
        }
    }
}
