/*
 * Validation rule identifiers start at 1, so 0 matches no rule. Three of the rules are ranges that
 * differ only in their lower bound.
 */
namespace Global.Core.Domains.Auth.Recap
{
    public enum DataValidationRules
    {
        NoBlankOrEmpty = 1,
        Range0To9999999 = 2,
        NoNumbers = 3,
        NoSpecialCharacters = 4,
        Range1To9999999 = 5,
        Range10To9999999 = 6
    }
}
