namespace Global.Core.Domains.Auth.Fr
{
    /// <summary>
    /// User context typed on the French models.
    /// </summary>
    public interface IFrUserContext : IBaseUserContext<FrUserModel, FrUserInfoModel>
    {
    }
}
