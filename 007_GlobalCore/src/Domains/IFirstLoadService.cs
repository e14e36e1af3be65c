/*
 * Contract that reports a first install or the first launch after an update, with initialization
 * and a handler for that launch.
 */
using System.Threading.Tasks;

namespace Global.Core.Domains
{
    public interface IFirstLoadService
    {
        void Initialize();
        bool IsFirstInstall { get; }
        bool IsFirstLaunchAfterUpdate { get; }
        Task HandleFirstLaunchAsync();
    }
}
