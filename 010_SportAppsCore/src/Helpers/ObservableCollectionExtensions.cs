using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Sport.Apps.Core.Helpers
{
    public static class ObservableCollectionExtensions
    {
        /// <summary>
        /// Adds the items one by one, in their order.
        /// </summary>
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }

        /// <summary>
        /// Adds the item unless it is null, e.g. a line that could not be built.
        /// </summary>
        public static void AddSafely<T>(this ObservableCollection<T> collection, T item) where T : class
        {
            if (item != null)
                collection.Add(item);
        }
    }
}
