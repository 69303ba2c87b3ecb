/*
 * Code-behind for a dashboard page that binds its view model and, each time the page appears,
 * resumes a paused media element, retrying on Android after a short delay if it is still not
 * playing.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolvoTra.Forms.Features.Dashboard
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DashboardPage : BaseContentPage
    {
        public DashboardPage(DashboardViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();

            BindingContext = viewModel;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (mediaElement.CurrentState == Xamarin.CommunityToolkit.UI.Views.MediaElementState.Paused)
                mediaElement.Play();

            // Covers any non-playing state on Android, including a Play call from above that has
            // not taken effect yet.
            if (Device.RuntimePlatform == Device.Android && mediaElement.CurrentState != Xamarin.CommunityToolkit.UI.Views.MediaElementState.Playing)
            {
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                // Play is marshalled onto the main thread after the 500 ms wait.
                Device.BeginInvokeOnMainThread(() => mediaElement.Play());
            }
        }
    }
}
