/*
 * Exposes the current UserSettingsStub and declares saving and reloading those settings.
 */
using VelroVia.FaxOut.Serialization.UserSettings;

namespace VelroVia.FaxOut.Services
{
    public interface IUserSettingsService
	{
        UserSettingsStub CurrentUserSettings { get; }

        void SaveUserSettings();

        void ReLoadUserSettings();
	}
}
