/*
 * Keeps string key-value pairs in the application's default shared preferences. The container
 * registers it as a singleton, but the preferences object is fetched again on each access.
 */
using Android.Content;

using Android.Preferences;

using SolvoTra.Forms.PlatformServices;

namespace SolvoTra.Droid.PlatformServices
{
    public class KeyValueStorageService : IKeyValueStorageService
    {
        public ISharedPreferences SharedPreferenceManager => PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context);
        
        public string GetByKey(string key)
        {
            // A missing key yields an empty string rather than null, so an absent key and a stored
            // empty value look the same.
            return SharedPreferenceManager.GetString(key, string.Empty);
        }

        public void Store(string key, string value)
        {
            var sharedPreferencesEditor = SharedPreferenceManager.Edit();
            sharedPreferencesEditor.PutString(key, value);
            // Apply updates the in-memory preferences at once and writes to disk asynchronously,
            // so a read right after Store sees the new value.
            sharedPreferencesEditor.Apply();
        }

        public void Delete(string key)
        {
            var sharedPreferencesEditor = SharedPreferenceManager.Edit();
            sharedPreferencesEditor.Remove(key);
            sharedPreferencesEditor.Apply();
        }
    }
}
