// Stand-in for the Xamarin Community Toolkit: XCT.Init and a MediaElement view that keeps its
// playback state (the stand-in device plays no video).
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static void Init()
        {
        }
    }
}

namespace Xamarin.CommunityToolkit.UI.Views
{
    public enum MediaElementState
    {
        Closed,
        Opening,
        Buffering,
        Playing,
        Paused,
        Stopped
    }

    public class MediaElement : View
    {
        public string Source { get; set; }
        public bool ShowsPlaybackControls { get; set; }
        public Aspect Aspect { get; set; }
        public bool AutoPlay { get; set; }
        public bool IsLooping { get; set; }
        public double Volume { get; set; }
        public MediaElementState CurrentState { get; private set; } = MediaElementState.Closed;

        public void Play()
        {
            CurrentState = MediaElementState.Playing;
        }
    }
}
