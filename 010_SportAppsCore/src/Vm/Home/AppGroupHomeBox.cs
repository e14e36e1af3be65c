/*
 * An observable collection tagged with a read-only key and filled once in the constructor. Items
 * go straight into the inner Items list, so no change notifications fire during the fill. The
 * items sequence must not be null.
 */
using System.Collections.Generic;
using Apps.Core.Infrastructure.Commands;
using Sport.Apps.Core.Vm.Flat;

namespace Sport.Apps.Core.Vm.Home
{
    public class AppGroupHomeBox<TK, T> : System.Collections.ObjectModel.ObservableCollection<T>
    {
        public TK Key { get; private set; }

        public AppGroupHomeBox(TK key, IEnumerable<T> items)
        {
            Key = key;
            foreach (var item in items)
                this.Items.Add(item);
        }
    }

}
