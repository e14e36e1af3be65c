using MvvmCross.Plugins.Messenger;

using Sport.Apps.Core.Infrastructure;

namespace Sport.Apps.Core.Messages
{
    /// <summary>
    ///     MvvmCross message published when an user context changed
    /// </summary>
    public class SportUserContextChanged : MvxMessage
    {
        /// <summary>
        ///     The action that caused user context to change.
        /// </summary>
        public SportUserContextChangedActionType ActionType { get; private set; }

        /// <summary>
        /// True when the user context change comes from a language switch; stays false when built
        /// with the two-argument constructor.
        /// </summary>
        public bool IsTriggeredByLanguageChange { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="actionType"></param>
        public SportUserContextChanged(object sender, SportUserContextChangedActionType actionType)
            : base(sender)
        {
            ActionType = actionType;
        }

        /// <summary>
        /// Use this overload when subscribers must tell a language-driven change apart from other
        /// changes of the same action type.
        /// </summary>
        public SportUserContextChanged(object sender, SportUserContextChangedActionType actionType, bool isTriggeredByLanguageChange)
            : base(sender)
        {
            ActionType = actionType;
            IsTriggeredByLanguageChange = isTriggeredByLanguageChange;
        }
    }
}
