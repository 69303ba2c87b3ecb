/*
 * Backs an about page whose bindable commands open device features: a map, the phone dialer, the
 * email composer, the browser and other apps. The constructor wires each command to one handler.
 * The back and contact commands go through the injected manager's navigation popups instead. All
 * five social handlers share OpenAppLink, which tries an app URI first and falls back to a web
 * page. The phone and email handlers catch failures and report them in an alert on the current
 * main page.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using SolvoTra.Forms.Configuration;
using MvvmHelpers.Commands;
using Resx = SolvoTra.Forms.Resources.LanguageResources;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace SolvoTra.Forms.Features.AboutUs
{
    /// <summary>
    /// Each handler returns a Task, so the AsyncCommand that wraps it can await it; the handlers do
    /// not return to the caller until the launched feature call completes.
    /// </summary>
    public class AboutUsPageViewModel : BaseViewModel
    {
        /// <summary>
        /// The same manager is also passed to the base class; this copy is kept for the navigation
        /// calls in HandleBackPressed and HandleContactUsPressed.
        /// </summary>
        private readonly IAppManager appManager;

        public AboutUsPageViewModel(IAppManager appManager) : base(appManager)
        {
            this.appManager = appManager;
            // Commands are built once here, and their backing fields are not assigned anywhere
            // else in this class, so bindings see the instances created by the constructor unless
            // a caller replaces them through the public setters.
            BackCommand = new AsyncCommand(HandleBackPressed);
            OpenPhoneDialerCommand = new AsyncCommand(HandlePhoneNumberPressed);
            OpenEmailComposerCommand = new AsyncCommand(HandleEmailPressed);
            OpenMapCommand = new AsyncCommand(HandleMapPressed);
            WebsiteCommand = new AsyncCommand(HandleWebsitePressed);
            FacebookCommand = new AsyncCommand(HandleFacebookPressed);
            InstagramCommand = new AsyncCommand(HandleInstagramPressed);
            TwitterCommand = new AsyncCommand(HandleTwitterPressed);
            LinkedInCommand = new AsyncCommand(HandleLinkedInPressed);
            YoutubeCommand = new AsyncCommand(HandleYoutubePressed);
            ContactUsCommand = new AsyncCommand(HandleContactUsPressed);
        }

        private ICommand backCommand;
        public ICommand BackCommand
        {
            get => backCommand;
            // Every command setter follows this pattern: when the new value equals the current one
            // by Object.Equals (including both being null), it returns early so no change
            // notification is raised.
            set { if (System.Object.Equals(backCommand, value)) return; backCommand = value; OnPropertyChanged(); }
        }
        private ICommand openPhoneDialerCommand;
        public ICommand OpenPhoneDialerCommand
        {
            get => openPhoneDialerCommand;
            set { if (System.Object.Equals(openPhoneDialerCommand, value)) return; openPhoneDialerCommand = value; OnPropertyChanged(); }
        }
        private ICommand openEmailComposerCommand;
        public ICommand OpenEmailComposerCommand
        {
            get => openEmailComposerCommand;
            set { if (System.Object.Equals(openEmailComposerCommand, value)) return; openEmailComposerCommand = value; OnPropertyChanged(); }
        }
        private ICommand openMapCommand;
        public ICommand OpenMapCommand
        {
            get => openMapCommand;
            set { if (System.Object.Equals(openMapCommand, value)) return; openMapCommand = value; OnPropertyChanged(); }
        }
        private ICommand websiteCommand;
        public ICommand WebsiteCommand
        {
            get => websiteCommand;
            set { if (System.Object.Equals(websiteCommand, value)) return; websiteCommand = value; OnPropertyChanged(); }
        }
        private ICommand facebookCommand;
        public ICommand FacebookCommand
        {
            get => facebookCommand;
            set { if (System.Object.Equals(facebookCommand, value)) return; facebookCommand = value; OnPropertyChanged(); }
        }
        private ICommand instagramCommand;
        public ICommand InstagramCommand
        {
            get => instagramCommand;
            set { if (System.Object.Equals(instagramCommand, value)) return; instagramCommand = value; OnPropertyChanged(); }
        }
        private ICommand twitterCommand;
        public ICommand TwitterCommand
        {
            get => twitterCommand;
            set { if (System.Object.Equals(twitterCommand, value)) return; twitterCommand = value; OnPropertyChanged(); }
        }
        private ICommand linkedInCommand;
        public ICommand LinkedInCommand
        {
            get => linkedInCommand;
            set { if (System.Object.Equals(linkedInCommand, value)) return; linkedInCommand = value; OnPropertyChanged(); }
        }
        private ICommand youtubeCommand;
        public ICommand YoutubeCommand
        {
            get => youtubeCommand;
            set { if (System.Object.Equals(youtubeCommand, value)) return; youtubeCommand = value; OnPropertyChanged(); }
        }
        private ICommand contactUsCommand;
        public ICommand ContactUsCommand
        {
            get => contactUsCommand;
            set { if (System.Object.Equals(contactUsCommand, value)) return; contactUsCommand = value; OnPropertyChanged(); }
        }

        public async Task HandleMapPressed()
        {
            // Map.OpenAsync shows these fixed coordinates in the platform's map app, with the pin
            // labelled by Name.
            var location = new Location(30.476436, -90.620110);
            var options = new MapLaunchOptions
            {
                Name = "Example Company",
            };
            await Map.OpenAsync(location, options);
        }

        Task HandleBackPressed()
        {
            // Closes the popup this page is shown in; hasData: false is passed to DismissPopup
            // with the dismissal.
            return this.appManager.Navigation.DismissPopup(hasData: false);
        }

        private async Task HandlePhoneNumberPressed()
        {
            var number = "555-010-0100";
            // PhoneDialer.Open is synchronous, so a device without a dialer fails right here and
            // is caught below rather than through a faulted task.
            try
            {
                PhoneDialer.Open(number);
            }
            catch (FeatureNotSupportedException ex)
            {
                // The specific catch shows the number itself by replacing the
                // {EmergencyPhoneNumber} token, so the user can still dial it by hand. The general
                // catch below falls back to a fixed message. C# requires this
                // specific-before-general order.
                await Application.Current.MainPage.DisplayAlert(
                  title: Resx.Emergency_PhoneNotSupportedTitle,
                  message: Resx.Emergency_PhoneNotSupportedMessage.Replace("{EmergencyPhoneNumber}", number),
                  cancel: Resx.Dialog_Close);
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert(
                  title: Resx.Emergency_PhoneNotSupportedTitle,
                  message: Resx.Emergency_PhoneException,
                  cancel: Resx.Dialog_Close);
            }
        }

        private async Task HandleEmailPressed()
        {
            try
            {
                // The recipient comes from the AboutUs_Email resource string, and that same value
                // is substituted into the not-supported message below.
                await Email.ComposeAsync(new EmailMessage { To = new List<string>() { Resx.AboutUs_Email } });
            }
            catch (FeatureNotSupportedException ex)
            {
                // Mirrors the phone handler: if composing is unsupported, the address is shown by
                // replacing the {AboutUsEmailAddress} token, and any other exception gets a
                // generic message.
                await Application.Current.MainPage.DisplayAlert(
                  title: Resx.AboutUs_EmailNotSupportedTitle,
                  message: Resx.AboutUs_EmailNotSupportedMessage.Replace("{AboutUsEmailAddress}", Resx.AboutUs_Email),
                  cancel: Resx.Dialog_Close);
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert(
                  title: Resx.AboutUs_EmailNotSupportedTitle,
                  message: Resx.AboutUs_EmailException,
                  cancel: Resx.Dialog_Close);
            }
        }

        private Task HandleWebsitePressed()
        {
            // Unlike the phone and email handlers, there is no try/catch here, so a failure from
            // Browser.OpenAsync propagates to the command.
            return Browser.OpenAsync("http://www.company.example/");
        }

        private async Task HandleFacebookPressed()
        {
            // The Facebook app URI differs by platform: iOS gets the query-string form page/?id=…,
            // and other platforms get the path form page/….
            var appLinkUrl = Device.RuntimePlatform == Device.iOS ? "fb://page/?id=000000000000000" : "fb://page/000000000000000";
            await OpenAppLink(appLinkUrl, "https://www.facebook.com/examplecompany/");
        }

        private async Task HandleInstagramPressed()
        {
            await OpenAppLink("instagram://user?username=examplecompany&hl=en", "https://www.instagram.com/examplecompany/?hl=en");
        }

        private async Task HandleTwitterPressed()
        {
            await OpenAppLink("twitter://user?screen_name=examplecompany&lang=en", "https://twitter.com/examplecompany?lang=en");
        }

        private async Task HandleLinkedInPressed()
        {
            await OpenAppLink("linkedin://company/examplecompany", "https://www.linkedin.com/company/examplecompany");
        }

        private async Task HandleYoutubePressed()
        {
            await OpenAppLink("vnd.youtube://www.youtube.com/channel/EXAMPLE_CHANNEL_ID", "https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
        }

        private async Task OpenAppLink(string appLinkUrl, string fallbackWebUrl)
        {
            var didOpenSocialAppLink = await Launcher.TryOpenAsync(appLinkUrl);
            if(didOpenSocialAppLink == false)
            {
                await Browser.OpenAsync(fallbackWebUrl);
            }
        }

        private Task HandleContactUsPressed()
        {
            // Opens ContactUsPage as a popup through the same navigation service that
            // HandleBackPressed uses to dismiss popups.
            return this.appManager.Navigation.ShowPopup<ContactUsPage>();
        }
    }
}
