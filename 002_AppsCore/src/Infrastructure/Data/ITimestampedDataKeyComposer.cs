/*
 * Turns a raw key into the composed key used for timestamped data.
 */
namespace Apps.Core.Infrastructure.Data
{
    public interface ITimestampedDataKeyComposer
    {
        string ComposeKey(string key);
    }
}
