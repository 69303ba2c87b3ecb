/*
 * Adds a bindable GroupHeaderColor to TableView, white by default and bound one way from its
 * source.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
namespace SolvoTra.Forms.Controls.Tables
{
	public class SettingsTableView : TableView
	{
		public static BindableProperty GroupHeaderColorProperty = BindableProperty.Create("GroupHeaderColor", typeof(Color), typeof(SettingsTableView), Color.White, BindingMode.OneWay, null);
		public Color GroupHeaderColor
		{
			get => (Color)GetValue(GroupHeaderColorProperty);
			set
			{
				// Equal values are skipped, so assigning the current color raises no
				// property-changed notification.
				if (this.GroupHeaderColor != value)
				{
					this.SetValue(GroupHeaderColorProperty, value);
					OnPropertyChanged(nameof(GroupHeaderColor));
				}
			}
		}
	}
}
