/*
 * Reply to a limits post: a message string and the limits it returns.
 */
namespace Global.Core.Domains.Account.Limits.Fr
{
    public class FrUserLimitsValidationResponse : IUserLimitsValidationResponse
    {
        public string message { get; set; }
        public FrUserLimits limits { get; set; }
    }
}
