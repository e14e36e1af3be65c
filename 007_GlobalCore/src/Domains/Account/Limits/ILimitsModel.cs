namespace Global.Core.Domains.Account.Limits
{
    /// <summary>
    /// The limits a user asks for, posted as they are by ILimitsService.SendLimitsAsync.
    /// </summary>
    public interface ILimitsModel
    {
    }
}
