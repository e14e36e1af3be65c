/*
 * The user's answer to the contract item, sent back inside ValidateModel.
 */
namespace Global.Core.Domains.Auth.Recap
{
    public class ContractAcceptanceRecapItemResponse : RecapItem
    {
        public bool Accepted { get; set; }
    }
}
