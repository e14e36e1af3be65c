/*
 * Default user context JSON converter, using the base converter unchanged for IUserContext.
 */
namespace Global.Core.Domains.Auth.Base
{
    public class UserContextJsonConverter : BaseUserContextJsonConverter<IUserContext>
    {
    }
}
