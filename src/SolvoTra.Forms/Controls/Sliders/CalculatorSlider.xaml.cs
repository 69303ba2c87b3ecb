/*
 * A Xamarin.Forms control that shows a scrolling strip of Measurement items with a text box for
 * the current numeric value. When ItemSource is set to an ObservableCollection<Measurement>, the
 * changing handler marks highlighted items and pads both ends with buffer items. The changed
 * handler then hands the collection to the inner collection view. Scrolling executes
 * SelectedCommand with the item at the centre index, and typing a parseable decimal executes
 * EditCommand. Setting SelectedMeasurement writes its value into the text box.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Input;
using SolvoTra.Forms.Features.Calculators.Models;

namespace SolvoTra.Forms.Controls.Sliders
{
    public partial class CalculatorSlider
    {
        /// <summary>
        /// Number of buffer items added at each end of a new collection; with the default of 12, a
        /// 5-item collection grows to 29 items.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty BufferProperty = Xamarin.Forms.BindableProperty.Create("Buffer", typeof(int), typeof(CalculatorSlider), 12);
        /// <summary>
        /// Number of unhighlighted items left between highlighted ones; with 12, the items at
        /// indexes 12, 25, 38 and so on are highlighted, and with 0 every item is.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty HighlightIncrementProperty = Xamarin.Forms.BindableProperty.Create("HighlightIncrement", typeof(int), typeof(CalculatorSlider), 12);
        public static readonly Xamarin.Forms.BindableProperty SelectedMeasurementProperty = Xamarin.Forms.BindableProperty.Create("SelectedMeasurement", typeof(Measurement), typeof(CalculatorSlider), null, Xamarin.Forms.BindingMode.OneWay, propertyChanged:HandleSelectedMeasurementChanged);
        public static readonly Xamarin.Forms.BindableProperty ItemSourceProperty = Xamarin.Forms.BindableProperty.Create(nameof(ItemSource), typeof(IEnumerable), typeof(CalculatorSlider), propertyChanged:HandleItemSourceChanged, propertyChanging:HandleItemSourceChanging);
        public static readonly Xamarin.Forms.BindableProperty SelectedCommandProperty = Xamarin.Forms.BindableProperty.Create("SelectedCommand", typeof(ICommand), typeof(CalculatorSlider), null, Xamarin.Forms.BindingMode.OneWay);
        public static readonly Xamarin.Forms.BindableProperty EditCommandProperty = Xamarin.Forms.BindableProperty.Create("EditCommand", typeof(ICommand), typeof(CalculatorSlider), null, Xamarin.Forms.BindingMode.OneWay);

        /// <summary>
        /// Each wrapper setter returns early when the value is unchanged, so no store or extra
        /// notification happens.
        /// </summary>
        public int Buffer
        {
            get => (int)GetValue(BufferProperty);
            set
            {
                if (Buffer == value) return;
                SetValue(BufferProperty, value);
                OnPropertyChanged(nameof(Buffer));
            }
        }
        public int HighlightIncrement
        {
            get => (int)GetValue(HighlightIncrementProperty);
            set
            {
                if (HighlightIncrement == value) return;
                SetValue(HighlightIncrementProperty, value);
                OnPropertyChanged(nameof(HighlightIncrement));
            }
        }
        public IEnumerable ItemSource
        {
            get => (IEnumerable)GetValue(ItemSourceProperty);
            set
            {
                if (Equals(ItemSource, value)) return;
                SetValue(ItemSourceProperty, value);
                OnPropertyChanged(nameof(ItemSource));
            }
        }

        public Measurement SelectedMeasurement
        {
            get => (Measurement)GetValue(SelectedMeasurementProperty);
            set
            {
                if (Equals(SelectedMeasurement, value)) return;
                SetValue(SelectedMeasurementProperty, value);
                OnPropertyChanged(nameof(SelectedMeasurement));
            }
        }

        public ICommand SelectedCommand
        {
            get => (ICommand)GetValue(SelectedCommandProperty);
            set
            {
                if (Equals(SelectedCommand, value)) return;
                SetValue(SelectedCommandProperty, value);
                OnPropertyChanged(nameof(SelectedCommand));
            }
        }
        public ICommand EditCommand
        {
            get => (ICommand)GetValue(EditCommandProperty);
            set
            {
                if (Equals(EditCommand, value)) return;
                SetValue(EditCommandProperty, value);
                OnPropertyChanged(nameof(EditCommand));
            }
        }
        public CalculatorSlider() => InitializeComponent();

        /// <summary>
        /// On iOS this scrolls to the given item; on other platforms it ignores the item and
        /// scrolls to the middle index, so 29 items centre index 14.
        /// </summary>
        public void ScrollTo(Measurement item)
        {
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS) collection.ScrollTo(item, position: Xamarin.Forms.ScrollToPosition.Center);
            else
            {
                var items = collection.ItemsSource.Cast<Measurement>().ToArray();
                collection.ScrollTo(items.Length / 2, position: Xamarin.Forms.ScrollToPosition.Center);
            }
        }

        private static void HandleSelectedMeasurementChanged(Xamarin.Forms.BindableObject bindable, object oldValue, object newValue)
        {
            // Null or non-Measurement values return early, so the text box keeps its previous
            // value.
            if (!(newValue is Measurement measurement)) return;
            var calculatorSlider = bindable as CalculatorSlider;
            if (calculatorSlider is null) return;
            calculatorSlider.txtNumericValue.Text = measurement.NumericValue.ToString();
        }

        /// <summary>
        /// Runs before the new value is stored and changes the passed collection in place, so the
        /// inner view only ever receives the padded, highlighted list. Other collection types and
        /// empty collections pass through untouched.
        /// </summary>
        private static void HandleItemSourceChanging(Xamarin.Forms.BindableObject bindable, object oldValue, object newValue)
        {
            if (!(newValue is System.Collections.ObjectModel.ObservableCollection<Measurement> collection) || collection.Count == 0) return;
            var calculatorSlider = bindable as CalculatorSlider;
            if (calculatorSlider is null) return;
            // Collections with an odd count also get both end items highlighted.
            if (collection.Count % 2 != 0)
            {
                collection.FirstOrDefault().IsHighlighted = true;
                collection.LastOrDefault().IsHighlighted = true;
            }
            // The counter counts up to HighlightIncrement, highlights that item and resets. With
            // 12, indexes 0 to 11 take it to 12, index 12 is highlighted, and counting restarts at
            // index 13.
            var counter = 0;
            foreach (var item in collection)
            {
                if (counter == calculatorSlider.HighlightIncrement)
                {
                    counter = 0;
                    item.IsHighlighted = true;
                }
                else counter++;
            }
            // Both ends are captured before padding, so the buffer items copy the original first
            // and last values rather than other buffer items.
            var first = collection.FirstOrDefault();
            var last = collection.LastOrDefault();
            // Each pass adds one item at the front and one at the back. Inserting at index i keeps
            // the front padding in order.
            for (var i = 0; i < calculatorSlider.Buffer; i++)
            {
                collection.Insert(i, new Measurement { IsBuffer = true, NumericValue = first.NumericValue });
                collection.Add(new Measurement { IsBuffer = true, NumericValue = last.NumericValue });
            }
        }

        private static void HandleItemSourceChanged(Xamarin.Forms.BindableObject bindable, object oldValue, object newValue)
        {
            if (!(newValue is System.Collections.ObjectModel.ObservableCollection<Measurement> collection)) return;
            var calculatorSlider = bindable as CalculatorSlider;
            if (calculatorSlider is null) return;
            // Binds the already padded collection to the inner view.
            calculatorSlider.collection.ItemsSource = collection;
        }

        /// <summary>
        /// Buffer items are part of ItemsSource, so a buffer item can be passed to SelectedCommand
        /// when it lands at the centre index.
        /// </summary>
        private void HandleSelected(object sender, Xamarin.Forms.ItemsViewScrolledEventArgs e) => SelectedCommand?.Execute(collection.ItemsSource.Cast<Measurement>().ToArray()[e.CenterItemIndex]);

        private void HandleTextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            // Empty or unparseable text is ignored. decimal.TryParse uses the current culture's
            // number format.
            if (!string.IsNullOrEmpty(e.NewTextValue) && decimal.TryParse(e.NewTextValue, out var numericValue)) EditCommand?.Execute(numericValue);
        }

        /// <summary>
        /// Clears the box on focus so the user types a fresh value.
        /// </summary>
        private void HandleTextFocused(object sender, Xamarin.Forms.FocusEventArgs e) => txtNumericValue.Text = string.Empty;

        private void HandleTextUnfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            // Restores the selected value only when the box is left empty. If SelectedMeasurement
            // is null, the text is set to null.
            if (string.IsNullOrEmpty(txtNumericValue.Text)) txtNumericValue.Text = SelectedMeasurement?.NumericValue.ToString();
        }
    }
}
