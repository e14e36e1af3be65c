/*
 * Holds at most one pending deep link and turns it into an MvvmCross view-model navigation.
 * Providers passed to RegisterProvider fill two page-keyed tables: one for pages opened without an
 * id, and one for detail pages reached with a numeric id in the link's path. SaveForRedirect
 * stores the link with its page lowercased. HandleDeepLinking builds a request from that link and
 * shows it through the resolved view dispatcher. The link is cleared only after a show succeeds,
 * so a link whose request cannot be built stays saved for a later call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Apps.Core.Infrastructure.Data;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Apps.Core.Infrastructure
{
    public class DeepLinkingService : IDeepLinkingService
    {
        private const string Challenge = "challenge";
        private const string Promotion = "promotion";
        private const string Home = "home";

        private readonly IErrorHandler _errorHandler;
        /// <summary>
        /// The single pending link; null means there is nothing to navigate to. Each
        /// SaveForRedirect call replaces it.
        /// </summary>
        private DeepLink _deepLink;
        /// <summary>
        /// Stops HandleDeepLinking from being re-entered while a view model is being shown; the
        /// finally block resets it.
        /// </summary>
        private bool _isHandlingDeepLinking;
        private readonly List<IDeepLinkProvider> _providers = new List<IDeepLinkProvider>();
        /// <summary>
        /// Lookups use the page lowercased by SaveForRedirect with the default case-sensitive
        /// comparer, so only lowercase keys can match.
        /// </summary>
        private readonly Dictionary<string, Type> _deepLinks = new Dictionary<string, Type>();
        private readonly Dictionary<string, Type> _deepLinksDetails = new Dictionary<string, Type>();

        public DeepLinkingService(IErrorHandler errorHandler)
        {
            _errorHandler = errorHandler;
        }

        public void RegisterProvider(IDeepLinkProvider deepLinkProvider)
        {
            try
            {
                if (deepLinkProvider == null)
                    return;
                
                var map = deepLinkProvider.Map;
                if (map != null)
                {
                    foreach (var item in map)
                    {
                        // Indexer assignment lets duplicate keys overwrite silently, so the last
                        // provider registered for a page wins.
                        _deepLinks[item.Key] = item.Value;
                    }
                }

                var detailsMap = deepLinkProvider.DetailsMap;
                if (detailsMap != null)
                {
                    foreach (var item in detailsMap)
                    {
                        _deepLinksDetails[item.Key] = item.Value;
                    }
                }
                    

                // The provider is added only after both maps are copied; if copying throws,
                // entries copied so far stay but the provider is not listed.
                _providers.Add(deepLinkProvider);
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }

        public void HandleDeepLinking()
        {
            if (_isHandlingDeepLinking)
                return;
            try
            {
                _isHandlingDeepLinking = true;

                if (_deepLink == null)
                {
                    return;
                }

                var request = CreateMvxViewModelRequest();
                if (request == null)
                    return;

                IMvxViewDispatcher mvxViewDispatcher;
                if (!Mvx.TryResolve(out mvxViewDispatcher) || mvxViewDispatcher == null)
                    return;
                
                mvxViewDispatcher.ShowViewModel(request);

                // Every early return above leaves the link in place, so a later call can retry it.
                _deepLink = null;
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
            finally
            {
                _isHandlingDeepLinking = false;
            }
        }

        /// <summary>
        /// Picks one of three routes. A non-empty path means an id: "promotion" or "challenge"
        /// pages take the promotion route, and other pages take the sport details route. An empty
        /// path uses the plain page table. For example, page "challenge" with path "/42/" goes to
        /// SetPromotionValues with id 42, and page "news" with no path looks up "news" in the plain
        /// table.
        /// </summary>
        private MvxViewModelRequest CreateMvxViewModelRequest()
        {
             Type viewModelType = null;
            IMvxBundle parameterBundle = null;

            if (!_providers.Any())
                return null;

            if (DeepLinkContainsId())
            {
                int deepLinkId;

                // A non-numeric path abandons the link; it does not fall back to the plain page
                // table.
                if (!TryParseDeepLinkId(out deepLinkId))
                    return null;

                if (IsPromotionOrChallenge(_deepLink.Page))
                {
                    if(!SetPromotionValues(_deepLink.Page, deepLinkId, out viewModelType, out parameterBundle))
                        return null;
                }
                else
                {
                    if (!SetSportRedirectValues(_deepLink.Page, deepLinkId, out viewModelType, out parameterBundle))
                        return null;
                }
            }
            else
            {
                if (!_deepLinks.TryGetValue(_deepLink.Page, out viewModelType))
                    return null;
            }

			// A provider map may hold a null type for a page.
			if(viewModelType == null)
				return null;
			
			return new MvxViewModelRequest(viewModelType, parameterBundle, null, null);
        }

        /// <summary>
        /// The details table gives the view model whose full name goes to the provider as
        /// "ViewModelType", with the id as "NavigationId". The request itself targets the
        /// provider's DetailViewModelType, carrying those args in its bundle.
        /// </summary>
        private bool SetSportRedirectValues(string deepLinkKey, int deepLinkId, out Type viewModelType, out IMvxBundle parameterBundle)
        {
            viewModelType = null;
            parameterBundle = null;

            Type viewModelToShow;
            if (!_deepLinksDetails.TryGetValue(deepLinkKey, out viewModelToShow) || viewModelToShow == null)
                return false;

            // The key was copied from some provider's DetailsMap, so a match is expected; First
            // throws otherwise, and HandleDeepLinking's catch reports it. When several providers
            // share a key, the first registered is used here, while the table holds the last one's
            // type.
            var deepLinkProvider = _providers.First(x => x.DetailsMap != null && x.DetailsMap.ContainsKey(deepLinkKey));

            var viewArgs = deepLinkProvider.GetNavigationArgs(deepLinkKey, new Dictionary<string, object>
                {
                    { "NavigationId", deepLinkId },
                    { "ViewModelType", viewModelToShow.FullName }
                });
            if (viewArgs == null)
                return false;
            
            viewModelType = deepLinkProvider.DetailViewModelType;
            parameterBundle = new MvxBundle((viewArgs).ToSimplePropertyDictionary());
            return true;
        }

        /// <summary>
        /// Unlike the sport route, this one navigates straight to the view model type found in the
        /// details table.
        /// </summary>
        private bool SetPromotionValues(string deepLinkKey, int deepLinkId, out Type viewModelType, out IMvxBundle parameterBundle)
        {
            parameterBundle = null;

            if (!_deepLinksDetails.TryGetValue(deepLinkKey, out viewModelType) || viewModelType == null)
                return false;

            var deepLinkProvider = _providers.First(x => x.DetailsMap != null && x.DetailsMap.ContainsKey(deepLinkKey));

            var viewArgs = deepLinkProvider.GetNavigationArgs(deepLinkKey, new Dictionary<string, object>
                {
                    { "PromotionId", deepLinkId },
                    { "PromotionType", (deepLinkKey.Equals(Challenge, StringComparison.CurrentCultureIgnoreCase) ? 5 : 4) }
                });
            if (viewArgs == null)
                return false;

            parameterBundle = new MvxBundle((viewArgs).ToSimplePropertyDictionary());
            return true;
        }

        private bool DeepLinkContainsId()
        {
            return !string.IsNullOrEmpty(_deepLink.Path);
        }

        private bool TryParseDeepLinkId(out int resultId)
        {
            // Every slash is removed, not just leading or trailing ones: "/42/" and "/4/2" both
            // give 42.
            var parameterString = _deepLink.Path.Replace("/", "").Trim();

            return Int32.TryParse(parameterString, out resultId);
        }

        static bool IsPromotionOrChallenge(string deepLinkKey)
        {
            return deepLinkKey.Equals(Promotion, StringComparison.CurrentCultureIgnoreCase) ||
                   deepLinkKey.Equals(Challenge, StringComparison.CurrentCultureIgnoreCase);
        }

        private bool NeedDeepLink
        {
            get { return _deepLink != null && _deepLink.Page != null; }
        }

        public bool NeedToDeepLink
        {
            // A "home" page is reported only by NeedToDeepLinkHome, never by this property.
            get { return NeedDeepLink && !_deepLink.Page.Equals(Home, StringComparison.CurrentCultureIgnoreCase); }
        }

        public bool NeedToDeepLinkHome
        {
            get { return NeedDeepLink && _deepLink.Page.Equals(Home, StringComparison.CurrentCultureIgnoreCase); }
        }

        public void SaveForRedirect(DeepLink deepLink)
        {
            // A null link or an empty page clears any pending link instead of leaving an older one
            // in place.
            if (deepLink == null || string.IsNullOrEmpty(deepLink.Page))
            {
                _deepLink = null;
                return;
            }

            // This lowercases the caller's own object, using the current culture, before storing
            // it.
            deepLink.Page = deepLink.Page.ToLower();
            _deepLink = deepLink;
        }
    }
}
