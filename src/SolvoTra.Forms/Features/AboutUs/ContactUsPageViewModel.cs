/*
 * Backs a contact form shown as a popup, with four text fields (name, email, phone number and
 * message) that are each checked when they lose focus. Each unfocused command runs a handler that
 * sets a validity flag and sets the matching warning flag to its inverse. The validity setters
 * also raise a change notice for IsFormValid, so bindings to the combined result update. Sending
 * trims the four values and posts them through ApiService. When the response has no errors, the
 * popup is dismissed and a success alert follows, while Exit only dismisses the popup.
 */
using System.Windows.Input;
using MvvmHelpers.Commands;
using SolvoTra.Common;
using SolvoTra.Common.Contracts.MobileUser.Email;
using SolvoTra.Forms.Configuration;
using SolvoTra.Forms.Helpers;
using SolvoTra.Forms.Network;
using Xamarin.Forms;
using Command = MvvmHelpers.Commands.Command;
using Resx = SolvoTra.Forms.Resources.LanguageResources;

namespace SolvoTra.Forms.Features.AboutUs
{
    public class ContactUsPageViewModel : BaseViewModel
    {
        private readonly IAppManager appManager;
        private readonly ApiService apiService;
        private ICommand nameUnfocusedCommand;
        private ICommand emailUnfocusedCommand;
        private ICommand phoneNumberUnfocusedCommand;
        private ICommand messageUnfocusedCommand;
        private ICommand exitCommand;
        private ICommand sendMessageCommand;
        private string name;
        private string emailAddress;
        private string phoneNumber;
        private string message;
        /// <summary>
        /// All four validity flags start false, so IsFormValid stays false until every field has
        /// been left with valid input at least once.
        /// </summary>
        private bool isNameValid;
        private bool isEmailValid;
        private bool isPhoneNumberValid;
        private bool isMessageValid;
        private bool isNameWarningVisible;
        private bool isEmailWarningVisible;
        private bool isPhoneNumberWarningVisible;
        private bool isMessageWarningVisible;
        private string confirmPasswordWarning;

        public ICommand NameUnfocusedCommand
        {
            get => nameUnfocusedCommand;
            set => SetProperty(ref nameUnfocusedCommand, value);
        }

        public ICommand EmailUnfocusedCommand
        {
            get => emailUnfocusedCommand;
            set => SetProperty(ref emailUnfocusedCommand, value);
        }

        public ICommand PhoneNumberUnfocusedCommand
        {
            get => phoneNumberUnfocusedCommand;
            set => SetProperty(ref phoneNumberUnfocusedCommand, value);
        }

        public ICommand MessageUnfocusedCommand
        {
            get => messageUnfocusedCommand;
            set => SetProperty(ref messageUnfocusedCommand, value);
        }

        public ICommand ExitCommand
        {
            get => exitCommand;
            set => SetProperty(ref exitCommand, value);
        }

        public ICommand SendMessageCommand
        {
            get => sendMessageCommand;
            set => SetProperty(ref sendMessageCommand, value);
        }

        public string Name
        {
            get => name;
            set => SetProperty(ref name, value);
        }

        public string EmailAddress
        {
            get => emailAddress;
            set => SetProperty(ref emailAddress, value);
        }

        public string PhoneNumber
        {
            get => phoneNumber;
            set => SetProperty(ref phoneNumber, value);
        }

        public string Message
        {
            get => message;
            set => SetProperty(ref message, value);
        }

        public bool IsNameValid
        {
            get => isNameValid;
            set
            {
                // The early return skips notifications when the value is unchanged, so repeated
                // blur events on an already valid field raise nothing.
                if (isNameValid == value)
                {
                    return;
                }


                isNameValid = value;
                // IsFormValid has no setter or backing field, so this notice is the only way its
                // bindings learn that one of its inputs changed.
                OnPropertyChanged(nameof(IsFormValid));
                OnPropertyChanged(nameof(IsNameValid));
            }
        }

        public bool IsEmailValid
        {
            get => isEmailValid;
            set
            {
                if (isEmailValid == value)
                {
                    return;
                }


                isEmailValid = value;
                OnPropertyChanged(nameof(IsFormValid));
                OnPropertyChanged(nameof(IsEmailValid));
            }
        }

        public bool IsPhoneNumberValid
        {
            get => isPhoneNumberValid;
            set
            {
                if (isPhoneNumberValid == value)
                {
                    return;
                }


                isPhoneNumberValid = value;
                OnPropertyChanged(nameof(IsFormValid));
                OnPropertyChanged(nameof(IsPhoneNumberValid));
            }
        }

        public bool IsMessageValid
        {
            get => isMessageValid;
            set
            {
                if (isMessageValid == value)
                {
                    return;
                }


                isMessageValid = value;
                OnPropertyChanged(nameof(IsFormValid));
                OnPropertyChanged(nameof(IsMessageValid));
            }
        }

        /// <summary>
        /// This is recomputed on every read, and it relies on the four validity setters above to
        /// announce changes. Setting a backing field directly would leave bindings to it stale.
        /// </summary>
        public bool IsFormValid => IsNameValid && IsEmailValid && IsPhoneNumberValid && IsMessageValid;

