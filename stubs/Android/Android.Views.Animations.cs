// Stand-in for the Android host (Mono.Android): Android.Views.Animations — view animations; they keep
// their settings and do not run.
using System.Collections.Generic;

namespace Android.Views.Animations
{
    public abstract class Animation : Java.Lang.Object
    {
        /// <summary>Milliseconds.</summary>
        public long Duration { get; set; }
        public long StartOffset { get; set; }
    }

    public class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha) { FromAlpha = fromAlpha; ToAlpha = toAlpha; }

        public float FromAlpha { get; }
        public float ToAlpha { get; }
    }

    /// <summary>
    /// Duration set here stays on the set; Android's AnimationSet passes it down to its animations.
    /// </summary>
    public class AnimationSet : Animation
    {
        private readonly List<Animation> animations = new List<Animation>();

        public AnimationSet(bool shareInterpolator) { ShareInterpolator = shareInterpolator; }

        public bool ShareInterpolator { get; }
        public IList<Animation> Animations => animations;

        public void AddAnimation(Animation a) { animations.Add(a); }
    }
}
