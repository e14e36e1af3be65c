/*
 * Timestamped data file storage built entirely by the base class, from the name "SpTsDb", the
 * given file store, provider and logger, and a new contextualized key composer per instance.
 */
using Apps.Core.Infrastructure.Data;
using Apps.Core.Log;
using MvvmCross.Plugins.File;
using Global.Core.Infrastructure.Data;

namespace Sport.Apps.Core.Infrastructure.Data
{
    public class SportVolatileTimestampedDataFileStorage : TimestampedDataFileStorage, ISportVolatileTimestampedDataStorage
    {
        public SportVolatileTimestampedDataFileStorage(ITimestampedDataProvider timestampedDataProvider, IMvxFileStore fileStore, ILogger logger)
            : base("SpTsDb", fileStore, timestampedDataProvider, new ContextualizedTimestampedDataKeyComposer(), logger)
        {
        }
    }
}
