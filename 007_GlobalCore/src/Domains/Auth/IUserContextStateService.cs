/*
 * Turns user context state into a string and back, asynchronously. Both methods are generic over
 * any IBaseUserContextState, so callers keep the concrete state type.
 */
using System.Threading.Tasks;

namespace Global.Core.Domains.Auth
{
	public interface IUserContextStateService
	{
        Task<string> SerializeAsync<TUserContextState>(TUserContextState userContextState)
			where TUserContextState : IBaseUserContextState;

        Task<TUserContextState> DeserializeAsync<TUserContextState>(string json)
            where TUserContextState : IBaseUserContextState;
    }
}
