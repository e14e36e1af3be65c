/*
 * Owns the single current application state machine and picks its starting state from the
 * persisted crash-while-logged-in flag. Current stays null until Start or one of the Create
 * methods runs. Until then, State reports Default. Each Create call replaces the held machine, and
 * the previous instance is dropped.
 */
namespace Global.Core.Infrastructure.ApplicationState
{
	using Global.Core.Infrastructure.Settings;
	using Global.Core.Infrastructure.StateMachine;

	public class ApplicationStateMachineService : IApplicationStateMachineService
	{
		private readonly IGlobalSettings _globalSettings;
		private ApplicationStateMachine _stateMachine;

		public ApplicationStateMachineService(IGlobalSettings globalSettings)
		{
			_globalSettings = globalSettings;
		}

		public IApplicationStateMachine Current
		{
			get
			{
				return _stateMachine;
			}
		}

		public State State
		{
			get
			{
				// Lets callers read a state before Start has run without a null check.
				if (Current == null)
				{
					return State.Default;
				}

				return Current.CurrentState;
			}
		}

		/// <summary>
		/// The persisted flag decides the start state. It stays set until LogUser or
		/// AutomaticallyRelogUser succeeds, so later launches keep starting after crash.
		/// </summary>
		public void Start()
		{
			if (_globalSettings.HasAppCrashedWhileUserLoggedIn())
			{
				CreateWithStartAfterCrash();
			}
			else
			{
				CreateWithNormalStart();
			}
		}

		public IApplicationStateMachine CreateWithNormalStart()
		{
			_stateMachine = ApplicationStateMachine.StartNormally(_globalSettings);
			return _stateMachine;
		}

		public IApplicationStateMachine CreateWithStartAfterCrash()
		{
			_stateMachine = ApplicationStateMachine.StartAfterCrash(_globalSettings);
			return _stateMachine;
		}
	}
}
