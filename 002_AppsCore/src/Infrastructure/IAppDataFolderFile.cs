/*
 * Writes, reads and deletes the text content of one file asynchronously.
 */
using System.Threading.Tasks;

namespace Apps.Core.Infrastructure
{
    public interface IAppDataFolderFile
    {
        Task WriteAsync(string content);

        Task<string> ReadAsync();

        Task DeleteAsync();
    }
}
