/*
 * Settings of a multiple-selection boost: its minimum odds and the range of selection counts, a
 * percentage per int key, and a status. It also holds its creation, start, end and suspend dates,
 * country, and maximum boost amount with its currency.
 */
using System;
using System.Collections.Generic;

namespace Sport.WebApi.Model
{
    public class MultipleBonusShortInfo
    {
        public int MultipleBoostId { get; set; }
        public decimal MinOdds { get; set; }
        public int MinNbSelection { get; set; }
        /// <summary>
        /// Maps an int key to a decimal percentage.
        /// </summary>
        public Dictionary<int, decimal> Percentages { get; set; }
        public byte Status { get; set; }
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// Start, end and suspend dates are nullable, so any of them may be unset.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? SuspendDate { get; set; }
        public String CountryCode { get; set; }
        public bool IsGrossWinnings { get; set; }
        public bool IsBonusPercentLadder { get; set; }
        public int MaxNbSelection { get; set; }
        public decimal MaxBoostAmount { get; set; }
        public string MaxBoostAmountCurrencyCode { get; set; }
        public bool NotEligibleSelectionNullifiesAllBoost { get; set; }
    }
}
