/*
 * Limits screen for FrLimitsViewModel whose only code passes the limits layout and the limits
 * footer container id to GlobalNavigationFragment.
 */
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels.Fr;

namespace Global.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(FrLimitsViewModel))]
    public class LimitsView : GlobalNavigationFragment<FrLimitsViewModel>
    {
        public LimitsView() : base(Resource.Layout.global_limits_layout, Resource.Id.global_limits_container_footer)
        {
        }
    }
}
