namespace Global.Core.ViewModels.Auth.Recap
{
    using System.Collections.Generic;
    using System.ComponentModel;

    using Global.Core.Domains.Auth.Recap;
    using Global.Core.Domains.Translations;
    using Global.Core.Helpers;
    using Global.Core.ViewModels.Documents;

    /// <summary>
    /// The activation code recap item view model.
    /// </summary>
    public class ActivationCodeRecapItemViewModel : RecapValidatableViewModel
    {
        /// <summary>
        /// The translation service.
        /// </summary>
        private readonly ITranslationService _translationService;

        /// <summary>
        /// Gets or sets the manager.
        /// </summary>
        public ActivationCodeViewModel Manager { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivationCodeRecapItemViewModel"/> class.
        /// </summary>
        /// <param name="recapItem">
        /// The recap item.
        /// </param>
        /// <param name="translationService">
        /// The translation service.
        /// </param>
        public ActivationCodeRecapItemViewModel(ActivationCodeRecapItem recapItem, ITranslationService translationService)
        {
            // The manager is seeded with the recap item's address fields. The three remaining
            // arguments are null.
            this.Manager = new ActivationCodeViewModel(
                recapItem.Address,
                recapItem.Address2,
                recapItem.ZipCode,
                recapItem.Town,
                null,
                null,
                null);
            // Any manager change is forwarded to OnChange so the recap re-evaluates validity. The
            // handler is detached in Dispose.
            this.Manager.PropertyChanged += this.ManagerOnPropertyChanged;
            this._translationService = translationService;
            // Init must run after the translation service is assigned, because it reads it.
            this.Init(recapItem);
        }

        public void Init(ActivationCodeRecapItem recapItem)
        {
            // The limit date is written with a zero-padded day and month and a four-digit year.
            // The slashes follow the current culture's date separator.
            this.Manager._reminder = this._translationService.Get("global", "ActivationCodeRecapReminder").Populate(recapItem.LimitDate.ToString("dd/MM/yyyy")).StripTags();
        }

        /// <summary>
        /// Managers the on property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="propertyChangedEventArgs">
        /// The property changed event args.
        /// </param>
        private void ManagerOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            this.OnChange(null, null);
        }

        /// <summary>
        /// Gets a value indicating whether is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return this.Manager.IsValid;
            }
        }

        /// <summary>
        /// Gets a value indicating whether can validate.
        /// </summary>
        public override bool CanValidate
        {
            get
            {
                // Validation is allowed exactly when the manager reports a valid code.
                return this.IsValid;
            }
        }

        /// <summary>
        /// Gets the errors.
        /// </summary>
        public override IEnumerable<string> Errors
        {
            get
            {
                // No error texts are ever reported. Validity comes only from the manager.
                return System.Linq.Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// The enrich validation object.
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        public override void EnrichValidationObject(ValidateModel data)
        {
            // Only the entered code is sent. The address fields are not included.
            data.ActivationRecapItem = new ActivationCodeRecapItem { Code = this.Manager.CodeActivation };
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public override void Dispose()
        {
            // Detached before the base dispose so the manager no longer holds a reference to this
            // item.
            this.Manager.PropertyChanged -= this.ManagerOnPropertyChanged;
            base.Dispose();
        }
    }
}
