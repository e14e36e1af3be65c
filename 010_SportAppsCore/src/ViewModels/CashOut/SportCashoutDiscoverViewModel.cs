using System;
using System.Threading.Tasks;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.WebApi;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Content;
using Global.Core.Domains.Translations;
using Sport.Apps.Core.Services;

namespace Sport.Apps.Core.ViewModels.CashOut
{
    /// <summary>
    /// The page that explains cash-out. Its content page is read when the screen starts;
    /// LoadContentCompleted tells the view to show it, also when it could not be read (ContentPage
    /// is then null).
    /// </summary>
    public class SportCashoutDiscoverViewModel : SportBaseWebViewModel
    {
        private readonly IContentPageService _contentPageService;

        public event EventHandler LoadContentCompleted;

        public SportCashoutDiscoverViewModel(IContentPageService contentPageService, ITokenService tokenService, IUserContext usercontext, IAuthService authService,
            IConfigurationService configurationService, global::Apps.Core.Infrastructure.IAffiliationService affiliationService, ITranslationService translationService)
            : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
            _contentPageService = contentPageService;
        }

        public ContentPage ContentPage { get; private set; }

        protected override async Task StartAsync()
        {
            await base.StartAsync();
            ContentPage = await ExecuteAsync(ct => _contentPageService.GetDiscoverCashoutPageAsync(ct));
            LoadContentCompleted?.Invoke(this, EventArgs.Empty);
        }
    }
}
