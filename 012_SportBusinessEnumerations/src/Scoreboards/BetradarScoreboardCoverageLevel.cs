/*
 * Coverage levels stored as ints, with None as the zero value.
 */
namespace Sport.Business.Enumerations.Scoreboards
{
    public enum BetradarScoreboardCoverageLevel
    {
        None = 0,
        NotCovered = 1,
        ResultAndBasicStatsUpdatesCoverage = 2,
        BasicCoverage = 3,
        DeepCoverage = 4
    }
}
