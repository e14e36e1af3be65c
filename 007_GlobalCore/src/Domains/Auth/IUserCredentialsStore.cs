/*
 * Async save, retrieve and clear for one UserCredentials value.
 */
using System.Threading.Tasks;

namespace Global.Core.Domains.Auth
{
	public interface IUserCredentialsStore
	{
		Task SaveAsync(UserCredentials userCredentials);

        Task<UserCredentials> RetrieveAsync();

		Task ClearAsync();
	}
}
