/*
 * Adds the Pt fields lastLogin, the two restriction flags and the reason id to the base user
 * context JSON.
 */
using Newtonsoft.Json.Linq;
using Global.Core.Helpers;

namespace Global.Core.Domains.Auth.Pt
{
    public class PtUserContextJsonConverter : BaseUserContextJsonConverter<IPtUserContext>
    {
        protected override JObject CreateJObject(IPtUserContext userContext, Newtonsoft.Json.JsonSerializer serializer)
        {
            var result = base.CreateJObject(userContext, serializer);
            // Order of choice: the server text if it is not blank, otherwise LastLoginDate
            // formatted in local time, otherwise null.
            result["user"]["lastLogin"] = string.IsNullOrWhiteSpace(userContext.LastLoginDateString) ? (userContext.LastLoginDate.HasValue ? DateTimeHelper.FormatToDateAndTime(userContext.LastLoginDate.Value.ToUtcKind().ToLocalTime()) : null) : userContext.LastLoginDateString;
            result["user"]["isRestrictedForMarketingReasons"] = userContext.IsRestrictedForMarketingReasons;
            result["user"]["isRestrictedAccess"] = userContext.IsRestrictedAccess;
            // Written even when ReasonId is null, in which case it becomes a JSON null.
            result["user"]["reasonId"] = userContext.ReasonId;
            return result;
        }
    }
}
