/*
 * Application lifecycle transitions (log in, log out, relog, close, crash and restart), with the
 * current State exposed.
 */
namespace Global.Core.Infrastructure.StateMachine
{
	public interface IApplicationStateMachine
	{
		void LogUser();

		void CloseAppNormally();

		void CrashApp();

		void LogOutUser();

		void AutomaticallyRelogUser();

		void Restart();

		State CurrentState { get; }
	}
}
