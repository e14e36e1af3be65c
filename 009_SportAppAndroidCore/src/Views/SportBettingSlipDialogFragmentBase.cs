/*
 * Shows a betting slip as a bottom-anchored dialog fragment bound to an MvvmCross view model.
 * OnCreateDialog inflates the slip layout and wires a swipe list of selections, optional multi,
 * system and slider stake sections, two custom numeric keypads and a recap list. It then starts
 * two repeating refresh timers and subscribes to a close message; OnDestroyView stops them and
 * detaches handlers before views are disposed. Touching a stake box records which stake is being
 * edited (a selection row, or the multi, system or slider frame) and opens a keypad whose presses
 * write into that stake through its view model. Optional sections are ViewStubs inflated lazily as
 * view-model properties change, with flags remembering what exists so cleanup touches only
 * inflated views.
 */
using System;
using System.Linq;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AppAndroid.Core.Helpers;
using AppAndroid.Core.MvvmCross.Binding;
using Apps.Core.Infrastructure;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Cirrious.MvvmCross.ViewModels;
using FortySevenDeg.SwipeListView;
using Java.Util.Concurrent;
using MvvmCross.Plugins.Messenger;
using Sport.AppAndroid.Core.Adapters;
using Sport.AppAndroid.Core.Helpers;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.ViewModels.Stake;

namespace Sport.AppAndroid.Core.Views
{
    /// <summary>
    /// Generic over the betting slip view model and its recap line and bet-placement types, which
    /// must have parameterless constructors. BettingSlipViewModel casts the fragment's MvvmCross
    /// ViewModel to the first type.
    /// </summary>
    public class SportBettingSlipDialogFragmentBase<TBettingSlipViewModel,TAppFlatRecapStakeLine,TAppRecapBetPlacementVm> : MvxDialogFragment,ISportBettingSlipDialogFragmentBase where TBettingSlipViewModel:BettingSlipViewModelBase<TAppFlatRecapStakeLine,TAppRecapBetPlacementVm> where TAppFlatRecapStakeLine:AppFlatRecapStakeLine,new() where  TAppRecapBetPlacementVm:AppRecapBetPlacementVm,new()
    {
        /// <summary>
        /// _keyboard is the stake keypad (superkeyboard1) and _keyboardAmount the amount keypad
        /// (superkeyboard2). After ShowStakeKeyboard, ShowAmountKeyboard or HideAllKeyboards, at
        /// most one of them is visible.
        /// </summary>
        private View _keyboard;
        private View _keyboardAmount;
        /// <summary>
        /// Layer shown together with a keypad; a click on it hides all keypads.
        /// </summary>
        private View _outsideOfKeyboard;
        private SwipeListView _swipeListView;
        /// <summary>
        /// Spacer given a fixed height in InitKeyBoards, shown only while a keypad is open, after
        /// the list has scrolled to the edited stake.
        /// </summary>
        private RelativeLayout _emptyZone;

        private Button _buttonGoToPrelive;
        private Button _buttonGoTolive;

        /// <summary>
        /// Each timer is its own single-thread Java scheduled executor. StartTimers replaces both,
        /// and StopTimers shuts them down and sets them back to null.
        /// </summary>
        private IScheduledExecutorService _timerPreLive;
        private IScheduledExecutorService _timerLive;

        /// <summary>
        /// Non-null only while subscribed to BettingSlipCloseMessage. The null checks stop
        /// OnCreateDialog from subscribing twice and let OnDestroyView and UnSubscribeAll each
        /// release it without a second release.
        /// </summary>
        private MvxSubscriptionToken _tokenBettingSlipCloseMessage;

        /// <summary>
        /// Created anew by each FullInit through InitDialog and disposed in CleanAll.
        /// </summary>
        private BettingSlipDialog _dialog;
        private IErrorHandler _errorHandler;
        private readonly IMessenger _messenger;

        /// <summary>
        /// Each stub is inflated at most once, guarded by the matching *HasBeenInflated flag.
        /// Afterwards the section is shown or hidden by setting the stub's Visibility, which
        /// Android forwards to the view the stub inflated.
        /// </summary>
        private ViewStub _stubSliderSwitch;
        private ViewStub _stubMultiCollapsed;
        private ViewStub _stubMultiExpanded;
        private View _viewMultiCollapsed;
        /// <summary>
        /// Title inside the expanded multi view; clicking it collapses the section.
        /// </summary>
        private TextView _viewMultiExpandedTitle;
        private View _viewMultiExpanded;
        private ViewStub _stubSystemCollapsed;
        private ViewStub _stubSystemExpanded;
        private View _viewSystemCollapsed;
        private View _viewSystemExpanded;
        private TextView _viewSystemExpandedTitle;
        private ViewStub _stubSlider;
        /// <summary>
        /// Tooltip in the footer whose visibility HelpClicked toggles.
        /// </summary>
        private View _tooltipPotentialWinnings;

        /// <summary>
        /// Stake box currently highlighted in light blue. HideAllKeyboards restores its background
        /// but keeps the reference, so keypad presses still target it until another box is touched.
        /// </summary>
        private EditText _currentEditStake;
        /// <summary>
        /// -1 when a selection row is being edited; otherwise the id of frame_multi, frame_system
        /// or frame_slider.
        /// </summary>
        private int _currentStakeFrameId;
        /// <summary>
        /// False from the moment the amount keypad is shown until its first press. While it is
        /// false, a digit replaces the stake text instead of being appended.
        /// </summary>
        private bool _firstClikOnAmountKeyboardDone;
        /// <summary>
        /// Created only when the slider stub is inflated, so it stays null if the slider never
        /// becomes active.
        /// </summary>
        private SportBettingSlipDialogSliderManager _sliderManager;

        /// <summary>
        /// Root of the binding-inflated slip layout; most view lookups in this class search under
        /// it.
        /// </summary>
        public View CurrentView { get; set; }
        /// <summary>
        /// Builds three subscription managers, each given a pair of lambdas that attach and detach
        /// one kind of handler. Handlers are created as closures, so the code later detaches them
        /// with UnsubscribeEvents by passing only the control. The messenger is resolved from the
        /// MvvmCross container, so Mvx setup must be done before the constructor runs.
        /// </summary>
        public SportBettingSlipDialogFragmentBase()
        {
            _frameDataContextChangedEventHandlerSubscriptionManager = new EventHandlerSubscriptionManager<MvxFrameControl, EventHandler>((frame , eventHandler)=>frame.BindingContext.DataContextChanged += eventHandler  , (frame, eventHandler) => frame.BindingContext.DataContextChanged -= eventHandler);
            _editTextStopTouchEventHandlerSubscriptionManager = new EventHandlerSubscriptionManager<EditText, EventHandler<View.TouchEventArgs>>((frame, eventHandler) => frame.Touch += eventHandler, (frame, eventHandler) => frame.Touch -= eventHandler);
            _buttonClickEventHandlerSubscriptionManager = new EventHandlerSubscriptionManager<Button, EventHandler>((frame, eventHandler) => frame.Click += eventHandler, (frame, eventHandler) => frame.Click -= eventHandler);
            
            // All optional sections start uninflated. These flags gate inflation because a
            // ViewStub can be inflated only once.
            _sliderSwitchHasBeenInflated = false;
            _multiHasBeenInflated = false;
            _systemHasBeenInflated = false;
            _sliderHasBeenInflated = false;

            _messenger = Mvx.Resolve<IMessenger>();
        }

        private readonly EventHandlerSubscriptionManager<MvxFrameControl, EventHandler> _frameDataContextChangedEventHandlerSubscriptionManager;
        private readonly EventHandlerSubscriptionManager<EditText, EventHandler<View.TouchEventArgs>> _editTextStopTouchEventHandlerSubscriptionManager;
        private readonly EventHandlerSubscriptionManager<Button, EventHandler> _buttonClickEventHandlerSubscriptionManager;

