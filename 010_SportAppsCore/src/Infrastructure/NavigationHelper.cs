/*
 * Turns a tap on a flat-line box into a navigation call on the given view model, chosen by the
 * box's FlatLineIdType. Pre-live and live kinds navigate by the box's NavigationId. The see-more
 * and outright kinds act only when the view model is the matching home or competition type. Any
 * exception, including one caused by a null box or view model, is logged and swallowed, so callers
 * never see a failure.
 */
using System;

using Apps.Core.Infrastructure;

using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Infrastructure
{
    public static class NavigationHelper
    {
        public static async System.Threading.Tasks.Task NavigateToAsync(AppFlatLine box, ISportEventsViewModel sportEventsViewModel)
        {
            try
            {
                // A FlatLineIdType not listed here matches no case, and no navigation happens.
                switch (box.FlatLineIdType)
                {
                    // These kinds, like EventTitle below, open the pre-live view for NavigationId;
                    // the live kinds that follow open the live view.
                    case FlatLineIdSport.PreLiveCompetitionHeader:
                    case FlatLineIdSport.EventMarket:
                    case FlatLineIdSport.BetNow:
                        await sportEventsViewModel.NavigateToPreLive(box.NavigationId);
                        break;
                    case FlatLineIdSport.LiveCompetitionHeader:
                    case FlatLineIdSport.LiteLiveEvent:
                    case FlatLineIdSport.LiveEventMarket:
                    case FlatLineIdSport.BetNowNoEvent:
                        await sportEventsViewModel.NavigateToLive(box.NavigationId);
                        break;
                    // If the view model is not a SportHomeViewModel, this case and SeeMoreLive do
                    // nothing, and nothing is logged.
                    case FlatLineIdSport.SeeMoreBets:
                        {
                            var castedHomeViewModel = sportEventsViewModel as SportHomeViewModel;
                            if (castedHomeViewModel != null)
                            {
                                castedHomeViewModel.NavigateToCalendar();
                            }
                            break;
                        }
                    case FlatLineIdSport.SeeMoreLive:
                        {
                            var castedHomeViewModel = sportEventsViewModel as SportHomeViewModel;
                            if (castedHomeViewModel != null)
                            {
                                castedHomeViewModel.NavigateToLives();
                            }
                            break;
                        }
                    // Only a SportCompetitionViewModel can show outrights; for any other view
                    // model the tap is ignored.
                    case FlatLineIdSport.SeeOutright:
                        {
                            var castedCompetitionViewModel = sportEventsViewModel as SportCompetitionViewModel;
                            if (castedCompetitionViewModel != null)
                            {
                                castedCompetitionViewModel.NavigateToOutright();
                            }

                            break;
                        }

                    case FlatLineIdSport.EventTitle:
                        await sportEventsViewModel.NavigateToPreLive(box.NavigationId);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }
    }
}
