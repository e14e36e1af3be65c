/*
 * Messenger message whose IsHidden flag tells subscribers whether the banner should be hidden.
 */
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Events
{
    public class BannerDisplay : MvxMessage
    {
        public bool IsHidden { get; set; }

        public BannerDisplay(object sender)
            : base(sender)
        {
        }

    }
}
