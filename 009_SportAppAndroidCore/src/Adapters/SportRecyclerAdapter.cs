/*
 * Feeds an MvvmCross RecyclerView with a flat list made of fixed header rows, then the bound
 * ItemsSource entries, then one footer row. Each row's view type is a layout resource id, which
 * InflateViewForHolder inflates directly, so GetItemViewType decides both the layout and what the
 * row binds to. One header row may be a home carousel ViewPager. It is bound once, its page index
 * is kept in step with the indicator, AutoScrollCarousel moves it forward, and touches raise
 * events that stop or restart the scroll timer. Init must run before the list binds, because it
 * supplies the header layout ids and turns the footer on.
 */
namespace Sport.AppAndroid.Core.Adapters {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::Apps.Core.Infrastructure;

    using Global.Core.ViewModels;

    using Android.App;
    using Android.Support.V4.View;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;

    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.Binding.Droid.BindingContext;
    using Cirrious.MvvmCross.Binding.ExtensionMethods;
    using Cirrious.MvvmCross.Droid.Support.RecyclerView;
    using AppAndroid.Core.Helpers;
    using Apps.Core.Enumerations;
    using Apps.Core.ViewModels;
    using Apps.Core.Vm;

    using DK.Ostebaronen.Droid.ViewPagerIndicator;

    public class SportRecyclerAdapter : MvxRecyclerAdapter {
        #region Fields (10)

        /// <summary>
        /// Once true, BindCarousel returns at once, so the carousel pager and its adapter are set
        /// up a single time; this class sets it but never clears it.
        /// </summary>
        public bool CarouselBindingDone = false;
        private bool _carouselIsCurrentlyTouch = false;


        /// <summary>
        /// Layout resource ids of the header rows, indexed by adapter position; a null list counts
        /// as no headers.
        /// </summary>
        private List<int> _headers;
        private Activity _activity;

        private int _numberOfHeader;
        private bool _thereIsAFooter;
        private IFooterViewModel _footerVm;

        /// <summary>
        /// Current carousel page, updated by the indicator's scroll events and by
        /// AutoScrollCarousel, and restored when the carousel is bound again.
        /// </summary>
        private int _testCarouselIndex;
        private CirclePageIndicator _pageIndicator;
        private ViewPager _viewPagerCarousel;

        #endregion Fields

        #region Constructors (1)

        public SportRecyclerAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext) {}

        #endregion Constructors

        #region Events (2)

        public event EventHandler StopTimerCarouselEvent;
        public event EventHandler StartTimerCarouselEvent;

        #endregion Events

        #region Properties (3)

        /// <summary>
        /// Raises StopTimerCarouselEvent when the value turns true and StartTimerCarouselEvent when
        /// it turns false; setting the same value again raises nothing.
        /// </summary>
        public bool CarouselIsCurrentlyTouch {
            get { return _carouselIsCurrentlyTouch; }
            set {
                if (value != _carouselIsCurrentlyTouch) {
                    var eventHandler = value ? StopTimerCarouselEvent : StartTimerCarouselEvent;
                    if (eventHandler != null) {
                        eventHandler(this, new EventArgs());
                    }
                }
                _carouselIsCurrentlyTouch = value;
            }
        }

        public override int ItemCount {
            get {
                // A null or empty source gives zero rows, so headers and footer are hidden too;
                // otherwise, for example, 2 headers and 5 items give 5 + 2 + 1 = 8 rows.
                if (ItemsSource == null || ItemsSource.Count() == 0)
                    return 0;
                else
                    return ItemsSource.Count() + _numberOfHeader + (_thereIsAFooter ? 1 : 0);
            }
        }

        #endregion Properties

        #region Methods (9)

        // Public Methods (4) 

        public void Init(List<int> headers, Activity activity) {
            // Must be called before binding: it sets the header layout ids and the activity used
            // to build the carousel adapter, and it always turns the footer row on.
            _headers = headers;
            _activity = activity;
            _numberOfHeader = headers == null ? 0 : headers.Count();
            _thereIsAFooter = true;
        }

