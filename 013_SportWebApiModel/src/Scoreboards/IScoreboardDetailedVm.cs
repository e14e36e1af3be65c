namespace Sport.WebApi.Model.Scoreboards
{
    /// <summary>
    /// Period scores plus an overall score.
    /// </summary>
    public interface IScoreboardDetailedVm : IScoreboardPeriodScoresVm, IScoreboardTotalScoreVm
    {
    }
}
