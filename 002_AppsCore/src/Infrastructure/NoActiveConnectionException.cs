/*
 * Signals that there is no network connection; LoggerHelper registers its type as ignored.
 */
using System;

namespace Apps.Core.Infrastructure
{
    public class NoActiveConnectionException : Exception
    {
        public NoActiveConnectionException() : base("No active network connection")
        {
        }
    }
}
