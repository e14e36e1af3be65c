/*
 * Records each handler next to its source as it is attached through the given subscribe action, so
 * the handlers can later be detached through the unsubscribe action. They can be detached for one
 * source or for all sources at once. A source stays in the dictionary only until its handlers are
 * removed.
 */
using System;
using System.Collections.Generic;

namespace Sport.Apps.Core.Helpers
{
    /// <summary>
    /// Keeps the handlers attached to each source through the given add and remove actions, so
    /// handlers built as closures can be detached later: per source, or all at once.
    /// </summary>
    public class EventHandlerSubscriptionManager<TSource, THandler> where TSource : class where THandler : class
    {
        private readonly Action<TSource, THandler> _subscribe;
        private readonly Action<TSource, THandler> _unsubscribe;
        /// <summary>
        /// Sources are matched by their own Equals and GetHashCode.
        /// </summary>
        private readonly Dictionary<TSource, List<THandler>> _handlersBySource = new Dictionary<TSource, List<THandler>>();

        public EventHandlerSubscriptionManager(Action<TSource, THandler> subscribe, Action<TSource, THandler> unsubscribe)
        {
            _subscribe = subscribe;
            _unsubscribe = unsubscribe;
        }

        public void Subscribe(TSource source, THandler handler)
        {
            List<THandler> handlers;
            if (!_handlersBySource.TryGetValue(source, out handlers))
                _handlersBySource[source] = handlers = new List<THandler>();
            _subscribe(source, handler);
            // The same handler added twice is recorded twice, so the unsubscribe action runs twice
            // for it.
            handlers.Add(handler);
        }

        public void UnsubscribeEvents(TSource source)
        {
            List<THandler> handlers;
            if (!_handlersBySource.TryGetValue(source, out handlers))
                return;
            foreach (var handler in handlers)
                _unsubscribe(source, handler);
            _handlersBySource.Remove(source);
        }

        public void UnsubscribeAllEvents()
        {
            // Iterates over a copy of the keys, because UnsubscribeEvents removes entries and
            // changing the dictionary during enumeration throws.
            foreach (var source in new List<TSource>(_handlersBySource.Keys))
                UnsubscribeEvents(source);
        }
    }
}
