/*
 * Supplies fallback betting settings in two forms. The IBetSettings properties each return a fixed
 * constant. GetDefaultBetSettings hands out one shared BetSettings built by HardCodedOnes and
 * adjusts its odds separator per language. The last language applied is cached in _languageCode,
 * so repeated calls for that language return Settings untouched. The per-language separator map is
 * not filled in this class, and GetDefaultBetSettings reads it whenever the requested language
 * differs from the cached one.
 */
using System;
using System.Collections.Generic;

using Sport.WebApi.Model;

using Global.Core.Services;

using Apps.Core.Infrastructure;

using Sport.Business.Enumerations;

namespace Sport.Apps.Core.Infrastructure
{
    /// <summary>
    /// Defines a set of values for betting settings in absence of their configuration on network. 
    /// </summary>
    public abstract class DefaultBetSettings : IDefaultBetSettings, IBetSettings
    {
        private const string DefaultLanguageCode = "default";

        protected const int DefaultValueRefreshTimeBsPreLive = 60;

        protected const int DefaultValueRefreshRefreshTimeBsLive = 30;

        protected const int DefaultValueMinimumStakeAmount = 0;

        protected const OddsFormat DefaultValueOddsFormat = OddsFormat.Eu;

        protected const OddsSeparator DefaultValueOddsSeparator = OddsSeparator.Dot;

        protected const int DefaultValueMaximumNumberOfStakes = 20;

        protected const int DefaultValueGeneralRefreshTimePeriodInSeconds = 30;

        protected const int DefaultValuePreLiveRefreshTimePeriodInSeconds = 60;

        /// <summary>
        /// Keyed by language code. It needs an entry under "default", which GetDefaultBetSettings
        /// falls back to when the requested language has none.
        /// </summary>
        protected Dictionary<string, OddsSeparator> OddsSeparatorsByLanguage;

        protected const decimal DefaultValueMinimumOddsLimit = 1.1m;

        protected const decimal DefaultValueMinimumOddsLimitLive = 1.1m;

        protected const decimal DefaultValueMaximumPreLiveStakeAmount = -1;

        protected const decimal DefaultValueMaximumLiveStakeAmount = -1;

        protected static readonly char[] OddsSeparatorsByLanguageSeparator = { '|' };

        protected static readonly char[] OddsSeparatorAndLanguageSeparator = { ':' };

        protected readonly ConfigurationHelper ConfigurationHelper = new ConfigurationHelper();

        /// <summary>
        /// The result of GetDefaultBetSettings: every caller gets this same mutable instance. It is
        /// replaced only by Initialize or by the error path.
        /// </summary>
        protected BetSettings Settings;

        /// <summary>
        /// Language whose separator was last written into Settings. It starts as "default", so a
        /// first request for "default" or null skips the lookup and keeps the hard-coded Dot
        /// separator.
        /// </summary>
        private string _languageCode;

        protected DefaultBetSettings()
        {
            _languageCode = DefaultLanguageCode;
            // Initialize is virtual and runs from the base constructor, so an override executes
            // before the derived constructor body and must not rely on state that body sets.
            Initialize();
        }

        /// <summary>
        /// Builds a new BetSettings from the constants on each call, with an empty bonus info
        /// object, so a caller can change its copy without affecting any other call.
        /// </summary>
        public static BetSettings HardCodedOnes()
        {
            BetSettings result = new BetSettings()
            {
                MinimumOddsLimit = DefaultValueMinimumOddsLimit,
                MinimumOddsLimitLive = DefaultValueMinimumOddsLimitLive,
                MinimumStakeAmount = DefaultValueMinimumStakeAmount,
                MaximumPreLiveStakeAmount = DefaultValueMaximumPreLiveStakeAmount,
                MaximumLiveStakeAmount = DefaultValueMaximumLiveStakeAmount,
                OddsFormat = OddsFormat.Eu,
                MaximumNumberOfStakes = DefaultValueMaximumNumberOfStakes,
                OddsSeparator = OddsSeparator.Dot,
                PreLiveRefreshTimePeriodInSeconds = DefaultValuePreLiveRefreshTimePeriodInSeconds,
                LiveRefreshTimePeriodInSeconds = DefaultValueRefreshRefreshTimeBsLive,
                AppliedBetBonusInfo = GetMultipleBonus(true),
                GeneralRefreshTimePeriodInSeconds = DefaultValueGeneralRefreshTimePeriodInSeconds,
                PreLiveMatchRefreshTimePeriodInSeconds = DefaultValuePreLiveRefreshTimePeriodInSeconds
            };

            return result;
        }

