/*
 * Pt regulation data: profession, nationality, civil and tax ids, SRIJ validation and ban flags,
 * identity validation status, login congratulation flag, last login date and an optional district.
 */
using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.Pt
{
    public class PtUserInfoRegulationModel : BaseUserInfoRegulationModel
    {
        public byte ProfessionId { get; set; }
        public string Nationality { get; set; }
        public string CivilId { get; set; }
        public string TaxId { get; set; }
        public bool IsSrijValidated { get; set; }
        public PtIdentityValidationStatus IdentityValidationStatus { get; set; }
        public bool ShouldCongratulateOnLogin { get; set; }
        public System.DateTime? LastLoginDate { get; set; }
        public bool IsSrijBannedStatus { get; set; }
        public int? DistrictId { get; set; }
    }
}
