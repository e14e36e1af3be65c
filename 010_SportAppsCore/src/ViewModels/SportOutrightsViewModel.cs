/*
 * Loads a competition's outright markets and exposes them as sticky groups for display. Loading
 * guards against overlapping runs, fetches the competition, maps its pre-live events into
 * event-market view models and copies the resulting flat groups into the shared temporary list
 * before SynchronizeGroups applies them. ApplySeeMoreOnMarket is passed to the mapper as a
 * callback, and it rebuilds that same list when a market is expanded or collapsed.
 */
using System;
using System.Threading.Tasks;
using Apps.Core.Events;
using Apps.Core.Infrastructure.Ui;
using Cirrious.CrossCore;
using MvvmCross.Plugins.Messenger;
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.WebApi;
using Sport.Business.Enumerations.Translations;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.ViewModels
{
	public class SportOutrightsViewModel : SportCompetitionViewModel
	{
		public bool HasOnlyOutrights;		
		public SportOutrightsViewModel(ISportUserContext sportUserContext,
			IEventMarketBuilder eventMarketBuilder, ISportApiClientProxy sportApiClientProxy,
			ILiveEventBuilder liveEventBuilder, ISelectionBettingSlipBuilder selectionBettingSlipBuilder)
			: base(sportUserContext, eventMarketBuilder, sportApiClientProxy, liveEventBuilder, selectionBettingSlipBuilder)
		{
		}

		 private async Task LoadOutrights(bool forceRefresh, bool showsLoadingBar)
		{
			// The API call runs through ExecuteAsync, which supplies the token argument x; a null
			// result skips all mapping below.
			CompetitionVm =await ExecuteAsync(x => SportApiClientProxy.GetCompetitionOutrightsAsync(CompetitionId,x, forceRefresh), showsLoadingBar: showsLoadingBar);
			if (CompetitionVm != null && CompetitionVm.PreLiveEvents != null)
			{
				// ApplySeeMoreOnMarket is handed to the mapper so each market view model can call
				// back into this view model when its see-more control is used.
				var eventMarketVms = EventMarketBuilder.MapApiEventsToEventMarketVms(CompetitionVm.PreLiveEvents, ApplySeeMoreOnMarket, false);
				AppEventMarketsVm = new AppEventMarketsVm(true)
				                    {
				                    	AppEventMarkets = eventMarketVms
				                    };

				//Data to display
				if (AppEventMarketsVm.FlatStickyGroupEvents != null)
					foreach (var flatStickyGroup in AppEventMarketsVm.FlatStickyGroupEvents)				                                    
						TmpFlatStickyGroups.Add(flatStickyGroup);
			}
		}


        public override async Task Loading(bool forceRefresh = false, bool showsLoadingBar = true, bool isRefresh = false)
        {
            // A second call while a load is in progress returns at once, without raising the
            // started or done events.
            if (IsLoadingData) return;
            OnEventDataLoadingStarted(null);
            try
            {
                IsLoadingData = true;
                // The temporary groups are emptied before loading, because LoadOutrights only
                // appends to them.
                ClearTmpFlatStickyGroups();
                // A non-zero NavigationId replaces CompetitionId; when it is zero, the existing
                // CompetitionId is used.
                if (NavigationId != default(int)) CompetitionId = NavigationId;
                TraceCompetition("Loading");
                // The loading bar is shown only for a non-refresh load, so a pull-to-refresh load
                // with isRefresh true passes false.
                await LoadOutrights(forceRefresh, !isRefresh);
                SynchronizeGroups();
            }
            finally
            {
                // These steps sit in finally, so the flag is cleared and the done event is raised
                // even when loading throws.
                IsLoadingData = false;
                OnEventDataLoadingDone(null);
            }
		}

		public void ApplySeeMoreOnMarket(int marketId)
		{
			// The market is toggled first, so the sticky groups read below already reflect the new
			// expanded or collapsed state.
			AppEventMarketsVm.ApplySeeMoreExpandCollapseOnDisplayedMarket(marketId);

			if (AppEventMarketsVm.FlatStickyGroupEvents != null)
			{
				ClearTmpFlatStickyGroups();
				foreach (var flatStickyGroup in AppEventMarketsVm.FlatStickyGroupEvents)
					TmpFlatStickyGroups.Add(flatStickyGroup);
				SynchronizeGroups();
				// The done event is raised again so listeners redraw after the groups change.
				OnEventDataLoadingDone(null);
			}
		}

		protected override async Task HandleLoadingFailedAsync()
		{
			await Mvx.Resolve<IMessageBoxService>().ShowAsync(TranslationExtension.Translate(SportTranslationKeys.ChoseAlternative_ErrMessage),
			                                                  TranslationExtension.Translate(SportTranslationKeys.Error_Message), "OK");
			// After the user dismisses the error box, a BackRequested message is published to
			// leave this page.
			Messenger.Publish(new BackRequested(this));
		}

         public string AutomationTestTag
        {
            // For CompetitionId 42 the tag is "OutrightPage.42"; the setter discards any value
            // assigned.
            get { return "OutrightPage." + CompetitionId; }
            set
            {
            }
        }
    }
}
