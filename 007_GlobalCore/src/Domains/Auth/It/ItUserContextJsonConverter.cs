/*
 * Adds the Italian fields lastLogin and, when present, aams to the base user context JSON.
 */
using Newtonsoft.Json.Linq;
using Global.Core.Helpers;

namespace Global.Core.Domains.Auth.It
{
    public class ItUserContextJsonConverter : BaseUserContextJsonConverter<IItUserContext>
    {
        protected override JObject CreateJObject(IItUserContext userContext, Newtonsoft.Json.JsonSerializer serializer)
        {
            var result = base.CreateJObject(userContext, serializer);
            // Order of choice: the server text if it is not blank, otherwise LastLoginDate passed
            // through ToUtcKind and ToLocalTime and formatted as date and time, otherwise null.
            // The base object must contain a user entry.
            result["user"]["lastLogin"] = string.IsNullOrWhiteSpace(userContext.LastLoginDateString) ? (userContext.LastLoginDate.HasValue ? DateTimeHelper.FormatToDateAndTime(userContext.LastLoginDate.Value.ToUtcKind().ToLocalTime()) : null) : userContext.LastLoginDateString;
            if (userContext.Aams != null)
            {
                // The anonymous object fixes the camelCase names, and passing the serializer
                // applies its settings to the nested values. aams is left out when the context has
                // none.
                result["user"]["aams"] = JToken.FromObject(new
                                                     {
                                                         fullName = userContext.Aams.FullName,
                                                         gamingAccount = userContext.Aams.GamingAccount,
                                                         fiscalCode = userContext.Aams.FiscalCode
                                                     },serializer);
            }
            return result;
        }
    }
}
