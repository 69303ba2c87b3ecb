/*
 * Drives app navigation through one NavigationPage that holds the pushed content pages, plus
 * popups that callers can await. Each popup shown is stored with a TaskCompletionSource, and
 * DismissPopup completes that source with the popped page and a hasData flag. Pages and popups
 * come from the resolver. The parameterized overloads call Initialize on the page's view model
 * before the page is shown. Page pushes and stack resets share the isNavigating flag, so a request
 * that arrives while another is running is dropped, not queued. NavigateToAndClearStack swaps in a
 * new NavigationPage and makes it the MainPage, and later pushes go onto that page.
 */
namespace SolvoTra.Forms.Navigation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Rg.Plugins.Popup.Pages;
    using Rg.Plugins.Popup.Services;
    using SolvoTra.Forms.Configuration;
    using SolvoTra.Forms.Constants;
    using SolvoTra.Forms.Controls.Popups;
    using SolvoTra.Forms.Features;
    using SolvoTra.Forms.Helpers;
    using SolvoTra.Forms.Logging;
    using Xamarin.Forms;

    /// <inheritdoc cref="INavigationService"/>
    public class NavigationService : INavigationService
    {
        private readonly ILogger logger;
        private readonly IResolver resolver;
        /// <summary>
        /// Read once, from the resource value that Colors.Background held when Colors was first
        /// used.
        /// </summary>
        private readonly Color navigationPageRootColor = Colors.Background;
        /// <summary>
        /// Set for the length of a push or a stack reset; while it is true, further NavigateToPage
        /// and NavigateToAndClearStack calls return without doing anything.
        /// </summary>
        private bool isNavigating;
        /// <summary>
        /// Until NavigateToAndClearStack runs, pushes go onto this empty NavigationPage, which has
        /// no root page.
        /// </summary>
        private NavigationPage navigationPage = new NavigationPage();
        /// <summary>
        /// Pending popups, each paired with the source that completes its caller's task. An entry
        /// is removed only in DismissPopup.
        /// </summary>
        private readonly List<(PopupPage Popup, TaskCompletionSource<(bool HasData, PopupPage page)> TaskSource)> popupTaskCompletionSources =
                new List<(PopupPage Popup, TaskCompletionSource<(bool HasData, PopupPage page)> TaskSource)>();

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationService"/> class.
        /// </summary>
        /// <param name="logger">A custom application logger</param>
        /// <param name="resolver">A resolver to retrieve view models and setup data bindings</param>
        public NavigationService(
            ILogger logger,
            IResolver resolver)
        {
            this.logger = logger;
            this.resolver = resolver;
        }

        /// <inheritdoc/>
        public bool CanNavigateBack => this.navigationPage.Navigation.NavigationStack.Count() > 1;

        /// <inheritdoc/>
        public Task<(bool HasData, PopupPage page)> ShowPopup<T>()
            where T : BasePopupPage
        {
            var popup = this.resolver.Resolve<T>();
            // A fresh Guid lets DismissPopup find the matching entry even when two popups of the
            // same type are open.
            popup.PopupId = Guid.NewGuid();
            var taskCompletionSource = new TaskCompletionSource<(bool HasData, PopupPage page)>();
            this.popupTaskCompletionSources.Add((popup, taskCompletionSource));
            // The push is not awaited. The task returned below completes only when DismissPopup
            // sets its result.
            PopupNavigation.Instance.PushAsync(popup);
            return taskCompletionSource.Task;
        }

        /// <inheritdoc/>
        public Task<(bool HasData, PopupPage page)> ShowPopup<TPage, TViewModel, TParameter>(TParameter data)
            where TPage : BasePopupPage
            where TViewModel : BasePopupViewModel, IInitializable<TViewModel, TParameter>
        {
            var popup = this.resolver.Resolve<TPage>();
            popup.PopupId = Guid.NewGuid();
            var initializer = popup.BindingContext as TViewModel;

            // If the binding context is not a TViewModel or the data is null, the popup is still
            // shown, just without Initialize.
            if (initializer != null && data != null)
            {
                initializer.Initialize(data);
            }

            var taskCompletionSource = new TaskCompletionSource<(bool HasData, PopupPage page)>();
            this.popupTaskCompletionSources.Add((popup, taskCompletionSource));
            PopupNavigation.Instance.PushAsync(popup);
            return taskCompletionSource.Task;
        }

        /// <inheritdoc/>
        public async Task<TReturnType> ShowPopupWithResult<TPage, TReturnType>()
            where TPage : BasePopupPage, IPopupReturnWithData<TReturnType>
        {
            // Gives default(TReturnType) unless the popup was dismissed with hasData true;
            // DismissPopup() with no argument passes false, so it gives default.
            var result = await this.ShowPopup<TPage>();

            if (result.HasData)
            {
                if (result.page is IPopupReturnWithData<TReturnType> popup)
                {
                    return popup.GetReturnData();
                }
            }

            return default(TReturnType);
        }

        /// <inheritdoc/>
        public async Task<TReturnType> ShowPopupWithResult<TPage, TReturnType, TViewModel, TParameter>(TParameter parameter)
            where TPage : BasePopupPage, IPopupReturnWithData<TReturnType>
            where TViewModel : BasePopupViewModel, IInitializable<TViewModel, TParameter>
        {
            var result = await this.ShowPopup<TPage, TViewModel, TParameter>(parameter);

            if (result.HasData)
            {
                if (result.page is IPopupReturnWithData<TReturnType> popup)
                {
                    return popup.GetReturnData();
                }
            }

            return default(TReturnType);
        }

        /// <inheritdoc/>
        public async Task DismissPopup(bool hasData = false)
        {
            // Only the topmost popup is closed; with no popups open nothing happens, and no
            // pending task is completed.
            if (PopupNavigation.Instance.PopupStack.Any())
            {
                var page = PopupNavigation.Instance.PopupStack.LastOrDefault();
                var id = (page as BasePopupPage)?.PopupId;
                // The Guids are unique, so at most one entry matches the topmost popup's id.
                var popupTaskCompletionSource =
                    this.popupTaskCompletionSources.SingleOrDefault(x => ((BasePopupPage)x.Popup).PopupId == id);
                // The pop is awaited before the result is set, so the awaiting caller resumes
                // after the popup has left the screen. The page is passed back so that
                // ShowPopupWithResult can read data from it.
                await PopupNavigation.Instance.PopAsync();
                this.popupTaskCompletionSources.Remove(popupTaskCompletionSource);
                popupTaskCompletionSource.TaskSource.SetResult((hasData, page));
            }
        }

        /// <inheritdoc/>
        public Task NavigateBack()
        {
            // The stack must hold more than one page, so the root page is never popped.
            if (this.CanNavigateBack)
            {
                if (this.navigationPage?.Navigation.NavigationStack.Any() == true)
                {
                    return this.navigationPage.PopAsync();
                }
            }

            return Task.FromResult(0);
        }

        /// <inheritdoc/>
        public Task NavigateToRoot()
        {
            // Pops to the root of whichever NavigationPage is current, which changes after each
            // NavigateToAndClearStack.
            return this.navigationPage.PopToRootAsync();
        }

        /// <inheritdoc/>
        public Task NavigateToPage<T>(bool showLoadingIndicator = true)
            where T : BaseContentPage
        {
            // The page is built inside a delegate so that it is resolved only after the busy check
            // and the loading delay have passed.
            return this.NavigateToPage(showLoadingIndicator, () =>
            {
                return this.GetPage<T>();
            });
        }

        /// <inheritdoc/>
        public Task NavigateToPage<TPage, TViewModel, TParameter>(TParameter data, bool showLoadingIndicator = true)
            where TPage : BaseContentPage
            where TViewModel : BaseViewModel, IViewModel, IInitializable<TViewModel, TParameter>
        {
            return this.NavigateToPage(showLoadingIndicator, () =>
            {
                return this.GetPage<TPage, TViewModel, TParameter>(data);
            });
        }

        /// <inheritdoc/>
        public void NavigateToAndClearStack<T>()
            where T : Page
        {
            // Dropped while another navigation is running, the same as for pushes.
            if (this.isNavigating)
            {
                return;
            }

            this.isNavigating = true;
            try
            {
                var page = this.resolver.Resolve<T>();

                // The resolved page becomes the root of a new NavigationPage, so the old back
                // stack is thrown away, not cleared.
                var navigationPage = new NavigationPage(page)
                {
                    BackgroundColor = this.navigationPageRootColor,
                };

                this.navigationPage = navigationPage;

                Application.Current.MainPage = navigationPage;
            }
            finally
            {
                // The flag is reset even if resolving the page or setting MainPage throws.
                this.isNavigating = false;
            }
        }

        /// <inheritdoc/>
        public Task ShowLoadingIndicator()
        {
            // Nothing is shown here, only a 250 ms wait. With the indicator on, a push waits about
            // 500 ms in total: 250 before the push and 250 after it.
            return Task.Delay(250);
        }

        /// <inheritdoc/>
        public Task HideLoadingIndicator()
        {
            return Task.Delay(250);
        }

        /// <inheritdoc/>
        public void RefreshPage()
        {
            // Sent with a null parameter, so it goes out through the sender-only MessagingCenter
            // overload.
            this.SendMessage(Messages.RefreshPage, null);
        }

        /// <inheritdoc/>
        public void SendMessage(string message, object parameter)
        {
            // MessagingCenter matches subscribers by their type arguments. A subscriber registered
            // as <object, object> does not receive messages sent without a parameter, and one
            // registered as <object> does not receive messages sent with one.
            if (parameter != null)
            {
                MessagingCenter.Send<object, object>(this, message, parameter);
            }
            else
            {
                MessagingCenter.Send<object>(this, message);
            }
        }

        private Page GetPage<T>()
            where T : Page
        {
            var page = this.resolver.Resolve<T>();

            // A null page is returned without a navigation event being logged; NavigateToPage then
            // pushes nothing.
            if (page == null)
            {
                return null;
            }

            this.Track(page);
            return page;
        }

        private Page GetPage<TPage, TViewModel, TParameter>(TParameter data)
            where TPage : Page
            where TViewModel : BaseViewModel, IViewModel, IInitializable<TViewModel, TParameter>
        {
            var page = this.GetPage<TPage>();
            // A view model that is not a TViewModel leaves the page uninitialized. Otherwise
            // Initialize runs before the push, so the data is in place when
            // BaseContentPage.OnAppearing calls OnNavigating.
            TViewModel viewModel = page?.BindingContext as TViewModel;

            if (viewModel == null)
            {
                return page;
            }

            viewModel.Initialize(data);
            return page;
        }

        private void Track(Page page)
        {
            if (page != null)
            {
                // Logs one navigation event, with the page's type name as the page-name property.
                this.logger.Log(
                    Analytics.Event.Navigation,
                    new Dictionary<string, string> { { Analytics.Property.PageName, page.GetType().Name } });
            }
        }

        /// <summary>
        /// Shared body of both public NavigateToPage overloads: wait, build the page, push it, wait
        /// again, all under the isNavigating flag.
        /// </summary>
        private async Task NavigateToPage(bool showLoadingIndicator, Func<Page> getPage)
        {
            if (this.isNavigating)
            {
                return;
            }

            this.isNavigating = true;

            try
            {
                if (showLoadingIndicator)
                {
                    await this.ShowLoadingIndicator();
                }

                // When the delegate returns null, the hide delay below still runs.
                var page = getPage.Invoke();

                if (page != null)
                {
                    // Sets this NavigationPage back as MainPage if something else has replaced it,
                    // so the push becomes visible.
                    if (Xamarin.Forms.Application.Current.MainPage != this.navigationPage)
                    {
                        Xamarin.Forms.Application.Current.MainPage = this.navigationPage;
                    }

                    await this.navigationPage.PushAsync(page);
                }

                // Skipped if resolving or pushing the page throws, but the finally block still
                // clears the flag.
                if (showLoadingIndicator)
                {
                    await this.HideLoadingIndicator();
                }
            }
            finally
            {
                this.isNavigating = false;
            }
        }
    }
}
