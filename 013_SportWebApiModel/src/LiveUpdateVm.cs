/*
 * Adds a full scoreboard to the lite live update. Its collections start empty as in the base type,
 * while Scoreboard stays null until assigned.
 */
using Sport.WebApi.Model.Scoreboards;
using System.Collections.Generic;

namespace Sport.WebApi.Model
{
    public class LiveUpdateVm : LiteLiveUpdateVm
    {
        public LiveUpdateVm()
        {
            SelectionsStates = new List<SelectionsState>();
            NewMarketVms = new List<MarketVm>();
            UpdatedMarketsVm = new Dictionary<int, LiveElementsUpdated>();
            MarketPositions = new Dictionary<int, int>();
        }


        public ScoreboardVm Scoreboard { get; set; }
    }
}
