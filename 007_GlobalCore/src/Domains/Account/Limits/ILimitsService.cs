/*
 * Contract for fetching the user's limits and submitting new ones; in SendLimitsAsync the token
 * comes before the model.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Global.Core.Domains.Account.Limits
{
    public interface ILimitsService
    {
        Task<IUserLimits> GetLimitsAsync(CancellationToken cancellationToken);
        Task<IUserLimitsValidationResponse> SendLimitsAsync(CancellationToken cancellationToken, ILimitsModel limitModel);
    }
}
