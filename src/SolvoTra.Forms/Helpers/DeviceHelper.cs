namespace SolvoTra.Forms.Helpers
{
    using Xamarin.Essentials;
    using Xamarin.Forms;

    /// <summary>
    /// Device helper
    /// </summary>
    public static class DeviceHelper
    {
        /// <summary>
        /// Gets or sets the device width
        /// </summary>
        public static int Width { get; set; }

        /// <summary>
        /// Gets or sets the device height
        /// </summary>
        public static int Height { get; set; }

        /// <summary>
        /// Determines whether iphone
        /// </summary>
        /// <returns>Bool</returns>
        public static bool IsIphone()
        {
            return Device.RuntimePlatform == Device.iOS;
        }

        /// <summary>
        /// Determines whether phone
        /// </summary>
        /// <returns>Bool</returns>
        public static bool IsPhone()
        {
            return Device.Idiom == TargetIdiom.Phone;
        }

        /// <summary>
        /// Determines whether tablet
        /// </summary>
        /// <returns>Bool</returns>
        public static bool IsTablet()
        {
            return Device.Idiom == TargetIdiom.Tablet;
        }

        /// <summary>
        /// Determines whether small
        /// </summary>
        /// <returns>Bool</returns>
        public static bool IsSmall()
        {
            if (DeviceHelper.IsIphone())
            {
                return DeviceHelper.Height < 736;
            }

            return DeviceDisplay.MainDisplayInfo.Height < 2000;
        }

        /// <summary>
        /// Determines whether has inset area
        /// </summary>
        /// <returns>Has space</returns>
        public static bool HasInsetSpace()
        {
            return DeviceHelper.IsIphone() && DeviceHelper.IsPhone() && DeviceHelper.Height > 830;
        }
    }
}
