/*
 * Two-sided integer score that can be incremented in place.
 */
namespace Sport.WebApi.Model.Scoreboards
{
    public class ScoreVm
    {
        public int Contestant1 { get; set; }
        public int Contestant2 { get; set; }

        /// <summary>
        /// Adds to this instance and returns it, so calls chain; no new object is created.
        /// </summary>
        public ScoreVm AddFrom(int addToContestant1, int addToContestant2)
        {
            Contestant1 += addToContestant1;
            Contestant2 += addToContestant2;
            return this;
        }
    }
}
