/*
 * Feeds the sport events view model's sticky groups to the expandable list base and chooses a
 * header layout for each header type. On a child tap, it navigates to the tapped flat line through
 * NavigationHelper. The binding context's DataContext must already be an ISportEventsViewModel at
 * construction, because the cast and the read of FlatStickyGroups both happen there.
 */
using Android.Content;
using Android.Views;
using Apps.Core.Infrastructure;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.Vm;

namespace Sport.AppAndroid.Core.Adapters
{
    public class SportEventsAdapter : ExpandableListBaseAdapter
    {
        private readonly ISportEventsViewModel _sportEventsViewModel;

        public SportEventsAdapter(Context context, IMvxAndroidBindingContext bindingContext, bool canNavigateOnDetail = false)
        : base(context, bindingContext)
        {
            CanNavigateOnDetail = canNavigateOnDetail;
            _sportEventsViewModel = (ISportEventsViewModel)bindingContext.DataContext;
            Groups = _sportEventsViewModel.FlatStickyGroups;
        }

        private global::Apps.Core.Infrastructure.IErrorHandler _errorHandler
        {
            // Resolved from the Mvx container on every access rather than stored.
            get { return Mvx.Resolve<global::Apps.Core.Infrastructure.IErrorHandler>(); }
        }

        public override int GetGroupTemplateId(AppStickyHeader header)
        {
            // PopularBets and Favorites share one layout, and any header type that is not listed
            // gets the normal header layout.
            switch (header.HeaderIdSportType)
            {
                case FlatHeaderIdSport.Live:
                    return Resource.Layout.sport_lives_header_item;
                case FlatHeaderIdSport.PopularBets:
                case FlatHeaderIdSport.Favorites:
                    return Resource.Layout.sport_popular_header_item;
                case FlatHeaderIdSport.Empty:
                    return Resource.Layout.sport_empty;
                default:
                    return Resource.Layout.sport_normal_header_item;
            }
        }

        /// <summary>
        /// Being async void, this handler catches navigation failures itself and passes them to the
        /// error handler, since no caller can observe them.
        /// </summary>
        public async override void OnClick(View view)
        {
            try
            {
                var listItemView = view as MvxListItemView;
                // Taps on views that are not bound list item views, or that do not hold an
                // AppFlatLine, are ignored.
                if (listItemView != null && listItemView.BindingContext != null)
                {
                    var box = listItemView.BindingContext.DataContext as AppFlatLine;
                    if (box != null)
                    {
                        await NavigationHelper.NavigateToAsync(box, _sportEventsViewModel);
                    }
                }
            }
            catch (System.Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }
    }
}
