/*
 * Calls the help and contact endpoints: it loads help categories with their subcategories
 * attached, sends contact questions with device details appended, posts FAQ item requests and
 * fetches contact-us details for a site. The category and subcategory lists go through the cache
 * client with seven-day descriptors, while the send and detail calls use the plain client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.WebApi;
using Global.Core.Infrastructure.WebApi;
using Sport.Common.Json;

namespace Global.Core.Domains.Other.Contact {
    public class ContactService : IContactService {
        private static readonly HttpRequestDescriptor CategoriesDescriptor =
            new HttpRequestDescriptor("help/categories", ExtensionTimeConverter.DaysToMilliSeconds(7),
                typeof(ICollection<HelpCategoryModel>));

        private static readonly HttpRequestDescriptor SubCategoriesDescriptor =
            new HttpRequestDescriptor("help/subcategories", ExtensionTimeConverter.DaysToMilliSeconds(7),
                typeof(ICollection<HelpSubcategoryModel>));

        private readonly IGlobalClientFactory _clientFactory;
        private readonly IDeviceInfo _deviceInfo;

        public ContactService(IGlobalClientFactory clientFactory, IDeviceInfo deviceInfo) {
            _clientFactory = clientFactory;
            _deviceInfo = deviceInfo;
        }

        /// <summary>
        /// Both requests start before either is awaited, so they run concurrently.
        /// </summary>
        public async Task<ICollection<HelpCategoryModel>> LoadCategoriesWithSubcategoriesAsync(
            CancellationToken cancellationToken) {
            var categoriesTask =
                _clientFactory.CreateCacheClient().GetAsync<ICollection<HelpCategoryModel>>(CategoriesDescriptor,
                    cancellationToken);
            var subcategoriesTask =
                _clientFactory.CreateCacheClient()
                    .GetAsync<ICollection<HelpSubcategoryModel>>(SubCategoriesDescriptor, cancellationToken);
            var categories = await categoriesTask;
            var subcategories = await subcategoriesTask;

            // Each category gets a new list of the subcategories whose SubjectId matches its own;
            // for example, subject 3 collects every subcategory with SubjectId 3, and a category
            // with no match gets an empty list. Subcategories that match no category are dropped.
            foreach (var category in categories)
                category.Subcategories =
                    subcategories.Where(sc => sc.SubjectId == category.SubjectId).ToList();
            return categories;
        }

        public async Task<string> SendAsync(ContactRequest request, CancellationToken cancellationToken) {
            var deviceInfo = _deviceInfo.GetFormatted();
            // This changes the caller's request: the formatted device info is appended after a
            // newline, so sending the same object twice appends it twice.
            request.Question += $"{Environment.NewLine}{deviceInfo}";
            var result =
                await
                    _clientFactory.Create()
                        .PostAsync<string>("help/contact/send", request, cancellationToken);
            return result;
        }

        public Task<ICollection<HelpCentreItem>> SendCenterFaqItemsAsync(FaqItemsRequest faqItemsRequest,
            CancellationToken cancellationToken) {
            return _clientFactory.Create()
                .PostAsync<ICollection<HelpCentreItem>>("help/contact/sendCenterFaqItems",
                    faqItemsRequest, cancellationToken);
        }

        /// <summary>
        /// The site code goes into the query string as given, and the page name is always Help.
        /// </summary>
        public async Task<ContactusManagement> GetContactUsDetails(string sitecode, CancellationToken cancellationToken) {
            var response =
                await
                    _clientFactory.Create()
                        .GetAsync<ContactusManagement>(
                            $"help/contact/getcontactusdetails?sitecode={sitecode}&pagename={"Help"}",
                            cancellationToken);
            return response;
        }
    }
}