        private bool _sliderSwitchHasBeenInflated;
        private bool _multiHasBeenInflated;
        private bool _systemHasBeenInflated;
        private bool _sliderHasBeenInflated;

        /// <summary>
        /// Resolved lazily on first use; the timer callbacks are its only users here.
        /// </summary>
        protected IErrorHandler ErrorHandler
        {
            get { return _errorHandler ?? (_errorHandler = Mvx.Resolve<IErrorHandler>()); }
        }

        /// <summary>
        /// Cast on every access. It yields null when ViewModel is null and throws
        /// InvalidCastException when ViewModel is of another type.
        /// </summary>
        public TBettingSlipViewModel BettingSlipViewModel => (TBettingSlipViewModel)ViewModel;

        /// <summary>
        /// The binding context is ensured first because FullInit binding-inflates layouts against
        /// it. FullInit then runs the view model's Init before StartTimers reads the refresh
        /// periods. The custom BettingSlipDialog built by FullInit is returned instead of a default
        /// dialog.
        /// </summary>
        public override Dialog OnCreateDialog(Bundle savedState)
        {
            EnsureBindingContextSet(savedState);

            FullInit();
            StartTimers();

            // Guard so a recreated dialog on the same fragment does not add a second subscription.
            if(_tokenBettingSlipCloseMessage == null)
                _tokenBettingSlipCloseMessage =
                _messenger.Subscribe<BettingSlipCloseMessage>(BettingSlipClose);

            return _dialog;
        }

        /// <summary>
        /// Releases the close subscription, then stops the timers so no new refresh is scheduled,
        /// and only after that disposes handlers, the view model and the dialog through CleanAll.
        /// </summary>
        public override void OnDestroyView()
        {
            if (_tokenBettingSlipCloseMessage != null)
            {
                _messenger.Unsubscribe<BettingSlipCloseMessage>(_tokenBettingSlipCloseMessage);
                _tokenBettingSlipCloseMessage.DisposeIfDisposable();
                _tokenBettingSlipCloseMessage = null;
            }
            StopTimers();
            
            CleanAll();
            
            base.OnDestroyView();
        }

        /// <summary>
        /// Inflates and wires the whole slip. The view model's Init runs before InitDialog and the
        /// list setup, because those read Selections, MultiModeActivate, SliderAvailable and
        /// Slider. Each click handler is removed before it is added, which leaves a single
        /// subscription even if the same view is wired twice.
        /// </summary>
        public void FullInit()
        {
            CurrentView = this.BindingInflate(Resource.Layout.sport_bettingslip_layout, null);
            BettingSlipViewModel.Init();
            InitDialog();
            InitSwipeListViewSelections();
            InitKeyBoards();
            InitRecapList();

            var closeBtn = CurrentView.FindViewById<ImageView>(Resource.Id.sport_bs_close_bt);
            closeBtn.Click -= CloseBtnOnClick;
            closeBtn.Click += CloseBtnOnClick;

            var toggleDeleteMode = CurrentView.FindViewById<ImageView>(Resource.Id.delete_mode_btn);
            toggleDeleteMode.Click -= deleteModeBtn_Click;
            toggleDeleteMode.Click += deleteModeBtn_Click;

            _buttonGoToPrelive = CurrentView.FindViewById<Button>(Resource.Id.sport_bs_upcoming_bt);
            _buttonGoTolive = CurrentView.FindViewById<Button>(Resource.Id.sport_bs_live_bt);
            // Both button fields must be set before this call, which reads them directly.
            ComputeHeaderButtons();

            // The slip opens with both keypads, the spacer and the outside layer hidden, and no
            // stake highlighted.
            HideAllKeyboards();
        }

        /// <summary>
        /// UnSubscribeAll still reads the view model and the views, so it runs before the view
        /// model and then the dialog are disposed.
        /// </summary>
        public void CleanAll()
        {
            UnSubscribeAll();
            ViewModel.DisposeIfDisposable();
            _dialog.Dispose();
        }

        /// <summary>
        /// Reverses the wiring done in FullInit, InitSwipeListViewSelections, the InFlate* methods
        /// and InitKeyBoards, detaching each handler before its view is disposed. Views created by
        /// stub inflation are touched only when their flag is set, because their fields are null
        /// otherwise; the stubs themselves always exist.
        /// </summary>
        private void UnSubscribeAll()
        {
            BettingSlipViewModel.SelectionsListUpdated -= BettingSlipViewModel_SelectionsListUpdated;
            BettingSlipViewModel.PropertyChanged -= BettingSlipViewModel_PropertyChanged;
            BettingSlipViewModel.Slider.PropertyChanged -= Slider_PropertyChanged;
            BettingSlipViewModel.UnSubscribeAll();

            if (_sliderManager != null)
            {
                _sliderManager.UnsubscribeEvents();
                _sliderManager.DisposeIfDisposable();
            }

            // The adapter is cleaned while the list still holds it, because
            // GetSportBettingSlipSelectionListAdapter reaches it through _swipeListView.Adapter.
            CleanAdapter();
            _swipeListView.FrontViewClicked -= HandleFrontViewClicked;
            _swipeListView.BackViewClicked -= HandleBackViewClicked;
            _swipeListView.Dismissed -= HandleDismissed;
            _swipeListView.Dispose();

            _outsideOfKeyboard.Click -= OutsideOfKeyboard_Click;
            _outsideOfKeyboard.Dispose();

            _keyboard.Click -= InsideKeyboard_Click;
            _keyboard.Dispose();

            _keyboardAmount.Click -= InsideKeyboard_Click;
            _keyboardAmount.Dispose();

            // Frames are looked up under CurrentView. A section that was never inflated has no
            // frame, and UnBindEditStakeTouchEvent then only logs an error.
            UnBindEditStakeTouchEvent(Resource.Id.frame_multi);
            UnBindEditStakeTouchEvent(Resource.Id.frame_system);
            UnBindEditStakeTouchEvent(Resource.Id.frame_slider);
         
            if (_multiHasBeenInflated)
            {
                _viewMultiCollapsed.Click -= MultiCollapsedClick;
                _viewMultiExpandedTitle.Click -= MultiExpandedClick;
                
                _viewMultiCollapsed.Dispose();
                _viewMultiExpandedTitle.Dispose();
                _viewMultiExpanded.Dispose();
            }
            _stubMultiCollapsed.Dispose();
            _stubMultiExpanded.Dispose();
     
           
            if (_systemHasBeenInflated)
            {
                _viewSystemCollapsed.Click -= SystemCollapsedClick;
                _viewSystemExpandedTitle.Click -= SystemExpandedClick;

                _viewSystemCollapsed.Dispose();
                _viewSystemExpandedTitle.Dispose();
                _viewSystemExpanded.Dispose();
            }
            _stubSystemCollapsed.Dispose();
            _stubSystemExpanded.Dispose();

           
            _stubSlider.Dispose(); 
            _stubSliderSwitch.Dispose();

            // Both keypads are unwired while CurrentView is still alive, because UnInitBtn finds
            // each button by id under it.
            UnInitBtnsKeyBoardAmount();
            UnInitBtns();

       
            // Only the handlers of the close and delete-mode buttons were kept, so the buttons are
            // found again by id.
            CurrentView.FindViewById<ImageView>(Resource.Id.sport_bs_close_bt).Click -= CloseBtnOnClick;
            CurrentView.FindViewById<ImageView>(Resource.Id.delete_mode_btn).Click -= deleteModeBtn_Click;
            
            CurrentView.Dispose();
            // When reached from OnDestroyView the token is already null and this block is skipped.
            // It releases the subscription only when CleanAll is reached by another path.
            if (_tokenBettingSlipCloseMessage != null)
            {
                _messenger.Unsubscribe<BettingSlipCloseMessage>(_tokenBettingSlipCloseMessage);
                _tokenBettingSlipCloseMessage.DisposeIfDisposable();
                _tokenBettingSlipCloseMessage = null;
            }

        }

