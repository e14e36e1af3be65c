/*
 * Recap item supplying the accept and decline labels and a tip shown for declining.
 */
namespace Global.Core.Domains.Auth.Recap
{
    public class ContractAcceptanceRecapItem : RecapItem
    {
        public string AcceptLabel { get; set; }
        public string NotAcceptLabel { get; set; }
        public string NotAcceptTip { get; set; }
    }
}
