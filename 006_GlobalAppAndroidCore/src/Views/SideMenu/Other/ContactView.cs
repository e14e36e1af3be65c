/*
 * Contact form screen in the side menu. GlobalNavigationFragment builds its layout. On top of
 * that, it embeds a ContactUsView and resizes the window for the soft keyboard. It tells the view
 * model once the email field is left with text, and it scrolls the form whenever the email, phone
 * or message field changes focus. The scroll view is looked up in OnStart and kept for the scroll
 * handler.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Text.Style;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Fragments;
using Global.Core.ViewModels.SideMenu.Other;
using Cirrious.MvvmCross.Droid.FullFragging;

namespace Global.AppAndroid.Core.Views.SideMenu.Other
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(ContactViewModel))]
    public class ContactView : GlobalNavigationFragment<ContactViewModel>
    {
        /// <summary>
        /// Set in OnStart and read by ScrollToElement.
        /// </summary>
        private ScrollView _scrollView;

        public ContactView()
                : base(Resource.Layout.global_sidemenu_contact_layout,
                    Resource.Id.global_sidemenu_contact_container_footer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view;

            view = base.OnCreateView(inflater, container, savedInstanceState);
            ((Android.App.Activity)view.Context).Window.SetSoftInputMode(SoftInput.AdjustResize);
            var emailView = view.FindViewById<EditText>(Resource.Id.global_contact_subtitle_email);
            emailView.FocusChange += (sender, args) =>
            {
                // Only a focus loss with some text sets the flag; nothing here sets it back to
                // false.
                if (args.HasFocus == false && string.IsNullOrEmpty(emailView.Text) == false)
                    ViewModel.HasFinishedEditingEmail = true;
            };

            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);

            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            var transaction = this.FragmentManager.BeginTransaction();
            var fragment = new ContactUsView();
            fragment.DataContext = fragment.ViewModel;
            transaction.Replace(Resource.Id.global_contactus_fragment_contact, fragment);
            // Unlike CommitAllowingStateLoss in LoginView, Commit throws if the activity has
            // already saved its state.
            transaction.Commit();
        }

        public override void OnStart()
        {
            // View is the root returned by OnCreateView, so these lookups only work after it, as
            // they do in OnStart.
            _scrollView = (ScrollView)View.FindViewById(Resource.Id.global_contact_scrollview);
            var emailView = (EditText)View.FindViewById(Resource.Id.global_contact_subtitle_email);
            var phoneView = (EditText)View.FindViewById(Resource.Id.global_contact_phone_number);
            var messageView = (EditText)View.FindViewById(Resource.Id.global_contact_message);
            emailView.FocusChange += ScrollToElement;
            messageView.FocusChange += ScrollToElement;
            phoneView.FocusChange += ScrollToElement;

            base.OnStart();
        }

        void ScrollToElement(object sender, EventArgs e)
        {
            var emailView = (EditText)sender;
            // Scrolls to the scroll view's Bottom, then back by the field's Bottom. Example:
            // Bottom 1200 with a field Bottom of 300 aims at y 900, and ScrollView keeps the
            // result inside its scroll range. This runs on both focus gain and focus loss.
            _scrollView.ScrollTo(0, _scrollView.Bottom);
            _scrollView.ScrollBy(0, -emailView.Bottom);
        }
    }
}
