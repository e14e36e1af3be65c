/*
 * Holds shared property holders for the falling-odds animation: scale shrinks from 1.0 to 0.8 on
 * both axes and alpha fades from 1.0 to 0.3, to be combined into one ObjectAnimator.
 */
using Android.Animation;
using Android.Content.Res;
using Android.Graphics;
using Android.Widget;
using AppAndroid.Core.Helpers;
using Cirrious.CrossCore;

namespace Sport.AppAndroid.Core.Views
{
    public static class AnimationFallingOddsConst
    {
        public static PropertyValuesHolder ScaleDownX = PropertyValuesHolder.OfFloat("scaleX", 1.0f, 0.8f);
        public static PropertyValuesHolder ScaleDownY = PropertyValuesHolder.OfFloat("scaleY", 1.0f, 0.8f);
        public static PropertyValuesHolder Opacity = PropertyValuesHolder.OfFloat("alpha", 1.0f, 0.3f);
    }
}
