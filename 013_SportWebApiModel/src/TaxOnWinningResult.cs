/*
 * Describes a tax-on-winnings rule for a stake: activation and tax-free flags, minimum odds and
 * selections, a tooltip and a map from one double to another.
 */
using System;
using System.Collections.Generic;

namespace Sport.WebApi.Model
{
    public class TaxOnWinningResult
    {
        public int StakeId { get; set; }
        public DateTime OnlineDate { get; set; }
        public Dictionary<double, double> TaxInfos { get; set; }
        public bool IsActive { get; set; }
        public bool IsTaxFree { get; set; }
        public double MinimumOdds { get; set; }
        public int MinimumSelections { get; set; }
        public string Tooltip { get; set; }
    }
}
