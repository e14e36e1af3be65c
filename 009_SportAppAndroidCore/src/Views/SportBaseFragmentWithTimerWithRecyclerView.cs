/*
 * Binds the timed refresh of SportBaseFragmentWithTimer to an MvxRecyclerViewWithScrollControl and
 * keeps the list's scroll position in the view model's LastScrollPosition. During a refresh,
 * scrolling is locked and a touch listener swallows touches on the rows. OnPause saves the first
 * visible item, and OnResume restores it and re-adds the listener. Each tick restores the position
 * captured before refreshing, shifted by MagicalOffset.
 */
using System;
using System.ComponentModel;
using Android.Support.V7.Widget;
using Android.Views;
using Apps.Core.Infrastructure;
using AppAndroid.Core.Helpers;
using Cirrious.CrossCore.Droid.Platform;
using Sport.Apps.Core.ViewModels;
using Sport.AppAndroid.Core.Adapters;
using Sport.AppAndroid.Core.Controls;

namespace Sport.AppAndroid.Core.Views
{
    public abstract class SportBaseFragmentWithTimerWithRecyclerView : SportBaseFragmentWithTimer
    {
        public abstract MvxRecyclerViewWithScrollControl RecyclerView { get; }

        /// <summary>
        /// Created once per fragment instance, added to the list in OnResume and removed in
        /// OnPause; SetIsRefreshing keeps its flag in step with IsRefreshing.
        /// </summary>
        private readonly MyRecyclerViewOnItemTouchListener _myRecyclerViewOnItemTouchListener;
        
        public SportBaseFragmentWithTimerWithRecyclerView()
        {
            _myRecyclerViewOnItemTouchListener = new MyRecyclerViewOnItemTouchListener();
        }

        private class MyRecyclerViewOnItemTouchListener : RecyclerView.SimpleOnItemTouchListener
        {
            public bool IsRefreshing { private get; set; }

            /// <summary>
            /// Returning true claims the gesture for this listener, whose touch handling does
            /// nothing, so rows get no taps or drags while a refresh runs.
            /// </summary>
            public override bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent @event)
            {
                if (IsRefreshing)
                {
                    return true;
                }

                return base.OnInterceptTouchEvent(rv, @event);
            }
        }

        /// <summary>
        /// Added to a restored position before scrolling: restoring 5 scrolls to 15.
        /// </summary>
        protected virtual int MagicalOffset => 10;

        /// <summary>
        /// Hard cast: a ViewModel of another type throws InvalidCastException.
        /// </summary>
        protected SportBaseWithFlatStickyGroupsViewModel SportBaseWithFlatStickyGroupsViewModel => (SportBaseWithFlatStickyGroupsViewModel)ViewModel;

        protected override void DisableScroll()
        {
            RecyclerView?.DisableScroll();
        }

        protected override void EnableScroll()
        {
            RecyclerView?.EnableScroll();
        }

        protected override bool IsCurrentlyScrolling()
        {
            return RecyclerView?.IsCurrentlyScrolling ?? false;
        }

        public override int GetScrollPostion()
        {
            if (SportBaseWithFlatStickyGroupsViewModel != null)
            {
                var lastScrollPosition = SportBaseWithFlatStickyGroupsViewModel.LastScrollPosition as int?;
                // Only a saved position above 0 is used; 0, -1 or a non-int value falls back to
                // the list's first visible item. For example, a saved 12 returns 12, while a saved
                // 0 reads the list.
                if ((lastScrollPosition ?? -1) > 0) return lastScrollPosition ?? -1;
            }
            return GetScrollPositionFromRecyclerView();
        }

        public override int GetScrollPositionFromRecyclerView()
        {
            // Returns 0 without a list, -1 when the layout manager is not a LinearLayoutManager,
            // and otherwise the first visible adapter position, which is -1 when nothing is shown.
            if (RecyclerView == null) return 0;
            var layoutManager = RecyclerView.GetLayoutManager() as LinearLayoutManager;
            var scrollPosition = layoutManager?.FindFirstVisibleItemPosition() ?? -1;
            return scrollPosition;
        }

        public override void SetScrollPostion(int position)
        {
            try
            {
                if (RecyclerView == null) return;
                var isNotScrolled = true;
                
                if (RecyclerView?.GetLayoutManager() is LinearLayoutManager layoutManager)
                {
                    // Only positions from 1 up to ItemCount - 1 scroll, and the stored value is
                    // the position itself, not the offset one; anything else, including 0 or a
                    // position past the end, records -1.
                    if (position > 0 && layoutManager.ItemCount > position)
                    {
                        var scrollPosition = position + MagicalOffset;
                        isNotScrolled = false;
                        SportBaseWithFlatStickyGroupsViewModel.LastScrollPosition = position;
                        // Posted to the UI thread because this is also reached from the timer's
                        // refresh path.
                        UiHelper.RunOnUiThread(() => layoutManager.ScrollToPosition(scrollPosition));
                    }
                }

                if (isNotScrolled) SportBaseWithFlatStickyGroupsViewModel.LastScrollPosition = -1;
            }
            catch (Java.Lang.Exception ex)
            {
                // Only Java exceptions are caught here; .NET exceptions propagate to the caller.
                ex.LogError(false);
            }
        }


        protected override void SetIsRefreshing(bool isRefreshing)
        {
            base.SetIsRefreshing(isRefreshing);
            // Copies the new flag into the touch listener so that touches are blocked exactly
            // while a refresh runs.
            if (_myRecyclerViewOnItemTouchListener != null)
                _myRecyclerViewOnItemTouchListener.IsRefreshing = IsRefreshing;
        }

        /// <summary>
        /// When FlatStickyNoGroups changes, hands the new list to the adapter if it is a
        /// SportRecyclerAdapter and clears CarouselBindingDone; other property names and other
        /// adapters are ignored.
        /// </summary>
        protected void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {

                case nameof(SportBaseWithFlatStickyGroupsViewModel.FlatStickyNoGroups):
                    if (RecyclerView == null) return;
                    if (RecyclerView.GetAdapter() is SportRecyclerAdapter flatAdapter)
                    {
                        flatAdapter.ItemsSource = SportBaseWithFlatStickyGroupsViewModel.FlatStickyNoGroups;
                        flatAdapter.CarouselBindingDone = false;
                    }
                    break;
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            
            // Any saved int is passed on, but SetScrollPostion only scrolls for values above 0 and
            // rewrites anything else to -1.
            if (SportBaseWithFlatStickyGroupsViewModel?.LastScrollPosition is int)
                SetScrollPostion((int)SportBaseWithFlatStickyGroupsViewModel.LastScrollPosition);
            RecyclerView?.AddOnItemTouchListener(_myRecyclerViewOnItemTouchListener);
        }

        public override void OnPause()
        {
            // Saves the first visible item for OnResume to restore, then detaches the touch
            // listener.
            if (SportBaseWithFlatStickyGroupsViewModel != null) SportBaseWithFlatStickyGroupsViewModel.LastScrollPosition = GetScrollPositionFromRecyclerView();
            RecyclerView?.RemoveOnItemTouchListener(_myRecyclerViewOnItemTouchListener);
            base.OnPause();
        }

        public override void OnDestroyView()
        {
            // Resets to 0 so a recreated view is not scrolled on resume; GetScrollPostion treats 0
            // as no saved position.
            if (SportBaseWithFlatStickyGroupsViewModel != null) SportBaseWithFlatStickyGroupsViewModel.LastScrollPosition = 0;
            base.OnDestroyView();
        }

    }
}
