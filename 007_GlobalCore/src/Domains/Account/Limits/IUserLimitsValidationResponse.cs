namespace Global.Core.Domains.Account.Limits
{
    /// <summary>
    /// The server's answer to new limits: a message for the user.
    /// </summary>
    public interface IUserLimitsValidationResponse
    {
        string message { get; }
    }
}
