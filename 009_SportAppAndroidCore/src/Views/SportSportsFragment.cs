/*
 * Shows sports in an accordion and adds a footer below it. GetFooter inflates the footer container
 * and calls the activity's IncludeFooter for SportSportsViewModel with the container id. The
 * footer is added only when both it and the accordion exist.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using AppAndroid.Core.MvvmCross.Binding.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure.Ui;
using AppAndroid.Core.Views;
using Sport.Apps.Core.ViewModels;

namespace Sport.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(SportSportsViewModel))]
    [Register("sport.appandroid.core.views.SportSportsFragment")]
    public class SportSportsFragment : BaseFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.sport_sports_layout, null);
            // Null if the layout has no accordion with this id, and then no footer is added.
            var accordionView = view.FindViewById<MvxAccordionView>(Resource.Id.sport_sports_accordion);

            var footer = GetFooter();
            if (footer != null && accordionView != null)
            {
                accordionView.AddFooterView(footer);
            }

            return view;
        }

        private View GetFooter()
        {
            // Inflated without a parent, so the accordion can add it as its footer.
            View footer = Activity.LayoutInflater.Inflate(Resource.Layout.sport_sports_footer_container_layout, null);
            if (footer != null)
            {
                // Runs only when inflation returned a view.
                Activity.IncludeFooter<SportSportsViewModel>(Resource.Id.sport_sports_footer_container);
            }

            return footer;
        }
    }
}
