/*
 * Raised to make ErrorHandler treat an error as fatal.
 */
namespace Apps.Core.Infrastructure
{
    using System;

    public class FatalException : Exception
    {
        public FatalException(string message)
            : base(message)
        {
        }
    }
}
