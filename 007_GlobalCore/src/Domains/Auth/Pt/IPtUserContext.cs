/*
 * A user context for Pt models with the last login date and settable flags for restricted access,
 * marketing restriction and suspicion, plus a nullable ReasonId. Newtonsoft.Json serializes it
 * through PtUserContextJsonConverter.
 */
using System;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.Pt;
using Newtonsoft.Json;

namespace Global.Core.Domains.Auth.Pt
{
    [JsonConverter(typeof(PtUserContextJsonConverter))]
    public interface IPtUserContext : IBaseUserContext<PtUserModel, PtUserInfoModel>
    {
        DateTime? LastLoginDate { get; }
        string LastLoginDateString { get; }
        bool IsRestrictedAccess { get; set; }
        bool IsRestrictedForMarketingReasons { get; set; }
        int? ReasonId { get; set; }
        bool IsSuspicious { get; set; }
    }
}
