/*
 * Messenger message with no data of its own, published to ask that the hamburger menu be toggled.
 */
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Events
{
    public class HamburgerMenuToggleRequested : MvxMessage
    {
        public HamburgerMenuToggleRequested(object sender)
            : base(sender)
        {
        }
    }
}
