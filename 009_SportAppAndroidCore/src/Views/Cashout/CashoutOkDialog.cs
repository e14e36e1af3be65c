/*
 * Custom layout that acts as a one-button cashout confirmation panel. It stays hidden from
 * construction until its responder raises ShouldAppear with a CashoutConfirmationOk, whose texts
 * are copied into child views before the panel becomes visible. The close button reports
 * Finished(false) through the responder, and ShouldDisappear hides the panel again. The view model
 * side connects through the Interaction property, which forwards to the responder.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Cirrious.MvvmCross.ViewModels;
using Sport.Apps.Core.ViewModels.CashOut;
using System;
using Cirrious.MvvmCross.Droid.Views;
using Android.Graphics.Drawables;
using Android.Content.Res;
using Android.Graphics;

namespace Sport.AppAndroid.Core.Views.Cashout
{
    /// <summary>
    /// The Java name lets layout XML refer to this class as android.view.CashoutOkDialog.
    /// </summary>
    [Register("android.view.CashoutOkDialog")]
    public class CashoutOkDialog : LinearLayout
    {
        private CashoutInteractionResponder<CashoutConfirmationOk> _responder = new CashoutInteractionResponder<CashoutConfirmationOk>();

        public IMvxInteraction<CashoutConfirmationOk> Interaction
        {
            get { return _responder.Interaction; }
            set { _responder.Interaction = value; }
        }

        public CashoutOkDialog(Context context) : base(context)
        {
            Init();
        }

        public CashoutOkDialog(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public CashoutOkDialog(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        public CashoutOkDialog(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Init();
        }

        /// <summary>
        /// Every constructor calls this, so the panel always starts hidden and subscribed to the
        /// responder before any interaction can arrive.
        /// </summary>
        private void Init()
        {
            // Hide everything
            Visibility = ViewStates.Gone;
            _responder.ShouldAppear += OnShouldAppear;
            _responder.ShouldDisappear += OnShouldDisappear;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // The button is looked up here, once the child views exist, rather than in the
            // constructor.
            CloseButton.Click += OnCloseClick;
        }

        private Button CloseButton
        {
            get
            {
                // Child views are found by id on every access, so these properties rely on the
                // layout defining these ids and return null otherwise.
                return FindViewById<Button>(Resource.Id.cashout_dialog_close);
            }
        }

        private TextView Title
        {
            get
            {
                return FindViewById<TextView>(Resource.Id.cashout_dialog_title);
            }
        }

        private TextView Text
        {
            get
            {
                return FindViewById<TextView>(Resource.Id.cashout_dialog_text);
            }
        }

        private LinearLayout SuccessMessageLayout
        {
            get
            {
                return FindViewById<LinearLayout>(Resource.Id.cashout_success_message_layout);
            }
        }

        private TextView Text2
        {
            get
            {
                return FindViewById<TextView>(Resource.Id.cashout_dialog_text2);
            }
        }

        protected void OnShouldAppear(object sender, CashoutConfirmationOk confirmationModel)
        {
            Title.Text = confirmationModel.Title;
            Text.Text = confirmationModel.Text;
            // Only the success block's visibility depends on the flag; every text field is
            // overwritten on each appearance.
            SuccessMessageLayout.Visibility = confirmationModel.ShowSuccessMessage ? ViewStates.Visible : ViewStates.Gone;
            Text2.Text = confirmationModel.Text2;
            CloseButton.Text = confirmationModel.CloseText;

            Visibility = ViewStates.Visible;
        }

        protected void OnShouldDisappear(object sender, CashoutConfirmationOk confirmationModel)
        {
            Visibility = ViewStates.Gone;
        }

        private void OnCloseClick(object sender, EventArgs eventArgs)
        {
            // False is the same result the yes/no dialog sends for its No button.
            _responder.Finished(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseButton.Click -= OnCloseClick;
                // The responder is disposed and dropped only after the close handler is detached.
                _responder.Dispose();
                _responder = null;
            }

            base.Dispose(disposing);
        }
    }
}
