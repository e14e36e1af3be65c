/*
 * A bet extended with a ticket, a bet type and a bet status.
 */
using Sport.WebApi.Model.Shared;

namespace Sport.WebApi.Model
{
    public class ItBet : Bet
    {
        public TicketInfo Ticket { get; set; }

        public BetTypeEnum BetType { get; set; }

        public BetStatusEnum BetStatus { get; set; }
    }
}
