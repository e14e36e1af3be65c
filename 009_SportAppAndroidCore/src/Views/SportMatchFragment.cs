/*
 * Shows a match's markets: OnCreateView inflates the bound match layout and sets up its list as a
 * vertical recycler with a SportRecyclerMatchAdapter on the fragment's view model. The
 * RecyclerView override hands this list to the base class, and Dispose disposes it once.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;
using Cirrious.MvvmCross.ViewModels;
using Sport.AppAndroid.Core.Adapters;
using Sport.AppAndroid.Core.Controls;
using Sport.Apps.Core.ViewModels;
using AppAndroid.Core.Views;

namespace Sport.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(SportMatchViewModel))]
    [Register("sport.appandroid.core.views.SportMatchFragment")]
    public class SportMatchFragment : SportBaseFragmentWithTimerWithRecyclerView
    {
        private MvxRecyclerViewWithScrollControl _marketList;

        public SportMatchViewModel SportMatchViewModel
        {
            get
            {
                // The cast throws if ViewModel is of another type.
                return (SportMatchViewModel)ViewModel;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Inflated without a parent; the view is returned for the framework to attach.
            var view = this.BindingInflate(Resource.Layout.sport_match_layout, null);

            _marketList = view.FindViewById<MvxRecyclerViewWithScrollControl>(Resource.Id.sport_flat_match_list);

            if (_marketList != null)
            {
                // Base class defaults go first; the fixed size, layout manager and adapter below
                // follow them.
                SetRecycledViewDefaults(_marketList);

                _marketList.HasFixedSize = true;
                var layoutManager = new LinearLayoutManager(Activity);

                _marketList.SetLayoutManager(layoutManager);
                var defaultAdapter = new SportRecyclerMatchAdapter((IMvxAndroidBindingContext)BindingContext, null, Activity, ViewModel);

                _marketList.Adapter = defaultAdapter;
            }

            return view;
        }

        /// <summary>
        /// Makes Dispose run its disposal once when called again.
        /// </summary>
        private bool _isDisposed;

        protected override void Dispose(bool disposing)
        {
            if (_isDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (_marketList != null)
                {
                    _marketList.Dispose();
                }
            }
            base.Dispose(disposing);

            _isDisposed = true;
        }

        /// <summary>
        /// Null until OnCreateView finds the list, or when the layout has no such id.
        /// </summary>
        public override MvxRecyclerViewWithScrollControl RecyclerView => _marketList;
    }
}
