/*
 * Messenger message carrying only its sender, used to request that the side menu close.
 */
using MvvmCross.Plugins.Messenger;

namespace Global.Core.ViewModels.SideMenu
{
    public class CloseSideMenuRequestMessage : MvxMessage
    {
        public CloseSideMenuRequestMessage(object sender)
            : base(sender)
        {
        }
    }
}
