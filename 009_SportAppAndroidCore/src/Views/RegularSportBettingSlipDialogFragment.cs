/*
 * Declares the MvvmCross view for BettingSlipViewModel by closing
 * SportBettingSlipDialogFragmentBase over the regular recap stake line and bet placement types,
 * adding no members of its own.
 */
using Android.Views;
using Apps.Core.Helpers;
using Cirrious.MvvmCross.ViewModels;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat;
using Sport.Apps.Core.Vm.Flat.It;
using Sport.AppAndroid.Core.Adapters;

namespace Sport.AppAndroid.Core.Views
{
    [MvxViewFor(typeof(BettingSlipViewModel))]
    public class RegularSportBettingSlipDialogFragment : SportBettingSlipDialogFragmentBase<BettingSlipViewModel, AppFlatRecapStakeLine, AppRecapBetPlacementVm>
    {
    }
}
