using MvvmCross.Plugins.Messenger;

namespace Apps.Core.Events
{
    /// <summary>
    /// The user asked to go back from the current screen.
    /// </summary>
    public class BackRequested : MvxMessage
    {
        public BackRequested(object sender, bool isClosingTransaction = false)
            : base(sender)
        {
            IsClosingTransaction = isClosingTransaction;
        }

        public bool IsClosingTransaction { get; private set; }
    }

    /// <summary>
    /// The user asked for the home screen (brand logo).
    /// </summary>
    public class BackToHomeRequested : MvxMessage
    {
        public BackToHomeRequested(object sender)
            : base(sender)
        {
        }
    }

    public class ConnectivityChanged : MvxMessage
    {
        public ConnectivityChanged(object sender, bool isConnected)
            : base(sender)
        {
            IsConnected = isConnected;
        }

        public bool IsConnected { get; private set; }
    }

    /// <summary>
    /// The home (main) screen went to the background.
    /// </summary>
    public class HomePauseMessage : MvxMessage
    {
        public HomePauseMessage(object sender)
            : base(sender)
        {
        }
    }

    public class ResumeActivity : MvxMessage
    {
        public ResumeActivity(object sender)
            : base(sender)
        {
        }
    }

    /// <summary>
    /// A page of the universe (sport) is shown.
    /// </summary>
    public class UniversePageDisplayedMessage : MvxMessage
    {
        public UniversePageDisplayedMessage(object sender)
            : base(sender)
        {
        }
    }

    public class UserInteracted : MvxMessage
    {
        public UserInteracted(object sender)
            : base(sender)
        {
        }
    }
}
