using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Global.Core.Infrastructure;

namespace Apps.Core.Infrastructure.Data
{
    /// <summary>
    /// The timestamped storages of the app, registered as each is built, so they can be flushed
    /// together (on a language change) or reset with the app's other data files.
    /// </summary>
    public class TimestampedDataProvider : ITimestampedDataProvider
    {
        private readonly IAppDataManager _appDataManager;

        public TimestampedDataProvider(IAppDataManager appDataManager)
        {
            _appDataManager = appDataManager;
        }

        public List<ITimestampedDataStorage> Items { get; } = new List<ITimestampedDataStorage>();

        public void Register(ITimestampedDataStorage timestampedData)
        {
            lock (Items)
            {
                if (!Items.Contains(timestampedData))
                    Items.Add(timestampedData);
            }
        }

        public Task FlushAll()
        {
            return Task.WhenAll(Snapshot().Select(storage => storage.FlushTablesAsync()));
        }

        public async Task ResetAsync()
        {
            await Task.WhenAll(Snapshot().Select(storage => storage.DropTablesAsync())).ConfigureAwait(false);
            _appDataManager.CleanThemAll();
        }

        private List<ITimestampedDataStorage> Snapshot()
        {
            lock (Items) return Items.ToList();
        }
    }
}
