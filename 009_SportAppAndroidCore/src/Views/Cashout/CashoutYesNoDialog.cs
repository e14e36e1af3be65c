/*
 * Custom layout that acts as a two-button cashout confirmation panel. It starts hidden; when its
 * responder raises ShouldAppear with a CashoutConfirmationYesNo, the panel is shown and filled
 * with title, texts, button captions and an optional warning. Yes and No report Finished(true) and
 * Finished(false) through the responder, and ShouldDisappear hides the panel. The Interaction
 * property forwards to the responder, which is how a view model request reaches this view.
 */
using Sport.Apps.Core.ViewModels.CashOut;
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.ViewModels;
using Android.Graphics.Drawables;
using Android.Content.Res;
using Android.Graphics;

namespace Sport.AppAndroid.Core.Views.Cashout
{
    [Register("android.view.CashoutYesNoDialog")]
    public class CashoutYesNoDialog : LinearLayout
    {
        private CashoutInteractionResponder<CashoutConfirmationYesNo> _interaction = new CashoutInteractionResponder<CashoutConfirmationYesNo>();

        public IMvxInteraction<CashoutConfirmationYesNo> Interaction
        {
            get { return _interaction.Interaction; }
            set { _interaction.Interaction = value; }
        }

        /// <summary>
        /// Constructor the Xamarin runtime uses when it wraps an existing Java object; it also runs
        /// Init, so that path hides the panel too.
        /// </summary>
        protected CashoutYesNoDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Init();
        }

        public CashoutYesNoDialog(Context context)
            : base(context)
        {
            Init();
        }

        public CashoutYesNoDialog(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Init();
        }

        public CashoutYesNoDialog(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        public CashoutYesNoDialog(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Init();
        }

        /// <summary>
        /// All constructors end here, so every instance starts hidden and listening before any
        /// request arrives.
        /// </summary>
        private void Init()
        {
            // Hide everything
            Visibility = ViewStates.Gone;
            _interaction.ShouldAppear += OnShouldAppear;
            _interaction.ShouldDisappear += OnShouldDisappear;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Buttons are resolved from the inflated children at attach time and wired to the two
            // outcomes.
            YesButton.Click += YesButton_Click;
            NoButton.Click += NoButton_Click;
        }

        /// <summary>
        /// These properties repeat FindViewById on each read and return null if the layout lacks
        /// the id.
        /// </summary>
        private LinearLayout WarningArea
        {
            get
            {
                return FindViewById<LinearLayout>(Resource.Id.cashout_warning_area);
            }
        }

        private TextView WarningText
        {
            get
            {
                return FindViewById<TextView>(Resource.Id.cashout_warning_text);
            }
        }

        private TextView Title
        {
            get
            {
                return FindViewById<TextView>(Resource.Id.cashout_confirm_title);
            }
        }

        private TextView Text
        {
            get
            {
                return FindViewById<TextView>(Resource.Id.cashout_confirm_text);
            }
        }

        private TextView Text2
        {
            get
            {
                return FindViewById<TextView>(Resource.Id.cashout_confirm_text2);
            }
        }

        private Button YesButton
        {
            get
            {
                return FindViewById<Button>(Resource.Id.cashout_confirm_yes);
            }
        }

        private Button NoButton
        {
            get
            {
                return FindViewById<Button>(Resource.Id.cashout_confirm_no);
            }
        }

        private void OnShouldAppear(object sender, CashoutConfirmationYesNo confirmationModel)
        {
            Visibility = ViewStates.Visible;

            // A null or empty warning hides the whole warning area; otherwise the area is shown
            // and its text replaced, so an earlier warning never stays on screen.
            if (string.IsNullOrEmpty(confirmationModel.WarningText))
            {
                WarningArea.Visibility = ViewStates.Gone;
            }
            else
            {
                WarningArea.Visibility = ViewStates.Visible;
                WarningText.Text = confirmationModel.WarningText;
            }

            Title.Text = confirmationModel.Title;
            Text.Text = confirmationModel.Text;
            Text2.Text = confirmationModel.Text2;

            YesButton.Text = confirmationModel.YesTitle;
            NoButton.Text = confirmationModel.NoTitle;
        }

        private void OnShouldDisappear(object sender, CashoutConfirmationYesNo confirmationModel)
        {
            Visibility = ViewStates.Gone;
        }

        private void YesButton_Click(object sender, EventArgs e)
        {
            // True confirms; the No button here and the close button of the one-button dialog both
            // send false.
            _interaction.Finished(true);
        }

        private void NoButton_Click(object sender, EventArgs e)
        {
            _interaction.Finished(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                YesButton.Click -= YesButton_Click;
                NoButton.Click -= NoButton_Click;
                // The responder is disposed and set to null only after both click handlers are
                // detached.
                _interaction.Dispose();
                _interaction = null;
            }

            base.Dispose(disposing);
        }
    }
}
