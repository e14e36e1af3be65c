/*
 * A user context for It models that exposes Aams info and the last login date, both as a nullable
 * DateTime and as a string. Newtonsoft.Json serializes it through ItUserContextJsonConverter.
 */
using System;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.It;
using Newtonsoft.Json;

namespace Global.Core.Domains.Auth.It
{
    [JsonConverter(typeof(ItUserContextJsonConverter))]
    public interface IItUserContext : IBaseUserContext<ItUserModel, ItUserInfoModel>
    {
        ItContextAamsInfo Aams { get; }
        DateTime? LastLoginDate { get; }
        string LastLoginDateString { get; }
    }
}
