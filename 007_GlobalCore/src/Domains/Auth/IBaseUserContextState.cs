/*
 * A mutable user context snapshot in which every member has a setter. It is the shape that
 * IUserContextStateService serializes and deserializes, and unlike IUserContext it has no UserId
 * or Language.
 */
namespace Global.Core.Domains.Auth
{
    public interface IBaseUserContextState
    {
        bool Authenticated { get; set; }
        bool LoggedAtLeastOneTime { get; set; }
        string Username { get; set; }
        string SiteCode { get; set; }
        string LanguageCode { get; set; }
        string Device { get; set; }
        string CurrencySymbol { get; set; }
        string CurrencyCodeThreeLetters { get; set; }
        /// <summary>
        /// The nullable amounts let a missing value be told apart from zero.
        /// </summary>
        decimal? Balance { get; set; }
        decimal? Withdrawable { get; set; }
        decimal? Bonusbalance { get; set; }
        string CountryCode { get; set; }
        string Culture { get; set; }
    }
}
