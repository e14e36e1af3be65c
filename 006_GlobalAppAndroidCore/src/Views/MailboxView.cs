/*
 * Builds the mailbox fragment on the base layout, then gives the swipe message list a
 * MailboxMessageAdapter that shares this fragment's binding context and routes the list's two
 * click events to the view model's commands.
 */
using Android.OS;
using Android.Views;
using AppAndroid.Core.MvvmCross.Binding.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Adapters;
using Global.Core.Domains.Mailbox;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    /// <summary>
    /// Mailbox screen with the side-menu mailbox layout and its footer container. A tap on a
    /// message opens it; a message swiped open shows its delete, which a tap deletes.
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

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            var list = view.FindViewById<BindableSwipeListView>(Resource.Id.mailbox_messagelist);
            // Both handlers below capture this adapter so that list positions can be mapped back
            // to the bound items.
            var adapter = new MailboxMessageAdapter(Activity, (IMvxAndroidBindingContext)BindingContext);
            list.Adapter = adapter;
            // The item from GetRawItem is cast with as, so an item that is not a Message reaches
            // ShowDetail as null.
            list.FrontViewClicked += (sender, e) => ViewModel.ShowDetail.Execute(adapter.GetRawItem(e.Position) as Message);
            list.BackViewClicked += (sender, e) =>
            {
                var message = adapter.GetRawItem(e.Position) as Message;
                // The swiped row at e.Position is closed before Delete runs, while that position
                // still refers to the row being removed.
                list.CloseAnimate(e.Position);
                ViewModel.Delete.Execute(message);
            };
            return view;
        }
    }
}
