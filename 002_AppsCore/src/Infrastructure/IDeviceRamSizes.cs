/*
 * Reports total and free RAM as strings, leaving their format to implementers.
 */
namespace Apps.Core.Infrastructure
{
    public interface IDeviceRamSizes
    {
        string Total { get; }

        string Free { get; }
    }
}
