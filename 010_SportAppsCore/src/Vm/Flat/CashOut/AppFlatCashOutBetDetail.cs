/*
 * A flat-list row for one bet selection in the cash-out list. Status drives the IsLive, IsPreLive
 * and IsEnded flags, and ShootoutScores drives IsShootoutScoresDisplayable; their setters raise
 * change notifications for those derived flags so bindings refresh together. Tapping the match
 * publishes a CashOutMatchClickedMessage carrying this row, MatchId and LiveMatchId through the
 * messenger, and only while the selection is pre-live or live. The remaining descriptive fields
 * are plain auto-properties filled by whoever builds the row.
 */
using Apps.Core.Infrastructure;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using MvvmCross.Plugins.Messenger;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Messages;

namespace Sport.Apps.Core.Vm.Flat.CashOut
{
    public class AppFlatCashOutBetDetail : AppFlatLine
    {
        private IMessenger _messenger;

        /// <summary>
        /// Resolved from the Mvx container on first use and then cached, so building a row does not
        /// touch the container until a click publishes.
        /// </summary>
        private IMessenger Messenger { get { return _messenger ?? (_messenger = Mvx.Resolve<IMessenger>()); } }

        private CashOutBetDetailStatus _status;
        public CashOutBetDetailStatus Status
        {
            get { return _status; }
            set
            {
                // The three flags are re-raised on every assignment, even when SetProperty reports
                // no change, because its result is ignored here.
                SetProperty(ref _status, value);
                RaisePropertyChanged(() => IsLive);
                RaisePropertyChanged(() => IsPreLive);
                RaisePropertyChanged(() => IsEnded);
            }
        }

        public bool IsLive
        {
            get { return Status == CashOutBetDetailStatus.Live; }
        }

        public bool IsPreLive
        {
            get { return Status == CashOutBetDetailStatus.PreLive; }
        }

        public bool IsEnded
        {
            get { return Status == CashOutBetDetailStatus.Ended; }
        }

        public bool IsShootoutScoresDisplayable
        {
            get { return !string.IsNullOrEmpty(ShootoutScores); }
        }

        private IMvxCommand _matchClickedCommand;
        public IMvxCommand MatchClickedCommand
        {
            // The command is built once on first read; its can-execute test is IsPreLive ||
            // IsLive, so an ended selection cannot publish the click message.
            get { return _matchClickedCommand ?? (_matchClickedCommand = new MvxCommand(() => Messenger.Publish(new CashOutMatchClickedMessage(this, MatchId, LiveMatchId)), () => IsPreLive || IsLive)); }
        }

        /// <summary>
        /// These auto-properties raise no change notification, so a bound view only sees the value
        /// present when it reads them.
        /// </summary>
        public int SportId { get; set; }
        public int MatchId { get; set; }
        public bool IsPrelivePlayingLive { get; set; }
        public int PreLivePlayingLiveMatchId { get; set; }
        public int? LiveMatchId { get; set; }
        public string CompetitionLabel { get; set; }
        public string MatchName { get; set; }
        public string MarketLabel { get; set; }
        public string SelectionLabelWithOdds { get; set; }
        public string KickOffDate { get; set; }

        private string _shootoutScores;
        public string ShootoutScores
        {
            get { return _shootoutScores; }
            set
            {
                SetProperty(ref _shootoutScores, value);
                // Null and empty both make IsShootoutScoresDisplayable false, so either one hides
                // the shootout line.
                RaisePropertyChanged(() => IsShootoutScoresDisplayable);
            }
        }

        private string _periodScores;
        public string PeriodScores
        {
            get { return _periodScores; }
            set { SetProperty(ref _periodScores, value); }
        }

        private string _scorePeriodInformation;
        public string ScorePeriodInformation
        {
            get { return _scorePeriodInformation; }
            set { SetProperty(ref _scorePeriodInformation, value); }
        }

        private bool _isWin;
        public bool IsWin
        {
            get { return _isWin; }
            set { SetProperty(ref _isWin, value); }
        }
        
        /// <summary>
        /// FlatLineIdSport.CashOutBetDetails is handed to the AppFlatLine base as this row's kind.
        /// </summary>
        public AppFlatCashOutBetDetail() 
            : base(FlatLineIdSport.CashOutBetDetails)
        {
        }
    }
}
