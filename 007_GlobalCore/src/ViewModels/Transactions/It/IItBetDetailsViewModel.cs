/*
 * Read-only view of one bet selection on a ticket: competition, sport image URL, match, market,
 * selection, odds, and flags for showing the result and whether it won or lost.
 */
using Apps.Core.Infrastructure.Mvvm;

namespace Global.Core.ViewModels.Transactions.It
{
    public interface IItBetDetailsViewModel : ITextSourceModel
    {
        string CompetitionLabel { get; }

        string SportImageUrl { get; }

        string MatchName { get; }

        string MarketName { get; }

        string SelectionName { get; }

        bool ShowResult { get; }

        bool IsWin { get; }

        bool IsLose { get; }

        decimal Odds { get; }

        bool ShowOddsResult { get; }
    }
}
