/*
 * Adds async steps that apply a typed login model and user-info model to the user context. Both
 * type parameters are contravariant, so a context built on base models can stand in for one on
 * derived models.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Global.Core.Domains.Auth
{
    public interface IBaseUserContext<in TUserModel, in TUserInfoModel> : IBaseUserContext, IUserContext
        where TUserModel : BaseUserModel
        where TUserInfoModel: BaseUserInfoModel
    {
        Task ApplyUserInfoStateAsync(TUserInfoModel model);

        Task ApplyLoginStateAsync(TUserModel model);
    }
}
