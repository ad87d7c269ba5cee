// Stand-in for Mono.Android (not served here): Android.Animation. Nothing is drawn, so an animation
// has no frames: Start() raises AnimationStart, one update at the final value, then AnimationEnd.
using System;
using Android.Runtime;

namespace Android.Animation
{
    [Register ("android/animation/TimeInterpolator", "", "Android.Animation.ITimeInterpolatorInvoker")]
    public interface ITimeInterpolator : IJavaObject
    {
        float GetInterpolation (float input);
    }

    [Register ("android/animation/Animator", DoNotGenerateAcw = true)]
    public abstract class Animator : Java.Lang.Object
    {
        protected Animator () { }

        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;

        public virtual void Start ()
        {
            AnimationStart?.Invoke (this, EventArgs.Empty);
            OnRun ();
            AnimationEnd?.Invoke (this, EventArgs.Empty);
        }

        private protected virtual void OnRun () { }
    }

    [Register ("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
    public class ValueAnimator : Animator
    {
        readonly float [] values;

        ValueAnimator (float [] values) { this.values = values; }

        public static ValueAnimator OfFloat (params float [] values) => new ValueAnimator (values);

        public Java.Lang.Object AnimatedValue { get; private set; }
        public long Duration { get; private set; }
        public ITimeInterpolator Interpolator { get; private set; }

        public event EventHandler<AnimatorUpdateEventArgs> Update;

        public ValueAnimator SetDuration (long duration)
        {
            Duration = duration;
            return this;
        }

        public void SetInterpolator (ITimeInterpolator value) => Interpolator = value;

        /// <summary>
        /// Duration and Interpolator are stored but not used in this stub: the single update
        /// carries the last value at once, and the end event follows straight away. Android instead
        /// spreads updates over Duration, shaped by the interpolator, and ends the animation later.
        /// </summary>
        private protected override void OnRun ()
        {
            if (values.Length > 0)
                AnimatedValue = new Java.Lang.Float (values [values.Length - 1]);
            Update?.Invoke (this, new AnimatorUpdateEventArgs (this));
        }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs (ValueAnimator animation) { Animation = animation; }
            public ValueAnimator Animation { get; }
        }
    }
}
