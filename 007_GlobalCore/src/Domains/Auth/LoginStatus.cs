/*
 * Lists login outcome codes as public string constants, each value spelling its own member name
 * exactly; the class holds no state and no behaviour.
 */
namespace Global.Core.Domains.Auth
{
	/// <summary>
	/// The members are const, so their values are compiled into every assembly that reads them, and
	/// a changed value only reaches those callers once they are rebuilt.
	/// </summary>
	public class LoginStatus
	{
		public const string Ok = "Ok";

		public const string WrongPseudoPassword = "WrongPseudoPassword";

		/// <summary>
		/// The attempt codes run TwoAttempts, ThreeAttempts, FourAttempts and FiveAttempts, with no
		/// OneAttempts member; FiveSecurityAttempts is a separate code.
		/// </summary>
		public const string TwoAttempts = "TwoAttempts";

		public const string ThreeAttempts = "ThreeAttempts";

		public const string FourAttempts = "FourAttempts";

		public const string FiveAttempts = "FiveAttempts";

		public const string FiveSecurityAttempts = "FiveSecurityAttempts";

		public const string AccountBlocked = "AccountBlocked";

		public const string AccountDeactivatedByUser = "AccountDeactivatedByUser";

		/// <summary>
		/// Ordinary C# string equality is ordinal and case-sensitive, so this value and the
		/// lower-case "by" variant further down never compare equal.
		/// </summary>
		public const string AccountDeactivatedByEvsaVel = "AccountDeactivatedByEvsaVel";

		public const string AccountDeactivatedByFraud = "AccountDeactivatedByFraud";

		public const string UserNotValidated = "UserNotValidated";

		/// <summary>
		/// FrenchResident and ItalianResident have no "Ip" in their names, while the six codes
		/// ending in IpResident and MigrationIpFrench do; match the exact spelling.
		/// </summary>
		public const string FrenchResident = "FrenchResident";

		public const string MigrationFrenchResident = "MigrationFrenchResident";

		public const string MigrationIpFrench = "MigrationIpFrench";

		public const string MigratedUser = "MigratedUser";

		public const string ItalianResident = "ItalianResident";

		public const string ItalianIpResident = "ItalianIpResident";

		public const string JapanIpResident = "JapanIpResident";

		public const string RussianIpResident = "RussianIpResident";

		public const string SpanishIpResident = "SpanishIpResident";

		public const string UkIpResident = "UkIpResident";

		public const string PolishIpResident = "PolishIpResident";

		public const string FraudCountryBlocked = "FraudCountryBlocked";

		public const string FraudIovationBlocked = "FraudIovationBlocked";

		public const string UserPokerStatusNotAllowed = "UserPokerStatusNotAllowed";

		public const string UserStatusNotAllowed = "UserStatusNotAllowed";

		public const string PlaytechError = "PlaytechError";

		public const string NeedMigration = "NeedMigration";

		/// <summary>
		/// Error is a general code, separate from the named error and fraud codes around it.
		/// </summary>
		public const string Error = "Error";

		public const string ExpiredPassword = "ExpiredPassword";

		public const string TemporaryAccount = "TemporaryAccount";

		public const string WrongDateOfBirth = "WrongDateOfBirth";

		public const string FraudInvestigation = "FraudInvestigation";

		/// <summary>
		/// Five codes mention Aams: BeingProcessedByAams puts it last, while the four AamsUser
		/// codes put it first.
		/// </summary>
		public const string BeingProcessedByAams = "BeingProcessedByAams";

		public const string AamsUserConnectLater = "AamsUserConnectLater";

		public const string AamsUserAccountNotExists = "AamsUserAccountNotExists";

		public const string AamsUserAccountClosed = "AamsUserAccountClosed";

		public const string AamsUserAccountUnauthorized = "AamsUserAccountUnauthorized";

		public const string MonthlyDepositLimitRequired = "MonthlyDepositLimitRequired";

		public const string ComCasinoClosure = "ComCasinoClosure";

		public const string NeedRecap = "NeedRecap";

		public const string ComFrCasinoClosureS3Warning = "ComFrCasinoClosureS3Warning";

		public const string ComFrCasinoClosureS1Info = "ComFrCasinoClosureS1Info";

		/// <summary>
		/// The regulation mismatch codes form four pairs, a For code and an Outside code for each
		/// of Uk, Greece, Poland and Belgium, but the Outside codes are listed in a different
		/// order.
		/// </summary>
		public const string RegulationMismatchForUk = "RegulationMismatchForUk";

		public const string RegulationMismatchForGreece = "RegulationMismatchForGreece";

		public const string RegulationMismatchForPoland = "RegulationMismatchForPoland";

		public const string RegulationMismatchForBelgium = "RegulationMismatchForBelgium";

		public const string RegulationMismatchOutsideBelgium = "RegulationMismatchOutsideBelgium";

		public const string RegulationMismatchOutsideUk = "RegulationMismatchOutsideUk";

		public const string RegulationMismatchOutsidePoland = "RegulationMismatchOutsidePoland";

		public const string RegulationMismatchOutsideGreece = "RegulationMismatchOutsideGreece";

        public const string RedirectToRegulationPage = "RedirectToRegulationPage";

        public const string UserCountryDoesNotAllowLogin = "UserCountryDoesNotAllowLogin";

        public const string UserAccountValidationPending = "UserAccountValidationPending";
        /// <summary>
        /// The value keeps the lower-case "by", unlike AccountDeactivatedByEvsaVel, so the two
        /// spellings must not be unified.
        /// </summary>
        public const string DeactivatedbyEvsaVelDocumentRejected = "DeactivatedbyEvsaVelDocumentRejected";
        public const string RedirectToDocumentPopup = "RedirectToDocumentPopup";
	}
}
