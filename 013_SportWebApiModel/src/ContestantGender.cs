/*
 * Classifies a contestant's gender as male, female or mixed, from zero.
 */
namespace Sport.WebApi.Model
{
    public enum ContestantGender
    {
        Male = 0,
        Female = 1,
        Mixed = 2
    }
}