        /// <summary>
        /// MvvmCross delivers a plain Subscribe callback on the publishing thread, so the close is
        /// marshalled to the UI thread through the Activity.
        /// </summary>
        private void BettingSlipClose(BettingSlipCloseMessage close)
        {
            UiHelper.RunOnUiThreadFromActivity(Activity, CloseTheBettingSlip);
        }

        private void CloseBtnOnClick(object sender, EventArgs eventArgs)
        {
            CloseTheBettingSlip();
        }

        /// <summary>
        /// Ignored while BettingInProgress is set. In recap mode a close request only leaves the
        /// recap through CloseRecapCommand, so a second request is needed to dismiss. Otherwise it
        /// publishes BettingSlipIsClosingMessage with this fragment as payload, then calls Dismiss.
        /// </summary>
        private void CloseTheBettingSlip()
        {
            if(BettingSlipViewModel.BettingInProgress)
                return;
            if (BettingSlipViewModel.RecapModeActivate)
            {
                BettingSlipViewModel.CloseRecapCommand.Execute();
            }
            else
            {
                _messenger.Publish(new BettingSlipIsClosingMessage(this));
                Dismiss();
            }
           

        }

        /// <summary>
        /// Highlights exactly one of the two header buttons: the upcoming button when IsPreliveMode
        /// is true, the live button otherwise. Background and text colour are set together for each
        /// button.
        /// </summary>
        private void ComputeHeaderButtons()
        {
            if (BettingSlipViewModel.IsPreliveMode())
            {
                _buttonGoToPrelive.SetBackgroundResource(GetBackGroundPreliveColor(true));
                _buttonGoTolive.SetBackgroundResource(GetBackGroundLiveColor(false));

                _buttonGoToPrelive.SetTextColor(GetTextPreliveColor(true));
                _buttonGoTolive.SetTextColor(GetTextLiveColor(false));
            }
            else
            {
                _buttonGoToPrelive.SetBackgroundResource(GetBackGroundPreliveColor(false));
                _buttonGoTolive.SetBackgroundResource(GetBackGroundLiveColor(true));

                _buttonGoToPrelive.SetTextColor(GetTextPreliveColor(false));
                _buttonGoTolive.SetTextColor(GetTextLiveColor(true));
            }
        }

        /// <summary>
        /// The background helpers return resource ids for SetBackgroundResource. The text helpers
        /// below resolve the id to a Color through Resources instead.
        /// </summary>
        private static int GetBackGroundPreliveColor(bool selected)
        {
            var resColor = Resource.Color.preliveButtonNotSelected; 
            if (selected)
                resColor = Resource.Color.preliveButtonSelected;
            return resColor;
        }

        private static int GetBackGroundLiveColor(bool selected)
        {
            var resColor = Resource.Color.liveButtonNotSelected; 
            if (selected)
                resColor = Resource.Color.liveButtonSelected;
            return resColor;
        }

        /// <summary>
        /// Selected and unselected states map to two different colour resources; Resources.GetColor
        /// turns the chosen id into the Color that SetTextColor takes.
        /// </summary>
        private Color GetTextLiveColor(bool selected)
        {
            var resColor = Resource.Color.liveButtonTextNotSelected;
            if (selected)
                resColor = Resource.Color.liveButtonTextSelected;
            return Resources.GetColor(resColor);
        }

        private Color GetTextPreliveColor(bool selected)
        {
            var resColor = Resource.Color.preliveButtonTextNotSelected;
            if (selected)
                resColor = Resource.Color.preliveButtonTextSelected;
            return Resources.GetColor(resColor);
        }

        /// <summary>
        /// Wraps CurrentView in BettingSlipDialog so back presses and unhandled touches reach this
        /// fragment. The window takes the display width in pixels, sits at the bottom with X of 0,
        /// and uses the slip's window animation. The system soft keyboard is always hidden, and
        /// touches outside do not cancel the dialog.
        /// </summary>
        private void InitDialog()
        {
            _dialog = new BettingSlipDialog(Activity, Resource.Style.sport_bettinglsip_dialog_theme, this);
            _dialog.SetContentView(CurrentView);
            _dialog.Window.Attributes.Width = GetScreenWidthInDp();
            _dialog.Window.Attributes.X = 0;
            _dialog.Window.Attributes.WindowAnimations = Resource.Style.sport_bettinglsip_dialog_animation;
            _dialog.Window.Attributes.Gravity = GravityFlags.Bottom;
            _dialog.Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
            _dialog.SetCanceledOnTouchOutside(false);
        }

        /// <summary>
        /// Returns DisplayMetrics.WidthPixels, a count of physical pixels, which InitDialog assigns
        /// as the window width.
        /// </summary>
        private int GetScreenWidthInDp()
        {
            var displaymetrics = Resources.DisplayMetrics;
            return displaymetrics.WidthPixels;
        }

        /// <summary>
        /// Here the delete-mode button only hides the keypads. HandleEditStakeTouch also refuses to
        /// open a keypad while DeleteModeActivate is set.
        /// </summary>
        private void deleteModeBtn_Click(object sender, EventArgs e)
        {
            HideAllKeyboards();
        }


        /// <summary>
        /// Header and footer are binding-inflated so their controls bind to the same view model.
        /// They are added before InitAdapter assigns the adapter, and ListView then wraps the
        /// adapter in a HeaderViewListAdapter, which GetSportBettingSlipSelectionListAdapter
        /// depends on. The list and view-model handlers are removed before being added to avoid
        /// duplicates.
        /// </summary>
        private void InitSwipeListViewSelections()
        {
            _swipeListView = CurrentView.FindViewById<SwipeListView>(Resource.Id.sport_bettingslip_selections_swipe_list);

            var header = this.BindingInflate(Resource.Layout.sport_bettingslip_header_layout, null);

            // The slider switch stub lives in the header and the multi, system and slider stubs in
            // the footer. Each is found and inflated according to the current view-model state
            // before its container is added to the list.
            _stubSliderSwitch = header.FindViewById<ViewStub>(Resource.Id.sport_bs_slider_bt_wrapper);
            InFlateSliderSwitch();
            _swipeListView.AddHeaderView(header);

            var footer = this.BindingInflate(Resource.Layout.sport_bettingslip_footer_layout, null);
           
            var multipleBoostMoreSelections = footer.FindViewById<TextView>(Resource.Id.sport_bs_recap_multipleboost_more_selections);

            // Renders the text with the multipleBoostTextHighlight style through the
            // HtmlHighlightTransformationMethod helper.
            multipleBoostMoreSelections.TransformationMethod = new HtmlHighlightTransformationMethod(Resource.Style.multipleBoostTextHighlight);

            _stubMultiCollapsed = footer.FindViewById<ViewStub>(Resource.Id.sport_bs_multiple_collapsed);
            _stubMultiExpanded = footer.FindViewById<ViewStub>(Resource.Id.sport_bs_multiple_expanded);
            InFlateMulti();

            _stubSystemCollapsed = footer.FindViewById<ViewStub>(Resource.Id.sport_bs_system_collapsed);
            _stubSystemExpanded = footer.FindViewById<ViewStub>(Resource.Id.sport_bs_system_expanded);
            InFlateSystem();

            _stubSlider = footer.FindViewById<ViewStub>(Resource.Id.sport_bs_slider);
            InFlateSlider();

            var toolTipBullet = footer.FindViewById(Resource.Id.sport_bs_bullet);
            _tooltipPotentialWinnings = footer.FindViewById(Resource.Id.sport_bs_recap_tooltip);
            // The bullet toggles the potential-winnings tooltip through HelpClicked.
            toolTipBullet.Click += HelpClicked;
            _swipeListView.AddFooterView(footer);

            InitAdapter();

            _swipeListView.FrontViewClicked -= HandleFrontViewClicked;
            _swipeListView.FrontViewClicked += HandleFrontViewClicked;
            _swipeListView.BackViewClicked -= HandleBackViewClicked;
            _swipeListView.BackViewClicked += HandleBackViewClicked;
            _swipeListView.Dismissed -= HandleDismissed;
            _swipeListView.Dismissed += HandleDismissed;
            BettingSlipViewModel.SelectionsListUpdated -= BettingSlipViewModel_SelectionsListUpdated;
            BettingSlipViewModel.SelectionsListUpdated += BettingSlipViewModel_SelectionsListUpdated;
            BettingSlipViewModel.PropertyChanged -= BettingSlipViewModel_PropertyChanged;
            BettingSlipViewModel.PropertyChanged += BettingSlipViewModel_PropertyChanged;
            BettingSlipViewModel.Slider.PropertyChanged -= Slider_PropertyChanged;
            BettingSlipViewModel.Slider.PropertyChanged += Slider_PropertyChanged;

            // Disposes only the managed wrappers of header and footer; the Android views stay
            // attached to the list, and the fields already hold what later code needs from them.
            footer.Dispose();
            header.Dispose();
        }

