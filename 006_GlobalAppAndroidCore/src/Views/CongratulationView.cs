/*
 * Congratulation screen tied to PtCongratulationViewModel through MvxViewFor, reusing
 * GlobalNavigationFragment with the congratulation layout and its footer container id.
 */
using System.Diagnostics.CodeAnalysis;
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels.LegalAuthentication.Pt;

namespace Global.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(PtCongratulationViewModel))]
    public class CongratulationView : GlobalNavigationFragment<PtCongratulationViewModel>
    {
        /// <summary>
        /// Both resource ids go to the base constructor, and this type keeps no fields or handlers
        /// of its own.
        /// </summary>
        public CongratulationView()
            : base(Resource.Layout.global_congratulation_layout, Resource.Id.global_congratulation_container_footer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base-built view is returned without changes.
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            return view;
        }
    }
}
