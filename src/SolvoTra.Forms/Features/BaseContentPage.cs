namespace SolvoTra.Forms.Features
{
    using System.Threading.Tasks;
    using SolvoTra.Forms.Controls.Popups;
    using SolvoTra.Forms.Helpers;
    using SolvoTra.Forms.Navigation;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.PlatformConfiguration;
    using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

    /// <summary>
    /// The base class that all content pages should inherit.
    /// </summary>
    public abstract class BaseContentPage : ContentPage
    {
        private bool initializeOnlyOnFirstLoad;
        private bool firstLoad = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseContentPage"/> class.
        /// </summary>
        public BaseContentPage()
        {
            On<iOS>().SetUseSafeArea(true);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseContentPage"/> class.
        /// </summary>
        public BaseContentPage(BaseViewModel viewModel)
        {
            this.BindingContext = viewModel;
            On<iOS>().SetUseSafeArea(true);
        }

        /// <summary>
        /// Gets the view model
        /// </summary>
        protected virtual BaseViewModel ViewModel
        {
            get
            {
                return this.BindingContext as BaseViewModel;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to set up the view on the first load only
        /// </summary>
        protected bool InitializeOnlyOnFirstLoad
        {
            get
            {
                return this.initializeOnlyOnFirstLoad;
            }

            set
            {
                if (this.initializeOnlyOnFirstLoad == value)
                {
                    return;
                }

                this.initializeOnlyOnFirstLoad = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Invoked when this page is being shown as a tab.
        /// </summary>
        /// <returns>An asynchronous task.</returns>
        public virtual Task OnTabAppearing()
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// Invoked when this page is no longer being shown as a tab.
        /// </summary>
        /// <returns>An asynchronous task.</returns>
        public virtual Task OnTabDisappearing()
        {
            return Task.FromResult(0);
        }

        /// <inheritdoc/>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (this.InitializeOnlyOnFirstLoad && !this.firstLoad)
            {
                return;
            }

            Theme.SetTheme(this.Resources.MergedDictionaries);

            if (this.BindingContext is IViewModel viewModel)
            {
                await viewModel.OnNavigating();
            }

            this.firstLoad = false;
        }

        /// <inheritdoc/>
        protected override async void OnDisappearing()
        {
            base.OnDisappearing();

            if (this.BindingContext is IViewModel viewModel)
            {
                await viewModel.OnNavigatingAway();
            }
        }
    }
}
