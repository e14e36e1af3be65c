using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    /// <summary>
    /// Mailbox screen with the side-menu mailbox layout and its footer container.
    /// </summary>
    [MvxOwnedViewModelFragment]
    public class MailboxView : GlobalNavigationFragment<MailboxViewModel>
    {
        #region Constructors

        public MailboxView() :
            base(Resource.Layout.global_sidemenu_mailbox_layout, Resource.Id.global_mailbox_container_footer)
        {
        }
        #endregion Constructors

    }
}
