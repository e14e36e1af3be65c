namespace Global.Core.Domains.Auth
{
    /// <summary>
    /// Auth client of the default site.
    /// </summary>
    public interface IAuthApiClient : IBaseAuthApiClient<LoginModel, UserInfoModel>
    {
    }
}
