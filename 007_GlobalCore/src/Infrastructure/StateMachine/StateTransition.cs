/*
 * Dictionary key pairing a state with a command; the overridden equality makes two separately
 * built instances with the same pair match in lookups.
 */
namespace Global.Core.Infrastructure.StateMachine
{
	public class StateTransition
	{
		private readonly State CurrentState;
		private readonly Command Command;

		public StateTransition(State currentState, Command command)
		{
			CurrentState = currentState;
			Command = command;
		}

		public override int GetHashCode()
		{
			return 17 + 31 * CurrentState.GetHashCode() + 31 * Command.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (!(obj is StateTransition other))
				return false;

			return CurrentState == other.CurrentState && Command == other.Command;
		}
	}
}
