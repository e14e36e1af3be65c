/*
 * Fetches content by page code, either as a full ContentPage or as a URL string for the same code.
 * Both calls are cancellable.
 */
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Domains.Language;
using Global.Core.ViewModels;

namespace Global.Core.Domains.Content
{
	public interface IContentService
	{
		Task<ContentPage> GetContentPageAsync(string code, CancellationToken cancellationToken);

        Task<string> GetUrlFromContentPageAsync(string code, CancellationToken cancellationToken);
	}
}
