using Cirrious.CrossCore;
using Global.Core.Domains.Auth;
using Global.Core.Infrastructure.StateMachine;
using Global.Core.Infrastructure.Ui;
using Global.Core.Domains.Translations;
using Global.Core.Domains.Language;

namespace Global.Core.Infrastructure
{
	/// <summary>
	/// The crash flag is counted, not boolean: it is increased or removed, and IGlobalSettings
	/// stores it as an int.
	/// </summary>
	public interface ICrashManagment
    {
		/// <summary>
		/// Increases the crashed flag.
		/// </summary>
		void IncreaseCrashedFlag();

		/// <summary>
		/// Removes the crashed flag.
		/// </summary>
		void RemoveCrashedFlag();

		bool IsFlushIsNeeded();

		void CleanIfNeeded();
	}
}
