/*
 * Turns a limit recap validation result into text for the user. GetErrorMessage switches on the
 * nested result code and returns a translated string from the "global" section, filling in
 * placeholders where the template has them. The Error code instead passes on the message sent with
 * the result.
 */
using Global.Core.Domains.Translations;
using System;

namespace Global.Core.Domains.Auth.Recap
{
    public class ComLimitRecapItemValidationResult : RecapItemValidationResult<ComLimitRecapItemValidationResult.ValidationResult>
    {
        /// <summary>
        /// Returns text for the success codes too, so a non-null value does not by itself mean an
        /// error.
        /// </summary>
        public override string GetErrorMessage(ITranslationService translationService)
        {
            switch (Result.Result)
            {
                case ValidationResult.Results.Immediate:
                    return translationService.Get("global", "ComLimitsSuccessImmediately");
                case ValidationResult.Results.Deferred:
                    // The literal token "nbDays" in the template is replaced with a fixed 7.
                    return translationService.Get("global", "ComlimitsSuccessDeferer").Replace("nbDays", "7");
                case ValidationResult.Results.ErrorTwoLimit:
                    return translationService.Get("global", "ComLimitsErrorTwoLimit");
                case ValidationResult.Results.ErrorDailyWeekly:
                    // The six incompatible-pair codes share one template, with firstLimit and
                    // secondLimit replaced by the two limit labels in the order the code names
                    // them; ErrorWeeklyMonthly, for example, gives the weekly label and then the
                    // monthly label.
                    return translationService.Get("global", "ComLimitsErrorIncompatibleLimits")
                        .Replace("firstLimit", translationService.Get("global", "ComLimitsDailyLimit"))
                        .Replace("secondLimit", translationService.Get("global", "ComLimitsWeeklyLimit"));
                case ValidationResult.Results.ErrorDailyMonthly:
                    return translationService.Get("global", "ComLimitsErrorIncompatibleLimits")
                        .Replace("firstLimit", translationService.Get("global", "ComLimitsDailyLimit"))
                        .Replace("secondLimit", translationService.Get("global", "ComLimitsMonthlyLimit"));
                case ValidationResult.Results.ErrorWeeklyDaily:
                    return translationService.Get("global", "ComLimitsErrorIncompatibleLimits")
                        .Replace("firstLimit", translationService.Get("global", "ComLimitsWeeklyLimit"))
                        .Replace("secondLimit", translationService.Get("global", "ComLimitsDailyLimit"));
                case ValidationResult.Results.ErrorWeeklyMonthly:
                    return translationService.Get("global", "ComLimitsErrorIncompatibleLimits")
                        .Replace("firstLimit", translationService.Get("global", "ComLimitsWeeklyLimit"))
                        .Replace("secondLimit", translationService.Get("global", "ComLimitsMonthlyLimit"));
                case ValidationResult.Results.ErrorMonthlyDaily:
                    return translationService.Get("global", "ComLimitsErrorIncompatibleLimits")
                        .Replace("firstLimit", translationService.Get("global", "ComLimitsMonthlyLimit"))
                        .Replace("secondLimit", translationService.Get("global", "ComLimitsDailyLimit"));
                case ValidationResult.Results.ErrorMonthlyWeekly:
                    return translationService.Get("global", "ComLimitsErrorIncompatibleLimits")
                        .Replace("firstLimit", translationService.Get("global", "ComLimitsMonthlyLimit"))
                        .Replace("secondLimit", translationService.Get("global", "ComLimitsWeeklyLimit"));
                case ValidationResult.Results.ErrorAtLeastOneRequired:
                    return translationService.Get("global", "ComLimitsErrorAtLeastOneRequired");
                case ValidationResult.Results.Error:
                    // Returned as received, so it is null if the result carried no message.
                    return Result.Message;
                default:
                    // Reached by a Results value the enum does not name, such as an out-of-range
                    // number cast to it.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Has the implicit public parameterless constructor that the base class's new() constraint
        /// on T requires.
        /// </summary>
        public class ValidationResult
        {
            public Results Result { get; set; }

            public string Message { get; set; }

            /// <summary>
            /// Members take the values 0 to 10 in declaration order, so reordering them changes
            /// what any numeric value means.
            /// </summary>
            public enum Results
            {
                Immediate,
                Deferred,
                ErrorTwoLimit,
                ErrorDailyWeekly,
                ErrorDailyMonthly,
                ErrorWeeklyDaily,
                ErrorWeeklyMonthly,
                ErrorMonthlyDaily,
                ErrorMonthlyWeekly,
                Error,
                ErrorAtLeastOneRequired
            }
        }
    }
}
