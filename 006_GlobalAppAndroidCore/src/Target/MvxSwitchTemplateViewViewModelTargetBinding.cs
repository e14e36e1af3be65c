/*
 * Forwards a bound view model to the Switchtemplatesview's ViewModel property.
 */
using System;

using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure.Ui;

namespace Global.AppAndroid.Core.Target
{
	public class MvxSwitchTemplateViewViewModelTargetBinding : MvxAndroidTargetBinding
	{
		private readonly Switchtemplatesview _switchtemplatesview;

		public MvxSwitchTemplateViewViewModelTargetBinding(Switchtemplatesview switchtemplatesview1) : base(switchtemplatesview1)
		{
			_switchtemplatesview = switchtemplatesview1;
		}

		public override Type TargetType
		{
			get { return typeof (IMvxViewModel); }
		}

		protected override void SetValueImpl(object target, object value)
		{
			// A null value passes through as null; a value that does not implement IMvxViewModel
			// throws InvalidCastException.
			var viewModel = (IMvxViewModel) value;
			if(_switchtemplatesview != null) _switchtemplatesview.ViewModel = viewModel;
		}
	}
}
