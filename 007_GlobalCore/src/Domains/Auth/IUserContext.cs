/*
 * A read-only view of the current user's login status, identity, currency, balances, country and
 * culture. Its async methods update that view from a token, from currency data, on logout, on a
 * language change, at launch, or when state is restored after a crash.
 */
using System.Threading.Tasks;
using Apps.Core.WebApi;
using Global.Core.Domains.Language;

namespace Global.Core.Domains.Auth
{
	public interface IUserContext : IContextLanguage
	{
		bool LoggedAtLeastOneTime { get; }

		bool Authenticated { get; }

		int UserId { get; }

		string Username { get; }

        /// <summary>
        /// Device is the only member here with a public setter.
        /// </summary>
        string Device { get; set; }

		string CurrencySymbol { get; }

		string CurrencyCodeThreeLetters { get; }

		decimal? Balance { get; }

		decimal? Withdrawable { get; }
        decimal? Bonusbalance { get; }
		string CountryCode { get; }
		string Culture { get;  }

		Task ApplyTokenStateAsync(TokenResponse token);

		Task ApplyCurrencyStateAsync(TokenResponse token);

		Task ApplyLogoutStateAsync();

		Task RestoreStateAtLaunchAsync();

		Task RestoreStateAfterCrashAsync();

		Task ApplyLanguageStateAsync(LanguageModel language);

	}
}
