/*
 * Runs asynchronous startup through a single awaitable Initialize call.
 */
using System.Threading.Tasks;

namespace Apps.Core.Infrastructure
{
    public interface IBootstrapper
    {
        Task Initialize();
    }
}
