/*
 * State machine commands stored as bytes; no member has the value 1 or 6.
 */
namespace Global.Core.Infrastructure.StateMachine
{
	public enum Command : byte
	{
		LoginUser = 2,
		LogOutUser = 3,
		CloseApp = 4,
		CrashApp = 5,
		RelogUser = 7,
		ToDefault = 8
	}
}