        protected virtual void Initialize()
        {
            Settings = HardCodedOnes();
        }

        /// <summary>
        /// True gives a new, empty MultipleBonusShortInfo; false gives null.
        /// </summary>
        protected static MultipleBonusShortInfo GetMultipleBonus(bool isActiveBoolean)
        {
            MultipleBonusShortInfo result = null;
            if (isActiveBoolean)
            {
                result = new MultipleBonusShortInfo();
            }
            return result;
        }

        public BetSettings GetDefaultBetSettings(string languageCode)
        {
            try
            {
                // Example: Settings is cached for "default" and a call arrives with "it". The
                // cache misses, so the method takes the "it" separator, or the "default" one if
                // the map lacks "it". It writes that separator into Settings and caches "it", so
                // the next "it" call returns at once.
                string requestedLanguageCode = languageCode ?? DefaultLanguageCode;
                if (requestedLanguageCode.Equals(_languageCode))
                    return Settings;

                OddsSeparator oddsSeparator;
                if (!OddsSeparatorsByLanguage.TryGetValue(requestedLanguageCode, out oddsSeparator))
                {
                    oddsSeparator = OddsSeparatorsByLanguage[DefaultLanguageCode];
                }

                Settings.OddsSeparator = oddsSeparator;

                _languageCode = requestedLanguageCode;
            }
            catch (Exception ex)
            {
                // Any failure, such as the map lacking a "default" entry, is logged and Settings
                // is rebuilt from HardCodedOnes. _languageCode is not updated, so a later call for
                // the same language runs the lookup again.
                Logger.LogError(ex);
                Settings = HardCodedOnes();
            }

            return Settings;
        }

        /// <summary>
        /// These IBetSettings properties return the constants directly and never read Settings, so
        /// a separator applied by GetDefaultBetSettings does not appear in OddsSeparator here.
        /// </summary>
        public decimal MinimumOddsLimit
        {
            get { return DefaultValueMinimumOddsLimit; }
        }

        public decimal MinimumOddsLimitLive
        {
            get { return DefaultValueMinimumOddsLimitLive; }
        }

        public decimal MinimumStakeAmount
        {
            get { return DefaultValueMinimumStakeAmount; }
        }

        public decimal MaximumPreLiveStakeAmount
        {
            get { return DefaultValueMaximumPreLiveStakeAmount; }
        }

        public decimal MaximumLiveStakeAmount
        {
            get { return DefaultValueMaximumLiveStakeAmount; }
        }

        public int MaximumNumberOfStakes
        {
            get { return DefaultValueMaximumNumberOfStakes; }
        }

        public OddsFormat OddsFormat
        {
            get { return DefaultValueOddsFormat; }
        }

        public OddsSeparator OddsSeparator
        {
            get { return DefaultValueOddsSeparator; }
        }

        public MultipleBonusShortInfo AppliedBetBonusInfo
        {
            get { return null; }
        }

        public int PreLiveRefreshTimePeriodInSeconds
        {
            get { return DefaultValuePreLiveRefreshTimePeriodInSeconds; }
        }

        public int LiveRefreshTimePeriodInSeconds
        {
            get { return DefaultValueRefreshRefreshTimeBsLive; }
        }

        public int GeneralRefreshTimePeriodInSeconds
        {
            get { return DefaultValueGeneralRefreshTimePeriodInSeconds; }
        }

        public int PreLiveMatchRefreshTimePeriodInSeconds
        {
            get { return DefaultValuePreLiveRefreshTimePeriodInSeconds; }
        }

        public decimal MaximumPotentialWinningsLimit
        {
            get { return -1; }
        }

        public bool CouldHaveBetRestrictions
        {
            get { return true; }
        }

        public BettingPermission BettingPermission
        {
            get { return null; }
        }

        public bool AreSystemBetsAvailable
        {
            get { return true; }
        }

        public bool IsColossusAvailable
        {
            get { return false; }
        }

        public string ColossusUrl
        {
            get { return string.Empty; }
        }

        public bool IsCashoutEnabled
        {
            get { return false; }
        }

        public bool HasCashoutOffer
        {
            get { return false; }
        }

        public int NumberOfBetsEligibleForCashout
        {
            get { return 0; }
        }

        public bool IsStreamingAvailable
        {
            get { return false; }
        }
    }
}
