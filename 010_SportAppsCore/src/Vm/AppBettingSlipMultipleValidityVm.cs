/*
 * Records whether a multiple bet on the slip is valid and, if not, why, together with the odds
 * limits involved. GetInvalidityCauseTranslationKey turns the reason into a translation key. For
 * the two odds-limit cases it also adds a transform that writes the formatted limit into the
 * message through the odds service.
 */
using Sport.Apps.Core.Services;
using Sport.Business.Enumerations.Extensions;
using Sport.Business.Enumerations.Translations;
using System;

namespace Sport.Apps.Core.Vm
{
    /// <summary>
    /// Ticket validity indicator for the multiple bets
    /// </summary>
    public class AppBettingSlipMultipleValidityVm
    {
        readonly ISportOddsService _sportOddsService;

        public enum InvalidityReasonEnum
        {
            None = 0,
            MultipleOddsBelowLimit = 1,
            MultipleOddsAboveLimit = 2,
            SomeSelectionsAreSingleOnly = 3,
            SomeSelectionsHaveConflictingKey = 4,
            SomeSelectionsHaveConflictingEvent = 5,
            InvalidMultipleOdds = 6,
            LegameError = 7
        }

        public AppBettingSlipMultipleValidityVm(ISportOddsService sportOddsService)
        {
            // The service is required because the odds-limit messages call it when their text is
            // transformed.
            if (sportOddsService == null) throw new ArgumentNullException("sportOddsService");

            _sportOddsService = sportOddsService;
        }

        public bool IsValid { get; set; }

        public InvalidityReasonEnum InvalidityReason { get; set; }

        public decimal MinimumOddsLimit { get; set; }

        public decimal MaximumOddsLimit { get; set; }


        public AppSportTranslationVm GetInvalidityCauseTranslationKey()
        {

            switch (InvalidityReason)
            {
                case InvalidityReasonEnum.MultipleOddsBelowLimit:
                    // The lambda reads MinimumOddsLimit when the transform runs, not when this
                    // method is called, so a later change to the limit shows in the message.
                    return new AppSportTranslationVm(
                        key: SportTranslationKeys.BettingSlip_LowOdd_Message,
                        translationTransformFunc: s => s.Replace(
                        "%LowOddsLimit%", _sportOddsService.FormatOdds(MinimumOddsLimit, true)));

                case InvalidityReasonEnum.MultipleOddsAboveLimit:
                    return new AppSportTranslationVm(
                        key: SportTranslationKeys.CombiImpossCoteMaxiErr,
                        translationTransformFunc: s => s.Replace("%cote%", _sportOddsService.FormatOdds(MaximumOddsLimit, true)));

                // These five reasons share one generic invalid-multiple message that has no
                // placeholder.
                case InvalidityReasonEnum.SomeSelectionsAreSingleOnly:
                case InvalidityReasonEnum.SomeSelectionsHaveConflictingKey:
                case InvalidityReasonEnum.SomeSelectionsHaveConflictingEvent:
                case InvalidityReasonEnum.InvalidMultipleOdds:
                case InvalidityReasonEnum.LegameError:
                    return new AppSportTranslationVm(key: SportTranslationKeys.BettingSlip_MultipleValidity_InvalidMultipleOdds, translationTransformFunc: null);

                // None, and any value outside the enum, gives the empty translation.
                default:
                    return AppSportTranslationVm.Empty;
            }

        }
    }

    
}
