/*
 * Promotions screen in the side menu. A RecyclerView lists the view model's promotions, and the
 * nested adapter adds one footer row after them, bound to a footer view model it loads and starts
 * itself. Row layout ids double as view types. Whichever IPromotionListItemProvider is registered
 * decides whether item titles show, and the two providers at the end show or hide them. A failure
 * while setting up the list in OnCreateView goes to the resolved error handler, and the view is
 * still returned.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Binding.ExtensionMethods;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;
using Cirrious.MvvmCross.Droid.FullFragging;
using Global.Core.ViewModels.SideMenu;
using AppAndroid.Core.Infrastructure;
using Apps.Core.Infrastructure;
using System.Diagnostics.Contracts;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Localization;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views.SideMenu
{
    [MvxOwnedViewModelFragment]
    public class PromotionsView
        : GlobalNavigationFragment<PromotionsViewModel>
    {
        public PromotionsView()
            : base(Resource.Layout.global_sidemenu_promotions_layout, Resource.Id.global_promotions_container_footer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            try
            {
                var promotionsList = view.FindViewById<MvxRecyclerView>(Resource.Id.global_sidemenu_promotions_list);

                // The adapter shares the fragment's binding context, and its items are the view
                // model's Promotions.
                promotionsList.Adapter = new PromotionsListAdapter((IMvxAndroidBindingContext)BindingContext)
                {
                    ItemsSource = ViewModel.Promotions
                };
            }
            catch (Exception exception)
            {
                // The exception is handed to the error handler instead of being thrown, so the
                // screen still appears, possibly without its list.
                ErrorHandler.Handle(exception);
            }

            return view;
        }

        private Apps.Core.Infrastructure.IErrorHandler _errorHandler;

        private Apps.Core.Infrastructure.IErrorHandler ErrorHandler
        {
            // Resolved from the IoC container on first use, then cached.
            get { return _errorHandler ?? (_errorHandler = Mvx.Resolve<Apps.Core.Infrastructure.IErrorHandler>()); }
        }

        private class PromotionsListAdapter : MvxRecyclerAdapter
        {
            private readonly IFooterViewModel _footerViewModel;
            private readonly IPromotionListItemProvider _itemProvider;

            public PromotionsListAdapter(IMvxAndroidBindingContext bindingContext)
                : base(bindingContext)
            {
                // The footer view model is loaded through the locator with no parameters or saved
                // state and started once here, so every footer row binds to this one instance.
                _footerViewModel = (IFooterViewModel)Mvx.Resolve<IMvxViewModelLocator>().Load(typeof(IFooterViewModel), null, null);
                _itemProvider = Mvx.Resolve<IPromotionListItemProvider>();
                _footerViewModel.Start();
            }

            public override int ItemCount
            {
                get
                {
                    // One extra slot holds the footer. Example: 3 promotions give 4 rows with the
                    // footer at position 3; an empty list gives only the footer, at 0.
                    return ItemsSource.Count() + 1;
                }
            }

            private bool IsFooterPosition(int position)
            {
                return position == ItemCount - 1;
            }

            public override int GetItemViewType(int position)
            {
                // The layout resource id is the view type, and InflateViewForHolder inflates it
                // directly.
                if (IsFooterPosition(position))
                    return Resource.Layout.global_footer_layout;

                return Resource.Layout.global_sidemenu_promotion_item_layout;
            }

            protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
            {
                // Inflated against the parent for its layout params but not attached to it; the
                // RecyclerView attaches it.
                var view = bindingContext.BindingInflate(viewType, parent, false);

                var titleLabel = view.FindViewById<TextView>(Resource.Id.global_promotions_list_item_title);

                // When the inflated layout has no title view, FindViewById gives null and the
                // layout is left as it is.
                if (titleLabel != null)
                    titleLabel.Visibility = _itemProvider.GetTitleVisibility();

                return view;
            }

            /// <summary>
            /// The DataContext comes from GetItem instead of ItemsSource, so the footer position
            /// binds to the footer view model.
            /// </summary>
            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                ((IMvxRecyclerViewHolder)holder).DataContext = GetItem(position);
            }

            public override object GetItem(int position)
            {
                // The footer check comes first because ItemsSource has no entry for the last
                // position.
                if (IsFooterPosition(position))
                    return _footerViewModel;

                return base.GetItem(position);
            }
        }
    }

    /// <summary>
    /// Keeps promotion titles visible.
    /// </summary>
    public class PromotionListItemProvider : IPromotionListItemProvider
    {
        public ViewStates GetTitleVisibility()
        {
            return ViewStates.Visible;
        }
    }

    /// <summary>
    /// Hides promotion titles; Gone also frees the space they would take in the row.
    /// </summary>
    public class PromotionListHiddenItemProvider : IPromotionListItemProvider
    {
        public ViewStates GetTitleVisibility()
        {
            return ViewStates.Gone;
        }
    }
}
