// Stand-in for Rg.Plugins.Popup: popup pages kept on a stack above the app's pages, drawn by the
// stand-in Forms platform and shown on the stand-in device's screen.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public bool HasSystemPadding { get; set; }
    }
}

namespace Rg.Plugins.Popup.Services
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
    }

    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupStackNavigation();

        class PopupStackNavigation : IPopupNavigation
        {
            readonly List<PopupPage> stack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack => stack.AsReadOnly();

            public Task PushAsync(PopupPage page, bool animate = true)
            {
                stack.Add(page);
                page.Parent = Application.Current;
                Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(page, Xamarin.Forms.Forms.Context);
                page.SendAppearing();
                return Task.CompletedTask;
            }

            public Task PopAsync(bool animate = true)
            {
                if (stack.Count == 0) throw new InvalidOperationException("No page in the popup stack.");
                var page = stack[stack.Count - 1];
                page.SendDisappearing();
                stack.Remove(page);
                page.Parent = null;
                return Task.CompletedTask;
            }
        }
    }
}

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        /// <summary>The stand-in shows popups on the device screen, so there is nothing to attach.</summary>
        public static void Init(Context context, Bundle bundle)
        {
        }

        /// <summary>True while popups are open (the caller closes the top one); else runs the normal back handling.</summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0) return true;
            backPressedHandler?.Invoke();
            return false;
        }
    }
}
