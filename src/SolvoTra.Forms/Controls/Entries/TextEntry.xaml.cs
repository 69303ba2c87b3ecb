/*
 * Wraps a Xamarin.Forms Entry called txtEntry, which InitializeComponent creates, inside a Frame,
 * and exposes its text, placeholder and password mode as bindable properties. Each bindable
 * property has a change callback that copies the new value onto the inner entry. Values set from
 * bindings and values set through the CLR setters therefore reach the same control. Text is read
 * straight from the inner entry, not from the bindable store. BorderStyle restyles the frame
 * itself, while ValidEntry is only stored and raised for bindings.
 */
using System;
using Xamarin.Forms;

namespace SolvoTra.Forms.Controls.Entries
{
    public partial class TextEntry : Xamarin.Forms.Frame
    {
        public TextEntry()
        {
            InitializeComponent();

            // On Android the frame's background is cleared to transparent; other platforms keep
            // whatever the XAML sets.
            if (Device.RuntimePlatform == Device.Android)
            {
                BackgroundColor = Color.Transparent;
            }
        }

        public string Text
        {
            // Reads the inner entry, so it returns what the control currently holds rather than
            // the value stored in TextProperty.
            get { return txtEntry.Text; }
            set
            {
                // Compares ordinally against the inner entry's current text. Equal values,
                // including two nulls, return early so no change notification is raised.
                if (string.Equals(Text, value, StringComparison.Ordinal))
                    return;

                // SetValue then fires TextPropertyChanged, which writes the same value to the
                // entry again. The parameterless OnPropertyChanged picks up "Text" as the caller
                // member name.
                txtEntry.Text = value;
                SetValue(TextProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Two-way by default, so a bound source receives values set here. The callback copies
        /// values arriving from a binding onto the inner entry.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                propertyName: "Text",
                returnType: typeof(string),
                declaringType: typeof(TextEntry),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: TextPropertyChanged);

        public string Placeholder
        {
            get { return (string)GetValue(PlaceholderProperty); }
            set
            {
                if (string.Equals(Placeholder, value, StringComparison.Ordinal))
                    return;

                SetValue(PlaceholderProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(
                propertyName: "Placeholder",
                returnType: typeof(string),
                declaringType: typeof(TextEntry),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: PlaceholderPropertyChanged);

        public bool IsPassword
        {
            get { return (bool)GetValue(IsPasswordProperty); }
            set
            {
                if (IsPassword == value)
                    return;

                SetValue(IsPasswordProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty IsPasswordProperty =
            BindableProperty.Create(
                propertyName: "IsPassword",
                returnType: typeof(bool),
                declaringType: typeof(TextEntry),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: IsPasswordPropertyChanged);

        public Style BorderStyle
        {
            get { return (Style)GetValue(BorderStyleProperty); }
            set
            {
                if (Equals(BorderStyle, value))
                    return;

                SetValue(BorderStyleProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty BorderStyleProperty =
            BindableProperty.Create(
                propertyName: "BorderStyle",
                returnType: typeof(Style),
                declaringType: typeof(TextEntry),
                defaultValue: default(Style),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: BorderStylePropertyChanged);

        /// <summary>
        /// Text is derived from txtEntry, so replacing the entry also announces a Text change along
        /// with Entry.
        /// </summary>
        public Entry Entry { 
            get { return txtEntry; } 
            set {
                if (Equals(txtEntry, value))
                    return;
 
                txtEntry = value; 
                OnPropertyChanged("Text");
                OnPropertyChanged("Entry");
            }}

        /// <summary>
        /// Has no change callback; the value is only held and exposed for two-way bindings.
        /// </summary>
        public bool ValidEntry
        {
            get { return (bool)GetValue(ValidEntryProperty); }
            set
            {
                if (ValidEntry == value)
                    return;

                SetValue(ValidEntryProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty ValidEntryProperty =
            BindableProperty.Create(
                propertyName: "ValidEntry",
                returnType: typeof(bool),
                declaringType: typeof(TextEntry),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The null-conditional ToString turns a null binding value into null text instead of
        /// throwing.
        /// </summary>
        private static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TextEntry)bindable).txtEntry.Text = newValue?.ToString();
        }

        private static void PlaceholderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TextEntry)bindable).txtEntry.Placeholder = newValue?.ToString();
        }

        /// <summary>
        /// Unboxing cast; the property is registered as bool, so newValue arrives boxed as a bool.
        /// </summary>
        private static void IsPasswordPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TextEntry)bindable).txtEntry.IsPassword = ((bool)newValue);
        }

        /// <summary>
        /// Applies the style to the frame itself, not to the inner entry; a null value clears the
        /// frame's style.
        /// </summary>
        private static void BorderStylePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TextEntry)bindable).Style = ((Style)newValue);
        }
    } 
}
