/*
 * Builds a no-title dialog whose ViewPager shows one inflated layout per help page, with the
 * layout ids coming from the IDocumentsSendHelpViewProvider resolved through Mvx each time the
 * view is created. The nested adapter inflates a page when the pager asks for it and removes it
 * when the pager drops it. The optional circle indicator follows the same pager, and the close
 * image runs the view model's CloseCommand.
 */
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using AppAndroid.Core.Views;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using DK.Ostebaronen.Droid.ViewPagerIndicator;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    /// <summary>
    /// Dialog paging through the help pages for sending documents (the market's
    /// IDocumentsSendHelpViewProvider gives them), with a page indicator and a close image.
    /// </summary>
    public class DocumentsSendHelpView : MvxBaseDialogFragment<DocumentsSendHelpViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.global_documents_send_help_layout, null);
            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

            var pager = view.FindViewById<ViewPager>(Resource.Id.global_documents_send_help_viewPager);
            // The provider's array is read once here and kept by the adapter, so its length is the
            // page count and its order the page order; the five ids of the default provider give
            // five pages.
            pager.Adapter = new HelpPagesAdapter(Mvx.Resolve<IDocumentsSendHelpViewProvider>().GetFragmentIds());
            // The null-conditional call lets a layout without the indicator still show the pages.
            view.FindViewById<CirclePageIndicator>(Resource.Id.global_documents_send_help_viewPagerIndicator)?.SetViewPager(pager);
            view.FindViewById(Resource.Id.global_documents_send_help_close_image).Click += (s, e) => ViewModel.CloseCommand.Execute(null);

            return view;
        }

        /// <summary>
        /// One page per help layout, in the provider's order.
        /// </summary>
        private class HelpPagesAdapter : PagerAdapter
        {
            private readonly int[] _layoutIds;

            public HelpPagesAdapter(int[] layoutIds)
            {
                _layoutIds = layoutIds;
            }

            public override int Count
            {
                get { return _layoutIds.Length; }
            }

            public override bool IsViewFromObject(View view, Java.Lang.Object @object)
            {
                // InstantiateItem returns the inflated page itself as the key, so a view matches a
                // key only when they are the same object.
                return view == @object;
            }

            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                var page = LayoutInflater.From(container.Context).Inflate(_layoutIds[position], container, false);
                container.AddView(page);
                return page;
            }

            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            {
                container.RemoveView((View)@object);
            }
        }
    }
}
