/*
 * Identity validation states; Refused is 9, which leaves a gap after 2.
 */
namespace Global.Core.Domains.Auth.Pt
{
    public enum PtIdentityValidationStatus
    {
        NotYetValidated = 0,
        ValidatedByRegulator = 1,
        Validated = 2,
        Refused = 9
    }
}
