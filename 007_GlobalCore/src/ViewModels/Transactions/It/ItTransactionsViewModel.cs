/*
 * Variant of the transactions list that fetches pages of ItTransactionModel and wraps each one in
 * an ItTransactionViewModel. It reuses the base class's filter reset, PageSize, IsLoading flag and
 * all-loaded handling, so paging behaves the same way as in the base list.
 */
using System.Threading.Tasks;
using Global.Core.Domains.Account;
using Global.Core.Domains.Account.It;
using Global.Core.Domains.Translations;

namespace Global.Core.ViewModels.Transactions.It
{
    public class ItTransactionsViewModel : TransactionsViewModel
    {
        private readonly ITransactionService _transactionService;
        private readonly ITranslationService _translationService;

        public ItTransactionsViewModel(ITransactionService transactionService, ITranslationService translationService)
            : base(transactionService, translationService)
        {
            _transactionService = transactionService;
            _translationService = translationService;
        }

        protected override async Task UpdateTransactions(TransactionFilter filter, int page)
        {
            try
            {
                ReInitializeFilterWhenChanged(filter);
                // Page 1 starts a fresh list, so the all-loaded stop is cleared before the check
                // below.
                if (page == 1)
                    AreAllTransactionsLoaded = false;

                if (AreAllTransactionsLoaded)
                    return;

                var options = new TranscationFectchingOptions(filter, PageSize, page);

                IsLoading = true;
                var newTs = await ExecuteAsync(x => _transactionService.GetAsync<ItTransactionModel>(x, options), false,
                    true);

                if (newTs != null)
                {
                    foreach (var t in newTs)
                        Transactions.Add(new ItTransactionViewModel(t, _translationService));
                    // A short page marks the end. With a PageSize of 25, a page of 10 items fires
                    // the all-loaded notification.
                    if (newTs.Count < PageSize)
                        FireAllTransactionsLoaded();
                }
            }
            finally
            {
                // Reset in finally so a failing fetch does not leave LoadMoreAsync ignoring every
                // later call.
                IsLoading = false;
            }
        }
    }
}
