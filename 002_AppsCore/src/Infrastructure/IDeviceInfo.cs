/*
 * Provides a formatted device description string and the OS version.
 */
namespace Apps.Core.Infrastructure
{
    public interface IDeviceInfo
    {
        string GetFormatted();

        string OSVersion { get; }
    }
}
