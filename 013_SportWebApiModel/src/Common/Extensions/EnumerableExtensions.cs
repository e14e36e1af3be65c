using System;
using System.Collections.Generic;
using System.Linq;

namespace Sport.Common.Extensions
{
    public static class EnumerableExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        /// <summary>
        /// Whether there are count items or more; reads no further than that.
        /// </summary>
        public static bool HasAtLeast<T>(this IEnumerable<T> items, int count)
        {
            return items.Take(count).Count() == count;
        }

        /// <summary>
        /// A dictionary by key where the first item of a key wins over the later ones.
        /// </summary>
        public static Dictionary<TKey, TSource> ToDictionaryWithoutDuplicateKey<TSource, TKey>(this IEnumerable<TSource> items, Func<TSource, TKey> keySelector)
        {
            var dictionary = new Dictionary<TKey, TSource>();
            foreach (var item in items)
            {
                var key = keySelector(item);
                if (!dictionary.ContainsKey(key))
                    dictionary.Add(key, item);
            }
            return dictionary;
        }

        /// <summary>
        /// Adds the value to the list of the key, starting the list when the key is new.
        /// </summary>
        public static void AppendValueToList<TKey, TValue>(this IDictionary<TKey, List<TValue>> dictionary, TKey key, TValue value)
        {
            List<TValue> values;
            if (!dictionary.TryGetValue(key, out values))
                dictionary[key] = values = new List<TValue>();
            values.Add(value);
        }
    }
}
