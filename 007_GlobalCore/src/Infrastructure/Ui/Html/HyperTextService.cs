using System;
using System.Collections.Generic;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Platform;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using MvvmCross.Plugins.Email;
using Global.Core.Helpers;
using Global.Core.ViewModels.Webview;

namespace Global.Core.Infrastructure.Ui.Html
{
    public class HyperTextService : IHyperTextService
    {
        private readonly IConfigurationService _configurationService;
        private readonly IErrorHandler _errorHandler;
        private readonly IExternalLinkService _externalLinkService;

        public HyperTextService(IConfigurationService configurationService, IErrorHandler errorHandler, IExternalLinkService externalLinkService)
        {
            _configurationService = configurationService;
            _errorHandler = errorHandler;
            _externalLinkService = externalLinkService;
        }

        private IMvxViewDispatcher ViewDispatcher
        {
            // Casts the registered MvvmCross main-thread dispatcher to the view dispatcher so that
            // this service can request navigation; the cast throws if that object is not also an
            // IMvxViewDispatcher.
            get { return (IMvxViewDispatcher)MvxSingleton<IMvxMainThreadDispatcher>.Instance; }
        }

        public void Open(HtmlHyperText hyperText)
        {
            var mailTo = hyperText as HtmlMailTo;
            if (mailTo != null)
            {
                PrepareEmail(mailTo);
            }
            else
            {
                var url = hyperText as HtmlUrl;
                if (url != null)
                {
                    OpenUrl(url);
                }
            }
        }

        private void OpenUrl(HtmlUrl hyperText)
        {
            string targetUrl;
            if (!hyperText.IsAbsolute)
            {
                if (hyperText.Href.StartsWith("www"))
                    targetUrl = string.Format("https://{0}", hyperText.Href);
                else
                    targetUrl = ReconstructUrl(hyperText.Href);
            }
            else
                targetUrl = hyperText.Href;
            // An external URI goes to the external link service first. If that reports failure, or
            // the URI is not external, the URL is shown in an in-app web page instead.
            if (UriHelper.IsExternalUri(targetUrl))
            {
                var success = _externalLinkService.Open(targetUrl);
                if (success)
                    return;
            }

            var parameters = new WebPageViewModel.NavigationArgs();
            parameters.TargetUrl = targetUrl;

            // The navigation arguments travel as a string dictionary inside the request bundle.
            IDictionary<string, string> dictionary = parameters.ToSimplePropertyDictionary();
            ViewDispatcher.ShowViewModel(new MvxViewModelRequest<WebPageViewModel>(new MvxBundle(dictionary), new MvxBundle(),
                MvxRequestedBy.Unknown));
        }

        private string ReconstructUrl(string url)
        {
            try
            {
                var absoluteUrl = _configurationService.WebAppBaseUrlUniverse;
                var combinedUri = new Uri(absoluteUrl, url);
                return combinedUri.ToString();
            }
            catch (Exception ex)
            {
                // On any failure the error is reported and the relative url is returned unchanged,
                // so navigation still goes ahead with it.
                _errorHandler.Handle(ex);
            }
            return url;
        }

        private void PrepareEmail(HtmlMailTo mailto)
        {
            // Plugins are loaded before the email-compose task is resolved from the container; the
            // mail is composed with no cc, and the body is sent as HTML.
            PluginLoader.Instance.EnsureLoaded();
            Mvx.Resolve<IMvxComposeEmailTask>().ComposeEmail(mailto.Email, null, mailto.Subject, mailto.Body, true, null);
        }
    }
}
