using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.It
{
    /// <summary>
    /// Italian user info with nullable real money and total balance. ItUserContext uses
    /// TotalBalance as its Balance.
    /// </summary>
    public class ItUserInfoModel : BaseUserInfoModel
    {
        public decimal? RealMoney { get; set; }
        public decimal? TotalBalance { get; set; }
    }
}
