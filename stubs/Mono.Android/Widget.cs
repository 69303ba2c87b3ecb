// Stand-in for Android.Widget.EditText and Android.Animation.Animator on the stand-in device.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.StandIn;

namespace Android.Widget
{
    /// <summary>A text field: typing replaces the selection, else goes in at the cursor (the end).</summary>
    public class EditText : Java.Lang.Object
    {
        bool selectAllOnFocus;
        int selectionStart;
        string text = "";

        public EditText(Android.Content.Context context)
        {
        }

        public event EventHandler TextChanged;

        public event EventHandler<bool> FocusChange;

        public bool IsFocused { get; private set; }

        public string Text
        {
            get => text;
            set
            {
                value ??= "";
                if (text == value) return;
                text = value;
                selectionStart = text.Length;
                TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SetSelectAllOnFocus(bool selectAllOnFocus)
        {
            this.selectAllOnFocus = selectAllOnFocus;
        }

        /// <summary>
        /// Android's RequestFocus returns whether focus was taken, but this one returns nothing and
        /// always takes focus.
        /// </summary>
        public void RequestFocus()
        {
            if (IsFocused) return;
            IsFocused = true;
            selectionStart = selectAllOnFocus ? 0 : text.Length;
            FocusChange?.Invoke(this, true);
        }

        public void ClearFocus()
        {
            if (!IsFocused) return;
            IsFocused = false;
            FocusChange?.Invoke(this, false);
        }

        /// <summary>The keyboard: what is typed replaces the selected text.</summary>
        public void Type(string typed)
        {
            Text = text.Substring(0, Math.Min(selectionStart, text.Length)) + typed;
        }
    }
}

namespace Android.Animation
{
    /// <summary>Runs for its duration on the main thread and tells its listeners.</summary>
    public class Animator : Java.Lang.Object
    {
        readonly List<IAnimatorListener> listeners = new List<IAnimatorListener>();
        Timer timer;

        public interface IAnimatorListener
        {
            void OnAnimationStart(Animator animation);
            void OnAnimationEnd(Animator animation);
            void OnAnimationCancel(Animator animation);
            void OnAnimationRepeat(Animator animation);
        }

        public long Duration { get; set; } = 300;

        public bool IsRunning => timer != null;

        public void AddListener(IAnimatorListener listener)
        {
            listeners.Add(listener);
        }

        public void Start()
        {
            foreach (var listener in listeners.ToArray()) listener.OnAnimationStart(this);
            timer = new Timer(_ => Phone.Post(End), null, Duration, Timeout.Infinite);
        }

        public void Cancel()
        {
            if (!IsRunning) return;
            foreach (var listener in listeners.ToArray()) listener.OnAnimationCancel(this);
            End();
        }

        void End()
        {
            if (!IsRunning) return;
            timer.Dispose();
            timer = null;
            foreach (var listener in listeners.ToArray()) listener.OnAnimationEnd(this);
        }
    }
}
