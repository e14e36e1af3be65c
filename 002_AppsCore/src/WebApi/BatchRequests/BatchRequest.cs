/*
 * Collects HTTP request descriptors, each paired with its call arguments, in the order added, and
 * returns them by position or by enumeration so a batch can be walked with foreach.
 */
using System.Collections;
using System.Collections.Generic;
using Apps.Core.WebApi.CacheHttpAsync;

namespace Apps.Core.WebApi.BatchRequests
{
	public class BatchRequest : IBatchRequest, IEnumerable<IHttpRequestDescriptor>
	{
		private readonly List<IHttpRequestDescriptor> _parameterizedRequestDescriptors = new List<IHttpRequestDescriptor>();


		public void AddRequest(ICacheHttpRequestDescriptor httpRequestDescriptor, params object[] parameters)
		{
			// The arguments may be empty; the wrapper keeps them with the descriptor as one batch
			// entry.
			var descriptor = new ParameterizedRequestDescriptor(httpRequestDescriptor, parameters);
			_parameterizedRequestDescriptors.Add(descriptor);
		}

		// Implementation of the IEnumerable interface enables the "Foreach Support" trick
		// Defer to the wrapped List<IHttpRequestDescriptor>
		public IEnumerator<IHttpRequestDescriptor> GetEnumerator()
		{
			return _parameterizedRequestDescriptors.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator(); // defer to the strongly-typed GetEnumerator
		}

		public IHttpRequestDescriptor GetParameterizedRequestDescriptor(int index)
		{
			// An out-of-range index throws ArgumentOutOfRangeException from the list.
			return _parameterizedRequestDescriptors[index];
		}
	}
}
