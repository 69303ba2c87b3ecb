namespace SolvoTra.Forms.Helpers
{
    using System.Threading.Tasks;
    using Acr.UserDialogs;

    /// <summary>
    /// Hides the implementation for loading and displaying modals
    /// </summary>
    public static class DialogService
    {
        /// <summary>
        /// Shows the loading screen
        /// </summary>
        public static void ShowLoading()
        {
            UserDialogs.Instance.ShowLoading();
        }

        /// <summary>
        /// Shows the loading screen
        /// </summary>
        /// <param name="loadingMessage">Loading message to display</param>
        public static void ShowLoading(string loadingMessage)
        {
            UserDialogs.Instance.ShowLoading(loadingMessage);
        }

        /// <summary>
        /// Hides the loading screen
        /// </summary>
        public static void HideLoading()
        {
            UserDialogs.Instance.HideLoading();
        }

        /// <summary>
        /// Presents a dialog for confirmation
        /// </summary>
        /// <param name="title">Dialog title</param>
        /// <param name="message">Dialog message</param>
        /// <param name="okText">Text for the confirmation button</param>
        /// <param name="cancelText">Text for the cancel button</param>
        /// <returns>Awaitable task</returns>
        public static async Task<bool> ShowConfirm(string title, string message, string okText, string cancelText)
        {
            return await UserDialogs.Instance.ConfirmAsync(message, title, okText, cancelText);
        }

        /// <summary>
        /// Shows a dialog to display an error message
        /// </summary>
        /// <param name="errorMessage">Error message</param>
        /// <param name="title">Dialog title</param>
        /// <param name="okText">Text for the button</param>
        public static void ShowError(string errorMessage, string title, string okText)
        {
            UserDialogs.Instance.Alert(errorMessage, title, okText);
        }

        public static void ShowSuccess(string successMessage, string title, string okText)
        {
            UserDialogs.Instance.Alert(successMessage, title, okText);
        }

        /// <summary>
        /// Shows a toast message
        /// </summary>
        /// <param name="message">Toast message</param>
        public static void ShowToastMessage(string message)
        {
            UserDialogs.Instance.Toast(message);
        }

        /// <summary>
        /// Shows a toast message 
        /// with custom Timeout
        /// </summary>
        /// <param name="message">Toast Message</param>
        /// <param name="timeOut">Timeout Messages</param>
        public static void ShowToastMessage(string message, int timeOut)
        {
            UserDialogs.Instance.Toast(message, System.TimeSpan.FromSeconds(timeOut));
        }
    }
}
