/*
 * Marks data that carries an end date and a flag saying whether it needs refresh.
 */
using System;

namespace Apps.Core.Infrastructure.Data
{
    public interface ITimestamped
    {
        bool NeedsRefresh { get; }

        DateTime EndDate { get; }
    }
}
