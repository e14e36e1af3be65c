/*
 * Loads the player's current limits when the screen starts and shows them in four text fields.
 * Each field setter goes through SetLimit, which raises the error flags, IsValid and the command's
 * can-execute together, because IsValid reads all four fields. On validate, the fields are parsed
 * into a FrLimitsModel and sent, the limits the server returns are written back through the same
 * setters, and the server's message is then shown. ValidateCommand is created in the constructor
 * before any setter can run, since SetLimit calls it without a null check.
 */
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Ui;
using Global.Core.Domains.Account.Limits;
using Global.Core.Domains.Account.Limits.Fr;
using Global.Core.Domains.Translations;
using Global.Core.Helpers;
using Global.Core.Translation;

namespace Global.Core.ViewModels.Fr
{
    /// <summary>
    /// The limits a French player sets: weekly stakes and deposits, the withdrawal threshold and
    /// the amount to keep. An empty field is no limit; any other must be a positive amount (whole
    /// euros for deposits). The server's answer is shown and the limits it keeps are read again.
    /// </summary>
    public class FrLimitsViewModel : NavigationViewModel
    {
        private readonly ILimitsService _limitsService;
        private readonly ITranslationService _translationService;
        private readonly IMessageBoxService _messageBoxService;
        private string _weeklyMaxBet;
        private string _weeklyMaxDeposit;
        private string _withdrawThreshold;
        private string _amountToKeep;

        public FrLimitsViewModel(ILimitsService limitsService, ITranslationService translationService, IMessageBoxService messageBoxService)
        {
            ShellCustomization = new ShellCustomization(false, false, true, false, false, false, false, () => true, true, false, false, false, false);
            _limitsService = limitsService;
            _translationService = translationService;
            _messageBoxService = messageBoxService;
            // The predicate is read again on each RaiseCanExecuteChanged call, from SetLimit after
            // a field change and from OnRaiseCanExecuteChanged.
            ValidateCommand = new AsyncCommand(ValidateAsync, () => IsValid && !IsBusy);
        }

        public string WeeklyMaxBet
        {
            get { return _weeklyMaxBet; }
            set { SetLimit(ref _weeklyMaxBet, value); }
        }

        public string WeeklyMaxDeposit
        {
            get { return _weeklyMaxDeposit; }
            set { SetLimit(ref _weeklyMaxDeposit, value); }
        }

        public string WithdrawThreshold
        {
            get { return _withdrawThreshold; }
            set { SetLimit(ref _withdrawThreshold, value); }
        }

        public string AmountToKeep
        {
            get { return _amountToKeep; }
            set { SetLimit(ref _amountToKeep, value); }
        }

        public bool WeeklyMaxBetHasError => !IsAmount(WeeklyMaxBet, false);
        /// <summary>
        /// Only the deposit field must be whole: "150.5" is an error here but accepted for the
        /// stake, threshold and keep fields.
        /// </summary>
        public bool WeeklyMaxDepositHasError => !IsAmount(WeeklyMaxDeposit, true);
        public bool WithdrawThresholdHasError => !IsAmount(WithdrawThreshold, false);
        public bool AmountToKeepHasError => !IsAmount(AmountToKeep, false);

        /// <summary>
        /// With all four fields empty, every flag is false and the form is valid, meaning no limits
        /// at all.
        /// </summary>
        public bool IsValid => !WeeklyMaxBetHasError && !WeeklyMaxDepositHasError && !WithdrawThresholdHasError && !AmountToKeepHasError;

        public AsyncCommand ValidateCommand { get; private set; }

        protected override async Task StartAsync()
        {
            // Show ignores a null result, so a failed read leaves the fields as they were.
            Show(await ExecuteAsync(_limitsService.GetLimitsAsync));
        }

        protected override void OnRaiseCanExecuteChanged()
        {
            base.OnRaiseCanExecuteChanged();
            ValidateCommand?.RaiseCanExecuteChanged();
        }

        private async Task ValidateAsync()
        {
            // An empty field parses to null, which is sent as no limit. The command only runs when
            // IsValid is true, so the deposit is already whole and the int cast drops nothing:
            // "200" becomes 200m, then 200.
            var limits = new FrLimitsModel
            {
                WeeklyMaxBet = Parse(WeeklyMaxBet),
                WeeklyMaxDeposit = (int?)Parse(WeeklyMaxDeposit),
                WithdrawThreshold = Parse(WithdrawThreshold),
                AmountToKeep = Parse(AmountToKeep)
            };
            var response = await ExecuteAsync(ct => _limitsService.SendLimitsAsync(ct, limits));
            // A null response ends the method without showing any message.
            if (response == null)
                return;

            // Only the French response type carries the limits the server kept. Writing them back
            // re-runs SetLimit, so the error flags refresh.
            var frResponse = response as FrUserLimitsValidationResponse;
            if (frResponse?.limits != null)
                Show(frResponse.limits);
            // The message is shown even when no limits came back, with its tags stripped, under
            // the generic information title.
            await _messageBoxService.ShowAsync(_translationService.Get(TranslationValues.TranslationUniverseKey, TranslationValues.GenericInformationTitle), response.message.StripTags());
        }

        private void Show(IUserLimits limits)
        {
            if (limits == null)
                return;
            WeeklyMaxBet = Format(limits.WeeklyMaxBet);
            WeeklyMaxDeposit = Format(limits.WeeklyMaxDeposit);
            WithdrawThreshold = Format(limits.WithdrawThreshold);
            AmountToKeep = Format(limits.AmountToKeep);
        }

        private void SetLimit(ref string field, string value, [CallerMemberName] string propertyName = null)
        {
            // SetProperty returns false when the text is unchanged, and then nothing is raised.
            // Otherwise all four flags are raised, not just this field's, because IsValid combines
            // them.
            if (!SetProperty(ref field, value, propertyName))
                return;
            RaisePropertyChanged(() => WeeklyMaxBetHasError);
            RaisePropertyChanged(() => WeeklyMaxDepositHasError);
            RaisePropertyChanged(() => WithdrawThresholdHasError);
            RaisePropertyChanged(() => AmountToKeepHasError);
            RaisePropertyChanged(() => IsValid);
            ValidateCommand.RaiseCanExecuteChanged();
        }

        private static bool IsAmount(string text, bool wholeOnly)
        {
            // Blank or whitespace means no limit, so it is valid.
            if (string.IsNullOrWhiteSpace(text))
                return true;
            var amount = Parse(text);
            // Examples: "abc" fails to parse, "0" and "-5" are not above zero, and "12.5" passes
            // unless wholeOnly is set.
            return amount.HasValue && amount.Value > 0 && (!wholeOnly || amount.Value == decimal.Truncate(amount.Value));
        }

        private static decimal? Parse(string text)
        {
            decimal amount;
            // The decimal separator is the current culture's, so under a culture using a comma,
            // "12,5" reads as 12.5.
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out amount) ? amount : (decimal?)null;
        }

        private static string Format(decimal? amount)
        {
            // "0.##" drops trailing zeros and keeps at most two decimals: 150.00 gives "150" and
            // 12.50 gives "12.5". Null gives an empty field, which Parse reads back as no limit.
            return amount.HasValue ? amount.Value.ToString("0.##", CultureInfo.CurrentCulture) : string.Empty;
        }
    }
}
