// Stand-in for Xamarin.Forms.Maps: FormsMaps.Init and a Map view (the stand-in device draws no map).
using Android.App;
using Android.OS;

namespace Xamarin
{
    public static class FormsMaps
    {
        /// <summary>The stand-in device has no map service to connect to.</summary>
        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }
}

namespace Xamarin.Forms.Maps
{
    public class Map : View
    {
    }
}
