/*
 * Provides table-driven transitions: the pair of current state and command is looked up in the
 * injected dictionary, and the state found becomes current. A pair that is missing throws
 * InvalidStateException and leaves CurrentState unchanged. Lookups depend on StateTransition's
 * value equality.
 */
namespace Global.Core.Infrastructure.StateMachine
{
	using System;
	using System.Collections.Generic;

	public abstract class BaseStateMachine
	{
		private readonly IDictionary<StateTransition, State> _transitions;

		public State CurrentState { get; protected set; }

		protected BaseStateMachine(IDictionary<StateTransition, State> transitions)
		{
			_transitions = transitions;
		}

		protected void ApplyTransition(Command command)
		{
			var stateTransition = new StateTransition(CurrentState, command);
			if (_transitions.TryGetValue(stateTransition, out State state))
				CurrentState = state;
			else
				throw new InvalidStateException(CurrentState, command);
		}

		public class InvalidStateException : Exception
		{
			public InvalidStateException(State initialState, Command attemptedCommand) :
				base($"The following state transition is invalid : {initialState} -> {attemptedCommand}")
			{
			}
		}
	}
}
