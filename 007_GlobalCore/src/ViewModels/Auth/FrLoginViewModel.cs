/*
 * Adds a birth date to the shared login flow. The BirthDate text is checked by pattern and then by
 * exact parsing, and only a real date is kept. Login stays disabled until a date is present, and
 * the kept date is passed to the login call.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Ui;
using Global.Core.Domains;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.Fr;
using Global.Core.Domains.Translations;

namespace Global.Core.ViewModels.Auth
{
    public class FrLoginViewModel : LoginBaseViewModel<IFrUserContext, FrLoginModel, FrLoginState, FrUserModel, FrUserInfoModel>
    {
        const string DateFormat = "dd/MM/yyyy";
        /// <summary>
        /// Accepts day 01-31, month 01-12 and a year from 1900 to 2099, separated by slashes; it
        /// does not check that the day exists in that month.
        /// </summary>
        private const string _dateValidationRegex = @"^(0[1-9]|[12][0-9]|3[01])/(0[1-9]|1[0-2])/(19|20)[0-9]{2}$";
        private static readonly Regex ValidBirthDateRegex = new Regex(_dateValidationRegex, RegexOptions.IgnoreCase);
        private DateTime? _birthDate;

        public FrLoginViewModel(IFrUserContext userContext, IFrAuthService authService,
            IMessageBoxService messageBoxService, ITranslationService translationService,
            IPartnerBannerService partnerBannerService, IAffiliationService affiliationService, IKeyboardService keyboardService)
            : base(userContext, authService, messageBoxService, translationService, partnerBannerService, affiliationService, keyboardService)
        {
            LoginSubmitCommand = new AsyncCommand(SubmitLoginAsync, CanLogin);
        }


        public string BirthDate
        {
            get
            {
                return _birthDate.HasValue ? _birthDate.Value.ToString(DateFormat, CultureInfo.InvariantCulture) : string.Empty;
            }
            set
            {
                DateTime date;
                // The two checks work in sequence: "31/02/2000" passes the pattern but fails the
                // exact parse, so the stored date is cleared.
                if (IsValidStringDate(value) && DateTime.TryParseExact(value, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    SetProperty(ref _birthDate, new DateTime?(date));
                else
                    _birthDate = null;

                // Any input, valid or not, can change CanLogin, so the submit command is
                // re-evaluated every time.
                this._loginSubmitCommand.RaiseCanExecuteChanged();
            }
        }


        protected override Task<FrLoginState> GetLoginState()
        {
            // The parsed birth date is passed as the last argument of the login call, after the
            // cancellation token.
            return ExecuteAsync(ct => AuthService.LoginAsync(Login, Password, RememberMe, ct, this._birthDate));
        }

        protected override bool CanLogin()
        {
            // Adds the birth-date requirement on top of the base login checks.
            return base.CanLogin()
                   && _birthDate != null;
        }

        private static bool IsValidStringDate(string value)
        {
            return !string.IsNullOrWhiteSpace(value) && ValidBirthDateRegex.IsMatch(value);
        }
    }
}
