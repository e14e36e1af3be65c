/*
 * Forwards a bound int to the Switchtemplatesview's Index.
 */
using System;

using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;
using Global.AppAndroid.Core.Infrastructure.Ui;

namespace Global.AppAndroid.Core.Target
{
	public class MvxSwitchTemplateViewIndexTargetBinding : MvxAndroidTargetBinding
	{
		/// <summary>
		/// Holds the same view that was passed to the base, so the target argument of SetValueImpl
		/// goes unused.
		/// </summary>
		private readonly Switchtemplatesview _switchtemplatesview;

		public MvxSwitchTemplateViewIndexTargetBinding(Switchtemplatesview switchtemplatesview1) : base(switchtemplatesview1)
		{
			_switchtemplatesview = switchtemplatesview1;
		}

		public override Type TargetType
		{
			get { return typeof (int); }
		}

		protected override void SetValueImpl(object target, object value)
		{
			var index = (int) value;
			if(_switchtemplatesview != null) _switchtemplatesview.Index = index;
		}
	}
}
