/*
 * Binds mailbox messages to list rows and picks one of two row layouts depending on whether the
 * message is new. GetItemViewType and GetBindableView both branch on IsNew, so the view type
 * reported for a position always matches the layout inflated for it. GetView adds one more step
 * when the list is a SwipeListView: it hooks each row's cancel button so that a click closes that
 * row.
 */
using Android.Content;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using FortySevenDeg.SwipeListView;
using Global.Core.Domains.Mailbox;

namespace Global.AppAndroid.Core.Adapters
{
    public class MailboxMessageAdapter : MvxAdapter
    {
        public MailboxMessageAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        /// <summary>
        /// There are two view types: 0 for new messages and 1 for the rest. The list then recycles
        /// a row only into a position that uses the same layout.
        /// </summary>
        public override int ViewTypeCount => 2;

        public override int GetItemViewType(int position)
        {
            var message = GetRawItem(position) as Message;
            // Apparently, MvxBindableListView checks the view types before the actual rendering, so the getItem actually returns null
            if (message != null) return message.IsNew ? 0 : 1;
            // Anything that is not a Message falls back to type 0, the same type that new messages
            // use.
            return 0;
        }

        /// <summary>
        /// A row swiped open shows its delete and the cancel, which closes the row again: the
        /// message stays.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = base.GetView(position, convertView, parent);
            var cancel = view.FindViewById(Resource.Id.mailbox_messagelistitem_canceldelete_btn);
            var list = parent as SwipeListView;
            // The handler is attached only when base.GetView inflated a fresh view. A recycled
            // view, handed back as convertView, already carries one, and adding another would run
            // CloseAnimate twice. The position is looked up from the sender at click time because
            // a recycled row may now show a different item.
            if (cancel != null && list != null && view != convertView)
                cancel.Click += (sender, e) => list.CloseAnimate(list.GetPositionForView((View)sender));
            return view;
        }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            var message = dataContext as Message;
            if (message != null)
                templateId = message.IsNew ? Resource.Layout.global_sidemenu_mailbox_unread_list_item_layout : Resource.Layout.global_sidemenu_mailbox_list_item_layout;
            return base.GetBindableView(convertView, dataContext, templateId);
        }
    }
}
