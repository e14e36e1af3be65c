/*
 * Admin and debug screen. The constructor builds a fixed country-to-IP list and selects its first
 * entry. It also copies the configured base URLs and sets `HideTestActions` from the production
 * flag. `StartAsync` then loads the server's API context, which fills `CurrentIp` and
 * `CurrentSiteCode`. `ForceIpCommand` sends the selected IP to the admin service and reloads that
 * context. The other commands trigger test behaviour: a fatal crash, the reality-check popup, and
 * a cycling set of snackbar samples.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Ui;
using Apps.Core.Log;
using Cirrious.CrossCore;
using Global.Core.Domains.Account;
using Global.Core.Domains.Admin;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Legal;
using Global.Core.Infrastructure;

namespace Global.Core.ViewModels.SideMenu
{
    /// <summary>
    /// Admin feature
    /// </summary>
    public class AdminViewModel : NavigationViewModel
    {
        /// <summary>
        /// Supplies the server-side context and the force-IP call used by `ForceIp`.
        /// </summary>
        private readonly IAdminService _adminService;
        private readonly IMessageBoxService _messageBoxService;
        /// <summary>
        /// Defaults to the first entry of the IP list, so `ForceIp` has a value to send before the
        /// user picks one.
        /// </summary>
        private IpCountry _selectedIp;
        private ICollection<IpCountry> _ips;
        private ApiContext _apiContext;
        /// <summary>
        /// Shows "No IP found" until an `ApiContext` arrives. After that it holds the context's IP,
        /// or an empty string if the context is null.
        /// </summary>
        private string _currentIp;
        /// <summary>
        /// IP of the device as reported by the IP manager. It is read once in the constructor and
        /// never refreshed.
        /// </summary>
        private string _realIp;
        private string _currentSiteCode;
        private readonly IConfigurationService _configurationService;
        private readonly ILegalService _legalService;
        private readonly IIPAddressManager _ipManager;
        private readonly IUserContext _userContext;
        public ILogger Logger { get; set; }
        private readonly ITimerRealityCheckService _timerRealityCheckService;
        private readonly IRealityCheckService _realityCheckService;

        /// <summary>
        /// Dependencies are injected. Each command is bound to its handler, and all display values
        /// are filled before the view binds, so nothing shows blank on first render.
        /// </summary>
        public AdminViewModel(IAdminService adminService, IMessageBoxService messageBoxService,
            IConfigurationService configurationService, ILegalService legalService, IIPAddressManager ipManager,
            IUserContext userContext, ILogger logger, ITimerRealityCheckService timerRealityCheckService,
            IRealityCheckService realityCheckService)
        {
            Logger = logger;
            _userContext = userContext;
            _configurationService = configurationService;
            _legalService = legalService;
            _ipManager = ipManager;
            _adminService = adminService;
            _messageBoxService = messageBoxService;
            _timerRealityCheckService = timerRealityCheckService;
            _realityCheckService = realityCheckService;
            ForceIpCommand = new AsyncCommand(ForceIp);
            CrashAppCommand = new AsyncCommand(CrashApp);
            ShowRealityCheckCommand = new AsyncCommand(ShowRealityCheckPopup);
            ShowSnackbarCommand = new Command(ShowSnackbar);
            SetIpProperties();
            SetConfigurationUrls();
            // Test actions are hidden whenever the configuration reports a production build.
            HideTestActions = _configurationService.IsProduction;
        }

        /// <summary>
        /// Fills the IP list before `SelectedIp` reads `Ips.First()`. `First()` would throw on an
        /// empty list.
        /// </summary>
        private void SetIpProperties()
        {
            this.Ips = new List<IpCountry>();
            InitIpList();
            SelectedIp = Ips.First();
            CurrentIp = "No IP found";
            RealIp = _ipManager.GetIPAddress();
        }

        /// <summary>
        /// Failures while loading the context are logged rather than rethrown. In that case
        /// `ApiContext` stays null and `CurrentIp` keeps its placeholder text.
        /// </summary>
        protected override async System.Threading.Tasks.Task StartAsync()
        {
            try
            {
                ApiContext = await this.ExecuteAsync(_adminService.GetContext, showsLoadingBar: false);
            }
            catch (Exception exception)
            {
                Logger.LogError(exception, false);
            }
        }

        /// <summary>
        /// Converts the configured base URLs to strings for display. It also reads the insight key
        /// from the application configuration.
        /// </summary>
        private void SetConfigurationUrls()
        {
            WebApiBaseUrlUniverse = _configurationService.WebApiBaseUrlUniverse.ToString();
            WebApiBaseUrlGlobal = _configurationService.WebApiBaseUrlGlobal.ToString();
            WebAppBaseUrlGlobal = _configurationService.WebAppBaseUrlGlobal.ToString();
            WebAppBaseUrlUniverse = _configurationService.WebAppBaseUrlUniverse.ToString();
            WebAppSsoBaseUrlUniverse = _configurationService.WebAppSsoBaseUrlGlobal.ToString();
            Insight = _configurationService.GetApplicationConfiguration().XamarinInsightKey;
        }

        /// <summary>
        /// Fixed list of countries paired with a sample IP. The order shown here is the order in
        /// the picker, and its first entry becomes the default selection.
        /// </summary>
        private void InitIpList()
        {
            Ips = new List<IpCountry>
            {
                new IpCountry("Andorra", "85.94.177.0"),
                new IpCountry("Belgium", "195.13.0.194"),
                new IpCountry("France", "81.48.0.5"),
                new IpCountry("Germany", "46.23.208.42"),
                new IpCountry("Greece", "46.176.0.0"),
                new IpCountry("Hungary", "77.110.128.0"),
                new IpCountry("Italy", "82.84.0.5"),
                new IpCountry("Kiribati", "202.6.120.131"),
                new IpCountry("Poland", "83.19.22.170"),
                new IpCountry("Portugal", "5.43.63.255"),
                new IpCountry("Russia", "62.61.0.5"),
                new IpCountry("Switzerland", "37.0.63.255"),
                new IpCountry("United Kingdom", "5.187.16.0"),
                new IpCountry("United States", "65.55.37.104")
            };
        }
        public IpCountry SelectedIp
        {
            get
            {
                return _selectedIp;
            }
            set
            {
                SetProperty(ref _selectedIp, value);
            }
        }

        /// <summary>
        /// Assignment raises a change notification, so the picker rebinds when the list is
        /// replaced.
        /// </summary>
        public ICollection<IpCountry> Ips
        {
            get
            {
                return _ips;
            }
            set
            {
                SetProperty(ref _ips, value);
            }
        }

        #region Command
        /// <summary>
        /// Throws synchronously when the command runs, so the exception leaves through the command
        /// rather than through a returned task.
        /// </summary>
        private static Task CrashApp()
        {
            throw new FatalException("Crashed for debug purpose");
        }

        /// <summary>
        /// Prepares the reality-check user state first, then shows the timer's popup, in that
        /// order.
        /// </summary>
        private async Task ShowRealityCheckPopup()
        {
            await _realityCheckService.InitRealityCheckUserAsync();
            await _timerRealityCheckService.ShowPopupAsync();
        }

        /// <summary>
        /// Position in the four-step snackbar demo cycle used by `ShowSnackbar`. It is kept per
        /// view model instance.
        /// </summary>
        int i = 0;
        /// <summary>
        /// Each call shows the next sample and advances the counter. Step 0 shows one info message
        /// and step 1 shows the same text repeated three times. Step 2 shows four network-error
        /// snackbars in a row. Step 3 shows two error messages with buttons and resets the counter,
        /// so the fifth press starts again at step 0.
        /// </summary>
        private void ShowSnackbar()
        {
            var snack = "This message has been displayed by the admin 'ShowSnackbar' method";
            ISnackbarService _snackbarService = Mvx.Resolve<ISnackbarService>();
            switch (i)
            {
                case 0:
                    _snackbarService.AddNotification(snack, SnackbarMessageType.Info, "", null, 3000);
                    i++;
                    break;
                case 1:
                    // `StringBuilder.Insert` with a count of 3 inserts the text three times back
                    // to back, producing one long message.
                    _snackbarService.AddNotification(new StringBuilder().Insert(0, snack, 3).ToString(), SnackbarMessageType.Info, "", null, 3000);
                    i++;
                    break;
                case 2:
                    NetworkConnectionService.DisplayNetworkErrorInSnackBar();
                    NetworkConnectionService.DisplayNetworkErrorInSnackBar();
                    NetworkConnectionService.DisplayNetworkErrorInSnackBar();
                    NetworkConnectionService.DisplayNetworkErrorInSnackBar();
                    i++;
                    break;
                default:
                    _snackbarService.AddNotification(snack, SnackbarMessageType.Error, "OK", () => { }, 3000);
                    _snackbarService.AddNotification("2" + snack, SnackbarMessageType.Error, "OK2", () => { }, 3000);
                    i = 0;
                    break;
            }
        }

        /// <summary>
        /// Does nothing when no IP is selected. Otherwise it forces that IP on the server and shows
        /// the raw response. It then reloads the context so the displayed IP and site code match
        /// the forced one. Finally it asks the legal service to refresh on its next check.
        /// </summary>
        private async Task ForceIp()
        {
            if (SelectedIp != null)
            {
                var response = await this.ExecuteAsync(x=> _adminService.ForceIpAsync(SelectedIp.Ip, x), showsLoadingBar: false);
                await _messageBoxService.ShowAsync("Force Ip", response.ToString(), "OK");
                ApiContext = await this.ExecuteAsync(_adminService.GetContext, showsLoadingBar: false);
                _legalService.ForceRefreshOnNextCheck(); //Force here so RegulationFound will be forced on next check
            }
        }

        public ICommand ForceIpCommand { get; set; }
        
        public ICommand CrashAppCommand { get; set; }
        
        public ICommand ShowSnackbarCommand { get; set; }
        
        public ICommand ShowRealityCheckCommand { get; set; }

        #endregion

        #region properties

        /// <summary>
        /// Joins the user's site code, language code and culture as "site / language / culture".
        /// </summary>
        public string Language
        {
            get { return string.Format("{0} / {1} / {2}", _userContext.Language.SiteCode, _userContext.Language.LanguageCode, _userContext.Language.Culture); }
        }

        /// <summary>
        /// Setting the context also updates the two display fields derived from it and raises their
        /// change notifications by name. A null context turns both into empty strings.
        /// </summary>
        public ApiContext ApiContext
        {
            get { return _apiContext; }
            set
            {
                SetProperty(ref _apiContext, value);
                SetProperty(ref _currentIp, value != null ? value.Ip : string.Empty, "CurrentIp");
                SetProperty(ref _currentSiteCode, value != null ? value.SiteCode : string.Empty, "CurrentSiteCode");
            }
        }

        public string CurrentIp
        {
            get { return _currentIp; }
            set { _currentIp = value; }
        }

        public string RealIp
        {
            get { return _realIp; }
            set { SetProperty(ref _realIp, value); }
        }

        public string CurrentSiteCode
        {
            get { return _currentSiteCode; }
            set { _currentSiteCode = value; }
        }

        public string WebApiBaseUrlUniverse { get; private set; }

        public string WebApiBaseUrlGlobal { get; private set; }

        public string WebAppBaseUrlGlobal { get; private set; }

        public string WebAppBaseUrlUniverse { get; private set; }

        public string WebAppSsoBaseUrlUniverse { get; private set; }

        public string Insight { get; private set; }

        // Property to hide test Labels for Prod
        public bool HideTestActions { get; private set; }

        #endregion

    }

    /// <summary>
    /// Pairs a display country name with the IP string sent when that country is forced.
    /// </summary>
    public class IpCountry
    {
        public string Country { get; set; }
        public string Ip { get; set; }
        public IpCountry() { }
        public IpCountry(string country, string ip) 
        {
            Country = country;
            Ip = ip;
        }
    }
}
