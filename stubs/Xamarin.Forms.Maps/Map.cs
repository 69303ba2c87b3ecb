// Stand-in for Xamarin.Forms.Maps: FormsMaps.Init and a Map view (the stand-in device draws no map).
using Android.App;
using Android.OS;

namespace Xamarin
{
    public static class FormsMaps
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Maps
{
    public class Map : View
    {
    }
}
