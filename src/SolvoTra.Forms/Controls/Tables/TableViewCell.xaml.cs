/*
 * Builds a table cell whose XAML label mirrors two bindable properties: setting LabelText or
 * LabelTextColor fires a static callback that writes the new value straight onto lblCellText.
 * SelectedBackgroundColor has no callback and is only stored as a value. Each property setter
 * compares against the current value and skips equal ones before calling SetValue.
 */
using Xamarin.Forms;
namespace SolvoTra.Forms.Controls.Tables
{
	public partial class TableViewCell : ViewCell
	{
		public static readonly BindableProperty LabelTextProperty = BindableProperty.Create("LabelText", typeof(string), typeof(TableViewCell), null, BindingMode.OneWay, null, LabelTextChanged, null, null, null);
		/// <summary>
		/// Color.Accent is only the default; the change callback runs on a change of value, so the
		/// label keeps its XAML color until another color is set.
		/// </summary>
		public static readonly BindableProperty LabelTextColorProperty = BindableProperty.Create("LabelTextColor", typeof(Color), typeof(TableViewCell), Color.Accent, BindingMode.OneWay, null, LabelTextColorChanged, null, null, null);
		public static readonly BindableProperty SelectedBackgroundColorProperty = BindableProperty.Create("SelectedBackgroundColor", typeof(Color), typeof(TableViewCell), Color.Default, BindingMode.OneWay, null);
		public TableViewCell()
		{
			// Loads the XAML and creates lblCellText, which both change callbacks dereference.
			this.InitializeComponent();
		}
        public Color SelectedBackgroundColor
		{
			get => (Color)GetValue(SelectedBackgroundColorProperty);
			set
			{
				if (this.SelectedBackgroundColor != value)
				{
					this.SetValue(SelectedBackgroundColorProperty, value);
					OnPropertyChanged(nameof(SelectedBackgroundColor));
				}
			}
		}
		public string LabelText
		{
			get => (string)GetValue(LabelTextProperty);
			set
			{
				if (this.LabelText != value)
				{
					this.SetValue(LabelTextProperty, value);
					OnPropertyChanged(nameof(LabelText));
				}
			}
		}
		public Color LabelTextColor
		{
			get => (Color)GetValue(LabelTextColorProperty);
			set
			{
				if (this.LabelTextColor != value)
				{
					this.SetValue(LabelTextColorProperty, value);
					OnPropertyChanged(nameof(LabelTextColor));
				}
			}
		}
		static void LabelTextChanged(BindableObject bindable, object oldValue, object newValue)
		{
			LabelTextPropertyChanged(bindable, oldValue, newValue);
		}
        static void LabelTextColorChanged(BindableObject bindable, object oldValue, object newValue)
		{
			LabelTextColorPropertyChanged(bindable, oldValue, newValue);
		}
        /// <summary>
        /// A null value leaves the label text null rather than throwing.
        /// </summary>
        static void LabelTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

            ((TableViewCell)bindable).lblCellText.Text = newValue?.ToString();
		}

        /// <summary>
        /// The unboxing cast holds because the property is typed Color, so newValue arrives as a
        /// Color.
        /// </summary>
        static void LabelTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TableViewCell)bindable).lblCellText.TextColor = (Color) newValue;
        }
	}
}
