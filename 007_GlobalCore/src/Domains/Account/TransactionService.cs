/*
 * Fetches paged transactions and the list of filter choices from the web API. Transactions come
 * through a plain client, with the query built from the options. Filters go through the cache
 * client with a fixed descriptor. A private factory then maps each filter to a model that carries
 * a translation key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.WebApi; 
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains.Account
{
    public class TransactionService : ITransactionService
    {
        private readonly IGlobalClientFactory _globalClientFactory;
        /// <summary>
        /// Static and shared by all instances, this descriptor gives the cache client the filters
        /// path, the value of 1.DaysToMilliSeconds() and a List&lt;TransactionFilter&gt; result
        /// type.
        /// </summary>
        private static readonly HttpRequestDescriptor TransactionsFilterDescriptor = new HttpRequestDescriptor("Transactions/filters", 1.DaysToMilliSeconds(), typeof(List<TransactionFilter>));
        public TransactionService(IGlobalClientFactory globalClientFactory)
        {
            _globalClientFactory = globalClientFactory;
        }

        public async Task<IList<TTModel>> GetAsync<TTModel>(CancellationToken cancellationToken, TranscationFectchingOptions options) where TTModel:TransactionBaseModel
        {
            // Enums format by name, so options built with the constructor defaults produce
            // "Transactions/mvts?filter=All&page=1&pageSize=10".
            var uri = string.Format("Transactions/mvts?filter={0}&page={1}&pageSize={2}", options.Filter, options.Page, options.PageSize);
            var transactionModels = await _globalClientFactory
                .Create()
                .GetAsync<List<TTModel>>(uri, cancellationToken);

            return transactionModels;
        }
        public async Task<List<TransactionFilterModel>> GetFiltersAsync(CancellationToken cancellationToken)
        {
            // A null reply becomes an empty list, so the method returns an empty list instead of
            // failing in Select.
            var dtos = await _globalClientFactory.CreateCacheClient().GetAsync<List<TransactionFilter>>(TransactionsFilterDescriptor, cancellationToken) ?? new List<TransactionFilter>();

            var filters = dtos.Select(TransactionFilterModelFactory.Create).ToList();
            return filters;
        }

        private static class TransactionFilterModelFactory
        {
            /// <summary>
            /// Translation keys are looked up by filter value; Boost has no entry in this map.
            /// </summary>
            private static readonly Dictionary<TransactionFilter, string> FilterTranslationKeyMap = new Dictionary<TransactionFilter, string>
            {
                {TransactionFilter.All, "TransactionsFilterAll"},
                {TransactionFilter.DepositWithdrawalsBonus, "TransactionsFilterDepoWithdrawBonus"},
                {TransactionFilter.BetsWinnings, "TransactionsFilterBetsWinnings"},
                {TransactionFilter.Winnings, "TransactionsFilterWinnings"},
                {TransactionFilter.Evsavel14, "TransactionsFilterEvsavel14"},
                {TransactionFilter.Casino, "casinoTitle"},
                {TransactionFilter.Games, "gamesTitle"},
                {TransactionFilter.Poker, "pokerTitle"},
                {TransactionFilter.LiveCasino, "liveCasinoTitle"},
                {TransactionFilter.Horseracing, "turfTitle"},
                {TransactionFilter.Supertoto, "TransactionsFilterSupertoto"},
                {TransactionFilter.InactivityCharge, "TransactionsFilterMonthlyInactivity"},
                {TransactionFilter.Bingo, "TransactionsBingo"},
                {TransactionFilter.Grid, "TransactionsFilterGrid"},
                {TransactionFilter.VirtualBets, "TransactionsVirtualBets"},
            };

            /// <summary>
            /// Builds one model per filter, keeping the enum value next to its key.
            /// </summary>
            public static TransactionFilterModel Create(TransactionFilter filter)
            {
                return new TransactionFilterModel
                {
                    TranslationKey = GetTranslationKey(filter),
                    Value = filter,
                };
            }

            private static string GetTranslationKey(TransactionFilter filter)
            {
                string translationKey;

                FilterTranslationKeyMap.TryGetValue(filter, out translationKey);
                // A missing key falls back to a generated one, so every filter still gets a
                // non-null key; for example, Boost gives "no_translation_key_for_filter_Boost".
                return translationKey ?? "no_translation_key_for_filter_" + filter;
            }
        }
    }
}
