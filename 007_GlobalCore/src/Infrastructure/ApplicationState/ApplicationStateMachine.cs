/*
 * Tracks the application's lifecycle (login, logout, normal close, crash) through a fixed
 * transition table, and keeps a persisted flag in the settings when a crash happens while a user
 * is logged in. Instances come only from the two static factories, which pick the starting state.
 * Each public operation maps to a Command and passes it to the base ApplyTransition, which throws
 * when the pair is not in the table. CrashApp sets the flag, and LogUser and
 * AutomaticallyRelogUser clear it, so the settings object carries this state across launches.
 */
namespace Global.Core.Infrastructure.ApplicationState
{
	using System.Collections.Generic;
	using Global.Core.Infrastructure.Settings;
	using Global.Core.Infrastructure.StateMachine;

	public class ApplicationStateMachine : BaseStateMachine, IApplicationStateMachine
	{
		private readonly IGlobalSettings _globalSettings;

		/// <summary>
		/// Protected, so callers must go through StartNormally or StartAfterCrash to get a defined
		/// initial state.
		/// </summary>
		protected ApplicationStateMachine(IGlobalSettings globalSettings) : base(Transitions)
		{
			_globalSettings = globalSettings;
		}

		public static ApplicationStateMachine StartNormally(IGlobalSettings globalSettings)
		{
			return new ApplicationStateMachine(globalSettings)
			{
				CurrentState = State.Default
			};
		}

		public static ApplicationStateMachine StartAfterCrash(IGlobalSettings globalSettings)
		{
			return new ApplicationStateMachine(globalSettings)
			{
				CurrentState = State.AppRestartedAfterCrash
			};
		}

		/// <summary>
		/// AppClosedNormally, AppCrashed and AppCrashedWhileUserLoggedIn have no outgoing entries,
		/// so every command from them throws. AppRestartedAfterCrash accepts only RelogUser.
		/// LoginUser while logged in and LogOutUser while in Default leave the state unchanged
		/// instead of failing.
		/// </summary>
		private static readonly Dictionary<StateTransition, State> Transitions = new Dictionary<StateTransition, State>
		{
			{ new StateTransition(State.Default, Command.LoginUser), State.UserLoggedIn },
			{ new StateTransition(State.Default, Command.CloseApp), State.AppClosedNormally },
			{ new StateTransition(State.Default, Command.CrashApp), State.AppCrashed },
			{ new StateTransition(State.Default, Command.LogOutUser), State.Default },

			{ new StateTransition(State.UserLoggedIn, Command.LogOutUser), State.Default },
			{ new StateTransition(State.UserLoggedIn, Command.CloseApp), State.AppClosedNormally },
			{ new StateTransition(State.UserLoggedIn, Command.CrashApp), State.AppCrashedWhileUserLoggedIn },
			{ new StateTransition(State.UserLoggedIn, Command.LoginUser), State.UserLoggedIn },

			{ new StateTransition(State.AppRestartedAfterCrash, Command.RelogUser), State.UserLoggedIn },
		};

		public void LogUser()
		{
			ApplyTransition(Command.LoginUser);
			// The flag is cleared only once the transition succeeds. AutomaticallyRelogUser clears
			// it the same way.
			_globalSettings.RemoveAppCrashedWhilmeLoggedInFlag();
		}

		public void CloseAppNormally()
		{
			ApplyTransition(Command.CloseApp);
		}

		public void CrashApp()
		{
			// AppCrashed has no CrashApp entry, so a repeated crash report from that state returns
			// here instead of throwing.
			if (CurrentState == State.AppCrashed)
				return;

			ApplyTransition(Command.CrashApp);

			// The flag is set only when the crash came from UserLoggedIn; a crash from Default
			// leaves it untouched.
			if (CurrentState == State.AppCrashedWhileUserLoggedIn)
				_globalSettings.PutAppCrashedWhilmeLoggedInFlag();
		}

		public void LogOutUser()
		{
			ApplyTransition(Command.LogOutUser);
		}

		public void AutomaticallyRelogUser()
		{
			ApplyTransition(Command.RelogUser);
			_globalSettings.RemoveAppCrashedWhilmeLoggedInFlag();
		}

		public void Restart()
		{
			// Bypasses the table, so this is the only way out of the states that have no outgoing
			// transitions.
			CurrentState = State.Default;
		}
	}
}