        /// <summary>
        /// Unlike the validity setters, the warning setters notify only themselves, because no
        /// computed property depends on them.
        /// </summary>
        public bool IsNameWarningVisible
        {
            get => isNameWarningVisible;
            set
            {
                if (isNameWarningVisible == value)
                {
                    return;
                }


                isNameWarningVisible = value;
                OnPropertyChanged(nameof(IsNameWarningVisible));
            }
        }

        public bool IsEmailWarningVisible
        {
            get => isEmailWarningVisible;
            set
            {
                if (isEmailWarningVisible == value)
                {
                    return;
                }


                isEmailWarningVisible = value;
                OnPropertyChanged(nameof(IsEmailWarningVisible));
            }
        }

        public bool IsPhoneNumberWarningVisible
        {
            get => isPhoneNumberWarningVisible;
            set
            {
                if (isPhoneNumberWarningVisible == value)
                {
                    return;
                }


                isPhoneNumberWarningVisible = value;
                OnPropertyChanged(nameof(IsPhoneNumberWarningVisible));
            }
        }

        public bool IsMessageWarningVisible
        {
            get => isMessageWarningVisible;
            set
            {
                if (isMessageWarningVisible == value)
                {
                    return;
                }


                isMessageWarningVisible = value;
                OnPropertyChanged(nameof(IsMessageWarningVisible));
            }
        }

        public string ConfirmPasswordWarning
        {
            get => confirmPasswordWarning;
            set => SetProperty(ref confirmPasswordWarning, value);
        }

        /// <summary>
        /// Commands are created once here. The blur handlers and send are synchronous Command
        /// instances, while Exit uses AsyncCommand because its handler returns the navigation Task.
        /// </summary>
        public ContactUsPageViewModel(IAppManager appManager, ApiService apiService) : base(appManager)
        {
            this.appManager = appManager;
            this.apiService = apiService;

            NameUnfocusedCommand = new Command(HandleNameUnfocused);
            EmailUnfocusedCommand = new Command(HandleEmailUnfocused);
            PhoneNumberUnfocusedCommand = new Command(HandlePhoneNumberUnfocused);
            MessageUnfocusedCommand = new Command(HandleMessageUnfocused);

            ExitCommand = new AsyncCommand(HandleExitPressed);
            SendMessageCommand = new Command(HandleSendMessagePressed);
        }

        private void HandleNameUnfocused()
        {
            // A null or empty name fails. A whitespace-only name such as "  " passes, because
            // IsNullOrEmpty does not look at whitespace.
            IsNameValid = !string.IsNullOrEmpty(Name);
            IsNameWarningVisible = !IsNameValid;
        }

        private void HandleEmailUnfocused()
        {
            // Validity rests entirely on the RegexHelper.Email pattern. No trimming happens before
            // the match, although the send step trims.
            IsEmailValid = RegexHelper.IsMatch(RegexHelper.Email, EmailAddress);
            IsEmailWarningVisible = !IsEmailValid;
        }

        private void HandlePhoneNumberUnfocused()
        {
            // If PhoneNumber is null, the null-conditional yields a null Length, and null == 10 is
            // false, so the regex is never reached. "0123456789" has length 10 and goes on to the
            // numeric check, while "012345678" (9 characters) or " 0123456789" (11 characters)
            // fails on length alone.
            IsPhoneNumberValid = PhoneNumber?.Length == 10
                                 && RegexHelper.IsMatch(RegexHelper.Numeric, PhoneNumber);
            IsPhoneNumberWarningVisible = !IsPhoneNumberValid;
        }

        private void HandleMessageUnfocused()
        {
            IsMessageValid = !string.IsNullOrEmpty(Message);
            IsMessageWarningVisible = !IsMessageValid;
        }

        private System.Threading.Tasks.Task HandleExitPressed()
        {
            // The returned Task is passed back to AsyncCommand, so the command awaits the
            // dismissal.
            return appManager.Navigation.DismissPopup(false);
        }

        /// <summary>
        /// This handler does not check IsFormValid itself, and it calls Trim on all four fields, so
        /// each of them must be non-null when the command runs. Being async void, it returns to the
        /// caller at the first await.
        /// </summary>
        private async void HandleSendMessagePressed()
        {
            var response = await apiService.Execute(x => x.ContactUs(new ContactUsContract
            {
                EmailAddress = EmailAddress.Trim(),
                Name = Name.Trim(),
                PhoneNumber = PhoneNumber.Trim(),
                Message = Message.Trim()
            }), true, true);

            // This condition is true only when a response came back and HasErrors is false. A null
            // response or one with errors leaves the popup open and shows nothing further here.
            if (response?.HasErrors == false)
            {
                // Dismissal is awaited before the alert so the two run in order. The alert is then
                // shown from Application.Current.MainPage rather than from this popup.
                await appManager.Navigation.DismissPopup(false);

                await Application.Current.MainPage.DisplayAlert(Resx.ContactUsDialog_AlertTitle,
                                                                Resx.ContactUsDialog_SuccessMessage,
                                                                Resx.Dialog_OK);
            }
        }
    }
}
