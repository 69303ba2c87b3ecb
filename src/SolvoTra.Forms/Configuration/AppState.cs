/*
 * Persists user flags and strings through IKeyValueStorageService, keyed by each property's own
 * name. Flags are stored as their bool text and read back through TryParse, while strings are
 * stored unchanged. Every getter reads storage and every setter writes it, so nothing is cached in
 * this class.
 */
using SolvoTra.Forms.PlatformServices;

namespace SolvoTra.Forms.Configuration
{
    /// <summary>
    /// The user's state, kept in the platform's key-value storage so it outlives the app
    /// </summary>
    public class AppState : IAppState
    {
        private readonly IKeyValueStorageService storage;

        public AppState(IKeyValueStorageService storage)
        {
            this.storage = storage;
        }

        public bool KeepLoggedIn
        {
            get => GetBool(nameof(KeepLoggedIn));
            set => SetBool(nameof(KeepLoggedIn), value);
        }

        public bool RememberEmail
        {
            get => GetBool(nameof(RememberEmail));
            set => SetBool(nameof(RememberEmail), value);
        }

        public bool UseTouchId
        {
            get => GetBool(nameof(UseTouchId));
            set => SetBool(nameof(UseTouchId), value);
        }

        public bool TouchIdOffered
        {
            get => GetBool(nameof(TouchIdOffered));
            set => SetBool(nameof(TouchIdOffered), value);
        }

        public bool PromptedForTouchId
        {
            get => GetBool(nameof(PromptedForTouchId));
            set => SetBool(nameof(PromptedForTouchId), value);
        }

        public string ApiKey
        {
            get => storage.GetByKey(nameof(ApiKey));
            set => storage.Store(nameof(ApiKey), value);
        }

        public string EmailAddress
        {
            get => storage.GetByKey(nameof(EmailAddress));
            set => storage.Store(nameof(EmailAddress), value);
        }

        /// <summary>
        /// Forgets the session; the email address stays only when the user asked to remember it.
        /// </summary>
        public void Logout()
        {
            storage.Delete(nameof(ApiKey));
            // Only KeepLoggedIn is reset here; RememberEmail and the touch ID flags keep their
            // values.
            KeepLoggedIn = false;

            if (!RememberEmail)
            {
                storage.Delete(nameof(EmailAddress));
            }
        }

        private bool GetBool(string key)
        {
            // A missing or unparsable value counts as false, so a flag that was never stored reads
            // false.
            return bool.TryParse(storage.GetByKey(key), out var value) && value;
        }

        private void SetBool(string key, bool value)
        {
            // bool.ToString gives "True" or "False", which TryParse reads back.
            storage.Store(key, value.ToString());
        }
    }
}
