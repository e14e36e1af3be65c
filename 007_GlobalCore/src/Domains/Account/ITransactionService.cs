/*
 * Defines the transaction filter values and the contract for fetching paged transaction lists and
 * the available filters.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks; 
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains.Account
{
    /// <summary>
    /// The values are explicit, and TransactionService writes filters into its query string by
    /// name, so renaming a member changes the requests it sends.
    /// </summary>
    public enum TransactionFilter
    {
        All = 0,
        DepositWithdrawalsBonus = 1,
        BetsWinnings = 2,
        Winnings = 3,
        Evsavel14 = 4,
        Casino = 5,
        Games = 6,
        Poker = 7,
        LiveCasino = 8,
        Horseracing = 9,
        Supertoto = 10,
        InactivityCharge = 11,
        Bingo = 12,
        VirtualBets = 13,
        Boost = 14,
        Grid = 15
    }

    public interface ITransactionService
    {
        Task<IList<TTModel>> GetAsync<TTModel>(CancellationToken cancellationToken, TranscationFectchingOptions options) where TTModel : TransactionBaseModel;

        Task<List<TransactionFilterModel>> GetFiltersAsync(CancellationToken cancellationToken);
    }
}
