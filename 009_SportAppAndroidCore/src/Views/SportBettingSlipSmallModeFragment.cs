/*
 * Hosts the small-mode betting slip bar whose button opens the full betting slip as a dialog
 * fragment. Opening happens on a click or on a BettingSlipOpenMessage; a lock flag stops a second
 * dialog until a BettingSlipIsClosingMessage or OnResume clears it, and opening or closing
 * publishes a message that pauses or resumes streaming. Message subscriptions and the click
 * handler are attached in OnResume and removed in OnPause. A SelectionAnimationRequestMessage
 * makes a hidden button appear at the given point and fly to the open button while shrinking and
 * fading, then hide again.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Apps.Core.Infrastructure;
using AppAndroid.Core.Helpers;
using AppAndroid.Core.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.ViewModels;
using MvvmCross.Plugins.Messenger;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.ViewModels;
using System;
using Android.Animation;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;

namespace Sport.AppAndroid.Core.Views
{
    [MvxViewFor(typeof(BettingSlipSmallModeViewModel))]
    public class SportBettingSlipSmallModeFragment:BaseFragment
    {
        // Subscription Tokens
        private MvxSubscriptionToken _tokenAnimationRequest, _tokenBettingSlipOpenMessage, _tokenBettingSlipIsClosingMessage;


        // Controls and Views
        private Button _openBettingSlipBtn, _animationSelectionButton;
        /// <summary>
        /// Null while the slip is not open; otherwise the view currently shown by the dialog
        /// fragment.
        /// </summary>
        public View BettingSlipView
        {
            get { return IsBettingSlipOpen ? _bettingSlipDialog.CurrentView : null; }
        }
        /// <summary>
        /// Set when a dialog is shown and cleared by the closing message or OnResume, so repeated
        /// clicks or open messages between those points are ignored.
        /// </summary>
        public bool BettingSlipIsOpeningLock;
        /// <summary>
        /// True from opening until the closing message; BettingSlipView depends on it.
        /// </summary>
        public bool IsBettingSlipOpen;
        private const string BettingSlipDialogTagName = "BettingSlipDialog";

        // Dependencies
        private readonly IMessenger _messenger;
        /// <summary>
        /// Resolved once and reused for every dialog, while the dialog fragment itself is resolved
        /// again on each open.
        /// </summary>
        private IBettingSlipViewModel _bettingSlipViewModel;
        private ISportBettingSlipDialogFragmentBase _bettingSlipDialog;

        // Animation
        ObjectAnimator _tAnimation;
        /// <summary>
        /// Hold the animator and position holders of the latest selection animation so OnDestroy
        /// can release them.
        /// </summary>
        PropertyValuesHolder _tX;
        PropertyValuesHolder _tY;
        #region Init

        public SportBettingSlipSmallModeFragment()
        {
            // The messenger is resolved from the MvvmCross container at construction, before any
            // lifecycle method uses it.
            _messenger = Mvx.Resolve<IMessenger>();
        }

        #endregion
        #region Lifecycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflated with a null root, so the layout is not attached to a parent here.
            var view = this.BindingInflate(Resource.Layout.sport_bettingslip_small_mode_layout, null);
            _openBettingSlipBtn = view.FindViewById<Button>(Resource.Id.sport_bettingslip_smallmode_open_bettingslip_button);
            _animationSelectionButton = view.FindViewById<Button>(Resource.Id.sport_bettingslip_smallmode_animation_selection_button);
            // The animation button starts at the origin and hidden; StartSelectionAnimation then
            // positions it through translation alone.
            _animationSelectionButton.SetX(0f);
            _animationSelectionButton.SetY(0f);
			_animationSelectionButton.Visibility = ViewStates.Gone;
            // Raises the wrapper above its sibling views in drawing order.
            view.FindViewById<RelativeLayout>(Resource.Id.sport_bettingslip_smallmode_wrapper).BringToFront();
            return view;
        }

        public override void OnResume()
        {
            var viewModel = ViewModel as BettingSlipSmallModeViewModel;
            // The view model's own message subscriptions follow the fragment's resume and pause.
            if (viewModel != null) { viewModel.SubscribeTokens(); }

            // Make it click able
            _openBettingSlipBtn.Click -= openBettingSlipBtn_Click;
            _openBettingSlipBtn.Click += openBettingSlipBtn_Click;

            // Subscribe Tokens for MessagingCenter
            if (_tokenBettingSlipOpenMessage == null)
                _tokenBettingSlipOpenMessage = _messenger.SubscribeOnMainThread<BettingSlipOpenMessage>(BettingSlipOpenRequest);
            if (_tokenBettingSlipIsClosingMessage == null)
                _tokenBettingSlipIsClosingMessage = _messenger.SubscribeOnMainThread<BettingSlipIsClosingMessage>(BettingSlipIsClosingRequest);

            if (_tokenAnimationRequest != null)
                _messenger.Unsubscribe<SelectionAnimationRequestMessage>(_tokenAnimationRequest);
            if (_tokenAnimationRequest == null)
                _tokenAnimationRequest = _messenger.SubscribeOnMainThread<SelectionAnimationRequestMessage>(SelectionAnimationRequest);

            // Resetting the lock lets the button open the slip again once the fragment is back in
            // the foreground.
            BettingSlipIsOpeningLock = false;
            base.OnResume();
        }

        public override void OnPause()
        {
            // Remove clickListener for make view unclickable, not nesc. 
            if (_openBettingSlipBtn != null)
            {
                _openBettingSlipBtn.Click -= openBettingSlipBtn_Click;
            }

            // Unsubscribe Tokens for MessagingCenter
            if (_messenger != null)
            {
                // Each token is unsubscribed, disposed and set to null so the null checks in
                // OnResume create new subscriptions.
                if (_tokenAnimationRequest != null)
                {
                    _messenger.Unsubscribe<SelectionAnimationRequestMessage>(_tokenAnimationRequest);
                    _tokenAnimationRequest.DisposeIfDisposable();
                    _tokenAnimationRequest = null;
                }

                if (_tokenBettingSlipOpenMessage != null)
                {
                    _messenger.Unsubscribe<BettingSlipOpenMessage>(_tokenBettingSlipOpenMessage);
                    _tokenBettingSlipOpenMessage.DisposeIfDisposable();
                    _tokenBettingSlipOpenMessage = null;
                }

                if (_tokenBettingSlipIsClosingMessage != null)
                {
                    _messenger.Unsubscribe<BettingSlipIsClosingMessage>(_tokenBettingSlipIsClosingMessage);
                    _tokenBettingSlipIsClosingMessage.DisposeIfDisposable();
                    _tokenBettingSlipIsClosingMessage = null;
                }
            } 
            
            var viewModel = ViewModel as BettingSlipSmallModeViewModel;
            if (viewModel != null) { viewModel.UnSubscribeTokens(); }

            base.OnPause();
        }

        public override void OnDestroy()
        {
            if (_openBettingSlipBtn != null)
            {
                // Releases the managed wrappers of the Android views and animation objects; the
                // AnimationEnd handler is detached before the animator is disposed.
                _openBettingSlipBtn.Dispose();
            }

            if (_animationSelectionButton != null)
                _animationSelectionButton.Dispose();

		    if (_tAnimation != null)
            {
                _tAnimation.AnimationEnd -= OnAnimationEnd;
                _tAnimation.Dispose();
            }

            if (_tX != null)
                _tX.Dispose();

            if (_tY != null)
                _tY.Dispose();

            base.OnDestroy();
        }
        #endregion

        #region Events
        private void BettingSlipIsClosingRequest(object obj)
        {
            // Clears both flags so the next click or open message can show a new dialog, and tells
            // streaming to resume.
            BettingSlipIsOpeningLock = false;
            IsBettingSlipOpen = false;
            _messenger.Publish(new ChangeStreamingStateMessage(this) { State = StreamingState.Play });
        }

        private void BettingSlipOpenRequest(object obj)
        {
            // Reuses the click path with null arguments, which the handler never reads, so the
            // same lock applies to message-driven opens.
            UiHelper.RunOnUiThreadFromActivity(Activity, () => { openBettingSlipBtn_Click(null, null); });
        }

        /// <summary>
        /// On button click, opens the betting slip dialog.
        /// </summary>

        // ReSharper disable once InconsistentNaming
        private void openBettingSlipBtn_Click(object sender, EventArgs e)
        {
            // While the lock is set, a second call before the closing message does nothing.
            if (!BettingSlipIsOpeningLock)
            {
                BettingSlipIsOpeningLock = true;
                IsBettingSlipOpen = true;
                // A dialog is resolved on every open and given the cached view model before Show
                // adds it under the fixed tag.
                _bettingSlipDialog = CreateBettingSlipDialogFragment();
                _bettingSlipDialog.ViewModel = CreateBettingSlipViewModel();
                _bettingSlipDialog.Show(FragmentManager, BettingSlipDialogTagName);

                // Publishing message to stop Streaming and free connections
                _messenger.Publish(new ChangeStreamingStateMessage(this) { State = StreamingState.Pause });
            }
        }

        private static ISportBettingSlipDialogFragmentBase CreateBettingSlipDialogFragment()
        {
            return Mvx.Resolve<ISportBettingSlipDialogFragmentBase>();
        }

        private IBettingSlipViewModel CreateBettingSlipViewModel()
        {
            // Resolved lazily on first use and kept in the field afterwards.
            return _bettingSlipViewModel ?? (_bettingSlipViewModel = Mvx.Resolve<IBettingSlipViewModel>());
        }
        #endregion

        #region Animation Selection

        private void SelectionAnimationRequest(SelectionAnimationRequestMessage e)
        {
            // The message carries the button text, its position and its size, which become the
            // start of the flight.
            StartSelectionAnimation(e.Text, e.X, e.Y, e.BtnWidth, e.BtnHeight);
        }

        private void StartSelectionAnimation(string buttonText, float startX, float startY, int btnWidth, int btnHeight)
        {
			_animationSelectionButton.Visibility = ViewStates.Visible;
            _animationSelectionButton.TranslationX = startX;
            // Starts the button above the tapped point: startY 500 with a 60 px button height
            // gives 500 - 60 + 10 = 450.
            _animationSelectionButton.TranslationY = startY - btnHeight + 10;
            _animationSelectionButton.Text = buttonText;       
           
            // Without an activity the fragment is detached, so no animator is built.
            if (Activity == null)
            {
                return;
            }

            var posDestination = new int[2];
            // Screen coordinates of the open button serve as translation targets; because the
            // flying button's X and Y were set to 0 in OnCreateView, its translation alone decides
            // where it is drawn.
            _openBettingSlipBtn.GetLocationOnScreen(posDestination);

            // Single-value holders animate from the current translation to these targets; the Y
            // target sits 20 px above the open button's top.
            _tX = PropertyValuesHolder.OfFloat("TranslationX", posDestination[0]);
            _tY = PropertyValuesHolder.OfFloat("TranslationY", posDestination[1] - 20);

            // Position, scale and alpha run together in one animator lasting 400 ms.
            _tAnimation = ObjectAnimator.OfPropertyValuesHolder(_animationSelectionButton, _tX, _tY,
                AnimationFallingOddsConst.ScaleDownX, AnimationFallingOddsConst.ScaleDownY,
                AnimationFallingOddsConst.Opacity);
            _tAnimation.SetDuration(400);
            _tAnimation.Start();

            // The end event comes only after the 400 ms run, so attaching after Start still
            // receives it.
            _tAnimation.AnimationEnd -= OnAnimationEnd;
            _tAnimation.AnimationEnd += OnAnimationEnd;

        }

        private void OnAnimationEnd(object sender, EventArgs e)
        {
			// Only visibility is reset; the next run restarts scale and alpha from the shared
			// holders' start values of 1.0.
			_animationSelectionButton.Visibility = ViewStates.Gone;
        } 
        #endregion
    } 
}
