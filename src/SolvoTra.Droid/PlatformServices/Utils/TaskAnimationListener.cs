using System.Threading.Tasks;
using Android.Animation;

namespace SolvoTra.Droid.PlatformServices.Utils
{
    /// <summary>
    /// Its Task completes when the animation ends and is cancelled when the animation is cancelled.
    /// </summary>
    public class TaskAnimationListener : Java.Lang.Object, Animator.IAnimatorListener
    {
        private readonly TaskCompletionSource<bool> completion = new TaskCompletionSource<bool>();

        public Task Task => completion.Task;

        public void OnAnimationStart(Animator animation)
        {
        }

        public void OnAnimationEnd(Animator animation)
        {
            completion.TrySetResult(true);
        }

        public void OnAnimationCancel(Animator animation)
        {
            completion.TrySetCanceled();
        }

        public void OnAnimationRepeat(Animator animation)
        {
        }
    }
}
