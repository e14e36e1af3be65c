/*
 * Base regulation data for a user: the numeric user id and whether the user is new.
 */
namespace Global.Core.Domains.Auth.Base
{
    public class BaseUserInfoRegulationModel
    {
        public int UserId { get; set; }
        public bool IsNew { get; set; }
    }
}
