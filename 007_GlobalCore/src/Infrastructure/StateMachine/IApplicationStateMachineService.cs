/*
 * Exposes the current state machine and its State, starts it, and creates one either for a normal
 * start or for a start after a crash.
 */
namespace Global.Core.Infrastructure.StateMachine
{
	public interface IApplicationStateMachineService
	{
		State State { get; }

		IApplicationStateMachine Current { get; }

		void Start();

		IApplicationStateMachine CreateWithNormalStart();

		IApplicationStateMachine CreateWithStartAfterCrash();
	}
}
