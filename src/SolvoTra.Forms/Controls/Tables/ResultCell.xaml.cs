/*
 * Shows a title and a result string in two labels defined in the cell's XAML. Each string is held
 * in a bindable property that binds two-way by default. When either value changes, a static
 * callback copies the new value into its label, so values from bindings and from the setters both
 * reach the screen.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolvoTra.Forms.Controls.Tables
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResultCell : Grid
    {
        /// <summary>
        /// InitializeComponent creates lblTitle and lblResult, which the change callbacks write to.
        /// </summary>
        public ResultCell()
        {
            InitializeComponent();
        }

        public static readonly BindableProperty TitleProperty =
           BindableProperty.Create(nameof(Title), typeof(string), typeof(ExtinguisherResultCell), null, BindingMode.TwoWay, propertyChanged: TitlePropertyChanged);
        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                // The ordinal comparison skips unchanged text, so no SetValue or extra
                // notification happens; null equals null here.
                if (string.Equals(this.Title, value, StringComparison.Ordinal))
                    return;
                SetValue(TitleProperty, value);
                OnPropertyChanged(nameof(Title));
            }
        }
        public static readonly BindableProperty ResultProperty =
           BindableProperty.Create(nameof(Result), typeof(string), typeof(ExtinguisherResultCell), null, BindingMode.TwoWay, propertyChanged: ResultPropertyChanged);
        public string Result
        {
            get
            {
                return (string)GetValue(ResultProperty);
            }
            set
            {
                if (string.Equals(this.Result, value, StringComparison.Ordinal))
                    return;
                SetValue(ResultProperty, value);
                OnPropertyChanged(nameof(Result));
            }
        }

        static void TitlePropertyChanged(Xamarin.Forms.BindableObject bindable, object oldValue, object newValue)
        {
            var resultCell = (ResultCell)bindable;
            // A null value clears the label; setting Title to "Total" shows "Total".
            resultCell.lblTitle.Text = newValue?.ToString();
        }
        static void ResultPropertyChanged(Xamarin.Forms.BindableObject bindable, object oldValue, object newValue)
        {
            var resultCell = (ResultCell)bindable;
            // Mirrors the title callback for lblResult.
            resultCell.lblResult.Text = newValue?.ToString();
        }
    }
}
