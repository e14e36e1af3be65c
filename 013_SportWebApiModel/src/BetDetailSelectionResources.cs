/*
 * Display labels for a bet selection (selection, market, event, competition) together with its
 * sport.
 */
using Sport.WebApi.Model.Shared;

namespace Sport.WebApi.Model
{
    public class BetDetailSelectionResources
    {
        public int SelectionId { get; set; }

        public string SelectionLabel { get; set; }

        public string MarketLabel { get; set; }

        public string EventLabel { get; set; }

        public string CompetitionLabel { get; set; }

        public SportVm Sport { get; set; }

        /// <summary>
        /// Overwrites SelectionLabel with the helper's output. A second call works on the label
        /// that already has a value appended.
        /// </summary>
        public void AppendVaryingValue(decimal varyingValue, bool isHandicap)
        {
            SelectionLabel = SelectionResourcesHelper.AppendVaryingValue(SelectionLabel, varyingValue, isHandicap);
        }
    }
}
