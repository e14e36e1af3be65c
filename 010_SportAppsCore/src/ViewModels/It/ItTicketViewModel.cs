/*
 * A dialog view model that shows a placed ticket. Init stores the stake id and reference from
 * navigation, and StartAsync later uses them to fetch the ticket through the API proxy. It then
 * copies the ticket holder data, bet type, per-selection details and amounts into bindable
 * properties. Every setter goes through SetProperty, so bound views update when the load finishes.
 * If the fetch returns null, every property keeps its default value.
 */
namespace Sport.Apps.Core.ViewModels.It
{
    using global::Apps.Core.Infrastructure.Mvvm;

    using Cirrious.MvvmCross.ViewModels;

    using Global.Core.Domains.Translations;
    using Global.Core.ViewModels.Transactions.It;

    using Sport.Apps.Core.Helpers;
    using Sport.Apps.Core.WebApi;
    using Sport.Business.Enumerations.Translations;
    using Sport.WebApi.Model;

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;

    public class ItTicketViewModel : DialogViewModelBase, IItTicketViewModel
    {
        private readonly ITranslationService _translationService;
        private readonly ISportApiClientProxy _apiClientProxy;
        /// <summary>
        /// Written by Init and read by StartAsync; they identify which ticket to fetch.
        /// </summary>
        private string _stakeReference;
        private int _stakeId;

        /// <summary>
        /// Private setters with SetProperty, so change notifications fire when StartAsync fills the
        /// values after the view is already bound.
        /// </summary>
        public string TicketFirstName
        {
            get { return _ticketFirstName; }
            private set { SetProperty(ref _ticketFirstName, value); }
        }

        public string TicketLastName
        {
            get { return _ticketLastName; }
            private set { SetProperty(ref _ticketLastName, value); }
        }

        public string TicketFiscalCode
        {
            get { return _ticketFiscalCode; }
            private set { SetProperty(ref _ticketFiscalCode, value); }
        }

        public short? TicketRemoteGamingCode
        {
            get { return _ticketRemoteGamingCode; }
            private set { SetProperty(ref _ticketRemoteGamingCode, value); }
        }

        public int TicketGameAccount
        {
            get { return _ticketGameAccount; }
            private set { SetProperty(ref _ticketGameAccount, value); }
        }

        public short? TicketOperator
        {
            get { return _ticketOperator; }
            private set { SetProperty(ref _ticketOperator, value); }
        }

        public string FiscalCode
        {
            get { return _fiscalCode; }
            private set { SetProperty(ref _fiscalCode, value); }
        }

        public string TimeStampt
        {
            get { return _timeStampt; }
            private set { SetProperty(ref _timeStampt, value); }
        }

        public string BetType
        {
            get { return _betType; }
            private set { SetProperty(ref _betType, value); }
        }

        /// <summary>
        /// Translated from the "global" group on every read rather than stored.
        /// </summary>
        public string TicketInfoRegulatorNotification
        {
            get
            {
                var ticketInfoRegulatorNotification = _translationService.Get("global",
                    SportMobileTranslationKeys.TicketInfoRegulatorNotification);

                return ticketInfoRegulatorNotification;
            }
        }

        public IEnumerable<IItBetDetailsViewModel> BetDetails
        {
            get { return _betDetails; }
            private set { SetProperty(ref _betDetails, value); }
        }

        public int BetDetailsCount
        {
            get { return _betDetailsCount; }
            private set { SetProperty(ref _betDetailsCount, value); }
        }

        public decimal Stake
        {
            get { return _stake; }
            private set { SetProperty(ref _stake, value); }
        }

        public string OddsWithSemicolon
        {
            get { return _oddsWithSemicolon; }
            private set { SetProperty(ref _oddsWithSemicolon, value); }
        }

        public decimal Odds
        {
            get { return _odds; }
            private set { SetProperty(ref _odds, value); }
        }

