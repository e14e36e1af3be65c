/*
 * Shows transaction rows in a RecyclerView and adds a single footer row once all transactions have
 * loaded. The constructor takes the transactions view model from the binding context and
 * subscribes to two of its events. AllTransactionsLoaded switches the footer on and starts the
 * footer view model, and a SelectedFilter change removes the footer again. HasFooterToDisplay
 * controls ItemCount, IsFooterPosition and GetItem, so the footer, when shown, is always the last
 * position. Layout resource ids double as view types, which lets InflateViewForHolder inflate the
 * view type directly. Dispose removes both subscriptions.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;
using Global.Core.ViewModels;
using Global.Core.ViewModels.Transactions;
using Cirrious.MvvmCross.ViewModels;
using System.ComponentModel;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.ExtensionMethods;
using System;
using Cirrious.CrossCore.Core;

namespace Global.AppAndroid.Core.Adapters
{
    public class TransactionsRecyclerAdapter : MvxRecyclerAdapter
    {
        private readonly ITransactionsViewModel _transactionsViewModel;
        private readonly IFooterViewModel _footerViewModel;

        public TransactionsRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
            : base(bindingContext)
        {
            // The binding context's DataContext must implement ITransactionsViewModel, or this
            // cast throws.
            _transactionsViewModel = (ITransactionsViewModel)((IMvxDataConsumer)base.BindingContext).DataContext;
            _transactionsViewModel.AllTransactionsLoaded -= OnAllTransactionsLoaded;
            _transactionsViewModel.AllTransactionsLoaded += OnAllTransactionsLoaded;
            _transactionsViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            _transactionsViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            // The footer view model is loaded once through the view model locator with no
            // parameters, and it is not started until the transactions have finished loading.
            _footerViewModel = (IFooterViewModel)Mvx.Resolve<IMvxViewModelLocator>().Load(typeof(IFooterViewModel), null, null);
        }

        public bool HasFooterToDisplay { get; private set; }

        public override int GetItemViewType(int position)
        {
            // The view type is the layout id itself, so InflateViewForHolder can pass it straight
            // to BindingInflate.
            if (IsFooterPosition(position)) return Resource.Layout.global_footer_layout;

            return Resource.Layout.global_account_transactionitem_layout;
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            View view = bindingContext.BindingInflate(viewType, parent, false);
            // The footer layout gets 600 pixels of top padding, since SetPadding works in pixels.
            // Transaction rows are inflated unchanged.
            if (viewType == Resource.Layout.global_footer_layout) view.SetPadding(0, 600, 0, 0);
            return view;
        }

        /// <summary>
        /// Every holder's DataContext comes from GetItem, so the footer position receives the
        /// footer view model rather than an item from ItemsSource.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((IMvxRecyclerViewHolder)holder).DataContext = GetItem(position);
        }

        public override object GetItem(int position)
        {            
            if (IsFooterPosition(position)) return _footerViewModel;
            return base.GetItem(position);
        }

        public override int ItemCount
        {
            get
            {
                int footerResult = HasFooterToDisplay ? 1 : 0;
                // For example, 20 transactions with the footer shown give 21 items, and the footer
                // sits at position 20.
                return ItemsSource.Count() + footerResult;
            }
        }

        private bool IsFooterPosition(int position)
        {
            // Without the footer no position counts as the footer, so GetItem and GetItemViewType
            // treat every position as a transaction.
            if (HasFooterToDisplay) return position == ItemCount - 1;
            return false;
        }

        private void OnAllTransactionsLoaded(object sender, EventArgs e)
        {
            // The flag must be set before the notification, so that ItemCount already counts the
            // footer when its position is computed.
            HasFooterToDisplay = true;
            _footerViewModel.Start();
            // ItemCount already includes the footer here, so the footer is at ItemCount - 1.
            base.NotifyItemInserted(ItemCount - 1);
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // The HasFooterToDisplay check stops a second filter change from reporting a removal
            // when no footer is shown.
            if (args.PropertyName == "SelectedFilter" && HasFooterToDisplay)
            {                
                // The flag is cleared before the notify, so ItemCount points at the removed
                // footer.
                HasFooterToDisplay = false;
                // For example, with 20 transactions the footer was at position 20, and ItemCount
                // is 20 once the flag is cleared.
                NotifyItemRemoved(ItemCount);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Removing the handlers stops the view model from keeping this adapter alive through
            // its events and calling into it after disposal.
            if (disposing)
            {
                _transactionsViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
                _transactionsViewModel.AllTransactionsLoaded -= OnAllTransactionsLoaded;
            }
            base.Dispose(disposing);
        }
    }
}
