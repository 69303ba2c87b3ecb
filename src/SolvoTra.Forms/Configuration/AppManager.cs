/*
 * Bundles the logger, resolver, app state, navigation and cache into one object that can be passed
 * as a single dependency; each is set once in the constructor.
 */
using SolvoTra.Forms.Cache;
using SolvoTra.Forms.Logging;
using SolvoTra.Forms.Navigation;

namespace SolvoTra.Forms.Configuration
{
    public class AppManager : IAppManager
    {
        public AppManager(ILogger logger, IResolver resolver, IAppState appState, INavigationService navigation, ICache cache)
        {
            Logger = logger;
            Resolver = resolver;
            AppState = appState;
            Navigation = navigation;
            Cache = cache;
        }

        public ILogger Logger { get; }
        public IResolver Resolver { get; }
        public IAppState AppState { get; }
        public INavigationService Navigation { get; }
        public ICache Cache { get; }
    }
}
