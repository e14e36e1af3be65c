/*
 * Startup hooks: a synchronous provider registration and an async step that creates databases.
 */
using System.Threading.Tasks;

namespace Global.Core.Infrastructure.Bootstrappers
{
    public interface IGlobalBootstrapper
    {
        void RegisterToProvider();

        Task CreateDatabasesAsync();
    }
}
