/*
 * A Grid-based table cell that shows three strings, Title, Afff and Vsp, in labels declared in its
 * XAML. Each string is a bindable property with a default of null and a one-way default binding.
 * When a property's stored value changes, its static callback copies the new value into the
 * matching label. Bindings and direct assignment both reach the labels this way.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolvoTra.Forms.Controls.Tables
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExtinguisherResultCell : Grid
    {
        public ExtinguisherResultCell()
        {
            // Creates lblTitle, lblAfff and lblVsp, which the change callbacks below write to.
            InitializeComponent();
        }

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ExtinguisherResultCell), null, BindingMode.OneWay, propertyChanged: TitlePropertyChanged);
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                // An equal value returns early, so SetValue and the extra notification are
                // skipped.
                if (Equals(Title, value))
                    return;

                SetValue(TitleProperty, value);
                // The caller member name makes this notification carry the name "Title".
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty AfffProperty = BindableProperty.Create(nameof(Afff), typeof(string), typeof(ExtinguisherResultCell), null, BindingMode.OneWay, propertyChanged: AfffPropertyChanged);
        public string Afff
        {
            get { return (string)GetValue(AfffProperty); }
            set
            {
                if (Equals(Afff, value))
                    return;

                SetValue(AfffProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty VspProperty = BindableProperty.Create(nameof(Vsp), typeof(string), typeof(ExtinguisherResultCell), null, BindingMode.OneWay, propertyChanged: VspPropertyChanged);
        public string Vsp
        {
            get { return (string)GetValue(VspProperty); }
            set
            {
                if (Equals(Vsp, value))
                    return;

                SetValue(VspProperty, value);
                OnPropertyChanged();
            }
        }

        private static void TitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var element = bindable as ExtinguisherResultCell;
            // A null value yields null text, which clears the label. The as-cast relies on the
            // callback being registered only for this type.
            element.lblTitle.Text = newValue?.ToString();
        }

        private static void AfffPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var element = bindable as ExtinguisherResultCell;
            element.lblAfff.Text = newValue?.ToString();
        }

        private static void VspPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var element = bindable as ExtinguisherResultCell;
            element.lblVsp.Text = newValue?.ToString();
        }
    }
}
