using MvvmCross.Plugins.Messenger;

namespace Global.Core.Events
{
    /// <summary>
    /// The user is logged in; the user context holds the new session.
    /// </summary>
    public class LoggedIn : MvxMessage
    {
        public LoggedIn(object sender, string username, int userId)
            : base(sender)
        {
            Username = username;
            UserId = userId;
        }

        public string Username { get; private set; }

        public int UserId { get; private set; }
    }

    /// <summary>
    /// The session of before a crash was restored at start-up.
    /// </summary>
    public class LoggedInAfterCrash : MvxMessage
    {
        public LoggedInAfterCrash(object sender)
            : base(sender)
        {
        }
    }

    public class LoggedOut : MvxMessage
    {
        public LoggedOut(object sender)
            : base(sender)
        {
        }
    }

    /// <summary>
    /// The balances of the user context changed; views showing them read them again.
    /// </summary>
    public class RefreshBalanceBindingMessage : MvxMessage
    {
        public RefreshBalanceBindingMessage(object sender, bool forceRefresh)
            : base(sender)
        {
            ForceRefresh = forceRefresh;
        }

        public bool ForceRefresh { get; private set; }
    }

    /// <summary>
    /// The balance may have changed on the server (bet placed, payment page left...): it is asked
    /// again.
    /// </summary>
    public class RequestBalanceUpdateMessage : MvxMessage
    {
        public RequestBalanceUpdateMessage(object sender)
            : base(sender)
        {
        }
    }

    public class BettingSlipPlacedBetMessage : MvxMessage
    {
        public BettingSlipPlacedBetMessage(object sender, int betCount)
            : base(sender)
        {
            BetCount = betCount;
        }

        public int BetCount { get; private set; }
    }

    /// <summary>
    /// The sport user context changed (menu, favourites...): the side menu is built again.
    /// </summary>
    public class RefreshRequest : MvxMessage
    {
        public RefreshRequest(object sender)
            : base(sender)
        {
        }
    }

    /// <summary>
    /// The user registered and is logged in from a web page.
    /// </summary>
    public class RegisterIn : MvxMessage
    {
        public RegisterIn(object sender)
            : base(sender)
        {
        }
    }

    public class UpdateSideMenuBadge : MvxMessage
    {
        public UpdateSideMenuBadge(object sender, UpdateSideMenuBadgeTarget target, UpdateSideMenuBadgeAction action)
            : base(sender)
        {
            Target = target;
            Action = action;
        }

        public UpdateSideMenuBadgeTarget Target { get; private set; }

        public UpdateSideMenuBadgeAction Action { get; private set; }
    }
}