        public decimal PotentialWinnings
        {
            get { return _potentialWinnings; }
            private set { SetProperty(ref _potentialWinnings, value); }
        }

        /// <summary>
        /// Must run before StartAsync. Otherwise the request is sent with a stake id of 0 and a
        /// null reference.
        /// </summary>
        public void Init(TicketNavigationArgs args)
        {
            _stakeReference = args.StakeReference;
            _stakeId = args.StakeId;
        }

        public ItTicketViewModel(ITranslationService translationService, ISportApiClientProxy apiClientProxy)
        {
            _translationService = translationService;
            _apiClientProxy = apiClientProxy;

            // Starts as an empty collection, so bindings see no details instead of null before
            // loading completes.
            _betDetails = new Collection<ItBetDetailsViewModel>();
        }

        #region private fileds
        private string _ticketFirstName;
        private string _ticketLastName;
        private string _ticketFiscalCode;
        private string _fiscalCode;
        private short? _ticketRemoteGamingCode;
        private int _ticketGameAccount;
        private short? _ticketOperator;
        private string _timeStampt;
        private string _betType;
        private IEnumerable<IItBetDetailsViewModel> _betDetails;
        private int _betDetailsCount;
        private decimal _stake;
        private string _oddsWithSemicolon;
        private decimal _odds;
        private decimal _potentialWinnings;
        #endregion

        protected override async Task StartAsync()
        {
            await base.StartAsync();

            // On a null result the whole block is skipped and the dialog keeps its empty defaults.
            var stake = await ExecuteAsync(ct => _apiClientProxy.GetTicketInfoAsync(_stakeId, _stakeReference, ct), false, true);

            if (stake != null)
            {
                TicketFirstName = stake.Bet.Ticket.FirstName;
                TicketLastName = stake.Bet.Ticket.LastName;
                TicketFiscalCode = stake.Bet.Ticket.UserFiscalCode;
                // TicketRemoteGamingCode and TicketOperator are both read from LicenseId, so they
                // always hold the same value.
                TicketRemoteGamingCode = stake.Bet.Ticket.LicenseId;
                TicketGameAccount = stake.Bet.Ticket.AamsUserId;
                TicketOperator = stake.Bet.Ticket.LicenseId;
                FiscalCode = stake.Bet.Ticket.FiscalCode;
                TimeStampt = stake.Bet.Ticket.TimeStampt;
                // Translated into a lower-case label; see GetBetTypeName.
                BetType = GetBetTypeName(stake.Bet.BetType);

                // Select is deferred. Count() enumerates it once, and every later enumeration, for
                // example by a bound list, builds new ItBetDetailsViewModel instances.
                BetDetails = stake.Bet.Details.Select(bd => new ItBetDetailsViewModel(bd, _translationService));
                BetDetailsCount = BetDetails.Count();

                Stake = stake.Bet.Stake;
                // Same translation lookup as in ItBetDetailsViewModel, stored here so it can be
                // bound.
                OddsWithSemicolon = _translationService.Get(
                    "sport",
                    SportTranslationKeys.Odds);
                Odds = stake.Bet.Odds;
                PotentialWinnings = stake.Bet.PotentialWinnings;
            }
        }

        /// <summary>
        /// Maps the bet type to its translated name lowered with the current culture. Any value
        /// other than the three listed cases gives an empty string.
        /// </summary>
        private string GetBetTypeName(BetTypeEnum type)
        {
            switch (type)
            {
                case BetTypeEnum.Simple:
                    return _translationService.Get("sport", SportTranslationKeys.Single).ToLower();
                case BetTypeEnum.Multi:
                    return _translationService.Get("sport", SportTranslationKeys.Multiple).ToLower();
                case BetTypeEnum.System:
                    return _translationService.Get("sport", SportTranslationKeys.SystemStake).ToLower();
                default:
                    return string.Empty;
            }
        }
    }
}
