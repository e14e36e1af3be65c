/*
 * Immutable username and password pair; the private setters fix both values at construction.
 */
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Domains.Auth
{
	public class UserCredentials 
	{
		public UserCredentials(string username, string password)
		{
			Username = username;
			Password = password;
		}

		public string Username { get; private set; }
		public string Password { get; private set; }
	}
}
