/*
 * Plain data for the logged-in user and for the balances fetched from account/userinfo.
 * BaseUserModel is abstract so each app adds its own fields, while BaseUserInfoModel can be used
 * as is.
 */
using System;

namespace Global.Core.Domains.Auth
{
    public abstract class BaseUserModel
    {
        public int UserId { get; set; }
        public string Username { get; set; }
        public decimal? Balance { get; set; }
        public string Currency { get; set; }

        public string CurrencySymbol { get; set; }
        public DateTime? ReactivationDate { get; set; }
        public string SiteCode { get; set; }
        public string LanguageCode { get; set; }
        public string InformativeMessage { get; set; }

        public string[] CredentialMessages { get; set; }
        public string Culture { get; set; }
    }

    public class BaseUserInfoModel
    {
        public decimal? Withdrawable { get; set; }
        public decimal? Blockedfunds { get; set; }

        public decimal? Bonusbalance { get; set; }
    }
}
