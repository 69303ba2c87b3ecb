/*
 * Exposes a command that opens the device phone dialer with a fixed emergency number. If dialing
 * fails, it shows a localized alert on the application's current main page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SolvoTra.Forms.Configuration;
using SolvoTra.Forms.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SolvoTra.Forms.Features.AboutUs
{
    public class EmergencyCallPageViewModel : BaseViewModel
    {
        public EmergencyCallPageViewModel(IAppManager appManager) : base(appManager)
        {
            CallNowCommand = new AsyncCommand(HandleCallNowPressed);
        }

        ICommand _callNowCommand;
        public ICommand CallNowCommand
        {
            get => _callNowCommand;
            set
            {
                // Setting the same command instance again returns early, so no PropertyChanged is
                // raised.
                if (Equals(_callNowCommand, value))
                {
                    return;
                }

                _callNowCommand = value;
                OnPropertyChanged(nameof(CallNowCommand));
            }
        }

        public string EmergencyPhoneNumber => "555-555-0100";

        /// <summary>
        /// The unsupported-device case replaces the "{EmergencyPhoneNumber}" placeholder with the
        /// number so the user can dial it another way. Any other exception gets a generic message
        /// without the number, under the same title.
        /// </summary>
        async Task HandleCallNowPressed()
        {
            try
            {
                // Xamarin.Essentials throws FeatureNotSupportedException here when the device
                // cannot dial, which the first catch handles.
                PhoneDialer.Open(EmergencyPhoneNumber);
            }
            catch (FeatureNotSupportedException ex)
            {
                // Phone Dialer is not supported on this device.
                await Application.Current.MainPage.DisplayAlert(LanguageResources.Emergency_PhoneNotSupportedTitle,
                    LanguageResources.Emergency_PhoneNotSupportedMessage.Replace("{EmergencyPhoneNumber}", EmergencyPhoneNumber),
                    LanguageResources.Dialog_Close);
            }
            catch (Exception ex)
            {
                // Other error has occurred.
                await Application.Current.MainPage.DisplayAlert(LanguageResources.Emergency_PhoneNotSupportedTitle, 
                LanguageResources.Emergency_PhoneException,
                    LanguageResources.Dialog_Close);
            }
        }

    }
}
