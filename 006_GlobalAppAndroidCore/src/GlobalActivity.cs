/*
 * Hosts MvvmCross fragments in three containers: a header, a recap area and a main area. Both
 * GetFragmentContainerId and Show route each view model type to one of these containers. OnCreate
 * and OnResume subscribe layout-change handlers that size the main container and detect the soft
 * keyboard. The back button runs a chain of steps: web view history, then a back-to-root check,
 * then closing the current fragment. Closing the last back stack entry finishes the activity.
 * Touch dispatch hides the keyboard when a release lands outside the focused text field.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AppAndroid.Core;
using AppAndroid.Core.Helpers;
using AppAndroid.Core.Infrastructure;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Navigation;
using Apps.Core.Infrastructure.Ui;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure.Ui;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Global.AppAndroid.Core.Views;
using Global.AppAndroid.Core.Views.Auth;
using Global.AppAndroid.Core.Views.Auth.Recap;
using Global.AppAndroid.Core.Views.SideMenu;
using Global.AppAndroid.Core.Views.SideMenu.Other;
using Global.Core.Infrastructure.Ui;
using Global.Core.ViewModels;
using Global.Core.ViewModels.Auth;
using Global.Core.ViewModels.Auth.Recap;
using Global.Core.ViewModels.LegalAuthentication;
using Global.Core.ViewModels.LegalAuthentication.Pt;
using Global.Core.ViewModels.SideMenu;
using Global.Core.ViewModels.SideMenu.Other;
using Global.Core.ViewModels.Webview;

namespace Global.AppAndroid.Core
{
    /// <summary>
    /// AdjustResize shrinks the window when the soft keyboard opens, which the root-versus-layout
    /// height comparison in MainLayoutOnLayoutChange depends on.
    /// </summary>
    [Activity(NoHistory = false, WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    [MvxViewFor(typeof(GlobalViewModel))]
    public class GlobalActivity : LifecycleHandlerActivity, IBackHandlerView
    {
        /// <summary>
        /// Starts as an estimate (display height minus 150). It is replaced by the main layout's
        /// measured bottom on that layout's first layout change.
        /// </summary>
        private int _mainLayoutHeight;
        /// <summary>
        /// Starts at 150 and is replaced by the header's measured bottom the first time the header
        /// lays out.
        /// </summary>
        private int _headerLayoutHeight;
        /// <summary>
        /// Kept so OnStop can unsubscribe the handler. It is null between OnStop and the next
        /// OnResume.
        /// </summary>
        private View _mainLayout;

        /// <summary>
        /// Nothing in this class resets this flag. Only the first main layout change sets the
        /// container height, so later changes such as the keyboard shrinking the layout do not
        /// resize it.
        /// </summary>
        private bool _layoutHeightWasFixed = false;
        
        #region LifecycleHandlerActivity

        /// <summary>
        /// Must agree with the routing in Show. The header goes to the header container, the six
        /// recap item types go to the recap container, and every other type goes to the main
        /// container. Matching is by exact type, so a subclass of one of these view models falls
        /// through to the main container.
        /// </summary>
        protected override int GetFragmentContainerId(IMvxViewModel viewModel)
        {
            if (viewModel == null) throw new ArgumentNullException(nameof(viewModel));
            var viewModelType = viewModel.GetType();
            if (viewModelType == typeof(HeaderViewModel)) return Resource.Id.global_container_header;
            if (viewModelType == typeof(TermsAndConditionsRecapItemViewModel)) return Resource.Id.global_recap_container;
            if (viewModelType == typeof(ComLimitRecapItemViewModel)) return Resource.Id.global_recap_container;
            if (viewModelType == typeof(ArjelMessageRecapItemViewModel)) return Resource.Id.global_recap_container;
            if (viewModelType == typeof(PatronymicNameRecapItemViewModel)) return Resource.Id.global_recap_container;
            if (viewModelType == typeof(DataValidationRecapItemViewModel)) return Resource.Id.global_recap_container;
            if (viewModelType == typeof(ActivationCodeRecapItemViewModel)) return Resource.Id.global_recap_container;

            return Resource.Id.global_container;
        }

        /// <summary>
        /// Each typed Show call returns null when its type does not match, so the ?? chain moves on
        /// and the first match wins. For a ComLimitRecapItemViewModel request, the first two calls
        /// return null and the third shows it in the recap container. The header is shown without a
        /// back stack entry. If base.Show also yields null, the result is false.
        /// </summary>
        public override bool Show(MvxViewModelRequest request, Bundle bundle)
        {
            return
                Show<HeaderViewModel>(request, bundle, Resource.Id.global_container_header, false) ??
                Show<TermsAndConditionsRecapItemViewModel>(request, bundle, Resource.Id.global_recap_container) ??
                Show<ComLimitRecapItemViewModel>(request, bundle, Resource.Id.global_recap_container) ??
                Show<ArjelMessageRecapItemViewModel>(request, bundle, Resource.Id.global_recap_container) ??
                Show<PatronymicNameRecapItemViewModel>(request, bundle, Resource.Id.global_recap_container) ??
                Show<DataValidationRecapItemViewModel>(request, bundle, Resource.Id.global_recap_container) ??
                Show<ActivationCodeRecapItemViewModel>(request, bundle, Resource.Id.global_recap_container) ??
                base.Show(request, bundle, Resource.Id.global_container) ??
                false;
        }

        /// <summary>
        /// Returns null rather than false on a mismatch so the caller's ?? chain keeps trying. The
        /// comparison is exact type equality with the request's view model type.
        /// </summary>
        private bool? Show<TViewModel>(MvxViewModelRequest request, Bundle bundle, int contentId, bool addToBackStack = true)
        {
            if (typeof(TViewModel) != request.ViewModelType)
                return null;

            // The tag comes from the same GetTagName that OnFragmentChanging compares against to
            // pick animations.
            ShowFragment(request.ViewModelType.GetTagName(), contentId, bundle, addToBackStack);

            return true;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Plays the slide-in-from-right entry animation; Finish plays the reverse.
            OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);

            //main_layout calculate layout where fragments will be added
            SetContentView(Resource.Layout.global_main_layout);
            // Rough heights, used until the layout-change handlers supply measured values; a 1920
            // px tall display gives a main estimate of 1770.
            var size = new Point();
            WindowManager.DefaultDisplay.GetSize(size);
            _mainLayoutHeight = size.Y - 150; //navigation element height 150 px
            _headerLayoutHeight = 150; //navigation element height 150 px

            // Calculate Headers height
            var headerView = FindViewById<View>(Resource.Id.global_container_header);
            // Removing before adding keeps at most one subscription of this handler on the view.
            headerView.LayoutChange -= HeaderOnLayoutChange;
            headerView.LayoutChange += HeaderOnLayoutChange;

            // OnResume repeats this subscription right after OnCreate, and the -= there keeps it
            // from being attached twice.
            _mainLayout = FindViewById<View>(Resource.Id.global_main_layout);
            _mainLayout.LayoutChange -= MainLayoutOnLayoutChange;
            _mainLayout.LayoutChange += MainLayoutOnLayoutChange;

            // Checked in both OnCreate and OnResume. The handling is queued onto the UI thread
            // rather than run inline.
            if (DeepLinkingService.NeedToDeepLink)
                this.RunOnUiThreadFromActivity(() => DeepLinkingService.HandleDeepLinking());
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Fetched again because OnStop removed the handler and cleared the field.
            _mainLayout = FindViewById<View>(Resource.Id.global_main_layout);
            _mainLayout.LayoutChange -= MainLayoutOnLayoutChange;
            _mainLayout.LayoutChange += MainLayoutOnLayoutChange;

            if (DeepLinkingService.NeedToDeepLink)
                this.RunOnUiThreadFromActivity(() => DeepLinkingService.HandleDeepLinking());

            // Checked after the deep link handling has been queued, so the return to root is
            // requested in the same resume.
            if (DeepLinkingService.NeedToDeepLinkHome)
                BackToRoot();
        }

        /// <summary>
        /// On its first call this handler fixes the main container height. Every call then measures
        /// how far the main layout falls short of the root view and reports large gaps to the
        /// current fragment as a keyboard.
        /// </summary>
        void MainLayoutOnLayoutChange(object sender, View.LayoutChangeEventArgs layoutChangeEventArgs)
        {
            var view = (View)sender;

            if (!_layoutHeightWasFixed)
            {
                // Example: a layout bottom of 1794 with a header of 150 gives a container height
                // of 1644.
                _mainLayoutHeight = layoutChangeEventArgs.Bottom;
                var container = FindViewById<FrameLayout>(Resource.Id.global_container);
                container.LayoutParameters.Height = _mainLayoutHeight - _headerLayoutHeight;
                // Assigning the parameters back to the view makes it apply the changed height;
                // editing the Height field alone does not request a new layout.
                container.LayoutParameters = container.LayoutParameters;
                _layoutHeightWasFixed = true;
            }

            // With AdjustResize, an open keyboard shrinks this layout while the root view keeps
            // its height, so the difference grows.
            var heightDiff = view.RootView.Height - view.Height;

            // On KitKat and older, 100 is added before the threshold test, so a difference of 250
            // becomes 350 and counts as a keyboard there.
            if (Build.VERSION.SdkInt <= BuildVersionCodes.Kitkat)
                heightDiff += 100;

            // Example: a root of 1920 and a layout of 1100 give 820, which passes the threshold; a
            // difference of 300 or less is ignored.
            if (heightDiff > 300)
            {
                // 300 is just a value to differentiate between showing up of keyboard and default configuration.

                var softKeyboardView = GetCurrentFragmentView() as IReactToSoftKeyboardView;
                // Fragments whose view does not implement IReactToSoftKeyboardView get no
                // notification.
                softKeyboardView?.OnSoftKeyboardAppearing(heightDiff);
            }
        }

        /// <summary>
        /// Runs once, since it unsubscribes itself first. Whichever of this handler and the main
        /// layout handler runs second recomputes the container height, so the final height uses
        /// both measured values. If the header measures first, the estimated main height is used
        /// until the main handler runs.
        /// </summary>
        void HeaderOnLayoutChange(object sender, View.LayoutChangeEventArgs layoutChangeEventArgs)
        {
            ((View)sender).LayoutChange -= HeaderOnLayoutChange;

            _headerLayoutHeight = layoutChangeEventArgs.Bottom;
            var container = FindViewById<FrameLayout>(Resource.Id.global_container);
            container.LayoutParameters.Height = _mainLayoutHeight - _headerLayoutHeight;
            container.LayoutParameters = container.LayoutParameters;
        }

        /// <summary>
        /// The closing animation slides in from the left and out to the right, mirroring OnCreate.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            OverridePendingTransition(Android.Resource.Animation.SlideInLeft, Android.Resource.Animation.SlideOutRight);
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Removed in OnStop and added again in OnResume, so keyboard detection is back on
            // after a stop-and-restart.
            if (_mainLayout != null)
                _mainLayout.LayoutChange -= MainLayoutOnLayoutChange;
            // Cleared so that OnResume looks the view up again and resubscribes.
            _mainLayout = null;
        }

        /// <summary>
        /// Maps fragment views to view model types. AccountView is registered for three view model
        /// types, so a request naming any of them resolves to it.
        /// </summary>
        protected override void RegisterFragments(Bundle bundle)
        {
            // Mandatory
            RegisterFragment<LoginView, ILoginViewModel>(bundle, false);
            // RecapView is the only registration in this method that passes true.
            RegisterFragment<RecapView, RecapViewModel>(bundle, true);
            RegisterFragment<AboutView, AboutViewModel>(bundle, false);
            RegisterFragment<FaqView, FaqViewModel>(bundle, false);
            RegisterFragment<OtherView, OtherViewModel>(bundle, false);
            RegisterFragment<ContactView, ContactViewModel>(bundle, false);
            RegisterFragment<SideMenuView, SideMenuViewModel>(bundle, false);
            RegisterFragment<AccountView, IAccountViewModel>(bundle, false);
            RegisterFragment<AccountView, AccountViewModel>(bundle, false);
            RegisterFragment<AccountView, PtAccountViewModel>(bundle, false);
            RegisterFragment<DocumentsView, IDocumentsViewModel>(bundle, false);
            RegisterFragment<ForgottenPasswordView, ForgottenPasswordViewModel>(bundle, false);
            RegisterFragment<HeaderView, HeaderViewModel>(bundle, false);
            RegisterFragment<LanguagesView, LanguagesViewModel>(bundle, false);
            RegisterFragment<MailboxView, MailboxViewModel>(bundle, false);
            RegisterFragment<TransactionsView, Global.Core.ViewModels.Transactions.ITransactionsViewModel>(bundle, false);
            RegisterFragment<RegulationView, IRegulationViewModel>(bundle, false);
            RegisterFragment<CongratulationView, PtCongratulationViewModel>(bundle, false);
            RegisterFragment<PromotionView, PromotionViewModel>(bundle, false);
            RegisterFragment<AdminView, AdminViewModel>(bundle, false);
            RegisterFragment<VersionView, VersionViewModel>(bundle, false);
            RegisterFragment<DocumentsValidatePictureView, DocumentsValidatePictureViewModel>(bundle, false);
            RegisterFragment<RestrictedView, RestrictedViewModel>(bundle, false);

            // Custom
            RegisterFragment<LimitsView, Global.Core.ViewModels.Fr.FrLimitsViewModel>(bundle, false);
            RegisterFragment<ChangePasswordView, ChangePasswordViewModel>(bundle, false);
            RegisterFragment<DocumentsSendView, Global.Core.ViewModels.Documents.IDocumentsSendViewModel>(bundle, false);
            RegisterFragment<RegulationDocumentsSendView, IRegulationDocumentsSendViewModel>(bundle, false);

            // Dialog
            RegisterDialogFragment<DocumentsSendHelpView, DocumentsSendHelpViewModel, HeaderView>(bundle, false);
            RegisterDialogFragment<DocumentsSendingView, DocumentsSendingViewModel, HeaderView>(bundle, false);
            RegisterDialogFragment<PtDocumentsSendingView, Global.Core.ViewModels.Documents.Pt.PtDocumentsSendingViewModel, HeaderView>(bundle, false);
            RegisterDialogFragment<DocumentInformationView, DocumentInformationViewModel, DocumentsView>(bundle, false);
            RegisterDialogFragment<TicketView, Global.Core.ViewModels.Transactions.It.IItTicketViewModel, TransactionsView>(bundle, false);
            RegisterDialogFragment<RealityCheckView, RealityCheckViewModel, HeaderView>(bundle, false);
            RegisterDialogFragment<WithdrawPopUpView, WithdrawPopUpViewModel, HeaderView>(bundle, false);
            RegisterDialogFragment<PtMigrationDialogView, Global.Core.ViewModels.Auth.Pt.PtMigrationDialogViewModel, HeaderView>(bundle, false);

            // Web view
            RegisterWebView<WebPageView, WebPageViewModel>(bundle, false);
            RegisterWebView<AccountResponsibleGamingView, AccountResponsibleGamingViewModel>(bundle, false);
            RegisterWebView<BonusPageView, BonusPageViewModel>(bundle, false);
            RegisterWebView<AccountStatusView, AccountStatusViewModel>(bundle, false);
            RegisterWebView<DepositView, DepositViewModel>(bundle, false);
            RegisterWebView<WithdrawView, WithdrawWebViewModel>(bundle, false);
            RegisterWebView<MessageView, MessageViewModel>(bundle, false);
            RegisterWebView<PrivacyPolicyView, PrivacyPolicyViewModel>(bundle, false);
            RegisterWebView<PromotionsView, PromotionsViewModel>(bundle, false);
            RegisterWebView<RegisterView, RegisterViewModel>(bundle, false);
            RegisterWebView<RegisterConfirmationView, RegisterConfirmationViewModel>(bundle, false);
            RegisterWebView<PtMigrationView, PtMigrationViewModel>(bundle, false);
            RegisterWebView<ResponsibleGamingView, ResponsibleGamingViewModel>(bundle, false);
            RegisterWebView<TermsAndConditionsView, TermsAndConditionsViewModel>(bundle, false);
            RegisterWebView<ContractAcceptanceTextView, ContractAcceptanceTextViewModel>(bundle, false);

            // Dialog - from outside Menu
            RegisterDialogFragment<PtAccountPendingView, Global.Core.ViewModels.Pt.AccountValidationStillProcessingViewModel, HeaderView>(bundle, false);
            RegisterDialogFragment<PtAccountRejectedView, Global.Core.ViewModels.Pt.AccountValidationRejectedViewModel, HeaderView>(bundle, false);
            RegisterDialogFragment<PtAccountSuccessView, Global.Core.ViewModels.Pt.AccountValidationSuccessViewModel, HeaderView>(bundle, false);
        }

        /// <summary>
        /// The base implementation is not called, so all back handling goes through the chain in
        /// HandleBack.
        /// </summary>
        public override void OnBackPressed()
        {
            HandleBack();
        }

		/// <summary>
		/// When closeCurrentScope is true, web view history is skipped. The chain runs through
		/// ErrorHandler.HandleAsync.
		/// </summary>
		public void HandleBack(bool closeCurrentScope = false)
        {
            ErrorHandler.HandleAsync(() => TryHandleBackAsync(closeCurrentScope));
        }

        /// <summary>
        /// Builds the chain: web view history, then the back-to-root check, then the standard
        /// fragment close. Each step either handles the press or calls the next one.
        /// </summary>
        private Task TryHandleBackAsync(bool closeCurrentScope)
        {
            Func<Task> nextTask = () => HandleBackToRootAsync(HandleStandardBackAsync);
            // With closeCurrentScope true, a web view that could go back is ignored and the chain
            // starts at the back-to-root check.
            return closeCurrentScope ? nextTask() : HandleBackOnWebViewAsync(nextTask);
        }

        private async Task HandleBackOnWebViewAsync(Func<Task> next)
        {
            var webView = GetCurrentFragmentView() as IWebView;
            // Only a current fragment view implementing IWebView that reports CanGoBack takes the
            // press here.
            if (webView != null && webView.CanGoBack)
                webView.GoBack();
            else
                await next();
        }

        private async Task HandleBackToRootAsync(Func<Task> next)
        {
            var vm = GetCurrentFragmentViewModel();
            // A null at any step makes the result not equal to true and falls through to the next
            // step. That happens if the view model is not a NavigationViewModel, or if it has no
            // customization or no delegate.
            if (((vm as NavigationViewModel)?.ShellCustomization?.IsBackToRoot)?.Invoke() == true)
                BackToRoot(); 
            else
                await next();
        }

        private async Task HandleStandardBackAsync()
        {
            // Closes whatever fragment is current in the container it occupies.
            await CloseCurrentFragment(GetCurrentFragmentContainerId());
        }

        /// <summary>
        /// With 0 or 1 back stack entries, it finishes the activity and cleans up the activity's
        /// view model if it is cleanable. It then still runs the base close and returns true
        /// whatever the base returns. Otherwise the base result is passed through.
        /// </summary>
        protected override async Task<bool> CloseCurrentFragment(int contentId)
        {
            if (FragmentManager.BackStackEntryCount <= 1)
            {
                // The view model is read before Finish so CleanUp runs on the same instance after
                // finishing.
                var vm = ViewModel as ICleanableViewModel;
                Finish();
                vm?.CleanUp();

                await base.CloseCurrentFragment(contentId);

                return true;
            }

            return await base.CloseCurrentFragment(contentId);
        }

        /// <summary>
        /// Fragment Transition Animations are based on the navigation order in the application
        /// NOTE for Right and Left animation, must be set on the layout container central parent
        /// </summary>
        /// <param name="tag">Fragment Tag</param>
        /// <param name="transaction">Fragment transaction</param>
        protected override void OnFragmentChanging(string tag, FragmentTransaction transaction)
        {
            // The four animations passed to SetCustomAnimations are enter, exit, pop enter and pop
            // exit, and 0 leaves that slot without an animation. Tags are compared by exact string
            // equality.
            base.OnFragmentChanging(tag, transaction);

            // The header returns after the base call, with no custom animations set here.
            if (tag == typeof(HeaderViewModel).GetTagName())
                // header has no animation
                return; 

            // This group enters with no animation and has no pop animations. The document picture
            // view pops out to the bottom, the deposit, register and recap views slide up, and all
            // other tags slide in from the right.
            if (tag == typeof(ILoginViewModel).GetTagName() ||
                tag == typeof(IAccountViewModel).GetTagName() ||
                tag == typeof(MailboxViewModel).GetTagName() ||
                tag == typeof(LanguagesViewModel).GetTagName() ||
                tag == typeof(PromotionViewModel).GetTagName() ||
                tag == typeof(Global.Core.ViewModels.SideMenu.Other.OtherViewModel).GetTagName())
                // scale (no animation)
                transaction.SetCustomAnimations(0, Resource.Animator.stay, 0, 0);
            else if (tag == typeof(DocumentsValidatePictureViewModel).GetTagName())
                // upload document in scale up and down
                transaction.SetCustomAnimations(0, Resource.Animator.stay, Resource.Animator.stay, Resource.Animator.slide_out_bottom);
            else if (
                tag == typeof(DepositViewModel).GetTagName() ||
                tag == typeof(RegisterViewModel).GetTagName() ||
                tag == typeof(TermsAndConditionsRecapItemViewModel).GetTagName() ||
                tag == typeof(RecapViewModel).GetTagName() ||
                tag == typeof(ComLimitRecapItemViewModel).GetTagName() ||
                tag == typeof(ArjelMessageRecapItemViewModel).GetTagName() ||
                tag == typeof(PatronymicNameRecapItemViewModel).GetTagName() ||
                tag == typeof(DataValidationRecapItemViewModel).GetTagName() ||
                tag == typeof(ActivationCodeRecapItemViewModel).GetTagName() ||
                tag == typeof(RecapValidatableViewModel).GetTagName())
                // slide-up
                transaction.SetCustomAnimations(Resource.Animator.slide_in_bottom, Resource.Animator.stay, Resource.Animator.stay, Resource.Animator.slide_out_bottom);
            else
                // slide from right to left
                transaction.SetCustomAnimations(Resource.Animator.slide_in_right, Resource.Animator.stay, Resource.Animator.stay, Resource.Animator.slide_out_right);
        }
        #endregion LifecycleHandlerActivity


        /// <summary>
        /// Resolved from the Mvx container on first use, which is the first release outside a
        /// focused text field, rather than when the activity is created.
        /// </summary>
        private static IKeyboardService KeyboardService
        {
            get
            {
                if (_keyboardService == null)
                    _keyboardService = Mvx.Resolve<IKeyboardService>();
                return _keyboardService;
            }
        }
        /// <summary>
        /// Static, so one resolved instance is shared by every instance of this activity.
        /// </summary>
        private static IKeyboardService _keyboardService;

        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            if (ev.Action == MotionEventActions.Up) // On relache
            {
                // Only a focused EditText is checked; taps with any other focused view, or none,
                // leave the keyboard alone.
                View v = CurrentFocus;
                if (v is EditText)
                {
                    Rect outR = new Rect();
                    v.GetGlobalVisibleRect(outR);

                    // A zero-size rectangle at the release point is tested against the field's
                    // global visible rectangle.
                    var r = new Rect((int)ev.GetX(), (int)ev.GetY(), (int)ev.GetX(), (int)ev.GetY());
                    if (!outR.Contains(r))
                    {
                        KeyboardService.Hide();
                    }
                }
            }
            // The event is always passed on, whether or not the keyboard was hidden.
            return base.DispatchTouchEvent(ev);
        }
    }
}
