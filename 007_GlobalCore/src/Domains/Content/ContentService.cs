/*
 * Loads content pages over the web API and can read a URL stored in a page. Each call creates a
 * fresh non-cached client from the factory. GetUrlFromContentPageAsync fetches the page and treats
 * the first detail's text as the URL.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains.Content
{
	public class ContentService : IContentService
	{
		private readonly IGlobalClientFactory _globalClientFactory;

		public ContentService(IGlobalClientFactory globalClientFactory)
		{
			_globalClientFactory = globalClientFactory;
		}
		public Task<ContentPage> GetContentPageAsync(string code, CancellationToken cancellationToken)
		{
			// The code is appended as it is, with no escaping; for example, "terms" gives
			// "content/page/terms".
			string url = "content/page/" + code;
			return _globalClientFactory.Create().GetAsync<ContentPage>(url, cancellationToken);
		}

		public async Task<string> GetUrlFromContentPageAsync(string code, CancellationToken cancellationToken)
		{
			var contentPage = await GetContentPageAsync(code, cancellationToken);
			return GetUrlFromContent(contentPage);
		}

		protected string GetUrlFromContent(ContentPage contentPage)
		{
			// A null page, a null or empty detail list, or an empty first text all yield
			// string.Empty, never null. Only the first detail is examined.
			if (contentPage == null || contentPage.ContentPageDetails == null)
				return string.Empty;

			var detail = contentPage.ContentPageDetails.FirstOrDefault();
			if (detail == null || string.IsNullOrEmpty(detail.Text))
				return string.Empty;

			return detail.Text;
		}
	}
}
