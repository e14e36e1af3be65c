/*
 * Resolves a bound int drawable resource id to a Drawable for the base ImageView binding.
 */
using System;
using Android.Graphics.Drawables;
using Android.Widget;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;

namespace Global.AppAndroid.Core.Target
{
	public class MvxXmlDrawableTargetBinding : MvxBaseDrawableTargetBinding
	{
		public MvxXmlDrawableTargetBinding(ImageView imageView)
			: base(imageView)
		{
		}

		protected override bool GetDrawable(object value, out Drawable drawable)
		{
			// A null or non-int value throws here; the base's catch logs it and the image is left
			// unchanged.
			var resourceId = (int) value;
			drawable = resourceId != 0
				? AndroidGlobals.ApplicationContext.Resources.GetDrawable(resourceId)
				: null;
			return drawable != null;
		}

		public override Type TargetType
		{
			get { return typeof (int); }
		}
	}
}
