/*
 * Keeps timestamped data in files. It differs from the volatile variant only in the name
 * "SpTsDbStatic" handed to the base class and in IsStatic, which always returns true.
 */
using Apps.Core.Infrastructure.Data;
using Apps.Core.Log;
using MvvmCross.Plugins.File;
using Global.Core.Infrastructure.Data;

namespace Sport.Apps.Core.Infrastructure.Data
{
    public class SportStaticTimestampedDataFileStorage : TimestampedDataFileStorage, ISportStaticTimestampedDataStorage
    {
        public SportStaticTimestampedDataFileStorage(ITimestampedDataProvider timestampedDataProvider, IMvxFileStore fileStore, ILogger logger)
            : base("SpTsDbStatic", fileStore, timestampedDataProvider, new ContextualizedTimestampedDataKeyComposer(), logger)
        {
        }

        public bool IsStatic
        {
            get { return true; }
        }
    }
}