        public override object GetItem(int position) {
            // Header and footer rows return the adapter's own data context rather than a list
            // item.
            if (IsPositionHeader(position) || IsPositionFooter(position))
                return BindingContext.DataContext;
            else {
                // Item rows are offset by the header count: with 2 headers, position 2 maps to
                // ItemsSource index 0, and an index outside the source gives null.
                var positionToTest = position - _numberOfHeader;
                // check if it is a header or a footer
                return (ItemsSource.Count() > positionToTest && positionToTest >= 0)
                           ? ItemsSource.ElementAt(positionToTest)
                           : null;
            }
        }

        //on vas englober le contenut dans la balise  decrite par la variable layout
        public override int GetItemViewType(int position) {
            if (IsPositionHeader(position)) {
                // A header row's view type is the layout id passed to Init for that position.
                return _headers[position];
            }
            else if (IsPositionFooter(position)) {
                return Resource.Layout.global_footer_layout;
            }
            else {
                var itemAt = GetItem(position);
                // je force le cast to to know it's a flatline vm
                var flatLineVm = itemAt as AppFlatLine;
                // Items that are neither a flat line nor a sticky header, including null, fall
                // through to GetHeaderTemplateId, which picks the normal header layout for them.
                if (flatLineVm != null)
                    return SportElementLayoutSelector.GetFlatTemplateId(flatLineVm);
                else {
                    var headerVm = itemAt as AppStickyHeader;
                    return GetHeaderTemplateId(headerVm);
                }
            }
        }
        public void AutoScrollCarousel() {
            // Runs only when a pager has been found and the home view model shows the carousel
            // indicator.
            if (_viewPagerCarousel == null || BindingContext == null || !(BindingContext.DataContext is SportHomeViewModel) || !(BindingContext.DataContext as SportHomeViewModel).IsCarouselIndicatorVisible)
                return;
            if (_viewPagerCarousel.Adapter == null || _viewPagerCarousel.Adapter.Count == 0)
                return;
            try {
                var totalCount = _viewPagerCarousel.Adapter.Count;
                // Wraps around: with 3 pages, index 2 goes back to 0, and any lower index moves
                // one page forward.
                if (_testCarouselIndex + 1 < totalCount) {
                    _testCarouselIndex++;
                }
                else {
                    _testCarouselIndex = 0;
                }
                _viewPagerCarousel.SetCurrentItem(_testCarouselIndex, true);
            } catch (System.Exception ex) {
                // Errors raised while paging go to the registered error handler and are not passed
                // on to the caller.
                IErrorHandler handler = Mvx.Resolve<IErrorHandler>();
                handler.Handle(ex);
            }
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext) {
            // viewType is a layout resource id (see GetItemViewType), so it is inflated as is,
            // without attaching the view to the parent.
            return bindingContext.BindingInflate(viewType, parent, false);
        }

