namespace Apps.Core.Infrastructure
{
    /// <summary>
    /// Version state compared against the persisted value decides first install versus first launch
    /// after update.
    /// </summary>
    public interface IAppVersionService
    {
        /// <summary>
        /// An integer version, kept apart from the display string in CommercialVersion.
        /// </summary>
        int CurrentVersion { get; }

        string CommercialVersion { get; }

        /// <summary>
        /// Whether it is first install of the app,
        /// i.e. whether there is no value of App version
        /// persisted
        /// (including the case if the app is reinstalled).
        /// </summary>
        bool IsFirstInstall { get; }

        /// <summary>
        /// Whether it is first launch since update,
        /// i.e. whether the version of app is newer
        /// than persisted version.
        /// </summary>
        bool IsFirstLaunchAfterUpdate { get; }

        /// <summary>
        /// Lazily intialize this service.
        /// Provides support for IList of TimestampedDataDefinition to be accessible when intialization begins.
        /// Must be called before SaveCurrentVersion.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Save current version of app, i.e. the actual one.
        /// Must be called after DB is initialized and flushed
        /// if app has been updated.
        /// Must not be called, on first install
        /// as we don't care of which version is reinstalled
        /// and we don't want to flush DB at each restart.
        /// </summary>
        void SaveCurrentVersion();
    }
}
