/*
 * Runs API calls through a lazily created client so that the connectivity check, the loading
 * indicator, validation-error dialogs and exception logging are handled in one place.
 * ExecWithThrottle can skip a call when the caller's state object was synced within its throttle
 * window. Otherwise it stamps the time and hands off to Execute. Execute checks connectivity,
 * invokes the delegate and shows any ApiResult errors. When a call fails, it hides the loading
 * indicator and logs most exceptions before returning default(T). Static timestamps limit each
 * kind of error dialog to one per two seconds across all instances.
 */
using SolvoTra.Forms.Configuration;
using SolvoTra.Forms.Data;
using SolvoTra.Forms.Helpers;
using SolvoTra.Forms.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using SolvoTra.Common;

namespace SolvoTra.Forms.Network
{
    public class ApiService
    {
        #region Fields
        private readonly IAppManager appManager;
        private readonly IConnectivity connectivity;
        private readonly Lazy<IApiClient> apiClient;
        #endregion

        #region Constructors
        public ApiService(IAppManager appManager, Lazy<IApiClient> apiClient, IConnectivity connectivity)
        {
            this.appManager = appManager;
            this.apiClient = apiClient;
            this.connectivity = connectivity;
        }
        #endregion

        #region API
        /// <summary>
        /// A null state disables throttling. For example, with a ThrottleTime of 5 minutes and a
        /// last sync 2 minutes ago, the call is skipped and default(T) is returned unless forceSync
        /// is true.
        /// </summary>
        public async Task<T> ExecWithThrottle<T, TState>(Func<IApiClient, Task<T>> apiCall, TState state, bool forceSync = false, bool showLoading = true, bool showErrors = true) where TState : class, IThrottledState
        {
            if (state != null)
            {
                if (DateTime.UtcNow - state.LastSyncedDateUtc < state.ThrottleTime && !forceSync)
                {
                    return default;
                }
                else
                {
                    // The time is stamped before the call runs, so a failed call still starts a
                    // new throttle window.
                    state.LastSyncedDateUtc = DateTime.UtcNow;
                }
            }

            return await Execute(apiCall, showLoading, showErrors);
        }

        public async Task<T> Execute<T>(Func<IApiClient, Task<T>> apiCall, bool showLoading = true, bool showErrors = true)
        {
            // When offline, no loading indicator appears and the offline dialog is shown even when
            // showErrors is false.
            if (!connectivity.CanConnect())
            {
                OnHostNotReachable();
                return default;
            }

            if (showLoading)
            {
                DialogService.ShowLoading(LanguageResources.Api_Loading);
            }

            try
            {
                // apiClient.Value creates the client on first use, which happens only after the
                // connectivity check passes.
                var result = await apiCall.Invoke(apiClient.Value);

                if (showLoading)
                {
                    DialogService.HideLoading();
                }

                // Validation errors are only displayed; the result is still returned to the
                // caller.
                HandleValidationErrors(showErrors, result);

                return result;
            }
            catch (Refit.ApiException e)
            {
                if (showLoading)
                {
                    DialogService.HideLoading();
                }

                // This matches the reason phrase text rather than the status code. Both of these
                // branches go to empty handlers, so these failures are neither logged nor shown.
                if (e.ReasonPhrase == "Unauthorized")
                {
                    OnRequestUnauthorized();
                }
                else if (e.StatusCode == HttpStatusCode.UpgradeRequired)
                {
                    OnUpdateToKeyAuth();
                }
                else
                {
                    var properties = new Dictionary<string, string>
                    {
                        { "Uri", e.Uri.ToString() },
                        { "InnerExceptionMessage", e.InnerException?.Message }
                    };
                    OnRequestException(e, showErrors, properties);
                }
            }
            catch (Exception e)
            {
                if (showLoading)
                {
                    DialogService.HideLoading();
                }

                // The inner exception message is attached to the log only when one exists.
                if (e.InnerException != null)
                {
                    var properties = new Dictionary<string, string>
                    {
                        { "InnerExceptionMessage", e.InnerException?.Message },
                    };
                    OnRequestException(e, showErrors, properties);
                }
                else
                {
                    OnRequestException(e, showErrors);
                }
            }

            // This is reached only after a handled exception, so callers cannot tell a failure
            // from a genuine default result.
            return default;
        }
        #endregion

        /// <summary>
        /// Only results that are ApiResult with HasErrors trigger the dialog. Their messages are
        /// joined, for example "A • B".
        /// </summary>
        void HandleValidationErrors<T>(bool showErrors, T result)
        {
            if (showErrors)
            {
                ApiResult errorResult = result as ApiResult;
 
                if (errorResult != null && errorResult.HasErrors)
                {
                    DialogService.ShowError(string.Join(" • ", errorResult.Errors.Select(x => x.ErrorMessage)), LanguageResources.Dialog_DefaultErrorTitle, LanguageResources.Dialog_Close);
                }
            }
        }

        #region Error Handling

        /// <summary>
        /// These are static so every ApiService instance shares the same throttle. Null means that
        /// kind of message has not been shown yet.
        /// </summary>
        static DateTime? lastReachabilityDate;
        static DateTime? lastUnauthorizedDate;
        static DateTime? lastErrorDate;
        static DateTime? lastUpdateToKeyAuthDate;

        void OnHostNotReachable()
        {
            ShowThrottledMessage(ref lastReachabilityDate, LanguageResources.Api_Offline);
        }

        /// <summary>
        /// The exception is always logged; the dialog depends on showErrors.
        /// </summary>
        void OnRequestException(Exception e, bool showErrors, Dictionary<string, string> properties = null)
        {
            appManager.Logger.LogException(e, properties);

            if (showErrors)
            {
                ShowThrottledMessage(ref lastErrorDate, LanguageResources.Api_GenericError);
            }
        }

        void OnRequestUnauthorized()
        {
        }

        void OnUpdateToKeyAuth()
        {
        }

        /// <summary>
        /// The ref parameter lets one method update whichever timestamp is passed. For example, a
        /// message shown at 10:00:00 suppresses one at 10:00:01, and the suppressed attempt does
        /// not move the timestamp, so another at 10:00:03 is shown.
        /// </summary>
        void ShowThrottledMessage(ref DateTime? dateToCheck, string message)
        {
            if (!dateToCheck.HasValue || dateToCheck.Value.AddSeconds(2) < DateTime.Now)
            {
                DialogService.ShowError(
                    message,
                    LanguageResources.Dialog_DefaultErrorTitle, 
                    LanguageResources.Dialog_Close
                );
                dateToCheck = DateTime.Now;
            }
        }
        #endregion
    }
}
