/*
 * Extends the footer with the logged-in user's last login date, full name, fiscal code and gaming
 * account. All of them are read from the user context after the base footer data loads. Login and
 * logout events refresh the logged-in flag before the base handling runs.
 */
using System.Threading.Tasks;
using Global.Core.Domains.Auth.It;
using Global.Core.Domains.Footers;
using Global.Core.Events;
using Global.Core.Helpers;
using Global.Core.Infrastructure.Ui.Html;
using Apps.Core.Infrastructure;

namespace Global.Core.ViewModels.Footers
{
    public class ItFooterViewModel : FooterViewModel
    {
        private readonly IItUserContext _itUserContext;

        private string _lastLoginDate;
        /// <summary>
        /// Read live from the context, so bindings see a change only when the login and logout
        /// handlers raise it.
        /// </summary>
        public bool IsUserLoggedIn { get { return _itUserContext.Authenticated; } }

        public string LastLoginDate
        {
            get { return _lastLoginDate; }
            private set
            {
                this.SetProperty(ref _lastLoginDate, value);
                // IsLastLoginVisible is derived from this value, so it is notified on every
                // change.
                RaisePropertyChanged(() => IsLastLoginVisible);
            }
        }
        public bool IsLastLoginVisible { get { return !string.IsNullOrEmpty(LastLoginDate); } }

        private string _fullName;
        public string FullName
        {
            get { return _fullName; }
            private set { this.SetProperty(ref _fullName, value); }
        }

        private string _fiscalCode;
        public string FiscalCode
        {
            get { return _fiscalCode; }
            private set { this.SetProperty(ref _fiscalCode, value); }
        }

        private string _gamingAccount;
        public string GamingAccount
        {
            get { return _gamingAccount; }
            private set { this.SetProperty(ref _gamingAccount, value); }
        }

        public ItFooterViewModel(IFooterService footerService, IMessenger messenger, IHyperTextService hyperTextService, IItUserContext userContext)
            : base(footerService, messenger, hyperTextService, userContext)
        {
            _itUserContext = userContext;
        }

        protected override async Task LoadData(bool needsRefresh = false)
        {
            await base.LoadData(needsRefresh);

            // Prefers the preformatted date string; otherwise the stored date is marked UTC,
            // converted to local time and formatted; with neither, the empty result hides the last
            // login line.
            LastLoginDate = string.IsNullOrWhiteSpace(_itUserContext.LastLoginDateString)
            ? _itUserContext.LastLoginDate.HasValue 
					? _itUserContext.LastLoginDate.Value.ToUtcKind().ToLocalTime().FormatToDateAndTime()
					: string.Empty
            : _itUserContext.LastLoginDateString;

            // With no Aams data all three fields become null.
            FullName = _itUserContext.Aams != null
                            ? _itUserContext.Aams.FullName
                            : null;
            FiscalCode = _itUserContext.Aams != null
                            ? _itUserContext.Aams.FiscalCode
                            : null;
            GamingAccount = _itUserContext.Aams != null
                            ? _itUserContext.Aams.GamingAccount
                            : null;
        }

        protected override async Task Handle(LoggedOut arg)
        {
            // The flag is raised before awaiting the base handler, so bindings update as soon as
            // the event arrives.
            this.RaisePropertyChanged(() => IsUserLoggedIn);

            await base.Handle(arg);
        }

        protected override async Task Handle(LoggedIn arg)
        {
            this.RaisePropertyChanged(() => IsUserLoggedIn);

            await base.Handle(arg);
        }
    }
}
