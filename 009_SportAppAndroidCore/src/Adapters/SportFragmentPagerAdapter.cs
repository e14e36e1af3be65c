/*
 * Supplies the tab pages of a view pager from a list of fragment descriptors, creating each page's
 * fragment and view model on demand and binding them together. GetItem builds a real fragment only
 * for positions within the prefetch range around CurrentDisplayedItem, and caches it in an array
 * that runs parallel to the descriptor list. It constructs the descriptor's view model through the
 * IoC container if the descriptor has none, starts it when its data is not loaded yet, and sets it
 * as the fragment's DataContext. Tab headers are inflated from a layout bound to the same
 * descriptor.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Support.V4.View;
using Android.Views;
using AppAndroid.Core.MvvmCross.Binding;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Global.Core.ViewModels;
using Sport.Apps.Core.ViewModels;

namespace Sport.AppAndroid.Core.Adapters
{
    public class SportFragmentPagerAdapter : Android.Support.V13.App.FragmentStatePagerAdapter, com.refractored.ICustomTabProvider
    {
        private readonly Context _context;
        private readonly List<SportFragmentInfo> _sportFragmentsInfos;
        /// <summary>
        /// Holds one slot per descriptor, filled lazily by GetItem. It is sized once in the
        /// constructor, so the descriptor list must not grow afterwards or indexing by position
        /// goes past its end.
        /// </summary>
        private readonly Fragment[] _fragments;
        /// <summary>
        /// Stays 0 with the three-argument constructor, so once CurrentDisplayedItem is set only
        /// that exact position gets a real fragment.
        /// </summary>
        private readonly int _prefetchRange;
        /// <summary>
        /// A value of -1 turns off the range check in GetItem, so every position is built.
        /// </summary>
        public int CurrentDisplayedItem = -1;

        public SportFragmentPagerAdapter(Context context, FragmentManager fm, List<SportFragmentInfo> sportFragmentsInfos)
            : base(fm)
        {
            _context = context;
            _sportFragmentsInfos = sportFragmentsInfos;
            _fragments = new Fragment[_sportFragmentsInfos.Count];
        }

        public SportFragmentPagerAdapter(Context context, FragmentManager fm, List<SportFragmentInfo> sportFragmentsInfos, int prefetchRange)
            : base(fm)
        {
            _context = context;
            _sportFragmentsInfos = sportFragmentsInfos;
            _prefetchRange = prefetchRange;
            _fragments = new Fragment[_sportFragmentsInfos.Count];
        }

        public override int Count
        {
            get { return _sportFragmentsInfos.Count; }
        }

        public override Fragment GetItem(int position)
        {
            //Only instantiate fragment if in the _prefetchRange
            var isFragmentOutOfPrefetchRange = CurrentDisplayedItem > -1 && (position < CurrentDisplayedItem - _prefetchRange || position > CurrentDisplayedItem + _prefetchRange);
            // Example: with CurrentDisplayedItem 3 and a range of 1, positions 2, 3 and 4 get real
            // fragments, while position 5 gets a plain empty Fragment that is not cached.
            Fragment sportFragment;
            if (!isFragmentOutOfPrefetchRange)
            {
                var sportFragmentInfo = GetSportfragmentInfoAtPosition(position);

                if (_fragments[position] == null)
                {
                    sportFragment = Fragment.Instantiate(_context, sportFragmentInfo.FragmentType);
                    _fragments[position] = sportFragment;
                }
                else
                {
                    sportFragment = _fragments[position];
                }

                // Descriptors keep their view model across calls, so it is built only once. The
                // type name must resolve through Type.GetType, and the result must be a
                // SportBaseViewModel or the cast throws.
                if (sportFragmentInfo.ViewModel == null)
                {
                    sportFragmentInfo.ViewModel = (SportBaseViewModel) Mvx.IocConstruct(System.Type.GetType(sportFragmentInfo.ViewModelType));
                }

                var viewModelAsSport = sportFragmentInfo.ViewModel as SportBaseViewModel;
                // With a NavigationId, the id is pushed first and the model starts whenever its
                // data is not loaded, even while it is loading. Without an id, it starts only if
                // it is neither loaded nor loading. A view model of any other type is started on
                // every call.
                if (sportFragmentInfo.NavigationId != 0 && viewModelAsSport != null)
                {
                    viewModelAsSport.NavigationId = sportFragmentInfo.NavigationId;
                    if (!viewModelAsSport.DataLoadingDone)
                    {
                        sportFragmentInfo.ViewModel.Start();
                    }
                }
                else if (viewModelAsSport != null)
                {
                    if (!viewModelAsSport.DataLoadingDone && !viewModelAsSport.IsLoading)
                        sportFragmentInfo.ViewModel.Start();
                }
                else
                {
                    sportFragmentInfo.ViewModel.Start();
                }
                

                ((MvxFragment)sportFragment).DataContext = sportFragmentInfo.ViewModel;
            }
            else
            {
                sportFragment = new Fragment();
            }
            return sportFragment;
        }

        private SportFragmentInfo GetSportfragmentInfoAtPosition(int position)
        {
           return _sportFragmentsInfos.ElementAt(position);
        }

        public View GetCustomTabView(ViewGroup parent, int position)
        {
            // The context must be an IMvxBindingContextOwner, and the tab title layout is bound
            // directly to the descriptor at that position.
            return ((IMvxBindingContextOwner)_context).BindingInflate(Resource.Layout.sport_container_tabs_title, GetSportfragmentInfoAtPosition(position));
        }

        public delegate void MyEventHandlerGoToThisIndexPosition(IndexArgs e);
    }
}
