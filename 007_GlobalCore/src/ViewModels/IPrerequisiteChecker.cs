/*
 * Asynchronous check whose returned task completes when the app is ready to use.
 */
using System.Threading.Tasks;

namespace Global.Core.ViewModels
{
    public interface IPrerequisiteChecker
    {
        Task EnsureAppIsReadyAsync();
    }
}
