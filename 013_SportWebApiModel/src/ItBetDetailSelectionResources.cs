/*
 * Selection resources with one extra label, PalAvvLabel.
 */
namespace Sport.WebApi.Model
{
    public class ItBetDetailSelectionResources : BetDetailSelectionResources
    {
        public string PalAvvLabel { get; set; }
    }
}
