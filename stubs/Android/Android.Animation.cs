// Stand-in for the Android host (Mono.Android): Android.Animation — property animators; they keep
// their settings and state and do not tick.
namespace Android.Animation
{
    public enum ValueAnimatorRepeatMode { Restart = 1 }

    public interface ITypeEvaluator
    {
        Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue);
    }

    public abstract class Animator : Java.Lang.Object
    {
        public bool IsPaused { get; protected set; }
        public bool IsRunning { get; protected set; }

        /// <summary>
        /// Start only sets the flags here; no frame ever advances AnimatedValue, raises an update
        /// or ends the run, whereas Android drives a started animator every frame.
        /// </summary>
        public virtual void Start() { IsRunning = true; IsPaused = false; }
        public virtual void Pause() { if (IsRunning) IsPaused = true; }
    }

    public class ValueAnimator : Animator
    {
        /// <summary>Milliseconds.</summary>
        public long Duration { get; private set; } = 300;
        public int RepeatCount { get; set; }
        public ValueAnimatorRepeatMode RepeatMode { get; set; } = ValueAnimatorRepeatMode.Restart;
        public object AnimatedValue { get; set; }

        public ValueAnimator SetDuration(long duration) { Duration = duration; return this; }

        public class AnimatorUpdateEventArgs : System.EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation) { Animation = animation; }
            public ValueAnimator Animation { get; }
        }
    }
}
