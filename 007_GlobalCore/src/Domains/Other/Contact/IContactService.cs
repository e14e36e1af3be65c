/*
 * Contact and help-centre calls, all cancellable. They load help categories with their
 * subcategories, send a contact request and get back a string, fetch help-centre items for a FAQ
 * request, and get contact-us details for a site code. GetContactUsDetails still returns a Task,
 * despite its name.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Global.Core.Domains.Other.Contact
{
	public interface IContactService
	{
		Task<ICollection<HelpCategoryModel>> LoadCategoriesWithSubcategoriesAsync(CancellationToken cancellationToken);

		Task<string> SendAsync(ContactRequest request, CancellationToken cancellationToken);

		Task<ICollection<HelpCentreItem>> SendCenterFaqItemsAsync(FaqItemsRequest faqItemsRequest, CancellationToken cancellationToken);

		Task<ContactusManagement> GetContactUsDetails(string sitecode, CancellationToken cancellationToken);
	}
}
