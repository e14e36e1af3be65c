using System.Collections.Generic;
using System.Threading.Tasks;

namespace Apps.Core.Infrastructure.Data
{
    public interface ITimestampedDataProvider
    {
        /// <summary>
        /// Storages registered through Register; unregistered ones are ignored by FlushAll.
        /// </summary>
        List<ITimestampedDataStorage> Items { get; }

        /// <summary>
        /// Register the definition of timestamped data.
        /// </summary>
        /// <remarks>
        /// A timestamped data must be registered if we want to
        /// actively treat him for the flush, marketing Tracking...
        /// If not, then we can't depend of a scheduled task...
        /// </remarks>
        /// <param name="timestampedData">A data that must be timestamped</param>
        void Register(ITimestampedDataStorage timestampedData);

        /// <summary>
        /// Flushes every registered storage.
        /// </summary>
        Task FlushAll();

        /// <summary>
        /// Flush application data (timestamped and storage data)
        /// </summary>
        Task ResetAsync();
    }
}
