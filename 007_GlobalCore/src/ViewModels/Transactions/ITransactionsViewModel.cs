/*
 * Transaction list view-model contract with a load-more command, an observable Transactions
 * collection, an event for when all transactions are loaded, and property-change notification.
 */
using Cirrious.MvvmCross.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace Global.Core.ViewModels.Transactions
{
    public interface ITransactionsViewModel : IMvxViewModel, INotifyPropertyChanged
    {
        event EventHandler AllTransactionsLoaded;

        ICommand LoadMoreCommand { get; set; }

        ObservableCollection<ITransactionViewModel> Transactions { get; set; }
    }
}
