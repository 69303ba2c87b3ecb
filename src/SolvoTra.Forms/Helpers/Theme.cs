/*
 * Keeps a dark-mode flag in Xamarin.Essentials Preferences and rebuilds a resource collection from
 * it. SetTheme replaces the contents with a size dictionary, chosen by DeviceHelper.IsSmall,
 * followed by a light or dark theme dictionary. BaseContentPage calls SetTheme on its own merged
 * dictionaries when it appears, so a changed flag takes effect on the next appearance.
 */
namespace SolvoTra.Forms.Helpers
{
    using System.Collections.Generic;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    /// <summary>
    /// Application theme
    /// </summary>
    public static class Theme
    {
        /// <summary>
        /// Gets or sets a value indicating whether the dark mode setting
        /// </summary>
        public static bool IsDarkMode
        {
            get
            {
                // Stored under the key "IsDarkMode"; with nothing saved yet it reads true, so the
                // app starts in dark mode.
                return Preferences.Get(nameof(IsDarkMode), true);
            }

            set
            {
                Preferences.Set(nameof(IsDarkMode), value);
            }
        }

        /// <summary>
        /// Applies theme
        /// </summary>
        public static void SetTheme(ICollection<ResourceDictionary> mergedDictionaries)
        {
            if (mergedDictionaries == null)
            {
                return;
            }

            // Clearing first keeps repeated calls from piling up dictionaries, but it also removes
            // anything else merged into the same collection.
            mergedDictionaries.Clear();

            // On iOS this compares DeviceHelper.Height with 736, so a height of 667 counts as
            // small; elsewhere it uses the main display height, so 1920 counts as small and 2400
            // does not.
            if (DeviceHelper.IsSmall())
            {
                mergedDictionaries.Add(new Resources.ValuesSmall());
            }
            else
            {
                mergedDictionaries.Add(new Resources.Values());
            }

            if (IsDarkMode)
            {
                mergedDictionaries.Add(new Resources.Themes.DarkTheme());
            }
            else
            {
                mergedDictionaries.Add(new Resources.LightTheme());
            }
        }
    }
}
