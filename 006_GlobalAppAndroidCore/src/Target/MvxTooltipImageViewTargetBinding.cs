/*
 * A one-way binding that sets a TooltipImageView's text from a string.
 */
using System;
using Global.AppAndroid.Core.Infrastructure.Ui.Tooltip;

using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;

namespace Global.AppAndroid.Core.Target
{
	public class MvxTooltipImageViewTargetBinding : MvxAndroidTargetBinding
	{
		public const string Property = "Text";

		public MvxTooltipImageViewTargetBinding(TooltipImageView tooltip) : base(tooltip)
		{
		}

		/// <summary>
		/// Because of the "as" cast, any value that is not a string reaches SetText as null.
		/// </summary>
		protected override void SetValueImpl(object target, object value)
		{
			((TooltipImageView)target).SetText(value as string);
		}

		public override Type TargetType
		{
			get { return typeof (string); }
		}

		public override MvxBindingMode DefaultMode
		{
			get { return MvxBindingMode.OneWay; }
		}
	}
}
