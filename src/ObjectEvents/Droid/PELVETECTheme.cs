using Android.Content.Res;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.Views;
using Android.Views.Animations;
using Android.Graphics;

namespace ObjectEvents.Droid
{
    /// <summary>
    /// Static helpers that give image buttons a fade in then fade out.
    /// </summary>
    public class PELVETECTheme
    {

        /// <summary>
        /// Does nothing with its arguments and always returns true.
        /// </summary>
        public bool ThemeButton(Button button, GradientDrawable g)
        {
            return true;
        }

        /// <summary>
        /// Fades in over 100 ms, then fades out from 1000 ms to 2000 ms, with a gap of about 900 ms
        /// at full opacity.
        /// </summary>
        public static bool ButtonBackAnimation(ImageButton button)
        {

            Animation animationFadeIn = new AlphaAnimation(0.0f, 1.0f);
            animationFadeIn.Duration = 100;

            Animation animationFadeOut = new AlphaAnimation(1.0f, 0.0f);
            // StartOffset is the time slapsed before starting animation.
            animationFadeOut.StartOffset = 1000;
            animationFadeOut.Duration = 1000;

            // AnimationSet Combines multiple different animations to one and apply on Control. Here i have combined two aniamtions, 1- ImageFadeIn, 2- ImageFadeOut
            var animationSet = new AnimationSet(true);
            animationSet.AddAnimation(animationFadeIn);
            animationSet.AddAnimation(animationFadeOut);

            // Assigns AnimationSet to Image Animation
            button.Animation = animationSet;
            return true;
        }

        /// <summary>
        /// Same sequence with a 1000 ms fade-in; the fade-out starts as the fade-in ends, so the
        /// button never rests at full opacity.
        /// </summary>
        public static bool ButtonBackAnimation1(ImageButton button)
        {

            Animation animationFadeIn = new AlphaAnimation(0.0f, 1.0f);
            animationFadeIn.Duration = 1000;

            Animation animationFadeOut = new AlphaAnimation(1.0f, 0.0f);
            // StartOffset is the time slapsed before starting animation.
            animationFadeOut.StartOffset = 1000;
            animationFadeOut.Duration = 1000;

            // AnimationSet Combines multiple different animations to one and apply on Control. Here i have combined two aniamtions, 1- ImageFadeIn, 2- ImageFadeOut
            var animationSet = new AnimationSet(false);
            animationSet.AddAnimation(animationFadeIn);
            animationSet.AddAnimation(animationFadeOut);

            // Assigns AnimationSet to Image Animation
            button.Animation = animationSet;
            return true;
        }
    }
}
