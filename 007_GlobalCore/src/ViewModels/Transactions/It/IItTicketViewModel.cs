/*
 * Read-only dialog view-model contract for a bet ticket: holder names and codes, timestamp, bet
 * type, the bet details with their count, stake, odds as a number and as text, potential winnings
 * and a regulator notice.
 */
using Apps.Core.Infrastructure.Mvvm;
using System.Collections.Generic;

namespace Global.Core.ViewModels.Transactions.It
{
    public interface IItTicketViewModel : IMvxDialogViewModel, ITextSourceModel
    {
        string TicketFirstName { get; }

        string TicketLastName { get; }

        string TicketFiscalCode { get; }

        /// <summary>
        /// Nullable, like TicketOperator, so callers must handle a missing value.
        /// </summary>
        short? TicketRemoteGamingCode { get; }

        int TicketGameAccount { get; }

        short? TicketOperator { get; }

        string FiscalCode { get; }

        string TimeStampt { get; }

        string BetType { get; }

        IEnumerable<IItBetDetailsViewModel> BetDetails { get; }

        /// <summary>
        /// Given beside BetDetails so a count is available without enumerating the sequence.
        /// </summary>
        int BetDetailsCount { get; }

        decimal Stake { get; }

        string OddsWithSemicolon { get; }

        decimal Odds { get; }

        decimal PotentialWinnings { get; }

        /// <summary>
        /// Regulator link when necessary
        /// </summary>
        string TicketInfoRegulatorNotification { get; }
    }
}
