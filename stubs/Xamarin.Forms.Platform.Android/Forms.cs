// Stand-in for the Xamarin.Forms Android platform: Forms.Init, the activity that hosts the app, the
// renderers, and page alerts and prompts answered on the stand-in device's screen.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.StandIn;
using Android.Widget;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new AndroidPlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            /// <summary>
            /// The dictionary is empty here, whereas the Android platform supplies the
            /// Device.Styles text styles.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class MainThreadTicker : Ticker
        {
            Timer timer;

            protected override void EnableTimer() => timer = new Timer(_ => Phone.Post(() => SendSignals()), null, 16, 16);

            protected override void DisableTimer() => timer?.Dispose();
        }

        class AndroidPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => !Phone.IsMainThread;

            public string RuntimePlatform => Device.Android;

            /// <summary>
            /// The Android platform reports the device's light or dark mode, but this one always
            /// gives Unspecified.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

            public void BeginInvokeOnMainThread(Action action) => Phone.Post(action);

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
            {
                NamedSize.Micro => 10,
                NamedSize.Small => 14,
                NamedSize.Medium => 17,
                NamedSize.Large => 22,
                _ => 14
            };

            public Color GetNamedColor(string name) => Color.Default;

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new System.Net.Http.HttpClient().GetStreamAsync(uri, cancellationToken);

            /// <summary>
            /// The Android platform returns isolated storage for the app, but this one always
            /// throws.
            /// </summary>
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

            public void OpenUriAction(Uri uri) => Phone.Show($"[browser] {uri}");

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => Phone.Post(() =>
                {
                    if (!callback()) timer.Dispose();
                }), null, interval, interval);
            }

            public void QuitApplication()
            {
            }

            public Ticker CreateTicker() => new MainThreadTicker();

            /// <summary>
            /// The Android platform measures the native view, but this one returns an empty
            /// SizeRequest.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
        }
    }

    /// <summary>Material visual: the stand-in platform draws no visuals, so there is nothing to set up.</summary>
    public static class FormsMaterial
    {
        public static void Init(Context context, Bundle bundle)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public interface IVisualElementRenderer : IRegisterable
    {
        VisualElement Element { get; }
        void SetElement(VisualElement element);
    }

    public abstract class ViewRenderer<TView, TNativeView> : IVisualElementRenderer where TView : View where TNativeView : Java.Lang.Object
    {
        protected ViewRenderer(Context context)
        {
            Context = context;
        }

        protected Context Context { get; }

        public TView Element { get; private set; }

        public TNativeView Control { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        public void SetElement(VisualElement element)
        {
            var old = Element;
            Element = (TView)element;
            if (old != null) old.PropertyChanged -= HandlePropertyChanged;
            Element.PropertyChanged += HandlePropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TView>(old, Element));
        }

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        /// <summary>
        /// This does nothing here, whereas the Xamarin.Forms ViewRenderer updates the native
        /// control for properties such as IsEnabled.
        /// </summary>
        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        void HandlePropertyChanged(object sender, PropertyChangedEventArgs e) => OnElementPropertyChanged(sender, e);
    }

    /// <summary>An Entry drawn as an EditText: text and focus go both ways.</summary>
    public class EntryRenderer : ViewRenderer<Entry, EditText>
    {
        public EntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            if (Control == null)
            {
                var editText = new EditText(Context);
                editText.TextChanged += (s, a) => ((IElementController)Element).SetValueFromRenderer(Entry.TextProperty, editText.Text);
                editText.FocusChange += (s, focused) => ((IElementController)Element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, focused);
                SetNativeControl(editText);
            }
            Control.Text = e.NewElement.Text;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Text reaches the EditText, whereas the Xamarin.Forms renderer also applies
            // properties such as Placeholder, TextColor and Keyboard.
            if (e.PropertyName == Entry.TextProperty.PropertyName) Control.Text = Element.Text;
        }
    }

    public static class Platform
    {
        static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();

        public static IVisualElementRenderer GetRenderer(VisualElement element) =>
            renderers.TryGetValue(element, out var renderer) ? renderer : null;

        /// <summary>
        /// Puts the element on the platform: each part of it that has a registered renderer gets
        /// one, and a page is enabled, so its pending appearing and alerts go ahead.
        /// </summary>
        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
        {
            foreach (var child in ((IElementController)element).LogicalChildren.OfType<VisualElement>()) CreateRendererWithContext(child, context);
            if (element is Page page) page.IsPlatformEnabled = true;
            if (GetRenderer(element) is IVisualElementRenderer existing) return existing;
            var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context);
            // Xamarin.Forms falls back to a default renderer, but this one returns null and leaves
            // the element without a renderer.
            if (renderer == null) return null;
            renderer.SetElement(element);
            renderers.AddOrUpdate(element, renderer);
            return renderer;
        }
    }

    public class FormsAppCompatActivity : Activity
    {
        static readonly object screen = new object();
        static bool screenSubscribed;
        Application application;
        bool started;

        /// <summary>
        /// This is stored but never read here, whereas Xamarin.Forms inflates these layouts for
        /// tabs and the toolbar.
        /// </summary>
        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            // Xamarin.Forms throws ArgumentNullException for a null application, but this one has
            // no such check.
            this.application = application;
            // Pages pushed later are drawn as they join the app.
            application.DescendantAdded += (s, e) =>
            {
                if (e.Element is Page page) Platform.CreateRendererWithContext(page, this);
            };
            ShowMainPage();
            application.PropertyChanging += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage)) application.MainPage?.SendDisappearing();
            };
            application.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage)) ShowMainPage();
            };
            if (screenSubscribed) return;
            screenSubscribed = true;
            // The device's one screen shows the alerts and prompts of whichever app is loaded.
            MessagingCenter.Subscribe<Page, AlertArguments>(screen, Page.AlertSignalName, async (page, alert) =>
            {
                if (alert.Accept == null)
                {
                    Phone.Show($"[alert] {alert.Title}: {alert.Message}");
                    // Xamarin.Forms completes a one-button alert only when the user dismisses it,
                    // but this one completes it at once with false.
                    alert.SetResult(false);
                    return;
                }
                var answer = await Phone.Ask($"[alert] {alert.Title}: {alert.Message} ({alert.Accept} | {alert.Cancel})");
                alert.SetResult(answer.Trim() != "cancel");
            });
            MessagingCenter.Subscribe<Page, PromptArguments>(screen, Page.PromptSignalName, async (page, prompt) =>
            {
                var answer = await Phone.Ask($"[prompt] {prompt.Title}: {prompt.Message}");
                prompt.SetResult(answer.Trim() == "cancel" ? null : answer);
            });
        }

        void ShowMainPage()
        {
            if (application.MainPage == null) return;
            Platform.CreateRendererWithContext(application.MainPage, this);
            application.MainPage.SendAppearing();
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (started) application.SendResume();
            else application.SendStart();
            started = true;
        }

        protected override void OnStop()
        {
            base.OnStop();
            application.SendSleep();
        }

        /// <summary>Forms handles back (e.g. a navigation page pops); otherwise the activity finishes.</summary>
        public override void OnBackPressed()
        {
            if (application?.MainPage?.SendBackButtonPressed() == true) return;
            base.OnBackPressed();
        }
    }
}
