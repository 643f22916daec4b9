/*
 * Keeps one UserSettingsStub, loaded lazily from the XML file whose path AppDataHelper builds from
 * the configured file name, and writes it back on request. A missing file yields fresh default
 * settings. ReLoadUserSettings replaces the cached instance, so references taken earlier no longer
 * track what gets saved.
 */
using System.IO;
using System.Xml.Serialization;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.Util;
using VelroVia.FaxOut.Properties;

namespace VelroVia.FaxOut.Services
{
    internal class UserSettingsService : IUserSettingsService
    {
        AppDataHelper _appDataHelper;
        UserSettingsStub _userSettings;
        #region IUserSettingsService Members

        public UserSettingsService()
        {
            _appDataHelper = new AppDataHelper();
        }

        public void ReLoadUserSettings()
        {
            var filePath = _appDataHelper.GetUserSettingsPath(Settings.Default.SettingsFileName);
            if (!File.Exists(filePath))
            {
                _userSettings = new UserSettingsStub();
                return;
            }

            using (var fs = new FileStream(_appDataHelper.GetUserSettingsPath(Settings.Default.SettingsFileName), FileMode.Open))
            {
                var ser = new XmlSerializer(typeof(UserSettingsStub));
                // Malformed XML makes Deserialize throw before the assignment, so the previous
                // settings stay in place.
                _userSettings = ser.Deserialize(fs) as UserSettingsStub;
                fs.Close();
            }
        }

        public UserSettingsStub CurrentUserSettings
        {
            get
            {
                if (_userSettings == null)
                {
                    ReLoadUserSettings();
                }
                return _userSettings;
            }
        }


        public void SaveUserSettings()
        {
            // FileMode.Create truncates an existing file, so every save rewrites the whole
            // settings tree.
            using (var fs = new FileStream(_appDataHelper.GetUserSettingsPath(
                Settings.Default.SettingsFileName), FileMode.Create))
            {
                var ser = new XmlSerializer(typeof(UserSettingsStub));
                ser.Serialize(fs, _userSettings);
                fs.Close();
            }
        }
        #endregion
    }
}
