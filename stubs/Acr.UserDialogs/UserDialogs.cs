// Stand-in for Acr.UserDialogs: the native dialogs, shown on the stand-in device's screen; a confirm
// takes the next line of input as its answer.
using System;
using System.Threading.Tasks;
using Android.App;
using Android.StandIn;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void ShowLoading(string title = null);
        void HideLoading();
        void Alert(string message, string title = null, string okText = null);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null);
        void Toast(string title, TimeSpan? dismissTimer = null);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; } = new ScreenDialogs();

        /// <summary>The dialogs show on the device screen, so there is no activity to attach to.</summary>
        public static void Init(Activity activity)
        {
        }

        class ScreenDialogs : IUserDialogs
        {
            public void ShowLoading(string title = null) => Phone.Show($"[loading] {title}");

            public void HideLoading()
            {
            }

            public void Alert(string message, string title = null, string okText = null) => Phone.Show($"[alert] {title}: {message}");

            public async Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null)
            {
                var answer = await Phone.Ask($"[alert] {title}: {message} ({okText} | {cancelText})");
                return answer.Trim() != "cancel";
            }

            public void Toast(string title, TimeSpan? dismissTimer = null) => Phone.Show($"[toast] {title}");
        }
    }
}
