using System;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Messages;
using Apps.Core.Infrastructure.Navigation;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Localization;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Translations;
using MvvmCross.Plugins.Messenger;

namespace Apps.Core.Infrastructure.Mvvm
{
    /// <summary>
    /// Base of every view model: shared services, visibility, texts that follow the language,
    /// start as a task, and calls to services that show the busy state, can be cancelled by
    /// clean-up and hand their errors to the error handler.
    /// </summary>
    public abstract class ViewModelBase : MvxViewModel, IVisible, IKillable, ICleanableViewModel, ITextSourceModel, IDisposable
    {
        private IMessenger _messenger;
        private IErrorHandler _errorHandler;
        private IGoogleTagManagerService _googleTagManagerService;
        private INetworkConnectionService _networkConnectionService;
        private IMvxLanguageBinder _textSource;
        private MvxSubscriptionToken _languageChangedToken;
        private MvxSubscriptionToken _translationsReadyToken;
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private bool _isBusy;

        protected ViewModelBase()
        {
            IMessenger messenger;
            if (Mvx.TryResolve(out messenger))
            {
                _messenger = messenger;
                _languageChangedToken = messenger.AsyncSubscribe<LanguageChanged>(_ => OnLanguageChangedAsync());
                // A screen shown before the texts are loaded (opened by a link or a push) reads them again once
                // they are.
                _translationsReadyToken = messenger.Subscribe<TranslationsReadyMessage>(_ => RaisePropertyChanged(() => TextSource));
            }
        }

        protected IMessenger Messenger
        {
            get { return _messenger ?? (_messenger = Mvx.Resolve<IMessenger>()); }
            set { _messenger = value; }
        }

        protected IErrorHandler ErrorHandler
        {
            get { return _errorHandler ?? (_errorHandler = Mvx.Resolve<IErrorHandler>()); }
        }

        protected IGoogleTagManagerService GoogleTagManagerService
        {
            get { return _googleTagManagerService ?? (_googleTagManagerService = Mvx.Resolve<IGoogleTagManagerService>()); }
        }

        protected INetworkConnectionService NetworkConnectionService
        {
            get { return _networkConnectionService ?? (_networkConnectionService = Mvx.Resolve<INetworkConnectionService>()); }
        }

        public IMvxLanguageBinder TextSource
        {
            get { return _textSource ?? (_textSource = new MvxLanguageBinderFactory().Get(this)); }
        }

        public bool IsVisible { get; private set; }

        public bool IsPreVisible { get; private set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (SetProperty(ref _isBusy, value))
                {
                    OnRaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// The task of StartAsync, begun by Start.
        /// </summary>
        public Task StartTask { get; private set; }

        public override void Start()
        {
            base.Start();
            StartTask = StartAsync();
        }

        protected virtual Task StartAsync()
        {
            return Task.FromResult(0);
        }

        public virtual void SetIsVisible(bool isVisible)
        {
            IsVisible = isVisible;
        }

        public void SetIsPreVisible(bool isLoaded)
        {
            IsPreVisible = isLoaded;
        }

        public bool GetIsVisible()
        {
            return IsVisible;
        }

        public bool GetIsPreVisible()
        {
            return IsPreVisible;
        }

        /// <summary>
        /// Commands that depend on the busy state are told to check again.
        /// </summary>
        protected virtual void OnRaiseCanExecuteChanged()
        {
        }

        protected virtual Task OnLanguageChangedAsync()
        {
            RaisePropertyChanged(() => TextSource);
            return Task.FromResult(0);
        }

        public Task<T> ExecuteAsync<T>(Func<CancellationToken, Task<T>> task, bool rethrowCancel = false, bool showsLoadingBar = true)
        {
            return RunAsync(() => InternalExecuteTask(task), rethrowCancel, showsLoadingBar);
        }

        public Task ExecuteAsync(Func<CancellationToken, Task> task, bool rethrowCancel = false, bool showsLoadingBar = true)
        {
            return RunAsync(async () =>
            {
                await InternalExecuteTask(task).ConfigureAwait(false);
                return true;
            }, rethrowCancel, showsLoadingBar);
        }

        private async Task<T> RunAsync<T>(Func<Task<T>> run, bool rethrowCancel, bool showsLoadingBar)
        {
            if (showsLoadingBar) IsBusy = true;
            try
            {
                return await run();
            }
            catch (OperationCanceledException)
            {
                if (rethrowCancel) throw;
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
            finally
            {
                if (showsLoadingBar) IsBusy = false;
                EndOfExceute();
            }

            return default(T);
        }

        /// <summary>
        /// Runs the task with the view model's token, which clean-up cancels.
        /// </summary>
        protected virtual Task<T> InternalExecuteTask<T>(Func<CancellationToken, Task<T>> task)
        {
            return task(_cancellationTokenSource.Token);
        }

        protected virtual Task InternalExecuteTask(Func<CancellationToken, Task> task)
        {
            return task(_cancellationTokenSource.Token);
        }

        protected virtual void EndOfExceute()
        {
        }

        /// <summary>
        /// Runs the action; when it fails the error is shown with a retry that runs it again.
        /// </summary>
        protected async Task ExecuteAndRetryOnExceptionAsync(Func<Task> action)
        {
            try
            {
                await action();
            }
            catch (Exception ex)
            {
                await ErrorHandler.HandleAndAllowRetry(ex, () => ExecuteAndRetryOnExceptionAsync(action));
            }
        }

        protected bool IsNetworkConnectedIfNotthenDisplay()
        {
            return NetworkConnectionService.IsNetworkConnectedIfNotThenDisplay();
        }

        protected bool ShowDialogViewModel<TViewModel>(object parameterValuesObject = null)
        {
            return ShowViewModel<TViewModel>(parameterValuesObject);
        }

        protected bool GoBackToRoot()
        {
            return ChangePresentation(new BackToRootPresentationHint(this));
        }

        protected bool GoBackTo<TViewModel>()
        {
            return ChangePresentation(new BackToViewModelPresentationHint(typeof(TViewModel)));
        }

        public virtual void KillMe()
        {
            CleanUp();
        }

        /// <summary>
        /// Cancels the calls still running; later calls get a new token.
        /// </summary>
        public virtual void CleanUp()
        {
            CancelCalls();
        }

        private void CancelCalls()
        {
            var old = Interlocked.Exchange(ref _cancellationTokenSource, new CancellationTokenSource());
            old.Cancel();
            old.Dispose();
        }

        public virtual void Dispose()
        {
            if (_languageChangedToken != null)
            {
                _messenger.Unsubscribe<LanguageChanged>(_languageChangedToken);
                _languageChangedToken = null;
                _messenger.Unsubscribe<TranslationsReadyMessage>(_translationsReadyToken);
            }
            // A disposed view model may be shown again (the betting slip's is, dialog after dialog): its later
            // calls get a new token.
            CancelCalls();
        }
    }
}
