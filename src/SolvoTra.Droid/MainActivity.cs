/*
 * Starts the app on Android. The single launcher activity records the screen size, initialises the
 * popup, Forms, maps and material libraries, and builds the container. It then loads the shared
 * App with that container and with the last path segment of the launching intent's data URI, which
 * is null when the intent carries none. Back presses go to the popup plugin first.
 */
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Plugin.CurrentActivity;
using Rg.Plugins.Popup;
using Rg.Plugins.Popup.Services;
using SolvoTra.Droid.Configuration;
using SolvoTra.Forms.Configuration;
using SolvoTra.Forms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace SolvoTra.Droid
{
    [Activity(Theme = "@style/MyTheme.Splash", MainLauncher = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait, Exported = true)]
    [MetaData("android.app.shortcuts", Resource = "@xml/shortcuts")]
    public class MainActivity : FormsAppCompatActivity
    {
        SimpleInjector.Container container;
        App formsApp;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Set before base.OnCreate so the activity window uses the main theme instead of the
            // splash theme declared in the attribute.
            SetTheme(Resource.Style.MainTheme);

            base.OnCreate(savedInstanceState);

            // Values are in physical pixels, not density-independent units.
            DeviceHelper.Width = Resources.DisplayMetrics.WidthPixels;
            DeviceHelper.Height = Resources.DisplayMetrics.HeightPixels;

            Popup.Init(this, savedInstanceState);

            container = SimpleInjectorConfiguration.Configure();

            CrossCurrentActivity.Current.Init(this, savedInstanceState);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            Xamarin.FormsMaps.Init(this, savedInstanceState);
            FormsMaterial.Init(this, savedInstanceState);

            FormsAppCompatActivity.TabLayoutResource = SolvoTra.Droid.Resource.Layout.Tabbar;
            FormsAppCompatActivity.ToolbarResource = SolvoTra.Droid.Resource.Layout.Toolbar;

            formsApp=new App(container,Intent?.Data?.LastPathSegment);
            LoadApplication(formsApp);

            UserDialogs.Init(this);
        }

        public override async void OnBackPressed()
        {
            // SendBackPressed runs the base back handling itself when no popup is open. A true
            // result means a popup is on the stack, so the top popup is closed instead of leaving
            // the activity.
            if (Popup.SendBackPressed(() => base.OnBackPressed()))
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }
	}
}
