/*
 * Declares the legal service and three enums. The service sets and fetches the legal context and
 * can force a refresh on the next check. It fetches reality-check wins and losses for a last
 * movement id and a last login date, and checks restriction in both sync and async forms. It also
 * reports whether access is denied and saves Pt account regulation from IBAN, token, BIC and bank
 * values.
 */
using System;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace Global.Core.Domains.Legal
{
    public interface ILegalService
	{
		Task SetLegalContextAsync();

		void ForceRefreshOnNextCheck();

		Task<LegalContextViewModel> GetLegalContextAsync(CancellationToken cancellationToken);
		Task<UserWinningsAndLossesRealityCheck> GetRealityCheckTransactionsAsync(
			CancellationToken cancellationToken, 
			long lastMvtId,
			DateTime lastLoginDate);
		void CheckRestriction();
		Task CheckRestrictionAsync();

		Task<bool> IsAccessDeniedAsync();

		Task<RegulationResult> SaveAccountRegulationPt(string iban, string token, string bic, string bank);
	}

	/// <summary>
	///     The regulation identifier.
	/// </summary>
    public enum RegulatorId
    {
        /// <summary>
        /// Each value carries EnumMember for data contract serialization. Forbidden is 0, so an
        /// unset RegulatorId reads as Forbidden.
        /// </summary>
        [EnumMember]
        Forbidden = 0,

        [EnumMember]
        Gibraltar = 1,

        [EnumMember]
        ARJEL = 2,

        [EnumMember]
        AAMS = 3,

        [EnumMember]
        GamblingCommission = 4,

        [EnumMember]
        LegislacaoPortuguesa = 5,

        [EnumMember]
        Greece = 6,

        [EnumMember]
        PolskaRegulacja = 7,

        [EnumMember]
        BelgiumRegulation = 8
    }

	/// <summary>
	/// These members have no explicit values, so Popup is 0 and Redirection is 1.
	/// </summary>
	public enum enmAuthenticationResult
	{
		Popup,
		Redirection
	}

	public enum enmAuthenticationResultDetail
	{
		DocumentPopup,
		RegulationPage,
		CongratsPopup,
		PendingPopup,
		RejectedPopup,
		DepositPage,
		UniverseCasinoRestricted,
		BannedPlayerPopup,
		UserRegulationFailed
	}
}
