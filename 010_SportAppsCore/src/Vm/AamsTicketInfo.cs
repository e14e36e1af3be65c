/*
 * Plain data holder for a ticket's user identity, license, name and TimeStampt, a map from integer
 * keys to ticket strings, and two flags for stake confirmation state; it has no behavior.
 */
using System.Collections.Generic;

namespace Sport.Apps.Core.Vm
{
    public class AamsTicketInfo
    {
        public int AamsUserId { get; set; }

        public string FiscalCode { get; set; }

        public string UserFiscalCode { get; set; }

        public short? LicenseId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string TimeStampt { get; set; }

        public Dictionary<int, string> TicketsMapping { get; set; }

        public bool AreAllStakesConfirmed { get; set; }

        public bool HasPendingStakes { get; set; }
    }
}
