/*
 * A Xamarin.Forms Grid card that shows an image and a caption and runs a command when pressed. Its
 * Source and Text bindable properties push each new value into the child elements img and lblText
 * through static change callbacks. PressedCommand is only stored, and is read when the card is
 * pressed.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SolvoTra.Forms.Controls.Cards
{
    public partial class DashboardCard : Grid
    {
        #region Source Bindable Property

        /// <summary>
        /// Defaults to two-way binding. Every change reaches the image through
        /// SourcePropertyChanged rather than through a binding inside the card.
        /// </summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(
            propertyName: nameof(Source),
            returnType: typeof(string),
            declaringType: typeof(DashboardCard),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: SourcePropertyChanged);

        public string Source
        {
            get
            {
                return (string)GetValue(SourceProperty);
            }
            set
            {
                // Ordinal comparison means a value that differs only in case still counts as a
                // change. An identical string returns before SetValue, so no notification is
                // raised.
                if (string.Equals(Source, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetValue(SourceProperty, value);
                OnPropertyChanged(nameof(Source));
            }
        }

        private static void SourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (DashboardCard)bindable;
            // The string converts implicitly to an ImageSource. A null value clears the image.
            control.img.Source = newValue?.ToString();
        }

        #endregion Source Bindable Property

        #region Text Bindable Property

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            propertyName: nameof(Text),
            returnType: typeof(string),
            declaringType: typeof(DashboardCard),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: TextPropertyChanged);

        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                if (string.Equals(Text, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetValue(TextProperty, value);
                OnPropertyChanged(nameof(Text));
            }
        }

        private static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (DashboardCard)bindable;
            // A null value leaves the label empty.
            control.lblText.Text = newValue?.ToString();
        }

        #endregion Text Bindable Property

        #region PressedCommand Bindable Property

        /// <summary>
        /// There is no change callback. The current value is looked up when a press happens.
        /// </summary>
        public static readonly BindableProperty PressedCommandProperty = BindableProperty.Create(
            propertyName: nameof(PressedCommand),
            returnType: typeof(ICommand),
            declaringType: typeof(DashboardCard),
            defaultValue: default(ICommand),
            defaultBindingMode: BindingMode.TwoWay);

        public ICommand PressedCommand
        {
            get
            {
                return (ICommand)GetValue(PressedCommandProperty);
            }
            set
            {
                // Static object.Equals treats two nulls as equal and otherwise uses the command's
                // own Equals.
                if (Equals(PressedCommand, value))
                {
                    return;
                }
                SetValue(PressedCommandProperty, value);
                OnPropertyChanged(nameof(PressedCommand));
            }
        }

        #endregion PressedCommand Bindable Property

        public DashboardCard()
        {
            // This creates img and lblText, which both change callbacks write to.
            InitializeComponent();
        }

        private void HandleCardPressed(object sender, EventArgs e)
        {
            // If no command is bound, a press does nothing. The command always receives a null
            // parameter.
            PressedCommand?.Execute(null);
        }
    }
}
