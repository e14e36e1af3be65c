/*
 * Resolves a bound drawable resource name to a Drawable for the base ImageView binding.
 */
using System;
using Android.Graphics.Drawables;
using Android.Widget;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;

namespace Global.AppAndroid.Core.Target
{
	public class MvxXmlDrawableNameTargetBinding : MvxBaseDrawableTargetBinding
	{
		public MvxXmlDrawableNameTargetBinding(ImageView imageView) : base(imageView)
		{
		}

		protected override bool GetDrawable(object value, out Drawable drawable)
		{
			// A value that is not a string, null included, makes the base class fall back to the
			// transparent drawable.
			if (!(value is string))
			{
				drawable = null;
				return false;
			}
			var color = (string) value;
			// GetIdentifier returns 0 when no drawable has that name, which also leads to the
			// transparent fallback.
			var resourceId = AndroidGlobals.ApplicationContext.Resources.GetIdentifier(color, "drawable", AndroidGlobals.ApplicationContext.PackageName);
			drawable = resourceId != 0
				? AndroidGlobals.ApplicationContext.Resources.GetDrawable(resourceId)
				: null;
			return drawable != null;
		}

		public override Type TargetType
		{
			get { return typeof (string); }
		}
	}
}
