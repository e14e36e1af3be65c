/*
 * Carries identity and ticket data for a user: the AamsUserId, fiscal codes, license, names, a
 * timestamp string, an integer-to-string ticket map, and flags for confirmed and pending stakes.
 */
using System.Collections.Generic;

namespace Sport.WebApi.Model
{
    public class TicketInfo
    {
        public int AamsUserId { get; set; }
        public string FiscalCode { get; set; }
        public string UserFiscalCode { get; set; }
        public short? LicenseId { get; set; }
        public string FirstName { get; set; }
        public string LastName{ get; set; }
        public string TimeStampt{ get; set; }
        public Dictionary<int, string> TicketsMapping{ get; set; }
        public bool AreAllStakesConfirmed { get; set; }
        public bool HasPendingStakes { get; set; }
    }
}
