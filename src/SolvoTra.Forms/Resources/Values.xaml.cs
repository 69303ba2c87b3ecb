/*
 * Loads the XAML-defined values, then sets the iOS value of the Marginx8 margin to 64 when
 * DeviceHelper.HasInsetSpace() is true.
 */
namespace SolvoTra.Forms.Resources
{
    using Helpers;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Values : ResourceDictionary
    {
        public Values()
        {
            // Must run first so the Marginx8 entry exists before it is read below.
            InitializeComponent();

            if (DeviceHelper.HasInsetSpace())
            {
                var mainMarginX8 = this["Marginx8"] as OnPlatform<double>;
                mainMarginX8.iOS = 64;
                this["Marginx8"] = mainMarginX8;
            }
        }
    }
}
