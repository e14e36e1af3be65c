/*
 * Result returned after a bet is placed. It carries an error code, exposed as both a number and a
 * name, and the details: changed cart selections, selections in error, ticket, wagering-limit
 * breach and allowed maximum amount. SelectionInError and WageringLimitErrorInfo are the detail
 * types.
 */
using System.Collections.Generic;
using Sport.WebApi.Model.Shared;

namespace Sport.WebApi.Model
{
    public class BetResultApi
    {
        /// <summary>
        /// The fallback result carries UnManagedError, not Ok.
        /// </summary>
        public static BetResultApi GetBetResultApiDefault()
        {
            return new BetResultApi(BetErrorCodeApi.UnManagedError);
        }

        /// <summary>
        /// A result made without arguments, including one created by a deserialiser, starts as Ok.
        /// </summary>
        public BetResultApi()
        {
            ErrorCodeApi = BetErrorCodeApi.Ok;
        }

        public BetResultApi(BetErrorCodeApi errorCodeApi)
        {
            ErrorCodeApi = errorCodeApi;
        }

        public BetResultApi(BetErrorCodeApi errorCodeApi, string encryptedDate, int delay)
        {
            ErrorCodeApi = errorCodeApi;
            EncryptedDate = encryptedDate;
            Delay = delay;
        }

        public IEnumerable<UpdatedCartSelection> UpdatedCartSelectionList { get; set; }

        public int NumOfStakesPlaced { get; set; }

        public BetErrorCodeApi ErrorCodeApi { get; set; }

        public string EncryptedDate { get; set; }

        public int Delay { get; set; }
        
        /// <summary>
        /// Computed from ErrorCodeApi on every read, so this value and ErrorCodeInfo always agree
        /// with it.
        /// </summary>
        public int ErrorCodeValue { get { return (int)ErrorCodeApi; } }

        public string ErrorCodeInfo { get { return ErrorCodeApi.ToString(); } }

        public List<SelectionInError> SelectionsInError { get; set; }

        public TicketInfo TicketInfo { get; set; }

        public WageringLimitErrorInfo WageringLimitErrorInfo { get; set; }

        public decimal AllowedMaxAmount { get; set; }
    }

    /// <summary>
    /// Records what changed on one selection: odds, handicap and status flags, with old and new
    /// values.
    /// </summary>
    public class SelectionInError
    {
        public int Id { get; set; }

        public bool OddsChanged { get; set; }

        public bool HandicapChanged { get; set; }

        public bool StatusChanged { get; set; }

        public decimal OddsOld { get; set; }

        public decimal OddsNew { get; set; }

        /// <summary>
        /// Nullable because not every selection has a handicap.
        /// </summary>
        public decimal? HandicapOld { get; set; }

        public decimal? HandicapNew { get; set; }
    }

    /// <summary>
    /// Describes a wagering-limit breach: the total amount against the maximum allowed over the
    /// given number of sliding days.
    /// </summary>
    public class WageringLimitErrorInfo
    {
        public int SlidingDays { get; set; }

        public decimal MaxAllowedAmount { get; set; }

        public decimal TotalAmount { get; set; }
    }
}
