/*
 * Turns a full scoreboard into its lite counterpart, or creates an empty lite scoreboard from a
 * lite type code. CreateLiteScoreboard picks a branch from ScoreboardType, casts the input down to
 * the matching full subclass, then applies the explicit conversion to the lite class.
 * GetLiteScoreboardType and GetLiteScoreboardInstance map the same six LiteScoreboardType values,
 * one to a Type and the other to a new object. Both fall back to the base LiteScoreboardVm.
 */
using System;
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    public static class LiteScoreboardFactory
    {
        /// <summary>
        /// scoreboardVm must be non-null, and its runtime class must match its ScoreboardType;
        /// otherwise the inner cast throws InvalidCastException.
        /// </summary>
        public static LiteScoreboardVm CreateLiteScoreboard(ScoreboardVm scoreboardVm)
        {
            switch (scoreboardVm.ScoreboardType)
            {
                case ScoreboardType.NoScore:
                    return (LiteScoreboardVm) (ScoreboardNoScoreVm) scoreboardVm;

                case ScoreboardType.Formula1:
                    return (LiteScoreboardFormula1) (ScoreboardFormula1Vm) scoreboardVm;

                // These five score types share the total-score-with-period conversion, so each
                // must arrive as a ScoreboardDetailedVm instance.
                case ScoreboardType.Detailed:
                case ScoreboardType.SetsScore:
                case ScoreboardType.BasketballScore:
                case ScoreboardType.TableTennisScore:
                case ScoreboardType.BadmintonScore:
                    return (LiteScoreboardTotalScoreWithPeriod) (ScoreboardDetailedVm) scoreboardVm;

                // Handball goes through the football classes, whose operator tags the result
                // TotalScoreWithPeriod rather than Football.
                case ScoreboardType.Handball:
                    return (LiteScoreboardFootball) (ScoreboardFootballVm) scoreboardVm;

                case ScoreboardType.TotalScoreOnly:
                    return (LiteScoreboardTotalScoreOnly) (ScoreboardTotalScoreOnlyVm) scoreboardVm;

                case ScoreboardType.Tennis:
                    return (LiteScoreboardTennis) (ScoreboardTennisVm) scoreboardVm;

                case ScoreboardType.Volley:
                    return (LiteScoreboardVolleyball) (ScoreboardVolleyballVm) scoreboardVm;

                // Hockey maps to period-scores-only; that conversion keeps the current period
                // score, the ended period scores, dates and period type.
                case ScoreboardType.Hockey:
                    return (LiteScoreboardPeriodScoresOnly) (ScoreboardPeriodScoresOnlyVm) scoreboardVm;

                // Any type not listed above returns null rather than throwing, so callers must
                // handle null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Used only in native apps, in production for 3.0 and 3.0.1. Use LiteScoreboardFactory.GetLiteScoreboardInstance() instead  
        /// </summary>
        [Obsolete("Used only in native apps, in production for 3.0 and 3.0.1. Use LiteScoreboardFactory.GetLiteScoreboardInstance() instead")]
        public static Type GetLiteScoreboardType(LiteScoreboardType type)
        {
            // Lets a caller obtain the lite class as a Type; unknown values give
            // typeof(LiteScoreboardVm).
            switch (type)
            {
                case LiteScoreboardType.Football:
                    return typeof (LiteScoreboardFootball);

                case LiteScoreboardType.TotalScoreWithPeriod:
                    return typeof (LiteScoreboardTotalScoreWithPeriod);

                case LiteScoreboardType.TotalScoreOnly:
                    return typeof (LiteScoreboardTotalScoreOnly);

                case LiteScoreboardType.PeriodScoresOnly:
                    return typeof (LiteScoreboardPeriodScoresOnly);

                case LiteScoreboardType.Tennis:
                    return typeof (LiteScoreboardTennis);

                case LiteScoreboardType.Formula1:
                    return typeof (LiteScoreboardFormula1);
                default:
                    return typeof (LiteScoreboardVm);
            }
        }

        public static LiteScoreboardVm GetLiteScoreboardInstance(LiteScoreboardType type)
        {
            // Each call returns a new empty object, and unknown values give a plain
            // LiteScoreboardVm, so the result is never null.
            switch (type)
            {
                case LiteScoreboardType.Football:
                    return new LiteScoreboardFootball();

                case LiteScoreboardType.TotalScoreWithPeriod:
                    return new LiteScoreboardTotalScoreWithPeriod();

                case LiteScoreboardType.TotalScoreOnly:
                    return new LiteScoreboardTotalScoreOnly();

                case LiteScoreboardType.PeriodScoresOnly:
                    return new LiteScoreboardPeriodScoresOnly();

                case LiteScoreboardType.Tennis:
                    return new LiteScoreboardTennis();

                case LiteScoreboardType.Formula1:
                    return new LiteScoreboardFormula1();
                default:
                    return new LiteScoreboardVm();
            }
        }
    }
}
