/*
 * Declares app navigation: pushing pages, going back or to the root, resetting the stack,
 * refreshing and messaging, a loading indicator, and popups with or without typed results.
 */
using Rg.Plugins.Popup.Pages;
using System.Threading.Tasks;
using SolvoTra.Forms.Controls.Popups;
using SolvoTra.Forms.Features;
using Xamarin.Forms;

namespace SolvoTra.Forms.Navigation
{
    public interface INavigationService
    {
        void NavigateToAndClearStack<T>() where T : Page;
        Task NavigateBack();
        Task NavigateToRoot();
        void RefreshPage();
        void SendMessage(string message, object parameter);
        Task ShowLoadingIndicator();
        Task HideLoadingIndicator();
        /// <summary>
        /// Popup calls return a tuple that flags whether data came back, along with the popup page.
        /// </summary>
        Task<(bool HasData, PopupPage page)> ShowPopup<T>() where T : BasePopupPage;
        /// <summary>
        /// Overloads that take a parameter require a view model that is IInitializable of itself,
        /// so it can be initialized with that parameter.
        /// </summary>
        Task<(bool HasData, PopupPage page)> ShowPopup<TPage, TViewModel, TParameter>(TParameter parameter) where TPage : BasePopupPage where TViewModel : BasePopupViewModel, IInitializable<TViewModel, TParameter>;
        /// <summary>
        /// Result variants require the page to implement IPopupReturnWithData, so a TReturnType
        /// value can be read back from it.
        /// </summary>
        Task<TReturnType> ShowPopupWithResult<TPage, TReturnType>()
            where TPage : BasePopupPage, IPopupReturnWithData<TReturnType>;
        Task<TReturnType> ShowPopupWithResult<TPage, TReturnType, TViewModel, TParameter>(TParameter parameter)
            where TPage : BasePopupPage, IPopupReturnWithData<TReturnType>
            where TViewModel : BasePopupViewModel, IInitializable<TViewModel, TParameter>;
        Task DismissPopup(bool hasData = false);
        /// <summary>
        /// showLoadingIndicator defaults to true on both page overloads.
        /// </summary>
        Task NavigateToPage<T>(bool showLoadingIndicator = true) where T : BaseContentPage;
        Task NavigateToPage<TPage, TViewModel, TParameter>(TParameter parameter, bool showLoadingIndicator = true) where TPage : BaseContentPage where TViewModel : BaseViewModel, IViewModel, IInitializable<TViewModel, TParameter>;
    }
}
