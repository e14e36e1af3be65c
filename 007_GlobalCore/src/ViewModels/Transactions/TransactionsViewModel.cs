/*
 * Paged transaction list driven by a selectable filter. StartAsync clears the list, loads the
 * filters and translates them. Assigning Filters selects the first filter, and the
 * property-changed subscription reacts to that SelectedFilter change by resetting to page 1,
 * clearing the list and loading it. LoadMoreCommand appends the next page unless a load is already
 * running. A page shorter than PageSize raises AllTransactionsLoaded, which stops further page
 * requests until the filter changes or page 1 is requested again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Domains.Account;
using Global.Core.Domains.Translations;

namespace Global.Core.ViewModels.Transactions
{
    public class TransactionsViewModel : NavigationViewModel, ITransactionsViewModel
    {
        private readonly ITransactionService _transactionService;
        private readonly ITranslationService _translationService;
        private ObservableCollection<ITransactionViewModel> _transactions;
        private ICollection<TransactionFilterModel> _filters;
        private TransactionFilterModel _selectedFilter;
        /// <summary>
        /// Filter of the last request, compared in ReInitializeFilterWhenChanged to decide whether
        /// paging restarts.
        /// </summary>
        private TransactionFilter _currenTransactionFilter = TransactionFilter.All;

        /// <summary>
        /// True while a page fetch is awaited; LoadMoreAsync returns early during that time.
        /// </summary>
        protected bool IsLoading { get; set; }
        /// <summary>
        /// Once true, UpdateTransactions skips every page other than 1.
        /// </summary>
        protected bool AreAllTransactionsLoaded { get; set; }

        protected const int PageSize = 25;

        public event EventHandler AllTransactionsLoaded;

        public TransactionsViewModel(ITransactionService transactionService, ITranslationService translationService)
        {
            _transactionService = transactionService;
            _translationService = translationService;

            CurrentPage = 1;

            Transactions = new ObservableCollection<ITransactionViewModel>();

            // React when the filter changed
            this.AsyncSubscribeToPropertyChanged(async (sender, args) =>
            {
                // Only a SelectedFilter change reloads the list, and it always restarts at page 1
                // from an empty list.
                if (args.PropertyName == nameof(SelectedFilter))
                {
                    CurrentPage = 1;
                    Transactions.Clear();
                    await UpdateTransactions(SelectedFilter.Value, CurrentPage);
                }
            });

            LoadMoreCommand = new AsyncCommand(LoadMoreAsync);

            this.ShellCustomization = new ShellCustomization(
                false,
                false,
                false,
                false,
                false,
                false,
                false,
                null,
                true,
                true,
                false,
                false,
                false);
        }

        public ICommand LoadMoreCommand { get; set; }

        public ObservableCollection<ITransactionViewModel> Transactions
        {
            get { return _transactions; }
            set { SetProperty(ref _transactions, value); }
        }

        public ICollection<TransactionFilterModel> Filters
        {
            get { return _filters; }
            set
            {
                // Assigning null leaves the selection unchanged. A non-null collection selects its
                // first item, which triggers the first load through the subscription.
                if (SetProperty(ref _filters, value) && value != null)
                {
                    SelectedFilter = Filters.FirstOrDefault();
                }
            }
        }

        public TransactionFilterModel SelectedFilter
        {
            get { return _selectedFilter; }
            set { SetProperty(ref _selectedFilter, value); }
        }

        public int CurrentPage { get; set; }

        protected override async Task StartAsync()
        {
            // Cleared before fetching filters so that rows from an earlier start do not remain.
            Transactions.Clear();

            // Load the filters
            Filters = await ExecuteAsync(x => _transactionService.GetFiltersAsync(x), false, true);

            // Traduce the filters 
            TranslateFilters();
        }

        protected override async Task OnLanguageChangedAsync()
        {
            await base.OnLanguageChangedAsync();

            // Filter labels are rebuilt so they follow the newly chosen language.
            TranslateFilters();
        }

        private async Task LoadMoreAsync()
        {
            if (IsLoading || SelectedFilter == null)
                return;

            // The page is incremented before the fetch and stays incremented even if nothing comes
            // back. From page 1, the first load-more requests page 2.
            await UpdateTransactions(SelectedFilter.Value, ++CurrentPage);
        }

        private void TranslateFilters()
        {
            if (Filters == null)
                return;

            foreach (var filter in Filters)
            {
                // Overwrites each label from its TranslationKey through TextSource.
                filter.Label = TextSource.GetText(filter.TranslationKey);
            }
        }

        /// <summary>
        /// Must reset the all-loaded flag before checking it, in that order. Otherwise page 1 after
        /// a completed filter would return without loading anything.
        /// </summary>
        protected virtual async Task UpdateTransactions(TransactionFilter filter, int page)
        {
            try
            {
                ReInitializeFilterWhenChanged(filter);
                if (page == 1)
                    AreAllTransactionsLoaded = false;

                if (AreAllTransactionsLoaded)
                    return;

                var options = new TranscationFectchingOptions(filter, PageSize, page);

                IsLoading = true;
                var newTs = await ExecuteAsync(x => _transactionService.GetAsync<TransactionModel>(x, options), false, true);

                if (newTs != null)
                {
                    foreach (var t in newTs)
                        Transactions.Add(new TransactionViewModel(t, _translationService));
                    if (newTs.Count < PageSize)
                        FireAllTransactionsLoaded();
                }
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// AreAllTransactionsLoaded is set only when the event has a subscriber. Without one, later
        /// pages keep being requested.
        /// </summary>
        protected virtual void FireAllTransactionsLoaded()
        {
            if (AllTransactionsLoaded != null)
            {
                AllTransactionsLoaded(this, EventArgs.Empty);
                AreAllTransactionsLoaded = true;
            }
        }

        protected void ReInitializeFilterWhenChanged(TransactionFilter requestedFilter)
        {
            // A different filter clears the all-loaded flag so that paging can resume for it.
            if (!Equals(requestedFilter, _currenTransactionFilter))
            {
                _currenTransactionFilter = requestedFilter;
                AreAllTransactionsLoaded = false;
            }
        }
    }
}
