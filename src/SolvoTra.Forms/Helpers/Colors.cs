namespace SolvoTra.Forms.Helpers
{
    using Xamarin.Forms;

    /// <summary>
    /// Colors shared from dictionary
    /// </summary>
    public static class Colors
    {
        /// <summary>
        ///  Gets the background color
        /// </summary>
        public static Color Background = ResourceHelper.Get<Color>("Colors.Background");

        /// <summary>
        ///  Gets the surface color
        /// </summary>
        public static Color Surface = ResourceHelper.Get<Color>("Colors.Surface");

        /// <summary>
        ///  Gets the text color
        /// </summary>
        public static Color Text = ResourceHelper.Get<Color>("Colors.Text");

        /// <summary>
        ///  Gets the graphite color
        /// </summary>
        public static Color Graphite = ResourceHelper.Get<Color>("Colors.Graphite");

        /// <summary>
        ///  Gets the red color
        /// </summary>
        public static Color Red = ResourceHelper.Get<Color>("Colors.Red");

        /// <summary>
        ///  Gets the dark grap color
        /// </summary>
        public static Color DarkGray = ResourceHelper.Get<Color>("Colors.DarkGray");

        /// <summary>
        ///  Gets the medium grey color
        /// </summary>
        public static Color MediumGray = ResourceHelper.Get<Color>("Colors.MediumGray");

        /// <summary>
        ///  Gets the transparent color
        /// </summary>
        public static Color Transparent = ResourceHelper.Get<Color>("Colors.Transparent");
    }
}
