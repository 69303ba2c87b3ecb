/*
 * Popup page bound to the given view model; each time it appears, it gives the map a fixed taller
 * height on tablets and sets padding by platform.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using SolvoTra.Forms.Controls.Popups;

namespace SolvoTra.Forms.Features.AboutUs
{
    public partial class AboutUsPage : BasePopupPage
    {
        public AboutUsPage(AboutUsPageViewModel viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (Device.Idiom == TargetIdiom.Tablet)
            {
                map.HeightRequest = 215;
            }

            // Reassigned on every appearance: true on Android, false on every other platform.
            HasSystemPadding = DeviceInfo.Platform == DevicePlatform.Android;
        }
    }
}
