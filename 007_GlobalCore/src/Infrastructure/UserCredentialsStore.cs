/*
 * Persists a login name and password under two fixed keys in protected storage, and runs each
 * public operation on the thread pool through Task.Run. Save removes both keys before writing
 * them, and stores a null password as an empty string. Retrieve treats a missing or empty username
 * as no credentials, whatever the stored password.
 */
namespace Global.Core.Infrastructure
{
	using System.Threading.Tasks;
	using Apps.Core.MvvmCross.Plugins.SecureStorage;
	using Global.Core.Domains.Auth;

	public class UserCredentialsStore : IUserCredentialsStore
	{
		private const string UserLoginKey = "UserLogin";
		private const string UserPasswordKey = "UserPassword";
		private readonly IMvxProtectedData _protectedData;

		public UserCredentialsStore(IMvxProtectedData protectedData)
		{
			_protectedData = protectedData;
		}

		public Task SaveAsync(UserCredentials userCredentials)
		{
			return Task.Run(() => Save(userCredentials));
		}

		private void Save(UserCredentials userCredentials)
		{
			Clear();
			_protectedData.Protect(UserLoginKey, userCredentials.Username);
			_protectedData.Protect(UserPasswordKey, userCredentials.Password ?? string.Empty);
		}

		public Task<UserCredentials> RetrieveAsync()
		{
			return Task.Run(() => Retrieve());
		}

		private UserCredentials Retrieve()
		{
			string username = _protectedData.Unprotect(UserLoginKey);
			string password = _protectedData.Unprotect(UserPasswordKey);
			// The password alone never produces credentials.
			return string.IsNullOrEmpty(username)
				? null
				: new UserCredentials(username, password);
		}

		public Task ClearAsync()
		{
			return Task.Run(() => Clear());
		}

		private void Clear()
		{
			_protectedData.Remove(UserLoginKey);
			_protectedData.Remove(UserPasswordKey);
		}
	}
}
