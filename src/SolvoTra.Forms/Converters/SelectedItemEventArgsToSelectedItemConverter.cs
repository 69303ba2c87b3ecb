/*
 * Unwraps the selected item from a SelectedItemChangedEventArgs so a binding receives the item
 * itself, not the event args.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SolvoTra.Forms.Converters
{
    public class SelectedItemEventArgsToSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other input, including null, gives null.
            return (value as SelectedItemChangedEventArgs)?.SelectedItem;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }


    }
}
