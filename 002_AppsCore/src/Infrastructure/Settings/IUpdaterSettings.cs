/*
 * Holds a read-write flag telling whether the updater is already set.
 */
namespace Apps.Core.Infrastructure.Settings
{
    public interface IUpdaterSettings
    {
        bool IsUpdaterAlreadySet { get; set; }
    }
}
