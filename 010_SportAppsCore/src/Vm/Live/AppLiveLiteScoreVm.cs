/*
 * Turns an API lite scoreboard into display-ready score data for one live entry. Each of the two
 * static mappers branches on the scoreboard's Type, casts it to the matching subtype and fills
 * PeriodScores, the NoScore flag, a period information text or a shootout text. The view then
 * reads the flattened getters, which join the period list into one string and wrap the period
 * information in parentheses. The two mappers share every branch except football and the period
 * label for PeriodScoresOnly.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Sport.Apps.Core.Services;
using Sport.Business.Enumerations.Scoreboards;
using Sport.Business.Enumerations.Translations;
using Sport.WebApi.Model.Scoreboards;
using System.Collections.Generic;


namespace Sport.Apps.Core.Vm.Live
{
    public class AppLiveLiteScoreVm
    {
        /// <summary>
        /// Ordered score pairs. The list stays null for no-score, Formula1, football shootout and
        /// unmatched types, because no branch sets it there.
        /// </summary>
        public List<AppPeriodScoreVm> PeriodScores;
        /// <summary>
        /// Set for NoScore and Formula1 boards. A Formula1 board can still carry lap information in
        /// ScorePeriodInformation.
        /// </summary>
        public bool NoScore = false;
        /// <summary>
        /// Starts empty rather than null, so the getter gives empty text unless the football
        /// shootout branch fills it.
        /// </summary>
        private string _flattenedShootoutScores = string.Empty;

        public string FlattenedShootoutScores { get { return _flattenedShootoutScores; } private set { _flattenedShootoutScores = value; } }

        public string FlattenedPeriodScores
        {
            get
            {
                // Each pair becomes c1-c2, and pairs are separated by spaces; for example, pairs
                // 6-4, 3-6 and 2-1 give "6-4 3-6 2-1". Both a null list and an empty list give
                // empty text.
                if (PeriodScores != null)
                    return String.Join(" ", PeriodScores.Select(ps => ps.ScoreContestant1 + "-" + ps.ScoreContestant2));
                return string.Empty;
            }
        }

        private string _scorePeriodInformation;
        public string ScorePeriodInformation
        {
            get
            {
                // Null or empty raw text gives empty text instead of "()". Otherwise the text is
                // wrapped, so 30-15 becomes (30-15).
                if (!String.IsNullOrEmpty(_scorePeriodInformation))
                    return "(" + _scorePeriodInformation + ")";
                return string.Empty;
            }
            private set
            {
                _scorePeriodInformation = value;
            }
        }
        /// <summary>
        /// The input must be non-null and its runtime class must match its Type, because each
        /// branch casts without checking and a mismatch throws InvalidCastException. Period labels
        /// come from the translations service, keyed by the period type's integer value.
        /// </summary>
        public static AppLiveLiteScoreVm MapApiLiteScoreboardToAppLiveLiteScoreVmAsync(LiteScoreboardVm liteScoreboardFromApi, ITranslationsService translationsService)
        {
            AppLiveLiteScoreVm liveLiteScore = new AppLiveLiteScoreVm();
            switch (liteScoreboardFromApi.Type)
            {
                // Nothing to show beyond the flag.
                case LiteScoreboardType.NoScore:
                    liveLiteScore.NoScore = true;
                    break;
                case LiteScoreboardType.TotalScoreOnly:
                    LiteScoreboardTotalScoreOnly liteScoreboardTotalScoreOnly = (LiteScoreboardTotalScoreOnly)liteScoreboardFromApi;
                    // One pair built from the total score, with no period label.
                    liveLiteScore.PeriodScores = new List<AppPeriodScoreVm> { new AppPeriodScoreVm { ScoreContestant1 = liteScoreboardTotalScoreOnly.TotalScore.Contestant1.ToString(), ScoreContestant2 = liteScoreboardTotalScoreOnly.TotalScore.Contestant2.ToString() } };
                    break;
                case LiteScoreboardType.PeriodScoresOnly:
                    LiteScoreboardPeriodScoresOnly liteScoreboardPeriodScoresOnly = (LiteScoreboardPeriodScoresOnly)liteScoreboardFromApi;
                    // GetPeriodScoreVms always returns a new list, so appending the current score
                    // leaves the API data untouched. Ended periods come first and the current
                    // score is last; for example, ended 6-4 and current 3-2 give "6-4 3-2".
                    liveLiteScore.PeriodScores = AppPeriodScoreVm.GetPeriodScoreVms(liteScoreboardPeriodScoresOnly);
                    liveLiteScore.PeriodScores.Add(new AppPeriodScoreVm { ScoreContestant1 = liteScoreboardPeriodScoresOnly.Score.Contestant1.ToString(), ScoreContestant2 = liteScoreboardPeriodScoresOnly.Score.Contestant2.ToString() });
                    liveLiteScore.ScorePeriodInformation = translationsService.TranslateAsync((int)liteScoreboardPeriodScoresOnly.PeriodType);
                    break;
                case LiteScoreboardType.Football:
                    LiteScoreboardFootball footballlite = (LiteScoreboardFootball)liteScoreboardFromApi;
                    // Without a shootout, football is shown like TotalScoreWithPeriod: the total
                    // score as one pair plus the translated period label.
                    if (footballlite.PenaltyShootout == null)
                    {
                        liveLiteScore.PeriodScores = new List<AppPeriodScoreVm> { new AppPeriodScoreVm { ScoreContestant1 = footballlite.TotalScore.Contestant1.ToString(), ScoreContestant2 = footballlite.TotalScore.Contestant2.ToString() } };
                        liveLiteScore.ScorePeriodInformation = translationsService.TranslateAsync((int)footballlite.PeriodType);
                    }
                    else
                    {
                        // With a shootout, one text is built: the period label, " : " and the
                        // shootout string. Then the translated message follows in parentheses,
                        // with its %1 and %2% markers replaced by the two total scores.
                        liveLiteScore.FlattenedShootoutScores = (translationsService.TranslateAsync((int)footballlite.PeriodType) + " : " + footballlite.StringifyPenaltyShootout);
                        string message = translationsService.TranslateAsync((int)SportMobileTranslationKeys.MobileErrorPenaltyShootoutAdd);

                        message = "(" + message.Replace("%1", footballlite.TotalScore.Contestant1.ToString()).Replace("%2%", footballlite.TotalScore.Contestant2.ToString()) + ")";
                        liveLiteScore.FlattenedShootoutScores = liveLiteScore.FlattenedShootoutScores + " " + message;
                        // Leaving the list null makes FlattenedPeriodScores empty, so only the
                        // shootout text is displayed.
                        liveLiteScore.PeriodScores = null;

                    }
                    break;
                case LiteScoreboardType.TotalScoreWithPeriod:
                    LiteScoreboardTotalScoreWithPeriod liteScoreboardTotalScoreWithPeriod = (LiteScoreboardTotalScoreWithPeriod)liteScoreboardFromApi;
                    liveLiteScore.PeriodScores = new List<AppPeriodScoreVm> { new AppPeriodScoreVm { ScoreContestant1 = liteScoreboardTotalScoreWithPeriod.TotalScore.Contestant1.ToString(), ScoreContestant2 = liteScoreboardTotalScoreWithPeriod.TotalScore.Contestant2.ToString() } };
                    // The total score as one pair, labelled with the translated period type.
                    liveLiteScore.ScorePeriodInformation = translationsService.TranslateAsync((int)liteScoreboardTotalScoreWithPeriod.PeriodType);
                    break;
                case LiteScoreboardType.Tennis:
                    // The Tennis board is read both as a period-scores board and as
                    // LiteScoreboardTennis, so the object must be both or a cast throws.
                    LiteScoreboardPeriodScoresOnly liteScoreboardTennis = (LiteScoreboardPeriodScoresOnly)liteScoreboardFromApi;
                    liveLiteScore.PeriodScores = AppPeriodScoreVm.GetPeriodScoreVms(liteScoreboardTennis);
                    liveLiteScore.PeriodScores.Add(new AppPeriodScoreVm { ScoreContestant1 = liteScoreboardTennis.Score.Contestant1.ToString(), ScoreContestant2 = liteScoreboardTennis.Score.Contestant2.ToString() });
                    var gameScore = ((LiteScoreboardTennis)liteScoreboardFromApi).GameScore;
                    // Without a game score, the period information stays empty and shows as empty
                    // text.
                    if (gameScore != null)
                    {
                        liveLiteScore.ScorePeriodInformation = gameScore.Contestant1 + "-" + gameScore.Contestant2;
                    }
                    break;
                case LiteScoreboardType.Formula1:
                    liveLiteScore.NoScore = true;
                    var totalLaps = ((LiteScoreboardFormula1)liteScoreboardFromApi).TotalLaps;
                    // The current lap comes from the remaining laps; for example, 58 total with 12
                    // to go gives "46 / 58", shown as (46 / 58).
                    var currentLap = totalLaps - ((LiteScoreboardFormula1)liteScoreboardFromApi).LapsToGo;
                    // Zero total laps leaves the information empty instead of showing a lap count
                    // against zero.
                    if (totalLaps != 0)
                    {
                        liveLiteScore.ScorePeriodInformation = currentLap + " / " + totalLaps;
                    }
                    break;
            }
            // A Type no branch matches returns here untouched: NoScore false, PeriodScores null
            // and both texts empty.
            return liveLiteScore;
        }

        /// <summary>
        /// Same mapping as above but without the football shootout case, and
        /// PeriodScoresOnly gets no period label. Unlisted types, football included,
        /// return an empty score.
        /// </summary>
        public static AppLiveLiteScoreVm MapApiLiteScoreboardToAppLiveLiteScoreVm(LiteScoreboardVm liteScoreboardFromApi, ITranslationsService translationsService)
        {
            AppLiveLiteScoreVm liveLiteScore = new AppLiveLiteScoreVm();
            switch (liteScoreboardFromApi.Type)
            {
                case LiteScoreboardType.NoScore:
                    liveLiteScore.NoScore = true;
                    break;
                case LiteScoreboardType.TotalScoreOnly:
                    LiteScoreboardTotalScoreOnly liteScoreboardTotalScoreOnly = (LiteScoreboardTotalScoreOnly)liteScoreboardFromApi;
                    liveLiteScore.PeriodScores = new List<AppPeriodScoreVm> { new AppPeriodScoreVm { ScoreContestant1 = liteScoreboardTotalScoreOnly.TotalScore.Contestant1.ToString(), ScoreContestant2 = liteScoreboardTotalScoreOnly.TotalScore.Contestant2.ToString() } };
                    break;
                case LiteScoreboardType.PeriodScoresOnly:
                    LiteScoreboardPeriodScoresOnly liteScoreboardPeriodScoresOnly = (LiteScoreboardPeriodScoresOnly)liteScoreboardFromApi;
                    liveLiteScore.PeriodScores = AppPeriodScoreVm.GetPeriodScoreVms(liteScoreboardPeriodScoresOnly);
                    liveLiteScore.PeriodScores.Add(new AppPeriodScoreVm { ScoreContestant1 = liteScoreboardPeriodScoresOnly.Score.Contestant1.ToString(), ScoreContestant2 = liteScoreboardPeriodScoresOnly.Score.Contestant2.ToString() });
                    break;
                case LiteScoreboardType.TotalScoreWithPeriod:
                    LiteScoreboardTotalScoreWithPeriod liteScoreboardTotalScoreWithPeriod = (LiteScoreboardTotalScoreWithPeriod)liteScoreboardFromApi;
                    liveLiteScore.PeriodScores = new List<AppPeriodScoreVm> { new AppPeriodScoreVm { ScoreContestant1 = liteScoreboardTotalScoreWithPeriod.TotalScore.Contestant1.ToString(), ScoreContestant2 = liteScoreboardTotalScoreWithPeriod.TotalScore.Contestant2.ToString() } };
                    // As in the first mapper, the period type's integer value is the translation
                    // key.
                    liveLiteScore.ScorePeriodInformation = translationsService.TranslateAsync((int)liteScoreboardTotalScoreWithPeriod.PeriodType);
                    break;
                case LiteScoreboardType.Tennis:
                    // Same double cast as the first mapper, so the object must be a
                    // LiteScoreboardTennis.
                    LiteScoreboardPeriodScoresOnly liteScoreboardTennis = (LiteScoreboardPeriodScoresOnly)liteScoreboardFromApi;
                    liveLiteScore.PeriodScores = AppPeriodScoreVm.GetPeriodScoreVms(liteScoreboardTennis);
                    liveLiteScore.PeriodScores.Add(new AppPeriodScoreVm { ScoreContestant1 = liteScoreboardTennis.Score.Contestant1.ToString(), ScoreContestant2 = liteScoreboardTennis.Score.Contestant2.ToString() });
                    var gameScore = ((LiteScoreboardTennis)liteScoreboardFromApi).GameScore;
                    // A missing game score leaves the period information empty.
                    if (gameScore != null)
                    {
                        liveLiteScore.ScorePeriodInformation = gameScore.Contestant1 + "-" + gameScore.Contestant2;
                    }
                    break;
                case LiteScoreboardType.Formula1:
                    liveLiteScore.NoScore = true;
                    var totalLaps = ((LiteScoreboardFormula1)liteScoreboardFromApi).TotalLaps;
                    // The current lap is derived from the remaining laps, as in the first mapper,
                    // and a zero total shows nothing.
                    var currentLap = totalLaps - ((LiteScoreboardFormula1)liteScoreboardFromApi).LapsToGo;
                    if (totalLaps != 0)
                    {
                        liveLiteScore.ScorePeriodInformation = currentLap + " / " + totalLaps;
                    }
                    break;
            }
            return liveLiteScore;
        }
    }
}
