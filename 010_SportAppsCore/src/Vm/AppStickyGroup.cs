/*
 * Observable collection of items that also carries a key, such as a header shown above them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Sport.Apps.Core.Vm
{
    public class AppStickyGroup<TK, T> : ObservableCollection<T>
    {
        public TK Key { get; private set; }

        public AppStickyGroup(TK key, IEnumerable<T> items)
        {
            Key = key;
            // Items are added to the inner list directly, so no collection-changed event fires
            // while it is filled.
            foreach (var item in items) Items.Add(item);
        }
    }
}
