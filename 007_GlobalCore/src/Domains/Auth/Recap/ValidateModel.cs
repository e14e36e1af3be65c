/*
 * Request body for recap validation: credentials plus one slot for each kind of item answered. The
 * contract slot uses the Response type, and ValidateRecapAsync overwrites Credentials.
 */
namespace Global.Core.Domains.Auth.Recap
{
    public class ValidateModel
    {
        public CredentialsModel Credentials { get; set; }
        public ComLimitRecapItem ComLimitRecapItem { get; set; }
        public PatronymicNameRecapItem PatronymicNameRecapItem { get; set; }
        public DataValidationRecapItem DataValidationRecapItem { get; set; }
        public ActivationCodeRecapItem ActivationRecapItem { get; set; }
        public ContractAcceptanceRecapItemResponse ContractAcceptanceRecapItem { get; set; }
    }
}
