using Apps.Core.Infrastructure.Data;

namespace Apps.Core.Infrastructure
{
    public interface IDeepLinkingService
    {
        /// <summary>
        /// Processes the deep link if EvsavelSport app is initialized.
        /// </summary>
        void HandleDeepLinking();

        /// <summary>
        /// Both flags are read-only; SaveForRedirect is the contract's way to queue a link.
        /// </summary>
        bool NeedToDeepLink { get; }

        bool NeedToDeepLinkHome { get; }

        void SaveForRedirect(DeepLink deepLink);

        /// <summary>
        /// Each app registers its own provider, since IDeepLinkProvider is per application.
        /// </summary>
        void RegisterProvider(IDeepLinkProvider sportDeepLinkProvider);
    }
}
