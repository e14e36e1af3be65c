/*
 * Android implementation of DefaultBetSettings.Initialize that reads bet limits, odds format,
 * refresh periods and the multiple-bonus switch from string resources, each with a fallback value
 * passed to ConfigurationHelper. The odds separator resource holds language-to-separator pairs,
 * which are parsed into a case-insensitive dictionary whose "default" entry becomes the settings'
 * separator.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;

using Sport.Apps.Core.Infrastructure;
using Sport.Business.Enumerations;
using Sport.WebApi.Model;

namespace Sport.AppAndroid.Core.Infrastucture
{
    public class DefaultBetSettingsDroid : DefaultBetSettings
    {
        protected override void Initialize()
        {
            var context = Application.Context;

            var oddsSeparators = context.GetString(Resource.String.oddsSeparator);
            // The resource is split into pairs on OddsSeparatorsByLanguageSeparator, and each pair
            // into a language and an enum name on OddsSeparatorAndLanguageSeparator. A pair with
            // no second part throws IndexOutOfRangeException, an unknown name makes Enum.Parse
            // throw, and a repeated language, in any case, makes ToDictionary throw.
            var seperatorSplit = oddsSeparators.Split(OddsSeparatorsByLanguageSeparator);
            var oddsSeparatorbyLanguage = seperatorSplit.Select(obl => obl.Split(OddsSeparatorAndLanguageSeparator)).ToDictionary(ks => ks[0],
                vs => (OddsSeparator) Enum.Parse(typeof (OddsSeparator), vs[1]), StringComparer.InvariantCultureIgnoreCase);

            // Must be assigned before Settings is built, because OddsSeparator below reads its
            // "default" key; without that key the indexer throws KeyNotFoundException.
            OddsSeparatorsByLanguage = oddsSeparatorbyLanguage;

            // Fallbacks differ per setting: minimum odds 1.1 for pre-live and live, at most 20
            // stakes, and refresh periods of 60 s pre-live and 30 s live. The live maximum stake
            // falls back to -1, while the pre-live maximum and the minimum stake fall back to 0.
            Settings = new BetSettings
                       {
                           MinimumOddsLimit =
                               ConfigurationHelper.GetDecimal(context.GetString(Resource.String.minimumOddsLimit),
                                   (decimal) 1.1),
                           MinimumOddsLimitLive =
                               ConfigurationHelper.GetDecimal(context.GetString(Resource.String.minimumOddsLimitLive),
                                   (decimal) 1.1),
                           MinimumStakeAmount =
                               ConfigurationHelper.GetDecimal(context.GetString(Resource.String.minimumStakeAmount), 0),
                           MaximumPreLiveStakeAmount =
                               ConfigurationHelper.GetDecimal(context.GetString(Resource.String.maximumPreLiveStakeAmount), 0),
                           MaximumLiveStakeAmount =
                               ConfigurationHelper.GetDecimal(context.GetString(Resource.String.maximumLiveStakeAmount), -1),
                           OddsFormat =
                               ConfigurationHelper.GetOddsFormat(context.GetString(Resource.String.oddsFormat),
                                   OddsFormat.Eu),
                           MaximumNumberOfStakes =
                               ConfigurationHelper.GetInt(context.GetString(Resource.String.maximumNumberOfStakes), 20),
                           OddsSeparator = OddsSeparatorsByLanguage["default"],
                           PreLiveRefreshTimePeriodInSeconds =
                               ConfigurationHelper.GetInt(context.GetString(Resource.String.refreshTimeBSPreLive), 60),
                           LiveRefreshTimePeriodInSeconds =
                               ConfigurationHelper.GetInt(context.GetString(Resource.String.refreshTimeBSLive), 30),
                           AppliedBetBonusInfo =
                                GetMultipleBonus(ConfigurationHelper.GetBoolean(context.GetString(Resource.String.isMultipleBonusActivated), false))
                       };
           
        }
    }
}
