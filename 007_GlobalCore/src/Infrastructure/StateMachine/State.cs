/*
 * Byte-backed app states, declared out of numeric order; no member has the value 3.
 */
namespace Global.Core.Infrastructure.StateMachine
{
	public enum State : byte
	{
		Default = 1,
		AppRestartedAfterCrash = 6,
		UserLoggedIn = 2,
		AppClosedNormally = 4,
		AppCrashedWhileUserLoggedIn = 5,
		AppCrashed = 7
	}
}
