/*
 * Async memoizing cache. For each key the value factory runs once until the key is removed, and
 * every caller shares the same task, including a faulted one. Wrapping each task in a thread-safe
 * Lazy means that if concurrent GetOrAdd calls create extra wrappers, only the stored one is ever
 * evaluated.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Apps.Core.WebApi.CacheHttpAsync
{
    public class CacheAsync<TKey, TValue>
    {
        private readonly Func<TKey,Task<TValue>> _valueFactory;
        private readonly ConcurrentDictionary<TKey,Lazy<Task<TValue>>> _map;

        public int Count { get { return _map?.Count ?? 0; } }

        public CacheAsync(Func<TKey,Task<TValue>> valueFactory)
        {
            if (valueFactory == null)
                throw new ArgumentNullException("valueFactory");
            _valueFactory = valueFactory;
            _map = new ConcurrentDictionary<TKey,Lazy<Task<TValue>>>();
        }

        /// <summary>
        /// On first request, it invokes the valueFactory to retrieve data
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public Task<TValue> this[TKey key]
        {
            get 
            { 
                // A null key returns a completed default without touching the dictionary, since
                // ConcurrentDictionary rejects null keys.
                return key == null
                  ? Task.FromResult(default(TValue))
                : _map.GetOrAdd(key, ValueFactory).Value; 
            }
        }

        private Lazy<Task<TValue>> ValueFactory(TKey toAdd)
        {
            return new Lazy<Task<TValue>>(() => _valueFactory(toAdd));
        }

        /// <summary>
        /// Returns false when the key is absent. A removed task keeps running, and callers already
        /// holding it still get its result.
        /// </summary>
        public bool Remove(TKey key)
        {
            Lazy<Task<TValue>> toRemove;
            return _map.TryRemove(key, out toRemove);
        }
    }
}
