/*
 * Cash-out view model holding bets, their states, lite scoreboards keyed by integer id, and flat
 * display lines. The constructor creates every collection except FlatLines, so those start empty
 * rather than null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Sport.WebApi.Model.Scoreboards;
using Sport.WebApi.Model.Shared;

namespace Sport.Apps.Core.Vm
{
    public class AppCashOutVm
    {
        public List<CashOutBet> CashOutBets { get; set; }

        public List<CashOutState> CashOutStates { get; set; }

        public Dictionary<int, LiteScoreboardVm> LiteScoreboards { get; set; }

        public ObservableCollection<AppFlatLine> FlatLines { get; private set; }

        public ObservableCollection<AppFlatLine> FlatLinesInner { get; private set; }

        public void GenerateFlatLines()
        {
            // FlatLines stays null until this runs; each call replaces it with a new collection
            // copying FlatLinesInner's current items, so later edits to FlatLinesInner are not
            // seen until the next call.
            FlatLines = new ObservableCollection<AppFlatLine>(FlatLinesInner);
        }

        public Dictionary<int, AppFlatLine[]> FlatLinesMap { get; private set; }

        public AppCashOutVm()
        {
            FlatLinesInner = new ObservableCollection<AppFlatLine>();
            FlatLinesMap = new Dictionary<int, AppFlatLine[]>();
            CashOutBets = new List<CashOutBet>();
            LiteScoreboards = new Dictionary<int, LiteScoreboardVm>();
            CashOutStates = new List<CashOutState>();
        }
    }
}
