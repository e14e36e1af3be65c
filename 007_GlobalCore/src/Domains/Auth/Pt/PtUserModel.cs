/*
 * Pt user model that adds legal requirements, the last login date as a DateTime and as text,
 * restriction flags, an optional reason id and a suspicion flag.
 */
using System;
using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.Pt
{
    public class PtUserModel : BaseUserModel
    {
        /// <summary>
        /// PtLoginState reads this to decide whether to congratulate the user.
        /// </summary>
        public UserLegalRequirements LegalAuth { get; set; }
        public DateTime? LastLoginDateIso { get; set; }
        public string LastLoginDate { get; set; }
        public bool IsRestrictedAccess { get; set; }
        public bool IsRestrictedForMarketingReasons { get; set; }
        public int? ReasonId { get; set; }
        public bool IsSuspicious { get; set; }
    }
}
