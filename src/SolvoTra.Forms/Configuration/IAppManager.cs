/*
 * Groups the shared services (logging, type resolution, app state, navigation and cache) behind
 * one read-only access point.
 */
using SolvoTra.Forms.Cache;
using SolvoTra.Forms.Logging;
using SolvoTra.Forms.Navigation;

namespace SolvoTra.Forms.Configuration
{
    public interface IAppManager
    {
        ILogger Logger { get; }
        IResolver Resolver { get; }
        IAppState AppState { get; }
        INavigationService Navigation { get; }
        ICache Cache { get; }
    }
}
