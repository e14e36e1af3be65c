/*
 * An observable collection that also re-raises each item's PropertyChanged as its own
 * ItemPropertyChanged event. It keeps exactly one handler attached per item by hooking collection
 * changes: adds subscribe, removes unsubscribe, and replaces do both. ClearItems unsubscribes
 * every item before the base class clears them, because the resulting notification carries no old
 * items to unhook.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Apps.Core.Infrastructure
{
    public class ItemsChangeObservableCollection<T> : ObservableCollection<T> where T : class, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised with the changed item and the original event args; the item is null if the sender
        /// is not a T.
        /// </summary>
        public event PropertyChangedEventHandler<T> ItemPropertyChanged;

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Move keeps the same items, so it needs no handler change, and clearing is handled in
            // ClearItems.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                RegisterPropertyChanged(e.NewItems);
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                UnRegisterPropertyChanged(e.OldItems);
            }
            else if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                UnRegisterPropertyChanged(e.OldItems);
                RegisterPropertyChanged(e.NewItems);
            }

            // Handlers are updated before subscribers are told of the change.
            base.OnCollectionChanged(e);
        }

        protected override void ClearItems()
        {
            UnRegisterPropertyChanged(this);
            base.ClearItems();
        }

        private void RegisterPropertyChanged(IList items)
        {
            foreach (INotifyPropertyChanged item in items)
            {
                // Null items may be stored in the collection and are skipped here.
                if (item != null)
                {
                    item.PropertyChanged += OnItemPropertyChanged;
                }
            }
        }

        private void UnRegisterPropertyChanged(IList items)
        {
            foreach (INotifyPropertyChanged item in items)
            {
                if (item != null)
                {
                    item.PropertyChanged -= OnItemPropertyChanged;
                }
            }
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ItemPropertyChanged != null) ItemPropertyChanged(sender as T, e);
        }
    }
}
