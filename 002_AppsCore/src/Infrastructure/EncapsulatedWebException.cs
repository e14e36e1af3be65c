/*
 * Wraps a WebException, reusing its message and keeping it as the inner exception.
 */
using System;
using System.Net;

namespace Apps.Core.Infrastructure
{
    public class EncapsulatedWebException : Exception
    {
        public EncapsulatedWebException(WebException exception)
            : base(exception.Message, exception)
        {
        }
    }
}
