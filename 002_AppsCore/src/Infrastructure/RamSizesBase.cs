/*
 * Holds total and free RAM as strings that subclasses set.
 */
namespace Apps.Core.Infrastructure
{
    public abstract class RamSizesBase : IDeviceRamSizes
    {
        public string Total { get; protected set; }
        public string Free { get; protected set; }

        protected RamSizesBase()
        {
        }
    }
}
