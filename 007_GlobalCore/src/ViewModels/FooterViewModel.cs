/*
 * Keeps the footer's icons, links and disclaimers in three observable collections filled from the
 * footer service. They are filled once on start and again, with the refresh flag set, whenever a
 * LoggedIn or LoggedOut message arrives on the main thread. Each load clears and refills all three
 * collections, sets IsLoaded, and only then executes UpdatedReverseCommand, so the view reacts to
 * complete data. Tapping a link, an icon or a disclaimer resolves one address and hands it to the
 * hyper-text service. Dispose drops both messenger subscriptions.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Footers;
using Global.Core.Events;
using Global.Core.Infrastructure.Ui.Html;
using MvvmCross.Plugins.Messenger;

namespace Global.Core.ViewModels
{
    /// <summary>
    /// The footer shared by every screen: links, icons and disclaimers of the footer service,
    /// loaded again after each login and logout. UpdatedReverseCommand tells the view each time
    /// the footer has been filled.
    /// </summary>
    public class FooterViewModel : ViewModelBase, IFooterViewModel
    {
        private readonly IFooterService _footerService;
        private readonly IHyperTextService _hyperTextService;
        protected readonly IUserContext UserContext;
        private readonly MvxSubscriptionToken _loggedInToken;
        private readonly MvxSubscriptionToken _loggedOutToken;
        private bool _isLoaded;

        public FooterViewModel(IFooterService footerService, IMessenger messenger, IHyperTextService hyperTextService, IUserContext userContext)
        {
            _footerService = footerService;
            _hyperTextService = hyperTextService;
            UserContext = userContext;
            Icons = new ObservableCollection<FooterIconViewModel>();
            Links = new ObservableCollection<FooterLinkViewModel>();
            Disclaimers = new ObservableCollection<FooterDisclamerViewModel>();
            OpenLinkCommand = new Command<object>(OpenLink);
            OpenDisclamerCommand = new Command<FooterDisclamerViewModel>(OpenDisclaimer);
            UpdatedReverseCommand = new ReverseCommand();
            // The tokens are kept in fields for the whole life of the view model, and Dispose
            // unsubscribes with them.
            _loggedInToken = messenger.AsyncSubscribeOnMainThread<LoggedIn>(Handle);
            _loggedOutToken = messenger.AsyncSubscribeOnMainThread<LoggedOut>(Handle);
        }

        public ICommand OpenLinkCommand { get; private set; }

        public ICommand OpenDisclamerCommand { get; private set; }

        public IReverseCommand UpdatedReverseCommand { get; private set; }

        public bool IsLoaded
        {
            get { return _isLoaded; }
            private set { SetProperty(ref _isLoaded, value); }
        }

        public ObservableCollection<FooterIconViewModel> Icons { get; private set; }

        public ObservableCollection<FooterLinkViewModel> Links { get; private set; }

        public ObservableCollection<FooterDisclamerViewModel> Disclaimers { get; private set; }

        protected override Task StartAsync()
        {
            // The first load passes needsRefresh as false; only the login and logout handlers pass
            // true.
            return LoadData();
        }

        protected virtual async Task LoadData(bool needsRefresh = false)
        {
            // If this call throws, all three collections keep their previous content, and IsLoaded
            // and the reverse command are left untouched.
            var footer = await _footerService.GetFooterAsync(CancellationToken.None, needsRefresh);
            // Fill clears and then adds item by item, so bound views see a reset followed by one
            // add per item.
            Fill(Icons, footer.Icons.Select(i => new FooterIconViewModel(i)));
            Fill(Links, footer.Links.Select(l => new FooterLinkViewModel(l)));
            Fill(Disclaimers, footer.Disclaimers.Select(d => new FooterDisclamerViewModel(d)));
            // IsLoaded is never set back to false. After the first load it stays true through
            // later reloads.
            IsLoaded = true;
            // Runs after all three collections are filled, so the view's handler sees the whole
            // footer.
            UpdatedReverseCommand.Execute(null);
        }

        protected virtual Task Handle(LoggedIn arg)
        {
            return LoadData(true);
        }

        protected virtual Task Handle(LoggedOut arg)
        {
            return LoadData(true);
        }

        private static void Fill<T>(ObservableCollection<T> collection, IEnumerable<T> items)
        {
            // Clearing first means a reload never keeps entries that the new footer dropped.
            collection.Clear();
            foreach (var item in items)
                collection.Add(item);
        }

        /// <summary>
        /// Takes a link, an icon or a plain address.
        /// </summary>
        private void OpenLink(object item)
        {
            // The address comes from a link's Url, else an icon's Link, else the item itself if it
            // is a string. An icon whose Link is null resolves to null, and nothing opens.
            var url = (item as FooterLinkViewModel)?.Url ?? (item as FooterIconViewModel)?.Link ?? item as string;
            if (!string.IsNullOrWhiteSpace(url))
                _hyperTextService.Open(HtmlHyperText.Create(url));
        }

        /// <summary>
        /// A disclaimer tapped opens its first link, if it has one.
        /// </summary>
        private void OpenDisclaimer(FooterDisclamerViewModel disclaimer)
        {
            // A null disclaimer or one with no links opens nothing, and links after the first are
            // never opened from here.
            var link = disclaimer?.HyperTexts.FirstOrDefault();
            if (link != null)
                _hyperTextService.Open(link);
        }

        public override void Dispose()
        {
            Messenger.Unsubscribe<LoggedIn>(_loggedInToken);
            Messenger.Unsubscribe<LoggedOut>(_loggedOutToken);
            base.Dispose();
        }

        public class FooterIconViewModel
        {
            public FooterIconViewModel(IconModel icon)
            {
                Image = icon.Image;
                Link = icon.Link;
            }

            public string Image { get; private set; }

            public string Link { get; private set; }
        }

        public class FooterLinkViewModel
        {
            public FooterLinkViewModel(LinkModel link)
            {
                Text = link.Text;
                Url = link.Url;
            }

            public string Text { get; private set; }

            public string Url { get; private set; }
        }

        /// <summary>
        /// A disclaimer's text without its links, and its links to open.
        /// </summary>
        public class FooterDisclamerViewModel
        {
            public FooterDisclamerViewModel(string html)
            {
                // Null HTML is parsed as an empty string, but Html keeps the original null.
                var content = new HtmlExtractedContent(html ?? string.Empty);
                Html = html;
                Text = content.Html.Value;
                HyperTexts = content.HyperTexts;
            }

            public string Html { get; private set; }

            public string Text { get; private set; }

            public HtmlHyperText[] HyperTexts { get; private set; }
        }
    }
}
