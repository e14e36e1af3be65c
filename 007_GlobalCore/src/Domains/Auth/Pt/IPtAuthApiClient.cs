namespace Global.Core.Domains.Auth.Pt
{
    /// <summary>
    /// Auth client typed on the Portuguese login and user-info models.
    /// </summary>
    public interface IPtAuthApiClient : IBaseAuthApiClient<PtLoginModel, PtUserInfoModel>
    {
    }
}
