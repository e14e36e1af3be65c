/*
 * Pages a ViewPager through a market carousel's triplets. Each page is a vertical LinearLayout
 * that holds one bound frame per selection in Triplet[position]. A page is rebuilt every time it
 * is instantiated, and a destroyed page is removed and disposed, so nothing is kept between
 * visits.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Support.V4.View;
using Android.Widget;
using Sport.Apps.Core.Vm;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Java.Lang;
using Sport.AppAndroid.Core.Helpers;

namespace Sport.AppAndroid.Core.Adapters
{
    public class SportCarouselMarketTripleSelectionsPageAdapter : PagerAdapter
    {
        private readonly Context _context;
        private readonly AppFlatMarketCarousel _dataContext;

        public SportCarouselMarketTripleSelectionsPageAdapter(Context context, AppFlatMarketCarousel dataContext)
        {
            _context = context;
            _dataContext = dataContext;
        }

        public override bool IsViewFromObject(View view, Object @object)
        {
            return view == @object;
        }

        public override int Count
        {
            get { return _dataContext.Triplet.Count; }
        }

        public override Object InstantiateItem(ViewGroup container, int position)
        {
            var pageLayout = new LinearLayout(_context, null) {Orientation = Orientation.Vertical};
            foreach (var selection in _dataContext.Triplet[position].Selections)
            {
                // The template is chosen per selection, so selections on one page can use
                // different layouts.
                var templateId = SportElementLayoutSelector.GetFlatTemplateId(selection);
                var frame = new MvxFrameControl(templateId, _context, null) { DataContext = selection };
                pageLayout.AddView(frame);
            }
            container.AddView(pageLayout);
            return pageLayout;
        }

        public override void DestroyItem(ViewGroup container, int position, Object @object)
        {
            var view = (View)@object;
            container.RemoveView(view);
            // Disposal follows removal, so the page is no longer attached to the container when it
            // is released.
            view.Dispose();
        }
    }
}
