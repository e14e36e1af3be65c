/*
 * Contract to listen for user interactions, run an asynchronous check, and stop the check timer.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Global.Core.Domains.Auth;
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Domains
{
    public interface IAutoLogoutService
    {
        void ListenToUserInteractions();
        Task CheckAsync();
        void StopCheckTimer();
    }
}
