/*
 * Pt login response that adds a congratulate flag, a regulation token and a migrated user record.
 */
using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.Pt
{
    public class PtLoginModel : BaseLoginModel<PtUserModel>
    {
        public bool ShouldCongratulate { get; set; }

        public string RegulationToken { get; set; }

        public PtMigratedUser ComUser { get; set; }
    }
}
