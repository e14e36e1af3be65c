using MvvmCross.Plugins.Messenger;

namespace Sport.Apps.Core.Messages
{
    /// <summary>
    /// MvvmCross message published to enable or disable SwipeController
    /// </summary>
    public class SwipeActivationMessage : MvxMessage
    {
        /// <summary>
        /// True enables swipe and false disables it.
        /// </summary>
        public bool IsEnabled;

        public SwipeActivationMessage(object sender, bool isEnabled)
            : base(sender)
        {
            IsEnabled = isEnabled;
        }
    }
}
