/*
 * Boots the Xamarin.Forms app. The constructor sets a feature flag and theme, registers services
 * in the given container, takes the app manager, content loader and settings from it, and opens
 * the dashboard as the only page. On start, content is reloaded for a new build or unconfigured
 * settings before App Center starts.
 */
using SimpleInjector;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;
using Xamarin.Essentials;
using Xamarin.Forms;
using SolvoTra.Forms.Features.Dashboard;
using SolvoTra.Forms.PlatformServices;

namespace SolvoTra.Forms.Configuration
{
    public partial class App : Application
    {
        private readonly IContentLoader contentLoader;
        private readonly IAppManager appManager;
        private readonly IAppSettings appSettings;
        public App(Container container, string androidIntentDataLastPathSegment = null)
        {
            Device.SetFlags(new string[] { "MediaElement_Experimental" });
            InitializeComponent();
            Helpers.Theme.SetTheme(Resources.MergedDictionaries);

            // Registration has to come first, because the GetInstance calls below resolve from
            // this container.
            FormsSimpleInjectorConfiguration.Configure(container);

            appManager = container.GetInstance<IAppManager>();
            contentLoader = container.GetInstance<IContentLoader>();
            appSettings = container.GetInstance<IAppSettings>();

            // Clearing the stack makes the dashboard the root page.
            appManager.Navigation.NavigateToAndClearStack<DashboardPage>();
        }

        protected override async void OnStart()
        {
            if (VersionTracking.IsFirstLaunchForCurrentBuild || !appSettings.IsConfigured)
            {
                contentLoader.LoadAllContent();
            }
            // The App Center key comes from settings, so it is read after any content load above.
            AppCenter.Start(appSettings.AppCenterApiKey, typeof(Analytics), typeof(Crashes));
        }

        protected override async void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
