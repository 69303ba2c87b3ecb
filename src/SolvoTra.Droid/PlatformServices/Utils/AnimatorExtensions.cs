/*
 * Makes an Animator awaitable: the listener is attached before Start so no callback is missed, and
 * the listener's Task is returned.
 */
using System.Threading.Tasks;
using Android.Animation;

namespace SolvoTra.Droid.PlatformServices.Utils
{
    public static class AnimatorExtensions
    {
        public static Task StartAsync(this Animator animator)
        {
            var listener = new TaskAnimationListener();
            animator.AddListener(listener);
            animator.Start();
            return listener.Task;
        }
    }
}
