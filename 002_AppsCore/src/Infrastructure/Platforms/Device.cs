/*
 * Lists platforms with explicit values; None is 0, so it is the default.
 */
namespace Apps.Core.Infrastructure.Platforms
{
    public enum Device
    {
        None = 0,

        Droid = 1,

        Touch = 2,

        WindowsPhone = 3
    }
}
