/*
 * Drives a RecyclerView that shows optional header rows, a flattened list of match and market
 * lines, and a trailing footer row. Positions run headers first, then items offset by the header
 * count, then the footer last; GetItem and GetItemViewType translate positions along that layout.
 * Each view type is itself a layout resource id, which InflateViewForHolder inflates directly.
 * OnBindViewHolder sets the row's DataContext and then adds extra behavior by row kind: a web
 * scoreboard for headers, a paged selection carousel, favorite toggling on match headers, and a
 * toggling button on market headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Android.App;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.ExtensionMethods;
using Cirrious.MvvmCross.ViewModels;
using DK.Ostebaronen.Droid.ViewPagerIndicator;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Global.Core.ViewModels;
using Sport.AppAndroid.Core.Controls;
using Sport.AppAndroid.Core.Helpers;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.Vm;


namespace Sport.AppAndroid.Core.Adapters
{
    public class SportRecyclerMatchAdapter : MvxRecyclerAdapter
    {
        private readonly IMvxViewModel _vm;
        IPageIndicator _pageIndicator;

        private readonly bool _thereIsAFooter;
        private IFooterViewModel _footerVm;
        /// <summary>
        /// Holds the layout resource ids of the header rows in display order; each id also serves
        /// as that row's view type.
        /// </summary>
        private readonly List<int> _headers;
        private readonly Activity _activity;
        private readonly int _numberOfHeader;
        private SportLiveViewModel _sportLiveViewModel;
        /// <summary>
        /// Maps each bound favorite icon to the header it shows, so a click on a recycled icon acts
        /// on the header most recently bound to it.
        /// </summary>
        private readonly Dictionary<View, AppFlatMatchHeaderVm> _favoriteHeaders = new Dictionary<View, AppFlatMatchHeaderVm>();

        public SportRecyclerMatchAdapter(IMvxAndroidBindingContext bindingContext, List<int> headers, Activity activity, IMvxViewModel vm) : base(bindingContext)
        {
            this._headers = headers;
            this._activity = activity;
            this._vm = vm;
            _numberOfHeader  = headers == null ? 0 : headers.Count();
            _thereIsAFooter= true;
        }

        public override int ItemCount
        {
            // Example: 2 headers and 5 items give 8 rows, with positions 0-1 as headers, 2-6 as
            // items 0-4 and 7 as the footer. With no items the count is 0, so the headers and
            // footer are hidden too.
            get
            {
                if (this.ItemsSource == null || ItemsSource.Count() == 0)
                    return 0;
                else
                    return this.ItemsSource.Count() + _numberOfHeader + (_thereIsAFooter?1:0);
            }
        }

        public override object GetItem(int position)
        {
            if (IsPositionFooter(position))
            {
                // The footer view model is resolved through the view model locator and started
                // only once; the same instance is returned for every later footer bind.
                if (_footerVm == null)
                {
                    _footerVm = (IFooterViewModel)Mvx.Resolve<IMvxViewModelLocator>().
                        Load(typeof(IFooterViewModel),null,null);
                    _footerVm.Start();
                }
                return _footerVm;
            }
            else if (IsPositionHeader(position))
            {
                // Header rows bind to the adapter's own data context rather than to an item.
                return BindingContext.DataContext;
            }
            else
                return this.ItemsSource.ElementAt(position - _numberOfHeader);
        }

        public override int GetItemViewType(int position)
        {
            if (IsPositionHeader(position))
            {
                return _headers[position];
            }
            else if (IsPositionFooter(position))
            {
                return Resource.Layout.global_footer_layout;
            }
            else
            {
                // Items that are not AppFlatLine reach the layout selector as null.
                var line = GetItem(position) as AppFlatLine;
                return SportElementLayoutSelector.GetFlatTemplateId(line);
            }
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            return bindingContext.BindingInflate(viewType, parent, false);
        }

        /// <summary>
        /// The base binding is not called here; the data context is set directly, and row-specific
        /// wiring follows.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            View view = holder.ItemView;
            var dataContext = GetItem(position);
            ((IMvxRecyclerViewHolder)holder).DataContext = dataContext;

            if (IsPositionHeader(position))
            {
                BindScoreboard(view);
            }
            else
            {
                var flatLineId = FlatLineIdSport.None;
	 
                var flatLine = dataContext as AppFlatLine;
                if (flatLine != null)
                {
                    flatLineId = flatLine.FlatLineIdType;
                }
                // Lines that are not AppFlatLine fall back to None, and line kinds not listed get
                // no wiring beyond the data context.
                switch (flatLineId)
                {
                    case FlatLineIdSport.MarketCarousel:
                        BuildViewHolderMarketCarousel(view, dataContext);
                        break;
                    case FlatLineIdSport.MatchHeader:
                        BuildViewHolderMatchHeader(dataContext,view);
                        break;
                    case FlatLineIdSport.MarketHeader:
                        BuildViewHolderMarketHeader(dataContext, view);
                        break;
                }
            }
        }

        private void BuildViewHolderMarketHeader(object dataContext, View inflatedView)
        {
            var appFlatMarketHeaderVm = dataContext as AppFlatMarketHeaderVm;
            ImageButton buttonReasonsToBet = inflatedView.FindViewById<ImageButton>(Resource.Id.sport_bet_reasonstobet);
            // The off icon is shown while reasons are visible, and the on icon otherwise.
            if (appFlatMarketHeaderVm != null && appFlatMarketHeaderVm.IsReasonToBetVisible)
            {
                buttonReasonsToBet.SetBackgroundResource(Resource.Drawable.sport_stats_icon_off);
            }
            else
            {
                buttonReasonsToBet.SetBackgroundResource(Resource.Drawable.sport_stats_icon_on);
            }
            // Removing the handler before adding it keeps a recycled button from collecting one
            // handler per bind.
            buttonReasonsToBet.Click -= OnReasonsToEvsaVelk;
            buttonReasonsToBet.Click += OnReasonsToEvsaVelk;
        }

        private void BuildViewHolderMatchHeader(object dataContext, View inflatedView)
        {
            var appFlatMatchHeaderVm = dataContext as AppFlatMatchHeaderVm;
            if (appFlatMatchHeaderVm == null) return;

            // Each favorite icon keeps the header it was bound to, so its click acts on that
            // header's competition.
            ImageView favorite = inflatedView.FindViewById<ImageView>(Resource.Id.sport_compet_favorite_icon);
            // Overwriting the entry on each rebind keeps the icon pointing at its current header.
            _favoriteHeaders[favorite] = appFlatMatchHeaderVm;
            favorite.Click -= OnFavoriteIconClick;
            favorite.Click += OnFavoriteIconClick;
        }

        private void BuildViewHolderMarketCarousel(View inflatedView, object dataContext)
        {
            ViewPager pager = inflatedView.FindViewById<ViewPager>(Resource.Id.caroussel_market_selection_viewPager);
            // A new page adapter is created on every bind, built from the carousel line's data.
            SportCarouselMarketTripleSelectionsPageAdapter adapter = new SportCarouselMarketTripleSelectionsPageAdapter(_activity, (AppFlatMarketCarousel)dataContext);

            pager.Adapter = adapter;

            // The field keeps only the most recently bound carousel's indicator. The indicator is
            // hidden when the carousel has a single page.
            _pageIndicator = inflatedView.FindViewById<CirclePageIndicator>(Resource.Id.caroussel_market_selection_indicator);
            _pageIndicator.SetViewPager(pager);
            ((View)_pageIndicator).Visibility = adapter.Count > 1 ? ViewStates.Visible : ViewStates.Gone;
        }

        private void BindScoreboard(View view)
        {
            BindableWebView rmAppLiveScoreboardView = view.FindViewById<BindableWebView>(Resource.Id.live_scoreboard_webview_id);
            SimpleViewClient webClient = new SimpleViewClient();
            _sportLiveViewModel = _vm as SportLiveViewModel;
            // Without a SportLiveViewModel, the web view gets neither a client nor a view model.
            if (_sportLiveViewModel == null)
                return;
            // Gives the web view the parent of the app's files directory as its file path.
            rmAppLiveScoreboardView.ActivityFileDirPath = _activity.FilesDir.ParentFile.Path;
            rmAppLiveScoreboardView.ViewModel = _sportLiveViewModel.LiveScoreboardViewModel;
            webClient.WebViewLoaded -= OnWebViewLoaded;
            webClient.WebViewLoaded += OnWebViewLoaded;
            rmAppLiveScoreboardView.SetWebViewClient(webClient);
        }

        private void OnWebViewLoaded(object sender, EventArgs e)
        {
            // Flags the scoreboard as loaded on the live view model captured by the latest header
            // bind.
            _sportLiveViewModel.ScoreboardWebviewLoaded = true;
        }

        private void OnFavoriteIconClick(object sender, EventArgs e)
        {
            var favoritesViewModel = _vm as IToggleFavoriteViewModel;
            AppFlatMatchHeaderVm headerVm;
            // Toggles only when the view model supports favorites, the clicked icon was bound to a
            // header, and that header has a positive competition id.
            if (favoritesViewModel != null && _favoriteHeaders.TryGetValue((View)sender, out headerVm) && headerVm.CompetitionId > 0)
            {
                favoritesViewModel.ToggleFavoriteAsync(headerVm.CompetitionId, headerVm.CompetitionName);
              
            }
        }

        private void OnReasonsToEvsaVelk(object sender, EventArgs e)
        {
            var imgButton = (ImageButton)sender;
            // Flips the selected state of the clicked button itself.
            imgButton.Selected = !imgButton.Selected;
        }

        /// <summary>
        /// The footer is always the last position, so this depends on ItemCount; with no items
        /// there is no position to match.
        /// </summary>
        private bool IsPositionFooter(int position)
        {
            if (!this._thereIsAFooter)
                return false;
            else
                return position == ItemCount - 1;
        }

        private bool IsPositionHeader(int position)
        {
            return position < this._numberOfHeader;
        }
    }
}
