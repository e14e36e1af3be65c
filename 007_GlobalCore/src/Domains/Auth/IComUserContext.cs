namespace Global.Core.Domains.Auth
{
    /// <summary>
    /// User context of the shared (default site) models.
    /// </summary>
    public interface IComUserContext : IBaseUserContext<UserModel, UserInfoModel>
    {
    }
}
