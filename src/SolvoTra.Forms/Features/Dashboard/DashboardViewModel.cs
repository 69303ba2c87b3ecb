/*
 * Backs the home screen, where each button maps to an async command. The commands navigate to a
 * calculator page, open the about popup, open the emergency call page, or run the newsletter
 * signup. Signup prompts for an email, posts it through ApiService, and shows a success dialog
 * only when a result comes back without errors. Navigation goes through appManager.Navigation,
 * except for the emergency page on iPhone, which is resolved from the resolver and pushed modally
 * on the current main page.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SolvoTra.Common;
using SolvoTra.Common.Contracts.MobileUser.Email;
using SolvoTra.Forms.Configuration;
using SolvoTra.Forms.Features.AboutUs;
using SolvoTra.Forms.Features.Calculators;
using SolvoTra.Forms.Helpers;
using SolvoTra.Forms.Network;
using SolvoTra.Forms.Resources;
using Xamarin.Forms;

namespace SolvoTra.Forms.Features.Dashboard
{
    public class DashboardViewModel : BaseViewModel
    {
        /// <summary>
        /// Held here for the handlers' Navigation calls; the same instance is also passed to the
        /// base constructor.
        /// </summary>
        private readonly IAppManager appManager;
        private readonly IResolver resolver;
        private readonly ApiService apiService;

        private ICommand stayInTouchCommand;
        private ICommand foamCalculatorCommand;
        private ICommand frictionCalculatorCommand;
        private ICommand extinguisherCalculatorCommand;
        private ICommand aboutUsCommand;
        private ICommand emergencyCallCommand;

        public DashboardViewModel(IAppManager appManager, IResolver resolver, ApiService apiService) : base(appManager)
        {
            this.appManager = appManager;
            this.resolver = resolver;
            this.apiService = apiService;

            StayInTouchCommand = new AsyncCommand(HandleStayInTouchPressed);
            FoamCalculatorCommand = new AsyncCommand(HandleFoamCalculatorPressed);
            FrictionCalculatorCommand = new AsyncCommand(HandleFrictionCalculatorPressed);
            ExtinguisherCalculatorCommand = new AsyncCommand(HandleExtinguisherCalculatorPressed);
            AboutUsCommand = new AsyncCommand(HandleAboutUsPressed);
            EmergencyCallCommand = new AsyncCommand(HandleEmergencyCallPressed);
        }

        #region Commands

        public ICommand StayInTouchCommand
        {
            get => stayInTouchCommand;
            set => SetProperty(ref stayInTouchCommand, value);
        }

        public ICommand FoamCalculatorCommand
        {
            get => foamCalculatorCommand;
            set => SetProperty(ref foamCalculatorCommand, value);
        }

        public ICommand FrictionCalculatorCommand
        {
            get => frictionCalculatorCommand;
            set => SetProperty(ref frictionCalculatorCommand, value);
        }

        public ICommand ExtinguisherCalculatorCommand
        {
            get => extinguisherCalculatorCommand;
            set => SetProperty(ref extinguisherCalculatorCommand, value);
        }

        public ICommand AboutUsCommand
        {
            get => aboutUsCommand;
            set => SetProperty(ref aboutUsCommand, value);
        }

        public ICommand EmergencyCallCommand
        {
            get => emergencyCallCommand;
            set => SetProperty(ref emergencyCallCommand, value);
        }

        #endregion

        #region Handlers

        async Task HandleStayInTouchPressed()
        {
            // The prompt arguments are title, message, submit label, cancel label, placeholder,
            // maxLength of -1 for no limit, the email keyboard, and an empty initial value.
            var emailAddress = await Application.Current.MainPage.DisplayPromptAsync(
                LanguageResources.StayInTouch_Title,
                LanguageResources.StayInTouch_Message, 
                LanguageResources.Dialog_DefaultSubmit,
                LanguageResources.Dialog_DefaultCancel,
                LanguageResources.Dialog_EmailPlaceholder,
                -1,
                Keyboard.Email,
                "");

            // Cancel returns null and an empty submit returns an empty string, and both end the
            // flow before any API call. Any other text is sent as typed, with no format check
            // here.
            if (string.IsNullOrEmpty(emailAddress))
            {
                return;
            }

            // The contract carries only the typed address; Execute receives the signup call as a
            // lambda over the API client.
            var newsletterSignupResult = await apiService.Execute(
                x => x.NewsletterSignup(new NewsletterContract { EmailAddress = emailAddress }), 
                true,
                true);

            // The null-conditional comparison is false both when Execute returns null and when
            // HasErrors is true. Only an error-free result shows the success dialog, and this
            // method shows nothing on failure.
            if (newsletterSignupResult?.HasErrors == false)
            {
                DialogService.ShowSuccess(
                    LanguageResources.StayInTouch_SuccessMessage, 
                    LanguageResources.Dialog_DefaultSuccessTitle, 
                    LanguageResources.Dialog_Close);
            }
        }

        private Task HandleAboutUsPressed()
        {
            // About us opens as a popup over the dashboard instead of being pushed as a page.
            return appManager.Navigation.ShowPopup<AboutUsPage>();
        }

        private Task HandleFoamCalculatorPressed()
        {
            // The three calculator handlers share this pattern and pass false to NavigateToPage.
            return appManager.Navigation.NavigateToPage<FoamCalculatorPage>(false);
        }

        private Task HandleFrictionCalculatorPressed()
        {
            return appManager.Navigation.NavigateToPage<FrictionCalculatorPage>(false);
        }

        private Task HandleExtinguisherCalculatorPressed()
        {
            return appManager.Navigation.NavigateToPage<ExtinguisherCalculatorPage>(false);
        }

        private Task HandleEmergencyCallPressed()
        {
            // On iPhone the page comes from the resolver and is pushed modally onto MainPage's own
            // navigation, bypassing appManager.Navigation. Other devices take the same
            // NavigateToPage path as the calculators.
            if (DeviceHelper.IsIphone())
            {
                return Application.Current.MainPage.Navigation.PushModalAsync(resolver.Resolve<EmergencyCallPage>());
            }

            return appManager.Navigation.NavigateToPage<EmergencyCallPage>(false);
        }

        #endregion
    }
}
