// Stand-in for Android's launcher and the phone's screen and touch: starts the activity marked
// MainLauncher, prints what the phone shows and carries out typed touches on it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Activity = Android.App.Activity;
using ActivityAttribute = Android.App.ActivityAttribute;
using Android.StandIn;
using Rg.Plugins.Popup.Services;
using SolvoTra.Forms.Controls.Cards;
using SolvoTra.Forms.Controls.Sliders;
using SolvoTra.Forms.Features.Calculators.Models;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Launcher
{
    public class Screen
    {
        readonly List<string> lines = new List<string>();
        readonly List<(string Kind, string Name, Element Element)> targets = new List<(string, string, Element)>();
        string lastLabel;

        /// <summary>The activity marked MainLauncher among the app's assemblies beside the launcher, found once.</summary>
        static readonly Lazy<Type> launcherActivity = new Lazy<Type>(() => Directory.GetFiles(AppContext.BaseDirectory, "*.dll")
            .Select(TryLoad)
            .Where(a => a != null && a.GetReferencedAssemblies().Any(r => r.Name == "Mono.Android"))
            .SelectMany(a => a.GetTypes())
            .Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));

        public Activity Activity { get; private set; }

        /// <summary>Starts the app's launcher activity as Android does, with the intent's data URI.</summary>
        public Activity Launch(string dataUri = null)
        {
            Phone.Run(() =>
            {
                var activity = (Activity)Activator.CreateInstance(launcherActivity.Value);
                if (dataUri != null) activity.Intent.Data = Android.Net.Uri.Parse(dataUri);
                activity.PerformCreate(null);
                activity.PerformStart();
                activity.PerformResume();
                Activity = activity;
            });
            return Activity;
        }

        static Assembly TryLoad(string path)
        {
            try { return Assembly.LoadFrom(path); }
            catch (Exception e) when (e is BadImageFormatException || e is FileLoadException) { return null; }
        }

        /// <summary>The top popup, else the top modal page, else the navigation page's current page.</summary>
        public static Page CurrentPage
        {
            get
            {
                var main = Application.Current.MainPage;
                return PopupNavigation.Instance.PopupStack.LastOrDefault()
                    ?? main.Navigation.ModalStack.LastOrDefault()
                    ?? (main as NavigationPage)?.CurrentPage
                    ?? main;
            }
        }

        public string Render()
        {
            Phone.Run(Scan);
            return string.Join(Environment.NewLine, lines);
        }

        void Scan()
        {
            lines.Clear();
            targets.Clear();
            lastLabel = null;
            var page = CurrentPage;
            Application.Current.Resources.TryGetValue("Colors.Background", out var background);
            lines.Add($"== {(string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title)} ==   (theme: {(background as Color?)?.ToHex()})");
            Walk(page);
        }

        void Walk(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            switch (element)
            {
                case Label label:
                    var text = label.Text ?? string.Concat(label.FormattedText?.Spans.Select(s => s.Text) ?? Array.Empty<string>());
                    if (string.IsNullOrWhiteSpace(text)) return;
                    lastLabel = text;
                    lines.Add($"[label] {text}");
                    return;
                case Button button:
                    Add("tap", button.Text, button, $"[button] {button.Text}{(button.IsEnabled ? "" : " (disabled)")}");
                    return;
                case ImageButton imageButton:
                    Add("tap", Source(imageButton.Source), imageButton, $"[image] {Source(imageButton.Source)}");
                    return;
                case Image image when image.GestureRecognizers.OfType<TapGestureRecognizer>().Any():
                    Add("tap", Source(image.Source), image, $"[image] {Source(image.Source)}");
                    return;
                case DashboardCard card:
                    Add("tap", card.Text, card, $"[card] {card.Text}");
                    return;
                case Entry entry:
                    var entryField = string.IsNullOrEmpty(entry.Placeholder) ? lastLabel : entry.Placeholder;
                    Add("type", entryField, entry, $"[entry] {entryField}: {entry.Text}");
                    return;
                case Editor editor:
                    Add("type", lastLabel, editor, $"[entry] {lastLabel}: {editor.Text}");
                    return;
                case Picker picker:
                    var pickerField = picker.Title ?? lastLabel;
                    Add("pick", pickerField, picker, $"[picker] {pickerField}: {picker.SelectedItem} ({string.Join(" | ", picker.Items)})");
                    return;
                case CalculatorSlider slider:
                    Add("slide", lastLabel, slider, $"[slider] {lastLabel}: {slider.SelectedMeasurement?.NumericValue.ToString(CultureInfo.InvariantCulture)}");
                    targets.Add(("type", lastLabel, slider.FindByName<Entry>("txtNumericValue")));
                    return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren) Walk(child);
        }

        void Add(string kind, string name, Element element, string line)
        {
            targets.Add((kind, name, element));
            lines.Add(line);
        }

        static string Source(ImageSource source) => (source as FileImageSource)?.File;

        /// <summary>
        /// Carries out one typed touch: tap, type, pick, slide, back or airplane. Returns once the
        /// main thread is idle again.
        /// </summary>
        public void Do(string command)
        {
            var verb = command.Split(' ', 2)[0];
            var rest = command.Length > verb.Length ? command.Substring(verb.Length + 1).Trim() : "";
            var parts = rest.Split('=', 2);
            var name = parts[0].Trim();
            var value = parts.Length > 1 ? parts[1].Trim() : null;
            Phone.Run(() =>
            {
                switch (verb)
                {
                    case "back":
                        Activity.OnBackPressed();
                        return;
                    case "airplane":
                        Phone.AirplaneMode = rest == "on";
                        return;
                    case "tap":
                        Tap(Find("tap", rest));
                        return;
                    case "type":
                        Type((InputView)Find("type", name), value);
                        return;
                    case "pick":
                        var picker = (Picker)Find("pick", name);
                        picker.SelectedIndex = picker.Items.IndexOf(value);
                        return;
                    case "slide":
                        Slide((CalculatorSlider)Find("slide", name), decimal.Parse(value, CultureInfo.InvariantCulture));
                        return;
                    default:
                        throw new InvalidOperationException($"unknown command: {command}");
                }
            });
        }

        Element Find(string kind, string name)
        {
            Scan();
            var found = targets.LastOrDefault(t => t.Kind == kind && string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase)).Element;
            return found ?? throw new InvalidOperationException($"nothing to {kind} named '{name}' on the screen");
        }

        static void Tap(Element element)
        {
            // A tap on a disabled element throws here, so the typed command reports it; on a
            // device a disabled view just ignores the touch.
            if (element is VisualElement visual && !visual.IsEnabled) throw new InvalidOperationException("it is disabled");
            switch (element)
            {
                // A button is driven by calling its controller's press, release and click in turn,
                // instead of by a touch on its native view as on a device.
                case IButtonController button:
                    button.SendPressed();
                    button.SendReleased();
                    button.SendClicked();
                    break;
                case View view:
                    // Every tap recognizer on the view fires, whatever its NumberOfTapsRequired,
                    // where one real tap only triggers recognizers that need a single tap.
                    foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>()) tap.SendTapped(view);
                    break;
            }
        }

        /// <summary>Focus, type, unfocus: through the field's renderer where it has one.</summary>
        static void Type(InputView field, string text)
        {
            if (Platform.GetRenderer(field) is EntryRenderer renderer)
            {
                renderer.Control.RequestFocus();
                renderer.Control.Type(text);
                renderer.Control.ClearFocus();
                return;
            }
            var controller = (IElementController)field;
            // Without a renderer, focus is set through the bindable property key and Text is
            // assigned directly, so no native key or focus events occur.
            controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            field.Text = text;
            controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
        }

        /// <summary>Scrolls the slider until the value is at its centre.</summary>
        static void Slide(CalculatorSlider slider, decimal value)
        {
            var items = slider.ItemSource.Cast<Measurement>().ToList();
            var index = items.FindIndex(m => !m.IsBuffer && m.NumericValue == value);
            if (index < 0) throw new InvalidOperationException($"the slider has no {value}");
            // Nothing scrolls: the collection view gets a single Scrolled event naming the wanted
            // item as the centre item, with every offset and delta left at zero.
            slider.FindByName<CollectionView>("collection").SendScrolled(new ItemsViewScrolledEventArgs { CenterItemIndex = index });
        }
    }
}
