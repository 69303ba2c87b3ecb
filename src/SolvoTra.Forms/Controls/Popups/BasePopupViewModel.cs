/*
 * Base view model for popups, holding the app manager it is given and a close command that
 * dismisses the popup through that manager's navigation. It implements INotifyPropertyChanged
 * itself rather than using an MvvmHelpers base class.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers;
using MvvmHelpers.Commands;
using SolvoTra.Forms.Configuration;

namespace SolvoTra.Forms.Controls.Popups
{
    public class BasePopupViewModel : INotifyPropertyChanged
    {
        protected readonly IAppManager AppManager;

        private ICommand closePopupCommand;

        public BasePopupViewModel(IAppManager appManager)
        {
            AppManager = appManager;
            // The command is created in the constructor, when no handler can be attached yet, so
            // the setter's notification reaches nobody.
            ClosePopupCommand = new AsyncCommand(ExecuteClosePopup);
        }
        public ICommand ClosePopupCommand
        {
            get => closePopupCommand;
            private set
            {
                if (Equals(closePopupCommand, value))
                {
                    return;
                }

                closePopupCommand = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ClosePopupCommand)));
            }
        }

        public Task ExecuteClosePopup()
        {
            // The returned task is what the AsyncCommand awaits when the command runs.
            return AppManager.Navigation.DismissPopup(false);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // With no subscribers the event is null and nothing is raised.
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
