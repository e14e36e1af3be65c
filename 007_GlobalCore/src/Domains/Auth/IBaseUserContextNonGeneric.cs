namespace Global.Core.Domains.Auth
{
    /// <summary>
    /// The user context whatever its models are.
    /// </summary>
    public interface IBaseUserContext
    {
    }
}
