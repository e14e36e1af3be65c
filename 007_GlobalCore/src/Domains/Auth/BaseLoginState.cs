/*
 * Turns a login response into flags and texts computed once in the constructor from the Status
 * string: authenticated on "Ok", recap on "NeedRecap", migration on "NeedMigration", and
 * redirection when the status is a key of the redirection map. Comparisons are exact and
 * case-sensitive, so "ok" authenticates nothing. The class is partial. The message code comes from
 * DetermineMessageCode, and Message repeats it.
 */
using System.Collections.Generic;

namespace Global.Core.Domains.Auth
{
    public partial class BaseLoginState<TLoginModel, TUserModel> : IBaseLoginState<TUserModel>
        where TLoginModel : BaseLoginModel<TUserModel>
        where TUserModel : BaseUserModel
    {
        /// <summary>
        /// Status values that call for a redirection, each mapped to the URL that
        /// RetreiveRedirectionUrl returns.
        /// </summary>
        private static readonly Dictionary<string, string> RedirectionStatusMap = new Dictionary<string, string>
        {
            {"MigrationIpFrench", "http://todo"},
            {"ItalianResident", "http://todo"},
            {"ItalianIpResident", "http://todo"},
            {"JapanIpResident", "http://todo"},
            {"RussianIpResident", "http://todo"},
            {"SpanishIpResident", "http://todo"},
            {"UkIpResident", "http://todo"}
        };

        /// <summary>
        /// Maps status values to message resource keys. Several statuses share a key: "TwoAttempts"
        /// and "WrongPseudoPassword" both give "LoginWrongPseudoPasswordErr". Some statuses, such
        /// as "UkIpResident", appear in both maps.
        /// </summary>
        private static readonly Dictionary<object, string> StatusSimpleMessagesMap = new Dictionary<object, string>
        {
            {"Error", "LoginGenericError"},
            {"WrongPseudoPassword", "LoginWrongPseudoPasswordErr"},
            {"TwoAttempts", "LoginWrongPseudoPasswordErr"},
            {"ThreeAttempts", "LoginThreeAttemptsErr"},
            {"FourAttempts", "LoginFourAttemptsErr"},
            {"FiveAttempts", "LoginDesactivatedAccountErr"},
            {"FiveSecurityAttempts", "LoginDesactivatedAccountErr"},
            {"AccountDeactivatedByEvsaVel", "LoginAccountDeactivatedByEvsavelkErr"},
            {"AccountDeactivatedByFraud", "LoginAccountDeactivatedByFraud"},
            {"WrongDateOfBirth", "LoginAccountBirthdateErr"},
            {"RussianIpResident", "LoginRussianUserBlockErr"},
            {"SpanishIpResident", "SpanishIpResident"},
            {"JapanIpResident", "LoginFraudCountryBlockedErr"},
            {"FraudCountryBlocked", "LoginFraudCountryBlockedErr"},
            {"ComCasinoClosure", "UniversesLegalRestriction"},
            {"UkIpResident", "LoginForbiddenInUkTerritory"},
            {"PolishIpResident", "LoginForbiddenInPolishTerritory"},
            {"RegulationMismatchForUk", "LoginForbiddenInUkTerritory"},
            {"NeedMigration", "LoginMigrationMessage"},
            {"RegulationMismatchOutsideUk", "LoginForbiddenOutsideUkTerritory"},
            {"RegulationMismatchOutsideGreece", "LoginForbiddenOutsideTerritory"},
            {"RegulationMismatchOutsidePoland", "LoginForbiddenOutsideTerritory"},
            {"RegulationMismatchOutsideBelgium", "LoginForbiddenOutsideTerritory"},
            {"RegulationMismatchForPoland", "LoginForbiddenInPolishTerritory"},
            {"RegulationMismatchForBelgium", "LoginForbiddenInBelgiumTerritory"},
            {"RedirectToRegulationPage", "UniversesLegalRestriction"},
            {"UserCountryDoesNotAllowLogin", "UniversesLegalRestriction"},
            {"TemporaryAccount", "ItTemporaryAccount"},
            {"FraudInvestigation", "LoginItErrAccountUnderFraudInvestigation"}
        };

        protected BaseLoginState(TLoginModel loginResponse)
        {
            // Status must be assigned before the checks because every one of them reads it; the
            // flags are not recomputed if Status is later changed through its public setter.
            User = loginResponse.User;
            Status = loginResponse.Status;
            // Example: Status "UkIpResident" gives IsAuthenticated, NeedRecap and NeedMigration
            // false, NeedRedirection true and RedirectionUrl from the map. Status "Ok" gives only
            // IsAuthenticated true and a null URL.
            IsAuthenticated = CheckIsAuthenticated();
            NeedRedirection = CheckNeedRedirection();
            NeedRecap = CheckNeedRecap();
            NeedMigration = CheckNeedMigration();
            RedirectionUrl = RetreiveRedirectionUrl();
            MessageCode = DetermineMessageCode();
            Message = CreateMessage();
        }

        public virtual TUserModel User { get; private set; }
        public string Status { get; set; }
        public bool IsAuthenticated { get; private set; }
        public bool NeedRedirection { get; private set; }
        public bool NeedRecap { get; private set; }
        public bool NeedMigration { get; private set; }
        public string RedirectionUrl { get; private set; }
        public string MessageCode { get; private set; }
        public string Message { get; private set; }

        private string CreateMessage()
        {
            return MessageCode;
        }

        private bool CheckNeedRecap()
        {
            return Status == "NeedRecap";
        }

        private bool CheckNeedMigration()
        {
            return Status == "NeedMigration";
        }

        private bool CheckIsAuthenticated()
        {
            return Status == "Ok";
        }

        private bool CheckNeedRedirection()
        {
            // The null check is needed because Dictionary.ContainsKey throws on a null key; a null
            // Status simply means no redirection.
            return Status != null && RedirectionStatusMap.ContainsKey(Status);
        }

        private string RetreiveRedirectionUrl()
        {
            // Returns null whenever no redirection applies, so a null URL and a false
            // NeedRedirection always go together.
            return CheckNeedRedirection()
                ? RedirectionStatusMap[Status]
                : null;
        }

    }
}
