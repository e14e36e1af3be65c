/*
 * Carries the server's login response: the status string that BaseLoginState interprets, recap
 * data and validation errors. The generic subclass types the user and exposes it through
 * BaseUserModel for non-generic callers.
 */
using System.Collections.Generic;
using Global.Core.Domains.Auth.Recap;

namespace Global.Core.Domains.Auth
{
    public abstract class BaseLoginModel
    {
        public string Status { get; set; }
        public RecapModel Recap { get; set; }
        public List<IRecapItemValidationResult> Errors { get; set; }
        public abstract BaseUserModel BaseUserModel { get; }
    }

    public abstract class BaseLoginModel<TUserModel> : BaseLoginModel where TUserModel : BaseUserModel
    {
        public TUserModel User { get; set; }

        public override BaseUserModel BaseUserModel
        {
            get { return User; }
        }
    }
}