        // Protected Methods (2) 

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) {
            if (holder == null || position > ItemCount)
                return;
            // get the View in the ViewEntity
            var view = holder.ItemView;
            if (!IsPositionFooter(position)) {
                // The carousel row gets its own one-time binding; every other header and item row
                // takes its value from GetItem.
                if (IsCarousel(position)) {
                    BindCarousel(view, holder);
                }
                else {
                    //elle appelle la DataContext de IMvxRecyclerViewHolder qui va appler class MvxRecyclerViewHolderExtensions pour le changement de DataContext
                    ((IMvxRecyclerViewHolder) holder).DataContext = GetItem(position);
                }
            }
            else {
                // The footer view model is resolved and started on the first footer bind, then
                // reused for every later one.
                if (_footerVm == null) {
                    _footerVm =
                        Cirrious.CrossCore.Mvx.Resolve<Cirrious.MvvmCross.ViewModels.IMvxViewModelLocator>().Load(
                            typeof(IFooterViewModel), null, null) as IFooterViewModel;
                    _footerVm.Start();
                }

                ((IMvxRecyclerViewHolder) holder).DataContext = _footerVm;
            }
        }

        private void BindCarousel(View view, RecyclerView.ViewHolder holder) {
            if (CarouselBindingDone) return;
            //doit etre le premier appelle sinon appel dans getViewType a evitÃ©
            _viewPagerCarousel = view.FindViewById<ViewPager>(Resource.Id.carousel_home_selection_viewPager);
            // Expects the data context to be the home view model. With no carousel lines the
            // method returns before setting CarouselBindingDone, so a later bind tries again.
            var carouselCollection = (BindingContext.DataContext as SportHomeViewModel).FlatCarouselLines;
            if (carouselCollection == null || carouselCollection.Count <= 0)
                return;
            var adapterCarousel = _viewPagerCarousel.Adapter as SportCarouselHomePageAdapter;
            // Views held by an earlier carousel adapter are released before the new adapter
            // replaces it.
            if (adapterCarousel != null) {
                adapterCarousel.DisposeViews();
            }
            //idem : donne le datacontext au viewholder pour le binding
            ((IMvxRecyclerViewHolder) holder).DataContext = BindingContext.DataContext;
            _viewPagerCarousel.Adapter = new SportCarouselHomePageAdapter(_activity, carouselCollection);

            _pageIndicator = view.FindViewById<CirclePageIndicator>(Resource.Id.carousel_home_selection_indicator);
            _pageIndicator.SetViewPager(_viewPagerCarousel);
            // Brings the pager back to the last known page when the carousel is bound again.
            if (_testCarouselIndex > 0) {
                _viewPagerCarousel.SetCurrentItem(_testCarouselIndex, true);
            }

            // Removing the handler before adding it keeps one subscription if BindCarousel runs
            // more than once.
            _pageIndicator.PageScrolled -= OnPageIndicatorOnPageScrolled;
            _pageIndicator.PageScrolled += OnPageIndicatorOnPageScrolled;

            _viewPagerCarousel.Touch -= _viewPagerCarousel_Touch;
            _viewPagerCarousel.Touch += _viewPagerCarousel_Touch;

            CarouselBindingDone = true;
        }

        private void _viewPagerCarousel_Touch(object sender, View.TouchEventArgs e) {
            // Up and Cancel end a touch; any other action counts as touching, which pauses the
            // auto-scroll through the property's events.
            if (e.Event.Action == MotionEventActions.Cancel || e.Event.Action == MotionEventActions.Up) {
                CarouselIsCurrentlyTouch = false;
            }
            else {
                CarouselIsCurrentlyTouch = true;
            }
            // Leaves the event unhandled so the ViewPager still gets the gesture and can swipe.
            e.Handled = false;
        }

        private void OnPageIndicatorOnPageScrolled(object sender, PageScrolledEventArgs args) {
            // Keeps the auto-scroll index on the page the user moved to, so the next automatic
            // step goes on from there.
            _testCarouselIndex = _pageIndicator.CurrentItem;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                //unbind
                if (_pageIndicator != null) {
                    // Detaches the scroll handler, then disposes the indicator and pager and drops
                    // their references.
                    _pageIndicator.PageScrolled -= OnPageIndicatorOnPageScrolled;
                    _pageIndicator.Dispose();
                    _pageIndicator = null;
                }
                if (_viewPagerCarousel != null) {
                    _viewPagerCarousel.Dispose();
                    _viewPagerCarousel = null;
                }
                ItemClick = null;
            }
            base.Dispose(disposing);
        }

        // Private Methods (3) 

        private static int GetHeaderTemplateId(AppStickyHeader header) {
            if (header == null) {
                return Resource.Layout.sport_normal_header_item;
            }
            // Favorites and PopularBets share one layout; a null header and any unlisted type get
            // the normal header layout.
            switch (header.HeaderIdSportType) {
                case FlatHeaderIdSport.Live:
                    return Resource.Layout.sport_lives_header_item;
                case FlatHeaderIdSport.Favorites:
                case FlatHeaderIdSport.PopularBets:
                    return Resource.Layout.sport_popular_header_item;
                case FlatHeaderIdSport.Normal:
                    return Resource.Layout.sport_normal_header_item;
                case FlatHeaderIdSport.Empty:
                    return Resource.Layout.sport_empty;
                default:
                    return Resource.Layout.sport_normal_header_item;
            }
        }

        private bool IsPositionHeader(int position) {
            // Headers take positions 0 up to _numberOfHeader - 1.
            return position < _numberOfHeader;
        }

        private bool IsCarousel(int position) {
            if (_numberOfHeader == 0 || !IsPositionHeader(position))
                return false;
            // A header row is the carousel when its layout id is the home carousel layout.
            return (_headers[position] == Resource.Layout.sport_home_carousel_layout);
        }

        private bool IsPositionFooter(int position) {
            if (!_thereIsAFooter)
                return false;
            // The footer is the last row, so its position follows ItemCount; with 8 rows it is
            // position 7.
            return position == ItemCount - 1;
        }

        #endregion Methods


    }
}
