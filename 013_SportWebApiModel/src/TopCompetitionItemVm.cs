/*
 * One top-competition entry: an icon, the competition id and its label.
 */
namespace Sport.WebApi.Model
{
    public class TopCompetitionItemVm
    {
        public TopCompetitionIconEnum Icon { get; set; }
        public int CompetitionId { get; set; }
        public string Label { get; set; }
    }
}