        /// <summary>
        /// Toggles the tooltip between Visible and Invisible, so it keeps its layout space when
        /// hidden. When shown, the list scrolls toward position Adapter.Count, the end of the list
        /// including header and footer, where the footer holding the tooltip sits.
        /// </summary>
        private void HelpClicked(object sender, EventArgs e)
        {
            if (_tooltipPotentialWinnings.Visibility == ViewStates.Invisible)
            {
                _tooltipPotentialWinnings.Visibility = ViewStates.Visible;
                _swipeListView.SmoothScrollToPosition(_swipeListView.Adapter.Count);
            }
            else
                _tooltipPotentialWinnings.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// The first call made while SliderAvailable is true inflates the stub with this fragment's
        /// binding context; later calls only switch between Visible and Gone. The else branch is
        /// reached with an uninflated stub only when SliderAvailable is false, so it never makes a
        /// raw stub visible, which Android would inflate without bindings.
        /// </summary>
        private void InFlateSliderSwitch()
        {
            if (!_sliderSwitchHasBeenInflated && BettingSlipViewModel.SliderAvailable)
            {
                _stubSliderSwitch.BindingInflateViewStub(BindingContext);  
                _stubSliderSwitch.Visibility = ViewStates.Visible; 
                _sliderSwitchHasBeenInflated = true;
            }
            else
            {
                _stubSliderSwitch.Visibility = BettingSlipViewModel.SliderAvailable ? ViewStates.Visible : ViewStates.Gone; 
            }
        }

        /// <summary>
        /// While MultiModeActivate is true, the collapsed and expanded views are inflated once,
        /// then DisplayMulti picks one of them. While it is false, both are hidden but stay
        /// inflated. For example, with MultiModeActivate true and IsMultiCollapsed false, only the
        /// expanded view shows.
        /// </summary>
        private void InFlateMulti()
        {
            if (BettingSlipViewModel.MultiModeActivate)
            {
                if (!_multiHasBeenInflated)
                {
                    _viewMultiCollapsed = _stubMultiCollapsed.BindingInflateViewStub(BindingContext);
                    _viewMultiExpanded = _stubMultiExpanded.BindingInflateViewStub(BindingContext);
                    _multiHasBeenInflated = true;

                    // Only the expanded view holds the multi stake frame, so touch wiring for the
                    // stake box is done here.
                    BindEditStakeTouchEvent(_viewMultiExpanded, Resource.Id.frame_multi);

                    // Clickable is set explicitly so the whole collapsed view reacts to a tap.
                    _viewMultiCollapsed.Clickable = true;
                    _viewMultiCollapsed.Click -= MultiCollapsedClick;
                    _viewMultiCollapsed.Click += MultiCollapsedClick;

                    _viewMultiExpandedTitle = _viewMultiExpanded.FindViewById<TextView>(Resource.Id.sport_bs_multiple_title_expanded);
                    _viewMultiExpandedTitle.Clickable = true;
                    _viewMultiExpandedTitle.Click -= MultiExpandedClick;
                    _viewMultiExpandedTitle.Click += MultiExpandedClick;
                }

               
                DisplayMulti();

            }
            else
                HideMulti();
        }

        /// <summary>
        /// IsMultiCollapsed on the view model decides what DisplayMulti shows. Clicking the
        /// expanded title collapses the section and clicking the collapsed view expands it.
        /// </summary>
        private void MultiExpandedClick(object sender, EventArgs e)
        {
            BettingSlipViewModel.IsMultiCollapsed = true;
            DisplayMulti();
        }

        private void MultiCollapsedClick(object sender, EventArgs e)
        {
            BettingSlipViewModel.IsMultiCollapsed = false;
            DisplayMulti();
        }

        /// <summary>
        /// Shows exactly one of the two multi views, chosen by IsMultiCollapsed.
        /// </summary>
        private void  DisplayMulti()
        {
            if (BettingSlipViewModel.IsMultiCollapsed)
            {
                _stubMultiCollapsed.Visibility = ViewStates.Visible;
                _stubMultiExpanded.Visibility = ViewStates.Gone;
            }
            else
            {
                _stubMultiCollapsed.Visibility = ViewStates.Gone;
                _stubMultiExpanded.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Hides both multi views, used when multi mode is switched off.
        /// </summary>
        private void HideMulti()
        {
            _stubMultiExpanded.Visibility = ViewStates.Gone;
            _stubMultiCollapsed.Visibility = ViewStates.Gone; 
        }

        /// <summary>
        /// Works like InFlateMulti for system bets: one-time inflation of both views while
        /// SystemModeActivate is true, touch wiring on the expanded frame, then DisplaySystem;
        /// otherwise both views are hidden.
        /// </summary>
        private void InFlateSystem()
        {
            if (BettingSlipViewModel.SystemModeActivate)
            {
                if (!_systemHasBeenInflated)
                {
                    _viewSystemCollapsed = _stubSystemCollapsed.BindingInflateViewStub(BindingContext);
                    _viewSystemExpanded = _stubSystemExpanded.BindingInflateViewStub(BindingContext);
                    _systemHasBeenInflated = true;

                    BindEditStakeTouchEvent(_viewSystemExpanded, Resource.Id.frame_system);

                    _viewSystemCollapsed.Clickable = true;
                    _viewSystemCollapsed.Click -= SystemCollapsedClick;
                    _viewSystemCollapsed.Click += SystemCollapsedClick;

                    _viewSystemExpandedTitle = _viewSystemExpanded.FindViewById<TextView>(Resource.Id.sport_bs_system_title_expanded);
                    _viewSystemExpandedTitle.Clickable = true;
                    _viewSystemExpandedTitle.Click -= SystemExpandedClick;
                    _viewSystemExpandedTitle.Click += SystemExpandedClick;
                }

                DisplaySystem();

            }
            else
                HideSystem();
        }

        /// <summary>
        /// Clicking the expanded title collapses the system section; clicking the collapsed view
        /// expands it.
        /// </summary>
        private void SystemExpandedClick(object sender, EventArgs e)
        {
            BettingSlipViewModel.IsSystemCollapsed = true;
            DisplaySystem();
        }

        private void SystemCollapsedClick(object sender, EventArgs e)
        {
            BettingSlipViewModel.IsSystemCollapsed = false;
            DisplaySystem();
        }

        /// <summary>
        /// Shows exactly one of the two system views, chosen by IsSystemCollapsed.
        /// </summary>
        private void DisplaySystem()
        {
            if (BettingSlipViewModel.IsSystemCollapsed)
            {
                _stubSystemCollapsed.Visibility = ViewStates.Visible;
                _stubSystemExpanded.Visibility = ViewStates.Gone;
            }
            else
            {
                _stubSystemCollapsed.Visibility = ViewStates.Gone;
                _stubSystemExpanded.Visibility = ViewStates.Visible;
            }
        }

        private void HideSystem()
        {
            _stubSystemExpanded.Visibility = ViewStates.Gone;
            _stubSystemCollapsed.Visibility = ViewStates.Gone; 
        }

        /// <summary>
        /// On first activation this inflates the slider view and hands it, with this fragment and
        /// the slider view model, to a new SportBettingSlipDialogSliderManager. Later changes only
        /// toggle visibility, and an uninflated stub is set to Gone, never Visible.
        /// </summary>
        private void InFlateSlider()
        {
            if (!_sliderHasBeenInflated && BettingSlipViewModel.Slider.IsActive)
            {
                var viewSlider = _stubSlider.BindingInflateViewStub(BindingContext);
                _sliderManager = new SportBettingSlipDialogSliderManager();
                _sliderManager.InitAndInflateView(viewSlider, this, BettingSlipViewModel.Slider);
                _sliderHasBeenInflated = true;
                _stubSlider.Visibility = ViewStates.Visible; 
                BindEditStakeTouchEvent(viewSlider, Resource.Id.frame_slider);
            }
            else
            {
                _stubSlider.Visibility = BettingSlipViewModel.Slider.IsActive ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>
        /// Property names are matched as literal strings, so they must match the view-model
        /// property names exactly. Each match re-evaluates one optional section; other properties
        /// are ignored.
        /// </summary>
        private  void BettingSlipViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MultiModeActivate")
            {
                InFlateMulti();
            }

            if (e.PropertyName == "SystemModeActivate")
            {
                InFlateSystem();
            } 

            if (e.PropertyName == "SliderAvailable")
            {
                InFlateSliderSwitch();
            }
        }

        /// <summary>
        /// Only IsActive on the slider view model matters here; it creates or shows and hides the
        /// slider section.
        /// </summary>
        private void Slider_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsActive")
            {
                InFlateSlider();
            } 
        }

        /// <summary>
        /// Marshalled to the UI thread. The adapter's InitEditTextDictionary is called, ItemsSource
        /// is reset to the current Selections and the list is notified; nothing is rebound when the
        /// adapter cannot be found. Header buttons are then recomputed, and the keypads are hidden
        /// because PositionCurrentStake may no longer point to the same row.
        /// </summary>
        void BettingSlipViewModel_SelectionsListUpdated(object sender, EventArgs e)
        {
            UiHelper.RunOnUiThreadFromActivity(Activity, () =>
            {
                var selectionsSportAdapter = GetSportBettingSlipSelectionListAdapter();
                if (selectionsSportAdapter != null)
                {
                    selectionsSportAdapter.InitEditTextDictionary();
                    selectionsSportAdapter.ItemsSource = BettingSlipViewModel.Selections;
                    selectionsSportAdapter.NotifyDataSetChanged(); 
                }

                ComputeHeaderButtons();
                HideAllKeyboards();
            });
        }

        /// <summary>
        /// Because the list has a header and a footer, its Adapter is a HeaderViewListAdapter
        /// wrapping ours. Null is returned when it is not wrapped or wraps another type.
        /// </summary>
        private SportBettingSlipSelectionListAdapter GetSportBettingSlipSelectionListAdapter()
        {
            var currentAdapter = _swipeListView.Adapter as HeaderViewListAdapter;
            if (currentAdapter != null)
            {
                return currentAdapter.WrappedAdapter as SportBettingSlipSelectionListAdapter;
            }else
                return null;
        }

        /// <summary>
        /// A tap on a row's front view only closes any open keypad.
        /// </summary>
        private void HandleFrontViewClicked(object sender, SwipeListViewClickedEventArgs e)
        {
            UiHelper.RunOnUiThreadFromActivity(Activity, HideAllKeyboards);

        }

        /// <summary>
        /// Three separate posts to the UI thread, which run in this order: hide keypads, animate
        /// the swiped row closed, then remove the selection. The removal goes through Delete, which
        /// accounts for the header row.
        /// </summary>
        private void HandleBackViewClicked(object sender, SwipeListViewClickedEventArgs e)
        {
            UiHelper.RunOnUiThreadFromActivity(Activity, HideAllKeyboards);

            UiHelper.RunOnUiThreadFromActivity(Activity, () => _swipeListView.CloseAnimate(e.Position));
            UiHelper.RunOnUiThreadFromActivity(Activity, Delete(e.Position));
          
        }

        /// <summary>
        /// Only the first entry of ReverseSortedPositions, the highest position when several rows
        /// are dismissed, is removed.
        /// </summary>
        private void HandleDismissed(object sender, SwipeListViewDismissedEventArgs e)
        {
            UiHelper.RunOnUiThreadFromActivity(Activity, HideAllKeyboards);
            UiHelper.RunOnUiThreadFromActivity(Activity, Delete(e.ReverseSortedPositions[0]));
        }

        /// <summary>
        /// Returns a deferred removal with the position captured when it is built. List positions
        /// count the header view at position 0, so list position 3 removes selection index 2.
        /// </summary>
        private Action Delete( int positionOneBaseIndex)
        {
            return (() => BettingSlipViewModel.RemoveSelection(positionOneBaseIndex - 1));
        }


        /// <summary>
        /// The fragment itself is passed to the adapter together with the binding context.
        /// ItemsSource starts as the current Selections and is reset on each SelectionsListUpdated.
        /// </summary>
        private void InitAdapter()
        {
            var adapter = new SportBettingSlipSelectionListAdapter(Activity.BaseContext,(IMvxAndroidBindingContext)BindingContext,this)
            {
                ItemTemplateId = Resource.Layout.sport_bettingslip_selection_row_layout,
                ItemsSource = BettingSlipViewModel.Selections
            };
            _swipeListView.Adapter = adapter;
        }

        /// <summary>
        /// Does nothing when the wrapped adapter cannot be found.
        /// </summary>
        private void CleanAdapter()
        {
            var selectionsSportAdapter = GetSportBettingSlipSelectionListAdapter();
            if (selectionsSportAdapter != null)
            {
                selectionsSportAdapter.CleanAll();
            }
        }

        /// <summary>
        /// The getter is private. The setter restores the previous box's default background before
        /// highlighting the new one in light blue, so a non-null value is required.
        /// </summary>
        public EditText CurrentEditStake
        {
            private get { return _currentEditStake; }
            set
            {
                UnColorizeCurrentEditStake();
                _currentEditStake = value;
                _currentEditStake.SetBackgroundColor(Color.LightBlue); 
            }
        }

        /// <summary>
        /// Selection index of the edited row, or -1 when a multi, system or slider frame is edited;
        /// ShowEmptyZone scrolls differently for negative values.
        /// </summary>
        public int PositionCurrentStake { get; set; }

        /// <summary>
        /// Setting this chooses CurrentStakeViewModel, so PositionCurrentStake must be set first.
        /// With -1, position 2 and three selections, Selections[2].Stake is used; with position 3
        /// the previous stake view model stays. An unrecognised frame id also leaves it unchanged.
        /// </summary>
        public int CurrentStakeFrameId
        {
            get { return _currentStakeFrameId; }
            set
            {
                _currentStakeFrameId = value;

                if (_currentStakeFrameId == -1)
                {
                    if (BettingSlipViewModel.Selections != null && BettingSlipViewModel.Selections.Count > 0 && PositionCurrentStake < BettingSlipViewModel.Selections.Count)
                        CurrentStakeViewModel = BettingSlipViewModel.Selections[PositionCurrentStake].Stake;
                }
                else
                {
                    if (_currentStakeFrameId == Resource.Id.frame_multi)
                        CurrentStakeViewModel = BettingSlipViewModel.MultiStake;

                    if (_currentStakeFrameId == Resource.Id.frame_system)
                        CurrentStakeViewModel = BettingSlipViewModel.SystemStake;

                    if (_currentStakeFrameId == Resource.Id.frame_slider)
                        CurrentStakeViewModel = BettingSlipViewModel.Slider.SliderStake;
                }

            }
        }

        /// <summary>
        /// Stake that keypad presses read from and write to through SetCurrentEditStakeValue.
        /// </summary>
        public StakeViewModel CurrentStakeViewModel { get; set; }

        /// <summary>
        /// Restores the platform's default EditText drawable in place of the light-blue highlight.
        /// </summary>
        private void UnColorizeCurrentEditStake()
        {
            if (CurrentEditStake != null)
            {
                _currentEditStake.SetBackgroundResource(Android.Resource.Drawable.EditText);
            }
        }

        /// <summary>
        /// When the frame already contains its stake box, the touch handler is bound now. Otherwise
        /// binding waits until the frame's data context changes and its content exists.
        /// </summary>
        private void BindEditStakeTouchEvent(View view, int frameId)
        {
            var frame = view.FindViewById<MvxFrameControl>(frameId);

            var editTextBox = GetEditTextFromStakeFrame(frame);
            if (editTextBox != null)
            {
                BindStakeControlTouch(editTextBox, frameId);
            }
            else
                // we wait for the data context to be set
                SubscribeToDataContextChanged(frameId, frame);
        }

        /// <summary>
        /// The handler stays subscribed, so every later data-context change rebinds the stake box.
        /// It is removed in UnBindEditStakeTouchEvent.
        /// </summary>
        private void SubscribeToDataContextChanged(int frameId, MvxFrameControl frame)
        {
            EventHandler eventHandlerDataContext = (sender, eventArg) =>
            {
                var editTextBox = GetEditTextFromStakeFrame(frame);
                BindStakeControlTouch(editTextBox, frameId);
            };

           _frameDataContextChangedEventHandlerSubscriptionManager.Subscribe(frame, eventHandlerDataContext);
        }

        /// <summary>
        /// Any earlier touch handler on the box is removed first, so repeated data-context changes
        /// leave only one. The handler passes -1 as the selection position, which marks a frame
        /// stake, and sets Handled so the EditText's own touch handling does not run.
        /// </summary>
        private void BindStakeControlTouch(EditText editTextBox,int frameId)
        {
            if (editTextBox != null)
            {
                EventHandler<View.TouchEventArgs> eventHandler = (sender, e) =>
                {
                    HandleEditStakeTouch(editTextBox, frameId,-1);
                    e.Handled = true;
                };

                _editTextStopTouchEventHandlerSubscriptionManager.UnsubscribeEvents(editTextBox);
                _editTextStopTouchEventHandlerSubscriptionManager.Subscribe(editTextBox, eventHandler);
            }
        }

        /// <summary>
        /// Returns null when the frame has not built its stake box yet.
        /// </summary>
        private EditText GetEditTextFromStakeFrame(MvxFrameControl frame)
        {
            return frame.FindViewById<EditText>(Resource.Id.stake_edit_text_control);
        }

        /// <summary>
        /// Missing frames or boxes are logged through Mvx.Error rather than thrown. The
        /// data-context subscription is dropped and the frame wrapper disposed whenever the frame
        /// exists.
        /// </summary>
        private  void UnBindEditStakeTouchEvent(int frameId)
        {
            var frame = CurrentView.FindViewById<MvxFrameControl>(frameId);
            if (frame != null)
            {
                var editTextBox = GetEditTextFromStakeFrame(frame);
                if (editTextBox != null)
                {
                    _editTextStopTouchEventHandlerSubscriptionManager.UnsubscribeEvents(editTextBox); 
                }
                else
                    Mvx.Error("---UnBindEditStakeTouchEvent editTextBox null:{0}",frameId);

                _frameDataContextChangedEventHandlerSubscriptionManager.UnsubscribeEvents(frame);
                frame.Dispose();
            }
            else
                Mvx.Error("---UnBindEditStakeTouchEvent frame null:{0}", frameId);
        }

        /// <summary>
        /// In delete mode it only hides the keypads. Otherwise the touched box is highlighted, the
        /// position is stored before the frame id because the frame-id setter reads it, and the
        /// stake keypad opens only if the resolved stake is editable. A non-editable stake falls
        /// through to HideAllKeyboards, which removes the highlight just applied.
        /// </summary>
        public void HandleEditStakeTouch(EditText editTextBox, int frameId, int selectionPosition)
        {
            if (!BettingSlipViewModel.DeleteModeActivate)
            {
                CurrentEditStake = editTextBox;
                PositionCurrentStake = selectionPosition;
                CurrentStakeFrameId = frameId;

                if (CurrentStakeViewModel != null && CurrentStakeViewModel.EditEnable)
                {
                    ShowStakeKeyboard();
                    return;
                }
            }

            HideAllKeyboards();
        }

        /// <summary>
        /// The stake view model turns the typed text into the text to show. A null or empty result
        /// leaves the box unchanged.
        /// </summary>
        private void SetCurrentEditStakeValue(string text)
        {
            var stakeAsString = CurrentStakeViewModel.SetCurrentEditStakeValue(text);
            if (!String.IsNullOrEmpty(stakeAsString))
                CurrentEditStake.Text = stakeAsString;
        }

        
        
        /// <summary>
        /// Stake keypad grid: rows 1 to 3 have four buttons and row 4 has three, 14 in all. Button
        /// ids follow btn plus row plus column, and the same row and column go to GetBtnConfig.
        /// </summary>
        private void InitBtns()
        {
            InitBtn(CurrentView.FindViewById(Resource.Id.btn11) as Button, 1, 1);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn12) as Button, 1, 2);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn13) as Button, 1, 3);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn14) as Button, 1, 4);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn21) as Button, 2, 1);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn22) as Button, 2, 2);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn23) as Button, 2, 3);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn24) as Button, 2, 4);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn31) as Button, 3, 1);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn32) as Button, 3, 2);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn33) as Button, 3, 3);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn41) as Button, 4, 1);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn42) as Button, 4, 2);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn43) as Button, 4, 3);
        }

        /// <summary>
        /// Mirror of InitBtns for the same 14 buttons; each is unwired and its wrapper disposed.
        /// </summary>
        private void UnInitBtns()
        {
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn11) as Button, 1, 1);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn12) as Button, 1, 2);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn13) as Button, 1, 3);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn14) as Button, 1, 4);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn21) as Button, 2, 1);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn22) as Button, 2, 2);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn23) as Button, 2, 3);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn24) as Button, 2, 4);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn31) as Button, 3, 1);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn32) as Button, 3, 2);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn33) as Button, 3, 3);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn41) as Button, 4, 1);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn42) as Button, 4, 2);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn43) as Button, 4, 3);
        }


        /// <summary>
        /// Amount keypad with the same 14-position layout, ids ending in 2, and isKeyboardAmount
        /// true so GetBtnConfig returns the amount-keypad configuration.
        /// </summary>
        private void InitBtnsKeyBoardAmount()
        {
            InitBtn(CurrentView.FindViewById(Resource.Id.btn112) as Button, 1, 1, true);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn122) as Button, 1, 2, true);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn132) as Button, 1, 3, true);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn142) as Button, 1, 4, true);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn212) as Button, 2, 1, true);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn222) as Button, 2, 2, true);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn232) as Button, 2, 3, true);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn242) as Button, 2, 4, true);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn312) as Button, 3, 1, true);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn322) as Button, 3, 2, true);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn332) as Button, 3, 3, true);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn412) as Button, 4, 1, true);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn422) as Button, 4, 2, true);
            InitBtn(CurrentView.FindViewById(Resource.Id.btn432) as Button, 4, 3, true);
        }

        private void UnInitBtnsKeyBoardAmount()
        {
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn112) as Button, 1, 1, true);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn122) as Button, 1, 2, true);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn132) as Button, 1, 3, true);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn142) as Button, 1, 4, true);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn212) as Button, 2, 1, true);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn222) as Button, 2, 2, true);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn232) as Button, 2, 3, true);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn242) as Button, 2, 4, true);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn312) as Button, 3, 1, true);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn322) as Button, 3, 2, true);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn332) as Button, 3, 3, true);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn412) as Button, 4, 1, true);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn422) as Button, 4, 2, true);
            UnInitBtn(CurrentView.FindViewById(Resource.Id.btn432) as Button, 4, 3, true);
        }

        /// <summary>
        /// The label comes from the view model's configuration for that position. The click handler
        /// is a closure over that configuration, so each button knows its own value and action
        /// without a lookup on press.
        /// </summary>
        private void InitBtn(Button btn, int x, int y, bool isKeyboardAmount = false)
        {
            var btnConfig = BettingSlipViewModel.GetBtnConfig(x, y, isKeyboardAmount);
            btn.Text = btnConfig.Text;

            if (isKeyboardAmount)
            {
                var eventHandler = btnAmount_Click(btnConfig);
                 _buttonClickEventHandlerSubscriptionManager.Subscribe(btn, eventHandler);
            }
            else
            {
                var eventHandler = btnStake_Click(btnConfig);
                _buttonClickEventHandlerSubscriptionManager.Subscribe(btn, eventHandler);
            }
           
        }

        /// <summary>
        /// Re-reads the configuration only to reset the label, detaches whatever handlers the
        /// manager holds for the button, then disposes its wrapper.
        /// </summary>
        private void UnInitBtn(Button btn, int x, int y, bool isKeyboardAmount = false)
        {
            var btnConfig = BettingSlipViewModel.GetBtnConfig(x, y, isKeyboardAmount);
            btn.Text = btnConfig.Text;

            if (isKeyboardAmount)
            {
                _buttonClickEventHandlerSubscriptionManager.UnsubscribeEvents(btn);
            }
            else
            {
                _buttonClickEventHandlerSubscriptionManager.UnsubscribeEvents(btn);
            }
            btn.Dispose(); 
        }

        /// <summary>
        /// A box showing 0 is cleared first. A digit (Action None) replaces the text on the first
        /// press after the keypad is shown and is appended afterwards; after a dot, trailing zeros
        /// are trimmed before appending. For example, with the flag set and 5 showing, pressing 2
        /// passes 52; with 5.00 showing after a dot, it passes 5.2. Delete resets to 0, Confirm
        /// hides the keypads and OtherStake switches to the stake keypad.
        /// </summary>
        private EventHandler btnAmount_Click(BtnConfig btnConfig)
        {
            return (sender, e) =>
            {
                if (CurrentEditStake.Text == "0")
                {
                    SetCurrentEditStakeValue(string.Empty);
                }

                if (CurrentEditStake != null && btnConfig.Action == BtnAction.None)
                {

                    var stakeValue = CurrentStakeViewModel.LastKeyTypedIsDot
                        ? CurrentEditStake.Text.TrimEnd('0')
                        : CurrentEditStake.Text;

                    SetCurrentEditStakeValue(_firstClikOnAmountKeyboardDone ? (stakeValue + btnConfig.Value) : btnConfig.Value);
                }

                if (CurrentEditStake != null && btnConfig.Action == BtnAction.Delete)
                {
                    SetCurrentEditStakeValue("0");
                }
                if (btnConfig.Action == BtnAction.Confirm)
                {
                    HideAllKeyboards();
                }
                if (btnConfig.Action == BtnAction.OtherStake)
                {
                    ShowStakeKeyboard();
                }
                // This is set on every press, including Confirm and the keypad swaps.
                _firstClikOnAmountKeyboardDone = true;
            };
        }

        /// <summary>
        /// A value button replaces the whole stake with its Value rather than appending. Delete
        /// resets to 0, Confirm hides the keypads, and OtherAmount opens the amount keypad, which
        /// resets the first-press flag.
        /// </summary>
        private EventHandler btnStake_Click(BtnConfig btnConfig)
        {
            return (sender, e) =>
            {
                if (CurrentEditStake != null && btnConfig.Action == BtnAction.None)
                {
                    SetCurrentEditStakeValue(btnConfig.Value);
                }

                if (CurrentEditStake != null && btnConfig.Action == BtnAction.Delete)
                {
                    SetCurrentEditStakeValue("0");
                }
                if (btnConfig.Action == BtnAction.Confirm)
                {
                    HideAllKeyboards();
                }
                if (btnConfig.Action == BtnAction.OtherAmount)
                {
                    ShowAmountKeyboard();
                }
            };
        }


        /// <summary>
        /// Dialog that routes back presses and unhandled touches to the fragment.
        /// </summary>
        private class BettingSlipDialog : Dialog
        {
            private readonly SportBettingSlipDialogFragmentBase<TBettingSlipViewModel, TAppFlatRecapStakeLine, TAppRecapBetPlacementVm> _sportBettingSlipDialogFragment;
            public BettingSlipDialog(Context context, int theme, SportBettingSlipDialogFragmentBase<TBettingSlipViewModel, TAppFlatRecapStakeLine, TAppRecapBetPlacementVm> sportBettingSlipDialogFragment) : base(context, theme)
            {
                _sportBettingSlipDialogFragment = sportBettingSlipDialogFragment;
            }

            /// <summary>
            /// A back press first closes an open keypad; only a back press with no keypad shown
            /// tries to close the slip, subject to the checks in CloseTheBettingSlip.
            /// </summary>
            public override void OnBackPressed()
            {
                if (_sportBettingSlipDialogFragment.OneOfTheCustomKeyboardIsDisplayed)
                    _sportBettingSlipDialogFragment.HideAllKeyboards();
                else
                    _sportBettingSlipDialogFragment.CloseTheBettingSlip();
            }

            /// <summary>
            /// Dialog.OnTouchEvent receives touches that no view in the window consumed, including
            /// ones outside it, and each such touch asks the fragment to close. Returning false
            /// leaves the event unconsumed.
            /// </summary>
            public override bool OnTouchEvent(MotionEvent e)
            {
                _sportBettingSlipDialogFragment.CloseTheBettingSlip();
                return false;
            }
        }

        /// <summary>
        /// An empty click handler on each keypad makes it clickable, so taps on its background are
        /// consumed by the keypad instead of passing to views beneath it. The outside layer's click
        /// hides the keypads. Button wiring needs CurrentView, so this runs after the layout is
        /// inflated.
        /// </summary>
        private void InitKeyBoards()
        {
            _keyboard = CurrentView.FindViewById<RelativeLayout>(Resource.Id.superkeyboard1);
            _keyboardAmount = CurrentView.FindViewById<RelativeLayout>(Resource.Id.superkeyboard2);
            _emptyZone = CurrentView.FindViewById<RelativeLayout>(Resource.Id.empty_zone);
            _outsideOfKeyboard = CurrentView.FindViewById<FrameLayout>(Resource.Id.outsideOfKeyboard);

            _keyboard.Click -= InsideKeyboard_Click;
            _keyboard.Click += InsideKeyboard_Click;
            _keyboardAmount.Click -= InsideKeyboard_Click;
            _keyboardAmount.Click += InsideKeyboard_Click;

            _outsideOfKeyboard.Click -= OutsideOfKeyboard_Click;
            _outsideOfKeyboard.Click += OutsideOfKeyboard_Click;

            ComputeEmptyZoneSizeForKeyBoardDisplay();
            InitBtns();
            InitBtnsKeyBoardAmount();
        }

        /// <summary>
        /// Intentionally does nothing; see InitKeyBoards.
        /// </summary>
        private void InsideKeyboard_Click(object sender, EventArgs e)
        {
           
        }

        private void OutsideOfKeyboard_Click(object sender, EventArgs e)
        {
            HideAllKeyboards();
        }

        /// <summary>
        /// Sets a fixed height of 306; LayoutParams heights are in pixels.
        /// </summary>
        private void ComputeEmptyZoneSizeForKeyBoardDisplay()
        {
            _emptyZone.LayoutParameters.Height = 306;
        }

        /// <summary>
        /// For a selection row the list scrolls to PositionCurrentStake. For a frame stake
        /// (negative position) it scrolls to the last list item; with three selections plus header
        /// and footer, Count is 5 and it scrolls to position 4.
        /// </summary>
        private void ShowEmptyZone()
        {
            var positionScroll = PositionCurrentStake < 0 ? _swipeListView.Adapter.Count - 1 : PositionCurrentStake;
            _swipeListView.SmoothScrollToPosition(positionScroll);
            _emptyZone.Visibility = ViewStates.Visible;
        }

        private void HideEmptyZone()
        {
            _emptyZone.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Sets the flag the back button reads, shows the spacer and the outside layer, then shows
        /// the stake keypad and hides the amount keypad. The Visibility checks only skip redundant
        /// assignments.
        /// </summary>
        public void ShowStakeKeyboard()
        {
            OneOfTheCustomKeyboardIsDisplayed = true;

            ShowEmptyZone();
            ShowOutsideOfKeyboardZone();
            if (_keyboard.Visibility != ViewStates.Visible)
            {
                 _keyboard.Visibility = ViewStates.Visible; 
            }
            if (_keyboardAmount.Visibility != ViewStates.Gone)
            {
                 _keyboardAmount.Visibility = ViewStates.Gone; 
            }
        }

        private void ShowOutsideOfKeyboardZone()
        {
            _outsideOfKeyboard.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// The first-press flag is reset only when the amount keypad was not already visible, so
        /// reopening it while it shows keeps appending to the current text.
        /// </summary>
        private void ShowAmountKeyboard()
        {
            OneOfTheCustomKeyboardIsDisplayed = true;
            ShowEmptyZone();
            ShowOutsideOfKeyboardZone();
            if (_keyboardAmount.Visibility != ViewStates.Visible)
            {
                _firstClikOnAmountKeyboardDone = false;
                 _keyboardAmount.Visibility = ViewStates.Visible; 
            }
            if (_keyboard.Visibility != ViewStates.Gone)
            {
                 _keyboard.Visibility = ViewStates.Gone; 
            }
        }

        /// <summary>
        /// Hides the spacer, outside layer and both keypads, clears the flag and removes the
        /// highlight. CurrentEditStake and CurrentStakeViewModel keep their values.
        /// </summary>
        public void HideAllKeyboards()
        {
            HideEmptyZone();
            HideOutsideOfKeyboardZone();
            OneOfTheCustomKeyboardIsDisplayed = false;

            if (_keyboard.Visibility != ViewStates.Gone)
            {
                 _keyboard.Visibility = ViewStates.Gone; 
            }
            if (_keyboardAmount.Visibility != ViewStates.Gone)
            {
                _keyboardAmount.Visibility = ViewStates.Gone;
            }

            UnColorizeCurrentEditStake();
        }

        private void HideOutsideOfKeyboardZone()
        {
            _outsideOfKeyboard.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Set only by ShowStakeKeyboard, ShowAmountKeyboard and HideAllKeyboards;
        /// BettingSlipDialog reads it on back press.
        /// </summary>
        public bool OneOfTheCustomKeyboardIsDisplayed { get; set; }

        /// <summary>
        /// The adapter is cleared before the binding-inflated header and footer are added, because
        /// ListView may reject AddHeaderView after an adapter is set. A new recap adapter is then
        /// created and assigned.
        /// </summary>
        private void InitRecapList()
        {
            var recapList =
                CurrentView.FindViewById<MvxListView>(Resource.Id.sport_bs_recapbetplacementzone_flat_recap_list);
            recapList.Adapter = null;
            recapList.AddHeaderView(this.BindingInflate(Resource.Layout.sport_bettingslip_recap_header_layout, null));
            recapList.AddFooterView(this.BindingInflate(Resource.Layout.sport_bettingslip_recap_footer_layout, null));

            IMvxAndroidBindingContext context = (IMvxAndroidBindingContext)BindingContext;
            var adapter = CreateMvxAdapter(Activity, context);
            recapList.Adapter = adapter;
        }

        /// <summary>
        /// The recap adapter lists the view model's FlatStakesRecap.
        /// </summary>
        private IMvxAdapter CreateMvxAdapter(Activity activity, IMvxAndroidBindingContext context)
        {
            var adapter = new SportRecapStakeAdapter(activity, context)
                                         {ItemsSource = (BettingSlipViewModel.FlatStakesRecap)};
            return adapter;
        }

        /// <summary>
        /// Existing executors are stopped first, so repeated calls never leave two timers of a kind
        /// running. Each task first runs after one second and then at a fixed rate taken from the
        /// view model; with a period of 10, runs happen at 1, 11 and 21 seconds. A period of zero
        /// or less makes ScheduleAtFixedRate throw.
        /// </summary>
        private void StartTimers()
        {
            StopTimers();
            _timerPreLive = Executors.NewSingleThreadScheduledExecutor();
            _timerPreLive.ScheduleAtFixedRate(new Java.Lang.Runnable(TimerScheduleRunnablePreLive), 1, BettingSlipViewModel.RefreshPreLivePeriodInSeconds, TimeUnit.Seconds);

            _timerLive = Executors.NewSingleThreadScheduledExecutor();
            _timerLive.ScheduleAtFixedRate(new Java.Lang.Runnable(TimerScheduleRunnableLive), 1, BettingSlipViewModel.RefreshLivePeriodInSeconds, TimeUnit.Seconds);
        }

        /// <summary>
        /// Runs on the executor's thread and posts the async prelive refresh to the UI thread. The
        /// try block covers only the posting step; the refresh itself runs later on the UI thread,
        /// outside it.
        /// </summary>
        private void TimerScheduleRunnablePreLive()
        {
            try
            {
                UiHelper.RunOnUiThreadFromActivity(Activity, async () => await BettingSlipViewModel.DoRefreshPreLiveSelectionsVoidAsync());
            }
            catch (Exception e)
            {
                ErrorHandler.Handle(e);
            }
        }

        /// <summary>
        /// Posts through Activity.RunOnUiThread directly. If Activity is null, the resulting
        /// NullReferenceException is caught and passed to ErrorHandler.
        /// </summary>
        private void TimerScheduleRunnableLive()
        {
            try
            {
                Activity.RunOnUiThread(async () => await BettingSlipViewModel.DoRefreshLiveSelectionsVoidAsync());
            }
            catch (Exception e)
            {
                ErrorHandler.Handle(e);
            }
           
        }

        /// <summary>
        /// Shutdown stops further periodic runs. Setting the fields to null makes a second call a
        /// no-op and lets StartTimers create fresh executors.
        /// </summary>
        private void StopTimers()
        {
            if (_timerPreLive != null)
            {
                _timerPreLive.Shutdown();
                _timerPreLive.Dispose();
                _timerPreLive = null;
            }
            if (_timerLive != null)
            {
                _timerLive.Shutdown();
                _timerLive.Dispose();
                _timerLive = null;
            }
        }
    }
}
