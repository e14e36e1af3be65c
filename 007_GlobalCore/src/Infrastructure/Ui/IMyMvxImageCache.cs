/*
 * A generic image request by URL that returns T and takes a forceRefresh flag.
 */
using System.Threading.Tasks;

namespace Global.Core.Infrastructure.Ui
{
    public interface IMyMvxImageCache<T>
    {
        Task<T> RequestImage(string url, bool forceRefresh);
    }
}
