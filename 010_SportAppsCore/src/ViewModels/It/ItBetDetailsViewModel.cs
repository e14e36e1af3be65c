/*
 * Turns one BetDetail into read-only display values, all fixed in the constructor. Whether
 * EndedBetDetailInfo is null decides between showing the odds of an open bet and showing result
 * flags for an ended one.
 */
namespace Sport.Apps.Core.ViewModels.It
{
    using global::Apps.Core.Infrastructure.Mvvm;

    using Global.Core.Domains.Translations;
    using Global.Core.ViewModels.Transactions.It;

    using Sport.Business.Enumerations.Translations;
    using Sport.WebApi.Model;
    using Sport.WebApi.Model.Shared;

    public class ItBetDetailsViewModel : ViewModelBase, IItBetDetailsViewModel
    {
        private readonly ITranslationService _translationService;
        private readonly int _sportId;

        public string CompetitionLabel { get; private set; }

        /// <summary>
        /// Appends the sport id to a resource prefix, e.g. sport id 4 gives
        /// "res:sport_sport_list_icon4".
        /// </summary>
        public string SportImageUrl { get { return string.Concat("res:sport_sport_list_icon", _sportId); } }

        public string MatchName { get; private set; }

        public string MarketName { get; private set; }

        public string SelectionName { get; private set; }

        public bool ShowOdds { get; private set; }

        /// <summary>
        /// Looked up through the translation service on every read; the value is not cached.
        /// </summary>
        public string OddsWithSemicolon { get { return _translationService.Get("sport", SportTranslationKeys.Odds); } }

        public decimal Odds { get; private set; }

        public bool ShowResult { get; private set; }

        public bool IsWin { get; private set; }

        public bool IsLose { get; private set; }

        public bool ShowOddsResult { get; private set; }

        public decimal Stake { get; private set; }

        public ItBetDetailsViewModel(BetDetail betDetail, ITranslationService translationService)
        {
            _translationService = translationService;
            CompetitionLabel = betDetail.SelectionResources.CompetitionLabel;
            _sportId = betDetail.SelectionResources.Sport.Id;
            MatchName = betDetail.SelectionResources.EventLabel;
            // Puts a space before the colon, e.g. market "Winner" becomes "Winner :".
            MarketName = string.Format("{0} {1}", betDetail.SelectionResources.MarketLabel, ":");
            SelectionName = betDetail.SelectionResources.SelectionLabel;
            // ShowOdds and ShowOddsResult are exact opposites, since both depend only on whether
            // EndedBetDetailInfo is null.
            ShowOdds = betDetail.EndedBetDetailInfo == null;
            Odds = betDetail.Odds;
            // Only a Win or Lose result shows the result. Any other result of an ended bet leaves
            // ShowResult false while ShowOddsResult is true.
            ShowResult = betDetail.EndedBetDetailInfo != null && (
                betDetail.EndedBetDetailInfo.Result == BetDetailResult.Win ||
                    betDetail.EndedBetDetailInfo.Result == BetDetailResult.Lose);
            // IsWin and IsLose can never both be true; for an open bet both are false.
            IsWin = betDetail.EndedBetDetailInfo != null && betDetail.EndedBetDetailInfo.Result == BetDetailResult.Win;
            IsLose = betDetail.EndedBetDetailInfo != null && betDetail.EndedBetDetailInfo.Result == BetDetailResult.Lose;
            ShowOddsResult = betDetail.EndedBetDetailInfo != null;
        }
    }
}
