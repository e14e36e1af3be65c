/*
 * Messages passed between view models and views through the MvvmCross messenger, each naming its
 * sender. Most carry only read-only values set by their constructor. ChangeStreamingStateMessage
 * is the exception: its State is set after it is built. Some carry an absolute count, while
 * OngoingBetChangedMessage carries a difference that subscribers apply to their own count.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Plugins.Messenger;
using Sport.Apps.Core.Vm.Calendar;

namespace Sport.Apps.Core.Messages
{
    /// <summary>
    /// A "bet now" line was tapped: opens the live or the pre-live screen of NavigationId.
    /// </summary>
    public class BetNowClickMessage : MvxMessage
    {
        public BetNowClickMessage(object sender, int navigationId, bool isLive) : base(sender)
        {
            NavigationId = navigationId;
            IsLive = isLive;
        }

        public int NavigationId { get; private set; }

        public bool IsLive { get; private set; }
    }

    public class BettingSlipVisibilityChanged : MvxMessage
    {
        public BettingSlipVisibilityChanged(object sender, bool isVisible) : base(sender)
        {
            IsVisible = isVisible;
        }

        public bool IsVisible { get; private set; }
    }

    public class CashOutCountUpdatedMessage : MvxMessage
    {
        /// <summary>
        /// The count is the new total, not a difference, so a subscriber can show it as it arrives.
        /// </summary>
        public CashOutCountUpdatedMessage(object sender, int cashOutCount) : base(sender)
        {
            CashOutCount = cashOutCount;
        }

        public int CashOutCount { get; private set; }
    }

    /// <summary>
    /// A match of a cash-out bet was tapped; LiveMatchId is set when the match is played live.
    /// </summary>
    public class CashOutMatchClickedMessage : MvxMessage
    {
        public CashOutMatchClickedMessage(object sender, int matchId, int? liveMatchId) : base(sender)
        {
            MatchId = matchId;
            LiveMatchId = liveMatchId;
        }

        public int MatchId { get; private set; }

        public int? LiveMatchId { get; private set; }
    }

    public class CashOutNoBetsClickMessage : MvxMessage
    {
        public CashOutNoBetsClickMessage(object sender) : base(sender)
        {
        }
    }

    public class ChangeStreamingStateMessage : MvxMessage
    {
        public ChangeStreamingStateMessage(object sender) : base(sender)
        {
        }

        /// <summary>
        /// Not set by the constructor: the sender must assign it before publishing, or subscribers
        /// read the enum's default value.
        /// </summary>
        public StreamingState State { get; set; }
    }

    public class DateFilterClickMessage : MvxMessage
    {
        public DateFilterClickMessage(object sender, AppDateFilterItemVm selectedItem) : base(sender)
        {
            // Only the item's date is kept, so later changes to the item do not reach subscribers;
            // a null selectedItem throws here.
            SelectedDate = selectedItem.Date;
        }

        public DateTime SelectedDate { get; private set; }
    }

    public class FiltersStateChangedMessage : MvxMessage
    {
        public FiltersStateChangedMessage(object sender, bool isCashOutFilterEnabled) : base(sender)
        {
            IsCashOutFilterEnabled = isCashOutFilterEnabled;
        }

        public bool IsCashOutFilterEnabled { get; private set; }
    }

    public class LivesCountUpdatedMessage : MvxMessage
    {
        /// <summary>
        /// Like CashOutCountUpdatedMessage, this carries the new total of live events rather than a
        /// difference.
        /// </summary>
        public LivesCountUpdatedMessage(object sender, int livesCount) : base(sender)
        {
            LivesCount = livesCount;
        }

        public int LivesCount { get; private set; }
    }

    /// <summary>
    /// The number of ongoing bets changed by Change (-1 when a bet was fully cashed out).
    /// </summary>
    public class OngoingBetChangedMessage : MvxMessage
    {
        public OngoingBetChangedMessage(object sender, int change) : base(sender)
        {
            // A signed difference to add to the current count: with 3 ongoing bets, a Change of -1
            // leaves 2 and a Change of +1 makes 4.
            Change = change;
        }

        public int Change { get; private set; }
    }

    /// <summary>
    /// The sports chosen in the sport filter; holds the all-sports id when every sport is wanted.
    /// </summary>
    public class SportFilterClickMessage : MvxMessage
    {
        public SportFilterClickMessage(object sender, List<int> selectedIds) : base(sender)
        {
            // The list itself is stored, not a copy, so anything that later changes it changes
            // what subscribers see.
            SelectedIds = selectedIds;
        }

        public List<int> SelectedIds { get; private set; }
    }

    public class SportFilterItemUpdateMessage : MvxMessage
    {
        public SportFilterItemUpdateMessage(object sender, string parentName) : base(sender)
        {
            // ParentName is stored as given; null or empty values are not checked here.
            ParentName = parentName;
        }

        public string ParentName { get; private set; }
    }
}
