/*
 * Pages a ViewPager through carousel flat lines. It builds one bound MvxFrameControl per line on
 * first display and caches it by position, so the frame is reused after DestroyItem detaches it.
 * The cache array is sized from the line count at construction, so positions beyond that size are
 * built but not cached. DisposeViews releases every cached frame and drops the cache, and from
 * then on InstantiateItem builds a fresh frame for every call.
 */
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Support.V4.View;
using Sport.Apps.Core.Vm;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Java.Lang;
using Sport.AppAndroid.Core.Helpers;
using System.Collections.ObjectModel;
using Object = Java.Lang.Object;

namespace Sport.AppAndroid.Core.Adapters
{
    public class SportCarouselHomePageAdapter : PagerAdapter
    {
        private readonly ObservableCollection<AppFlatLine> _flatCarouselLines;
        private readonly Android.App.Activity _context;
        private MvxFrameControl[] _frameControls;

        public SportCarouselHomePageAdapter(Android.App.Activity context, ObservableCollection<AppFlatLine> flatCarouselLines)
        {
            _flatCarouselLines = flatCarouselLines;
            _context = context; 
            _frameControls = new MvxFrameControl[_flatCarouselLines.Count];
        }

        public override bool IsViewFromObject(View view, Object @object)
        {
            // InstantiateItem returns the frame view itself as the page key, so a reference
            // comparison identifies the page.
            return view == @object;
        }

        public override int Count
        {
            get { return _flatCarouselLines == null ? 0 : _flatCarouselLines.Count; }
        }

        public override Object InstantiateItem(ViewGroup container, int position)
        {
            if (_flatCarouselLines == null) return null;
            MvxFrameControl frame;
            // A cached frame is reused only when its position fits inside the array and the slot
            // is filled.
            if (_frameControls != null && _frameControls.Length > position && _frameControls[position] != null)
                frame = _frameControls[position];
            else
            {
                var dataContext = _flatCarouselLines[position];
                var templateId = SportElementLayoutSelector.GetFlatTemplateId(dataContext);
                frame = new MvxFrameControl(templateId, _context, null) { DataContext = dataContext };
                if (_frameControls != null && _frameControls.Length > position)
                {
                    _frameControls[position] = frame;
                }    
            }

            container.AddView(frame);
            return frame;
        }

        public override void DestroyItem(ViewGroup container, int position, Object @object)
        {
            // The frame is only detached, not disposed, so the cached instance can be added again
            // later.
            container.RemoveView((View)@object);
        }

        public void DisposeViews()
        {
            if (_frameControls == null || !_frameControls.Any()) return;
            for (var i = 0; i < _frameControls.Count(); i++)
            {
                if (_frameControls[i] == null)
                    continue;
                // Each cached frame is emptied, disposed and then cleared from its slot.
                _frameControls[i].RemoveAllViews();
                _frameControls[i].Dispose();
                _frameControls[i] = null;
            }
            _frameControls = null;
        }
    }
}
