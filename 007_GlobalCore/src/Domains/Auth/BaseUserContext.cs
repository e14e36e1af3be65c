/*
 * Holds the signed-in user's session state (identity, balances, language, currency) and persists
 * it as one serialized snapshot in the global settings. Each Apply...Async method updates
 * properties from a login result, a logout, user info, a token or a language, then calls
 * SaveStateAsync. SaveStateAsync copies the properties into a TUserContextState through its Set
 * method and stores the serialized string. Several of these methods also notify the application
 * state machine or publish messenger events. At launch or after a crash the stored string is
 * deserialized and copied back, with serialization and deserialization both run under the same
 * semaphore.
 */
using Apps.Core;
using Apps.Core.Helpers;
using Apps.Core.Infrastructure;
using Apps.Core.WebApi;
using Global.Core.Domains.Language;
using Global.Core.Events;
using Global.Core.Infrastructure.Settings;
using Global.Core.Infrastructure.StateMachine;
using Global.Core.Infrastructure.WebApi;
using MvvmCross.Plugins.Messenger;
using System;
using System.Threading.Tasks;

namespace Global.Core.Domains.Auth
{
    /// <summary>
    /// TUserContextState needs a parameterless constructor because CreateUserContextState builds
    /// each snapshot with new() before filling it from this context.
    /// </summary>
    public abstract class BaseUserContext<TUserModel, TUserInfoModel, TUserContextState> : IBaseUserContext<TUserModel, TUserInfoModel> 
        where TUserModel : BaseUserModel
        where TUserInfoModel : BaseUserInfoModel
        where TUserContextState : BaseUserContextState<TUserModel, TUserInfoModel>, new()
    {
        protected readonly IMessenger _messenger;
        protected readonly IGlobalSettings _globalSettings;
        protected readonly IApplicationStateMachineService _applicationStateMachineService;
        private readonly ICurrencyService _currencyService;
        protected readonly IUserContextStateService _userContextStateService;
        /// <summary>
        /// Shared by SaveStateAsync and DeserializeAsync, so writing and reading the stored
        /// snapshot go through one gate.
        /// </summary>
        private readonly SecureSemaphoreSlim _semaphore = new SecureSemaphoreSlim();


        protected BaseUserContext(IMessenger messenger, IGlobalSettings globalSettings, IApplicationStateMachineService applicationStateMachineService, ICurrencyService currencyService, IUserContextStateService userContextStateService)
        {
            _messenger = messenger;
            _globalSettings = globalSettings;
            _applicationStateMachineService = applicationStateMachineService;
            _currencyService = currencyService;
            _userContextStateService = userContextStateService;
            // Runs last because the Language setter can call _currencyService, which must already
            // be assigned; it also leaves Language non-null, which the snapshot's Set relies on.
            ApplyDefaultState();
        }

        public string Device
        {
            get;
            set;
        }

        public bool Authenticated
        {
            get;
            protected set;
        }

        /// <summary>
        /// When settings are available the flag lives there and is written through at once,
        /// independent of SaveStateAsync; the private field is only a fallback when no settings
        /// object was supplied.
        /// </summary>
        public bool LoggedAtLeastOneTime
        {
            get
            {
                if (_globalSettings != null)
                    return _globalSettings.LoggedAtLeastOneTime;
                else
                    return _loggedAtLeastOneTime;
            }

            protected set
            {
                if (_globalSettings != null)
                    _globalSettings.LoggedAtLeastOneTime = value;
                else
                    _loggedAtLeastOneTime = value;
            }
        }


        private LanguageModel _language;
        private bool _loggedAtLeastOneTime;

        public int UserId
        {
            get;
            protected set;
        }

        public string Username
        {
            get;
            protected set;
        }

        public decimal? Balance
        {
            get;
            protected set;
        }

        public decimal? Withdrawable
        {
            get;
            protected set;
        }

        public decimal? Bonusbalance
        {
            get;
            protected set;
        }

        public string CountryCode
        {
            get;
            protected set;
        }

        public string Culture
        {
            get;
            protected set;
        }

        public LanguageModel Language
        {
            get
            {
                return _language;
            }
            protected set
            {
                // Assigning an equal language is a no-op, so repeated token or restore calls do
                // not reset cultures or number formats.
                if (_language != null && _language.Equals(value))
                    return;

                _language = value;
                // Callers must pass a non-null model, since its Culture is read here
                // unconditionally.
                Culture = value.Culture;

                // A default language leaves the current cultures alone; any other language changes
                // the process-wide default cultures for threads that have not set their own, and
                // then refreshes the currency service's number format.
                if (!value.IsDefault)
                {
                    var cultureInfo = value.CreateCultureInfo();
                    System.Globalization.CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
                    System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
                    _currencyService.SetNumberFormatInfo();
                    _currencyService.ApplyNumberFormatInfo();
                }
            }
        }

        public string CurrencySymbol
        {
            get
            {
                // Computed lazily from the current Language only while no symbol is stored; the
                // number format is reapplied from the symbol on every read, so reading this
                // property has a side effect.
                if (string.IsNullOrEmpty(_currencySymbol))
                {
                    _currencySymbol = _currencyService.GetCurrencySymbol(Language);
                }
                _currencyService.SetNumberFormatInfoFromCurrencySymbol(_currencySymbol);
                return _currencySymbol;
            }
            protected set
            {
                // Null or empty input falls back to the currency service's default symbol; for
                // example a login model with an empty symbol stores the default, never an empty
                // string.
                _currencySymbol = string.IsNullOrEmpty(value) ? _currencyService.DefaultCurrencySymbol : value;
                _currencyService.SetNumberFormatInfoFromCurrencySymbol(_currencySymbol);
            }
        }

        private string _currencySymbol;
        private string _currencyCodeThreeLetters;

        public string CurrencyCodeThreeLetters
        {
            get
            {
                // Never returns null: a null field is replaced by an empty string on first read.
                return _currencyCodeThreeLetters ?? (_currencyCodeThreeLetters = string.Empty);
            }
            protected set
            {
                // Equal values are skipped, but a null value is stored and later read back as an
                // empty string.
                if (_currencyCodeThreeLetters != null && _currencyCodeThreeLetters.Equals(value))
                    return;
                _currencyCodeThreeLetters = value;
            }
        }

        private void ApplyDefaultState()
        {
            Language = new LanguageModel();
        }

        /// <summary>
        /// Order matters: values are set and saved before the state machine is told and LoggedIn is
        /// published, so subscribers see an authenticated, persisted context.
        /// </summary>
        public async Task ApplyLoginStateAsync(TUserModel model)
        {
            SetValuesFromUserModel(model);

            await SaveStateAsync();
            _applicationStateMachineService.Current.LogUser();
            _messenger.Publish(new LoggedIn(this, Username, UserId));
        }

        protected virtual void SetValuesFromUserModel(TUserModel model)
        {
            Authenticated = true;
            // Set to true on login and on logout alike, so it records that some login has
            // happened.
            LoggedAtLeastOneTime = true;
            UserId = model.UserId;
            Username = model.Username;
            CurrencySymbol = model.CurrencySymbol;
            CurrencyCodeThreeLetters = model.Currency;
            Balance = model.Balance;
        }

        /// <summary>
        /// Clears identity and balances but keeps language and currency. LoggedOut is published
        /// from finally, so it fires even when saving or the state machine throws, and the
        /// exception still propagates.
        /// </summary>
        public async Task ApplyLogoutStateAsync()
        {
            try
            {
                Authenticated = false;
                LoggedAtLeastOneTime = true;
                Username = null;
                UserId = 0;
                Balance = null;
                Withdrawable = null;
                Bonusbalance = null;

                await SaveStateAsync();
                _applicationStateMachineService.Current.LogOutUser();
            }
            finally
            {
                _messenger.Publish(new LoggedOut(this));
            }
        }

        /// <summary>
        /// A null model changes nothing, yet the snapshot is still saved and the balance refresh
        /// message is still published.
        /// </summary>
        public async Task ApplyUserInfoStateAsync(TUserInfoModel model)
        {
            SetUserInfoModelValues(model);

            await SaveStateAsync();
            _messenger.Publish(new RefreshBalanceBindingMessage(this,false));
        }

        protected virtual void SetUserInfoModelValues(TUserInfoModel model)
        {
            if (model == null)
                return;

            // Balance is recomputed from the two parts and overwrites the value taken from the
            // login model; for example Withdrawable 40 and Bonusbalance 10 give Balance 50.
            Balance = model.Withdrawable + model.Bonusbalance;
            Withdrawable = model.Withdrawable;
            Bonusbalance = model.Bonusbalance;
        }



        public async Task ApplyLanguageStateAsync(LanguageModel language)
        {
            // Uses the static Equals, so two nulls or equal models count as no change and nothing
            // is saved.
            if (Equals(Language, language))
                return;

            Language = language;
            await SaveStateAsync();
        }

        public async Task ApplyCurrencyStateAsync(TokenResponse token)
        {
            // A missing token leaves the state untouched and skips the save.
            if (token == null)
                return;

            CurrencySymbol = token.CurrencySymbol;
            CurrencyCodeThreeLetters = token.Currency;
            await SaveStateAsync();
        }

        public async Task ApplyTokenStateAsync(TokenResponse token)
        {
            if (token == null)
                return;

            // Builds a fresh language from the token; the Language setter ignores it when it
            // equals the current one, but the save still runs.
            Language = new LanguageModel(token);
            Device = token.Device;
            CountryCode = token.CountryCode;
            await SaveStateAsync();
        }
        
        /// <summary>
        /// Serializes a snapshot of the current properties and writes it to the settings; the
        /// release sits in finally so an exception from serialization does not keep the semaphore
        /// held.
        /// </summary>
        protected async Task SaveStateAsync()
        {
            try
            {
                if (await _semaphore.WaitAsync().ConfigureAwait(false))
                {
                    var state = CreateUserContextState();
                    var json = await _userContextStateService.SerializeAsync(state);
                    _globalSettings.SerializedUserContext = json;
                }
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Set copies every persisted property from this context into the new snapshot.
        /// </summary>
        protected TUserContextState CreateUserContextState()
        {
            var state = new TUserContextState();
            state.Set(this);
            return state;
        }



        /// <summary>
        /// Restores only language, currency, device, country and the logged-once flag; identity,
        /// authentication and balances stay at their defaults, so a launch starts logged out. Any
        /// failure is logged and swallowed.
        /// </summary>
        public async Task RestoreStateAtLaunchAsync()
        {
            try
            {
                var state = await DeserializeAsync(_globalSettings.SerializedUserContext);

                if (state != null)
                {
                    RestoreLanguageAndGeneralInfoFrom(state);
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }
        }

        /// <summary>
        /// Restores everything RestoreStateAtLaunchAsync does plus identity and balances. The
        /// crash-login and balance-update messages are sent only when the snapshot was
        /// authenticated and carried a non-null balance.
        /// </summary>
        public async Task RestoreStateAfterCrashAsync()
        {
            try
            {
                var state = await DeserializeAsync(_globalSettings.SerializedUserContext);

                if (state != null)
                {
                    RestoreLanguageAndGeneralInfoFrom(state);
                    // Runs after the general restore; it sets the currency fields again from the
                    // same snapshot, so their values do not change.
                    SetValueFromUserContextState(state);
                    if (state.Authenticated && state.Balance != null)
                    {
                        _messenger.Publish(new LoggedInAfterCrash(this));
                        _messenger.Publish(new RequestBalanceUpdateMessage(this));
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }
        }

        /// <summary>
        /// Virtual so derived contexts can restore extra fields they add to their own snapshot.
        /// </summary>
        protected virtual void SetValueFromUserContextState(TUserContextState state)
        {
            Authenticated = state.Authenticated;
            UserId = state.UserId;
            Username = state.Username;
            CurrencySymbol = state.CurrencySymbol;
            CurrencyCodeThreeLetters = state.CurrencyCodeThreeLetters;
            Balance = state.Balance;
            Withdrawable = state.Withdrawable;
            Bonusbalance = state.Bonusbalance;
        }

        private void RestoreLanguageAndGeneralInfoFrom(TUserContextState stateService)
        {
            // The language is rebuilt from the stored site code, language code and culture, so a
            // non-default culture is reapplied through the Language setter.
            Language = new LanguageModel(stateService.SiteCode, stateService.LanguageCode, stateService.Culture);
            CurrencySymbol = stateService.CurrencySymbol;
            CurrencyCodeThreeLetters = stateService.CurrencyCodeThreeLetters;
            Device = stateService.Device;
            LoggedAtLeastOneTime = stateService.LoggedAtLeastOneTime;
            CountryCode = stateService.CountryCode;
        }

        /// <summary>
        /// Returns null when the semaphore wait reports failure; both restore methods treat null as
        /// nothing to restore.
        /// </summary>
        protected async Task<TUserContextState> DeserializeAsync(string json)
        {
            try
            {
                if (!await _semaphore.WaitAsync().ConfigureAwait(false))
                    return null;

                return await _userContextStateService.DeserializeAsync<TUserContextState>(json);
            }
            finally
            {
                _semaphore.Release();
            }
        }
    }

    /// <summary>
    /// Plain property bag holding what BaseUserContext persists; the parameterless constructor lets
    /// it be created before Set fills it.
    /// </summary>
    public class BaseUserContextState<TUserModel, TUserInfoModel> : IBaseUserContextState where TUserModel : BaseUserModel where TUserInfoModel : BaseUserInfoModel
    {
        public BaseUserContextState()
        {
        }

        public BaseUserContextState(IBaseUserContext<TUserModel, TUserInfoModel> userContext)
        {
            Set(userContext);
        }

        /// <summary>
        /// Reads through userContext.Language, so the context must have a non-null Language;
        /// BaseUserContext guarantees one from its constructor. Only the language's site code,
        /// language code and the culture are kept, not the model itself.
        /// </summary>
        public virtual void Set(IBaseUserContext<TUserModel, TUserInfoModel> userContext)
        {
            Authenticated = userContext.Authenticated;
            UserId = userContext.UserId;
            Username = userContext.Username;
            SiteCode = userContext.Language.SiteCode;
            LanguageCode = userContext.Language.LanguageCode;
            CurrencySymbol = userContext.CurrencySymbol;
            CurrencyCodeThreeLetters = userContext.CurrencyCodeThreeLetters;
            Balance = userContext.Balance;
            Withdrawable = userContext.Withdrawable;
            Bonusbalance = userContext.Bonusbalance;
            Device = userContext.Device;
            LoggedAtLeastOneTime = userContext.LoggedAtLeastOneTime;
            CountryCode = userContext.CountryCode;
            Culture = userContext.Culture;
        }

        public bool Authenticated
        {
            get;
            set;
        }

        public bool LoggedAtLeastOneTime
        {
            get;
            set;
        }

        public int UserId
        {
            get;
            set;
        }

        public string Username
        {
            get;
            set;
        }

        public string SiteCode
        {
            get;
            set;
        }

        public string LanguageCode
        {
            get;
            set;
        }

        public string Device
        {
            get;
            set;
        }

        public string CurrencySymbol
        {
            get;
            set;
        }

        public string CurrencyCodeThreeLetters
        {
            get;
            set;
        }

        public decimal? Balance
        {
            get;
            set;
        }

        public decimal? Withdrawable
        {
            get;
            set;
        }

        public decimal? Bonusbalance
        {
            get;
            set;
        }

        public string CountryCode
        {
            get;
            set;
        }

        public string Culture
        {
            get;
            set;
        }
    }
}
