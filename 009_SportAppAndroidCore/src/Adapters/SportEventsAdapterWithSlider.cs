/*
 * Extends the events adapter so that market carousel lines get a nested ViewPager of selection
 * triplets with a circle page indicator. Every other item binds as it does in the base adapter.
 * For any AppFlatLine, the template id passed in is replaced by one chosen from the line itself.
 */
using Android.Content;
using Android.Support.V4.View;
using Android.Views;
using Sport.AppAndroid.Core.Helpers;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Vm;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using DK.Ostebaronen.Droid.ViewPagerIndicator;

namespace Sport.AppAndroid.Core.Adapters
{
    public class SportEventsAdapterWithSlider : SportEventsAdapter
    {
        private readonly Context _context;
        private IPageIndicator _pageIndicator;

        public SportEventsAdapterWithSlider(Context context, IMvxAndroidBindingContext bindingContext, bool canNavigateOnDetail = false)
        : base(context, bindingContext, canNavigateOnDetail)
        {
            _context = context;
        }

       protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {

            var flatLine = dataContext as AppFlatLine;
            if (flatLine != null)
            {
                // Contexts that are not flat lines keep the template id the caller passed.
                templateId = SportElementLayoutSelector.GetFlatTemplateId(flatLine);
                if (flatLine.FlatLineIdType == FlatLineIdSport.MarketCarousel)
                {
                    var view = base.GetBindableView(convertView, dataContext, templateId);
                    var viewPager = view.FindViewById<ViewPager>(Resource.Id.caroussel_market_selection_viewPager);
                    // A new pager adapter is created on every bind, including when a recycled view
                    // is bound again.
                    var pageAdapter = new SportCarouselMarketTripleSelectionsPageAdapter(_context, (AppFlatMarketCarousel)dataContext);
                    viewPager.Adapter = pageAdapter;
                    // The field keeps only the most recently bound indicator. The indicator is
                    // shown only when there are two or more triplet pages.
                    _pageIndicator = view.FindViewById<CirclePageIndicator>(Resource.Id.caroussel_market_selection_indicator);
                    _pageIndicator.SetViewPager(viewPager);
                    ((View)_pageIndicator).Visibility = pageAdapter.Count > 1 ? ViewStates.Visible : ViewStates.Gone;
                    return view;
                }
            }
            return base.GetBindableView(convertView, dataContext, templateId);
        }
    }
}
