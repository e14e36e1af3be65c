/*
 * Transactions screen that adds a filter spinner and a recycler list of transactions to the base
 * layout, and asks for more entries when the list is scrolled to its end. The spinner shows each
 * TransactionFilterModel's Label, the recycler adapter takes ViewModel.Transactions as its source,
 * and a private scroll listener holding the same view model runs LoadMoreCommand.
 */
using System.Diagnostics.CodeAnalysis;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using AppAndroid.Core.Infrastructure.Ui;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Adapters;
using Global.Core.Domains.Account;
using Global.Core.ViewModels.Transactions;

namespace Global.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    public class TransactionsView : GlobalNavigationFragment<ITransactionsViewModel>
    {
        #region Constructors

        public TransactionsView() :
            base(Resource.Layout.global_account_transactions, Resource.Id.global_transactions_container_footer)
        {
        }
        #endregion Constructors

        #region Methods

      
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            var adapter = new BindSimpleViewAdapter<TextView, TransactionFilterModel>(
                (v, x) => v.Text = x.Label,
                Activity.BaseContext,
                (IMvxAndroidBindingContext)BindingContext
                )
            {
                DropDownItemTemplateId = Resource.Layout.global_account_transaction_filteritem
            };

            var spinner = view.FindViewById<MvxSpinner>(Resource.Id.global_transaction_filter_list);
            spinner.Adapter = adapter;

            var listView = view.FindViewById<MvxRecyclerView>(Resource.Id.global_transactionListView);

            // ViewModel is read while the view is built, so it must already be set when
            // OnCreateView runs.
            listView.SetAdapter(new TransactionsRecyclerAdapter((IMvxAndroidBindingContext)BindingContext)
            {
                ItemsSource = ViewModel.Transactions
            });

            //Listener para recarregar mais lancamentos ao chegar no fim do scrollview
            listView.AddOnScrollListener(new TransactionRecyclerScroll(ViewModel));

            return view;
        }

        private class TransactionRecyclerScroll : RecyclerView.OnScrollListener
        {
            private readonly ITransactionsViewModel _viewModel;

            public TransactionRecyclerScroll(ITransactionsViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
                // Only linear layout managers, including their subclasses, are handled, and with
                // any other manager the listener does nothing.
                var layoutManager = recyclerView.GetLayoutManager() as LinearLayoutManager;
                if (layoutManager == null)
                    return;

                int visibleItemCount = layoutManager.ChildCount;
                int totalItemCount = layoutManager.ItemCount;
                // On an empty list this returns -1, so 0 + -1 >= 0 is false and no load is
                // requested.
                int firstVisibleItem = layoutManager.FindFirstVisibleItemPosition();

                // Worked case: 10 visible rows starting at position 40 of 50 give 40 + 10 >= 50,
                // so the end has been reached and LoadMoreCommand runs.
                if (visibleItemCount + firstVisibleItem >= totalItemCount)
                {
                    // OnScrolled is raised on each scroll step, so the command runs again on every
                    // step while the condition holds, with no guard in this listener.
                    _viewModel.LoadMoreCommand.Execute(null);
                }
            }
        }

        #endregion Methods
    }
}
