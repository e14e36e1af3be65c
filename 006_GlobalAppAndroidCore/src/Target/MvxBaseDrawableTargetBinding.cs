/*
 * An abstract one-way binding that puts a drawable on an ImageView. Subclasses turn the bound
 * value into a drawable through GetDrawable. When that returns false, the cached transparent
 * drawable is used instead, and any exception is logged.
 */
using System;
using Android.Graphics.Drawables;
using Android.Widget;
using Apps.Core.Infrastructure;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;

namespace Global.AppAndroid.Core.Target
{
	public abstract class MvxBaseDrawableTargetBinding : MvxAndroidTargetBinding
	{
		protected abstract bool GetDrawable(object value, out Drawable bitmap);
		/// <summary>
		/// The cache is static, so every binding instance shares it; it is loaded the first time
		/// any binding needs the fallback.
		/// </summary>
		private static Drawable _transparentDrawable = null;

		private Drawable TransparentDrawable
		{
			get
			{
				if (_transparentDrawable == null)
				{
					var id = AndroidGlobals.ApplicationContext.Resources.GetIdentifier("@android:color/transparent", "drawable", AndroidGlobals.ApplicationContext.PackageName);
					_transparentDrawable = AndroidGlobals.ApplicationContext.Resources.GetDrawable(id);
				}

				return _transparentDrawable;
			}
		}

		protected ImageView ImageView
		{
			get { return (ImageView) Target; }
		}

		protected MvxBaseDrawableTargetBinding(ImageView imageView)
			: base(imageView)
		{
		}

		public override MvxBindingMode DefaultMode
		{
			get { return MvxBindingMode.OneWay; }
		}

		protected override void SetValueImpl(object target, object value)
		{
			var imageView = (ImageView) target;

			try
			{
				Drawable bitmap;
				if (!GetDrawable(value, out bitmap))
				{
					bitmap = TransparentDrawable;
				}

				SetImageDrawable(imageView, bitmap);
			}
			catch (Exception exception)
			{
				Logger.LogError(exception);
			}
		}

		/// <summary>
		/// Overridable hook, so subclasses can change how the drawable is applied to the view.
		/// </summary>
		protected virtual void SetImageDrawable(ImageView imageView, Drawable drawable)
		{
			imageView.SetImageDrawable(drawable);
		}
	}
}
