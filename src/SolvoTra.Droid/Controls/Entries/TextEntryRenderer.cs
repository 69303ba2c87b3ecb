/*
 * Renders every Xamarin.Forms Entry on Android so that its native text field selects all of its
 * text when it gains focus.
 */
using Android.Content;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Entry), typeof(SolvoTra.Droid.Controls.Entries.TextEntryRenderer))]
namespace SolvoTra.Droid.Controls.Entries
{
    public class TextEntryRenderer : EntryRenderer
    {
        public TextEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            // With no previous element, the native control is being set up for the first time, so
            // the option is set once per control.
            if (e.OldElement is null)
            {
                Control.SetSelectAllOnFocus(true);
            }
        }
    }
}
