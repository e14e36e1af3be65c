/*
 * Builds the recap screen from the recap items of the stored login answer, giving each item type
 * it knows its own view model, and sends their combined answers to the auth service. Start fills
 * Items and hooks each item's OnChange to the validate command, so the command is re-checked
 * whenever an answer changes; it is enabled only while every item can validate. Validating first
 * checks the items on the device and shows the errors of the first invalid one. Otherwise all
 * items write into one shared ValidateModel before the call. An authenticated result closes the
 * screen, and any other non-null result shows error text.
 */
namespace Global.Core.ViewModels.Auth.Recap
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;

    using Apps.Core.Infrastructure.Commands;
    using Apps.Core.Infrastructure.Mvvm;
    using Apps.Core.Infrastructure.Ui;

    using Global.Core.Domains.Auth;
    using Global.Core.Domains.Auth.Recap;
    using Global.Core.Domains.Translations;
    using Global.Core.Helpers;
    using Global.Core.Translation;

    /// <summary>
    /// The recap a login asked for: one item per recap item of the login answer. Validating sends
    /// the items' answers with the kept credentials; an authenticated answer closes the recap (the
    /// login screen then closes too), otherwise the server's errors are shown.
    /// </summary>
    public class RecapViewModel : NavigationViewModel
    {
        private readonly IAuthService _authService;
        private readonly ITranslationService _translationService;
        private readonly IMessageBoxService _messageBoxService;

        public RecapViewModel(IAuthService authService, ITranslationService translationService, IMessageBoxService messageBoxService)
        {
            this.ShellCustomization = new ShellCustomization(false, false, true, false, false, false, false, () => true, true, false, false, false, false);
            this._authService = authService;
            this._translationService = translationService;
            this._messageBoxService = messageBoxService;
            this.Items = new ObservableCollection<RecapValidatableViewModel>();
            // All returns true on an empty list, so a recap with no recognised items can be
            // validated at once.
            this.ValidateCommand = new AsyncCommand(this.ValidateAsync, () => this.Items.All(i => i.CanValidate));
        }

        public string Title => this.Translate(TranslationValues.Recap.Welcome);

        public ObservableCollection<RecapValidatableViewModel> Items { get; private set; }

        public AsyncCommand ValidateCommand { get; private set; }

        public override void Start()
        {
            var loginModel = this._authService.BaseLoginModel;
            // A null login model, a null recap or a null item list all give an empty screen rather
            // than an exception.
            var recapItems = loginModel?.Recap?.RecapItems ?? Enumerable.Empty<RecapItem>();
            // Items of types CreateItem does not map come back null and are dropped here. Position
            // therefore counts only the kept items: for terms, an unknown item and then a
            // communication limit, the positions are 0 and 1.
            foreach (var item in recapItems.Select(this.CreateItem).Where(i => i != null))
            {
                item.Position = this.Items.Count;
                // Replaces the base class's no-op handler, so an item's change re-runs the
                // command's "all items can validate" check.
                item.OnChange = (sender, args) => this.ValidateCommand.RaiseCanExecuteChanged();
                this.Items.Add(item);
            }
            base.Start();
        }

        private RecapValidatableViewModel CreateItem(RecapItem item)
        {
            // The first matching test wins, so a type derived from one tested earlier gets that
            // earlier view model.
            if (item is TandCRecapItem) return new TermsAndConditionsRecapItemViewModel((TandCRecapItem)item, this._translationService);
            if (item is ComLimitRecapItem) return new ComLimitRecapItemViewModel((ComLimitRecapItem)item, this._translationService);
            if (item is ArjelMessageRecapItem) return new ArjelMessageRecapItemViewModel((ArjelMessageRecapItem)item);
            if (item is PatronymicNameRecapItem) return new PatronymicNameRecapItemViewModel((PatronymicNameRecapItem)item);
            if (item is DataValidationRecapItem) return new DataValidationRecapItemViewModel((DataValidationRecapItem)item, this._translationService);
            if (item is ActivationCodeRecapItem) return new ActivationCodeRecapItemViewModel((ActivationCodeRecapItem)item, this._translationService);
            if (item is ContractAcceptanceRecapItem) return new ContractAcceptanceRecapItemViewModel((ContractAcceptanceRecapItem)item);
            return null;
        }

        private async Task ValidateAsync()
        {
            // Only the first invalid item's errors are shown, one per line; if its Errors is null,
            // an empty message is shown.
            var invalid = this.Items.FirstOrDefault(i => !i.IsValid);
            if (invalid != null)
            {
                await this.ShowErrorAsync(string.Join("\n", invalid.Errors ?? Enumerable.Empty<string>()));
                return;
            }

            // One ValidateModel is shared, and each item adds its own answer in Items order.
            var data = new ValidateModel();
            foreach (var item in this.Items)
                item.EnrichValidationObject(data);

            // A null state ends validation with no message, and the screen stays open.
            var loginState = await this.ExecuteAsync(ct => this._authService.BaseValidateRecapAsync(data, ct));
            if (loginState == null)
                return;

            if (loginState.IsAuthenticated)
            {
                this.Close(this);
                return;
            }

            // Items whose validation result has no text of its own (an activation code refused)
            // fall back to the answer's message, or to the generic error (a recap has none).
            var errors = this._authService.BaseLoginModel?.Errors;
            // The errors are read from the auth service's login model, not from loginState. Each
            // error is turned into text with GetErrorMessage, and blank texts are dropped, so
            // errors giving "" and "Code invalid" show just "Code invalid" with no leading
            // newline.
            var message = loginState.NeedRecap && errors != null
                ? string.Join("\n", errors.Select(e => e.GetErrorMessage(this._translationService)).Where(m => !string.IsNullOrEmpty(m)))
                : null;
            if (string.IsNullOrEmpty(message))
                message = this.Translate(loginState.Message ?? TranslationValues.GenericErrorMessage);
            await this.ShowErrorAsync(message);
        }

        private Task ShowErrorAsync(string message)
        {
            // Every message gets the same translated generic error title, and tags are stripped
            // from item errors, server errors and translated messages alike.
            return this._messageBoxService.ShowAsync(this.Translate(TranslationValues.GenericErrorTitle), message.StripTags());
        }

        /// <summary>
        /// Every key is looked up in the one translation universe.
        /// </summary>
        private string Translate(string key) => this._translationService.Get(TranslationValues.TranslationUniverseKey, key);
    }
}
