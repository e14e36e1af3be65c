namespace Global.Core.Domains.Auth.Fr
{
    /// <summary>
    /// Auth client typed on the French login and user-info models.
    /// </summary>
    public interface IFrAuthApiClient : IBaseAuthApiClient<FrLoginModel, FrUserInfoModel>
    {
    }
}
