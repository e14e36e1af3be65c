/*
 * View models for the items of the recap step. Each derives from RecapValidatableViewModel and
 * supplies four answers: IsValid, CanValidate, its error texts, and EnrichValidationObject, which
 * writes the item's part into the ValidateModel. Editable items raise their property change and
 * then call OnChange(null, null) on every set. The terms item and the message item write nothing
 * into the model. Limits and data fields are kept as typed strings and are only parsed when they
 * are checked or written.
 */
namespace Global.Core.ViewModels.Auth.Recap
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;

    using Apps.Core.Infrastructure.Commands;

    using Global.Core.Domains.Auth.Recap;
    using Global.Core.Domains.Translations;
    using Global.Core.Translation;
    using Global.Core.ViewModels.SideMenu.Other;

    /// <summary>
    /// Terms and conditions to accept; the acceptance is required but sends nothing.
    /// </summary>
    public class TermsAndConditionsRecapItemViewModel : RecapValidatableViewModel
    {
        /// <summary>
        /// Starts false, so the item is invalid until the box is checked.
        /// </summary>
        private bool _acceptChecked;

        public TermsAndConditionsRecapItemViewModel(TandCRecapItem item, ITranslationService translationService)
        {
            this.Label = item.Label;
            this.TermsAndConditionsLinkHtml = translationService.Get(TranslationValues.TranslationUniverseKey, TranslationValues.TAndCRecap_TermsAndConditionsLinkHtml);
            this.PrivacyPolicyLinkHtml = translationService.Get(TranslationValues.TranslationUniverseKey, TranslationValues.TAndCRecap_PrivacyPolicyLinkHtml);
            this.OpenTermsAndConditionsCommand = new Command(() => this.ShowViewModel<TermsAndConditionsViewModel>());
            this.OpenPrivacyPolicyCommand = new Command(() => this.ShowViewModel<PrivacyPolicyViewModel>());
        }

        public string Label { get; private set; }

        public string TermsAndConditionsLinkHtml { get; private set; }

        public string PrivacyPolicyLinkHtml { get; private set; }

        public bool AcceptChecked
        {
            get { return this._acceptChecked; }
            set
            {
                // SetProperty runs first so that the new value is already stored when OnChange
                // runs.
                this.SetProperty(ref this._acceptChecked, value);
                this.OnChange(null, null);
            }
        }

        public ICommand OpenTermsAndConditionsCommand { get; private set; }

        public ICommand OpenPrivacyPolicyCommand { get; private set; }

        /// <summary>
        /// Errors stays empty even when the box is unchecked, so an unchecked box shows up only
        /// through IsValid and CanValidate being false.
        /// </summary>
        public override bool IsValid => this.AcceptChecked;

        public override bool CanValidate => this.AcceptChecked;

        public override IEnumerable<string> Errors => Enumerable.Empty<string>();

        public override void EnrichValidationObject(ValidateModel data)
        {
        }
    }

    /// <summary>
    /// Daily, weekly and monthly deposit limits: at least one, each a positive amount or empty.
    /// The server checks how they fit together.
    /// </summary>
    public class ComLimitRecapItemViewModel : RecapValidatableViewModel
    {
        private readonly ITranslationService _translationService;
        /// <summary>
        /// Limits are held as the typed text rather than as numbers, so partial input stays exactly
        /// as entered; null or blank means no limit.
        /// </summary>
        private string _dailyLimit;
        private string _weeklyLimit;
        private string _monthlyLimit;

        public ComLimitRecapItemViewModel(ComLimitRecapItem item, ITranslationService translationService)
        {
            this._translationService = translationService;
            // Stored amounts are shown in the current culture with at most two decimals and no
            // trailing zeros: 50.00 shows as "50", and 12.5 shows as "12,5" in a French culture.
            this._dailyLimit = Format(item.DailyLimit);
            this._weeklyLimit = Format(item.WeeklyLimit);
            this._monthlyLimit = Format(item.MonthlyLimit);
            this.Text = this.Translate(TranslationValues.Recap.ComLimits.Text);
            this.DailyLabel = this.Translate(TranslationValues.Recap.ComLimits.DailyLabel);
            this.WeeklyLabel = this.Translate(TranslationValues.Recap.ComLimits.WeeklyLabel);
            this.MonthlyLabel = this.Translate(TranslationValues.Recap.ComLimits.MonthlyLabel);
        }

        public string Text { get; private set; }
        public string DailyLabel { get; private set; }
        public string WeeklyLabel { get; private set; }
        public string MonthlyLabel { get; private set; }

        public string DailyLimit
        {
            get { return this._dailyLimit; }
            set { this.SetLimit(ref this._dailyLimit, value); }
        }

        public string WeeklyLimit
        {
            get { return this._weeklyLimit; }
            set { this.SetLimit(ref this._weeklyLimit, value); }
        }

        public string MonthlyLimit
        {
            get { return this._monthlyLimit; }
            set { this.SetLimit(ref this._monthlyLimit, value); }
        }

        /// <summary>
        /// Read in daily, weekly, monthly order and rebuilt on each use.
        /// </summary>
        private IEnumerable<string> Limits => new[] { this.DailyLimit, this.WeeklyLimit, this.MonthlyLimit };

        public override bool IsValid => !this.Errors.Any();

        public override bool CanValidate => this.IsValid;

        public override IEnumerable<string> Errors
        {
            get
            {
                decimal amount;
                // One message covers both failures: all three limits blank, or any filled limit
                // that is not a number above zero. Daily "0" with the others blank gives the
                // error, and so do daily "20" with weekly "abc". Daily "20" alone passes.
                if (this.Limits.All(string.IsNullOrWhiteSpace)
                    || this.Limits.Any(l => !string.IsNullOrWhiteSpace(l) && (!TryParse(l, out amount) || amount <= 0)))
                    yield return this.Translate(TranslationValues.Recap.ComLimits.Message.ErrorAtLeastOneRequired);
            }
        }

        public override void EnrichValidationObject(ValidateModel data)
        {
            // A blank or unparsable text becomes null. Parse uses the same culture as Format, so a
            // value that is shown and then written unchanged keeps its amount.
            data.ComLimitRecapItem = new ComLimitRecapItem
            {
                DailyLimit = Parse(this.DailyLimit),
                WeeklyLimit = Parse(this.WeeklyLimit),
                MonthlyLimit = Parse(this.MonthlyLimit)
            };
        }

        /// <summary>
        /// CallerMemberName fills in the property name, so all three setters share this path and
        /// each raises its own change notice before OnChange.
        /// </summary>
        private void SetLimit(ref string field, string value, [CallerMemberName] string propertyName = null)
        {
            this.SetProperty(ref field, value, propertyName);
            this.OnChange(null, null);
        }

        private string Translate(string key) => this._translationService.Get(TranslationValues.TranslationUniverseKey, key);

        private static string Format(decimal? amount) => amount.HasValue ? amount.Value.ToString("0.##", CultureInfo.CurrentCulture) : null;

        /// <summary>
        /// NumberStyles.Number accepts a sign, group separators and a decimal separator but not a
        /// currency symbol. "-5" parses and is then rejected by the amount &lt;= 0 check.
        /// </summary>
        private static bool TryParse(string text, out decimal amount) => decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out amount);

        private static decimal? Parse(string text)
        {
            decimal amount;
            return TryParse(text, out amount) ? amount : (decimal?)null;
        }
    }

    /// <summary>
    /// One detail of an ARJEL message (an amount, with its name and description).
    /// </summary>
    public class ArjelMessageDetailViewModel
    {
        public ArjelMessageDetailViewModel(DateTime eventDate, PendingMessageDetail detail)
        {
            // The message's event date is copied onto each of its details.
            this.EventDate = eventDate;
            this.Amount = detail.Amount;
            this.Name = detail.Name;
            this.Description = detail.Description;
        }

        public DateTime EventDate { get; private set; }
        public decimal? Amount { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
    }

    /// <summary>
    /// Messages of the regulator (ARJEL) to read; nothing to answer.
    /// </summary>
    public class ArjelMessageRecapItemViewModel : RecapValidatableViewModel
    {
        public ArjelMessageRecapItemViewModel(ArjelMessageRecapItem item)
        {
            // Flattens the messages into one list of details; a message with no details adds
            // nothing. A null Messages or Details collection makes SelectMany throw.
            this.Details = item.Messages
                .SelectMany(m => m.Details.Select(d => new ArjelMessageDetailViewModel(m.EventDate, d)))
                .ToList();
        }

        public List<ArjelMessageDetailViewModel> Details { get; private set; }

        public override bool IsValid => true;

        public override bool CanValidate => true;

        public override IEnumerable<string> Errors => Enumerable.Empty<string>();

        public override void EnrichValidationObject(ValidateModel data)
        {
        }
    }

    /// <summary>
    /// The user gives the patronymic (birth) name beside the known first and usual names.
    /// </summary>
    public class PatronymicNameRecapItemViewModel : RecapValidatableViewModel
    {
        private string _patronymicName;

        public PatronymicNameRecapItemViewModel(PatronymicNameRecapItem item)
        {
            this.FirstName = item.FirstName;
            this.UsualName = item.UsualName;
            // Prefilled with the known patronymic name, if any, so the item can start valid.
            this._patronymicName = item.PatronymicName;
        }

        public string FirstName { get; private set; }
        public string UsualName { get; private set; }

        public string PatronymicName
        {
            get { return this._patronymicName; }
            set
            {
                this.SetProperty(ref this._patronymicName, value);
                this.OnChange(null, null);
            }
        }

        /// <summary>
        /// A name made only of whitespace counts as empty.
        /// </summary>
        public override bool IsValid => !string.IsNullOrWhiteSpace(this.PatronymicName);

        public override bool CanValidate => this.IsValid;

        /// <summary>
        /// There is no error text: an empty name only makes IsValid and CanValidate false.
        /// </summary>
        public override IEnumerable<string> Errors => Enumerable.Empty<string>();

        public override void EnrichValidationObject(ValidateModel data)
        {
            // Surrounding spaces are trimmed from the typed name; the first and usual names are
            // written back as they were received.
            data.PatronymicNameRecapItem = new PatronymicNameRecapItem
            {
                FirstName = this.FirstName,
                UsualName = this.UsualName,
                PatronymicName = this.PatronymicName.Trim()
            };
        }
    }

    /// <summary>
    /// Account data the user checks or corrects, each field under the server's rules.
    /// </summary>
    public class DataValidationRecapItemViewModel : RecapValidatableViewModel
    {
        private readonly ITranslationService _translationService;

        public DataValidationRecapItemViewModel(DataValidationRecapItem item, ITranslationService translationService)
        {
            this._translationService = translationService;
            // DataValidations is used first, then Items, then an empty list, so Fields is never
            // null; with no fields the item is valid.
            this.Fields = item.DataValidations ?? item.Items ?? new List<AccountDataValidation>();
        }

        public List<AccountDataValidation> Fields { get; private set; }

        /// <summary>
        /// A field with no rules always passes; otherwise every one of its rules must hold.
        /// </summary>
        public override bool IsValid => this.Fields.All(f => f.ValidateRules == null || f.ValidateRules.All(r => Satisfies(f.FieldValue, r)));

        /// <summary>
        /// Stays true even when fields fail; the failure shows instead as one generic error text.
        /// </summary>
        public override bool CanValidate => true;

        public override IEnumerable<string> Errors
        {
            get
            {
                if (!this.IsValid)
                    yield return this._translationService.Get(TranslationValues.TranslationUniverseKey, TranslationValues.GenericErrorMessage);
            }
        }

        public override void EnrichValidationObject(ValidateModel data)
        {
            // Each field's own IsValid flag is set from the same rule check before the list is
            // written. The list written is the Fields object itself, so the flags also stay on
            // this view model's fields.
            foreach (var field in this.Fields)
                field.IsValid = field.ValidateRules == null || field.ValidateRules.All(r => Satisfies(field.FieldValue, r));
            data.DataValidationRecapItem = new DataValidationRecapItem { DataValidations = this.Fields };
        }

        private static bool Satisfies(string value, DataValidationRules rule)
        {
            // Null counts as empty text, so the range rules fail on it, while NoNumbers and
            // NoSpecialCharacters pass.
            value = value ?? string.Empty;
            long number;
            // NumberStyles.None accepts digits only, with no sign, spaces or separators, so "-1",
            // " 5" and "1,000" are not numbers. Digit strings too large for a long also fail.
            var isNumber = long.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out number);
            switch (rule)
            {
                case DataValidationRules.NoBlankOrEmpty:
                    return !string.IsNullOrWhiteSpace(value);
                case DataValidationRules.Range0To9999999:
                    // "0" passes and "10000000" fails.
                    return isNumber && number <= 9999999;
                case DataValidationRules.Range1To9999999:
                    return isNumber && number >= 1 && number <= 9999999;
                case DataValidationRules.Range10To9999999:
                    return isNumber && number >= 10 && number <= 9999999;
                case DataValidationRules.NoNumbers:
                    return !value.Any(char.IsDigit);
                case DataValidationRules.NoSpecialCharacters:
                    // Letters, digits, space, hyphen and apostrophe are allowed, so "ab-c d'e"
                    // passes and "a.b" fails.
                    return value.All(c => char.IsLetterOrDigit(c) || c == ' ' || c == '-' || c == '\'');
                default:
                    // Any other rule value passes.
                    return true;
            }
        }
    }
}
