using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SolvoTra.Forms.Configuration;
using SolvoTra.Forms.Helpers;
using SolvoTra.Forms.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SolvoTra.Forms.Features
{
    /// <summary>
    /// Contains logic and properties needed for all ViewModels to work correctly
    /// </summary>
    public class BaseViewModel : IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds a reference to the AppManager. Used for accessing managers like the navigation service
        /// </summary>
        protected readonly IAppManager AppManager;

        private ICommand _switchThemeCommand;

        /// <summary>
        /// Contrustor for base view model
        /// </summary>
        /// <param name="appManager">App Manager</param>
        public BaseViewModel(IAppManager appManager)
        {
            AppManager = appManager;
            SwitchThemeCommand = new MvvmHelpers.Commands.Command(HandleSwitchTheme);
        }

        /// <summary>
        /// Raised when a property value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Properties

        /// <summary>
        /// Gets or sets the theme switcher command
        /// </summary>
        public ICommand SwitchThemeCommand
        {
            get => _switchThemeCommand;
            set
            {
                if (Equals(_switchThemeCommand, value))
                {
                    return;
                }
                _switchThemeCommand = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SwitchThemeCommand)));
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// Executes logic that needs to be ran before the page is loaded
        /// Should be used to load data for view
        /// </summary>
        public virtual async Task OnNavigating()
        {
            await AppManager.Navigation.ShowLoadingIndicator();
            try
            {
                await OnNavigatingWithLoadingIndicator();
            }
            finally
            {
                await AppManager.Navigation.HideLoadingIndicator();
            }
        }

        protected virtual Task OnNavigatingWithLoadingIndicator()
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// Executes logic that needs to run when page is navigating away
        /// </summary>
        public virtual Task OnNavigatingAway()
        {
	        return Task.FromResult(0);
        }

        public string VersionNumber => "Version: " + VersionTracking.CurrentVersion;

        private void HandleSwitchTheme()
        {
            Theme.IsDarkMode = !Theme.IsDarkMode;
            Theme.SetTheme(Application.Current.Resources.MergedDictionaries);
        }

        #endregion

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="eventArgs">Event arguments</param>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Raises the PropertyChanged event for the calling property
        /// </summary>
        /// <param name="propertyName">Property name</param>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Sets the backing field and raises PropertyChanged when the value changes
        /// </summary>
        /// <returns>Whether the value changed</returns>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

    }
}
