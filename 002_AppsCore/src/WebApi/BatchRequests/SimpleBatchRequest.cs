/*
 * Holds an ordered batch of HTTP request descriptors, readable by enumeration or by position.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Apps.Core.WebApi.BatchRequests
{
    public class SimpleBatchRequest : IBatchRequest, IEnumerable<IHttpRequestDescriptor>
    {
        private readonly List<IHttpRequestDescriptor> _parameterizedRequestDescriptors;

        /// <summary>
        /// The arguments are copied into a new list, so later changes to the caller's array leave
        /// the batch unchanged; passing a null array makes the list constructor throw.
        /// </summary>
        public SimpleBatchRequest(params IHttpRequestDescriptor[] httpRequestDescriptors)
        {
            _parameterizedRequestDescriptors =
                new List<IHttpRequestDescriptor>(httpRequestDescriptors);
        }

        /// <summary>
        /// Yields descriptors lazily, in constructor argument order.
        /// </summary>
        public IEnumerator<IHttpRequestDescriptor> GetEnumerator()
        {
            if (_parameterizedRequestDescriptors != null)
            {
                foreach (var httpRequestDescriptor in _parameterizedRequestDescriptors)
                {
                    yield return httpRequestDescriptor;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Index is zero-based; outside 0 to count minus one, the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public IHttpRequestDescriptor GetParameterizedRequestDescriptor(Int32 index)
        {
            return _parameterizedRequestDescriptors[index];
        }
    }
}
