// Stand-in for Plugin.CurrentActivity: keeps the app's current activity.
using Android.App;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        public Activity Activity { get; set; }

        public void Init(Activity activity, Bundle bundle)
        {
            // Unlike the plugin, this does not track any later activity change.
            Activity = activity;
        }
    }
}
