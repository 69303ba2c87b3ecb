/*
 * A Xamarin.Forms content view that exposes two bindable string properties, Title (one-way by
 * default) and Text (two-way by default), with its layout built from compiled XAML in the
 * constructor. Both setters ignore values that compare ordinally equal, then store through
 * SetValue and raise a change notification.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolvoTra.Forms.Controls.Entries
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DecimalCalculationTextEntry : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(DecimalCalculationTextEntry), default(string), BindingMode.OneWay);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set
            {
                // Ordinal comparison treats case differences as changes, while an identical value
                // returns early without storing or notifying.
                if (string.Equals(Title, value, StringComparison.Ordinal)) return;

                SetValue(TitleProperty, value);
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// The TwoWay default means a binding on Text writes edits back to its source unless it
        /// specifies another mode.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(DecimalCalculationTextEntry), default(string), BindingMode.TwoWay);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set
            {
                if (string.Equals(Text, value, StringComparison.Ordinal)) return;

                SetValue(TextProperty, value);
                OnPropertyChanged(nameof(Text));
            }
        }

        public DecimalCalculationTextEntry()
        {
            // Builds the children declared in XAML, so they exist only after this call.
            InitializeComponent();
        }
    }
}
