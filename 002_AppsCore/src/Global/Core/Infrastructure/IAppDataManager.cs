// ReSharper disable once CheckNamespace

namespace Global.Core.Infrastructure
{
    /// <summary>
    /// Enables AppDataManager to be cleaned without knowing it.
    /// </summary>
    public interface IAppDataManager
    {
        /// <summary>
        /// Clears every app data store without the caller knowing their types.
        /// </summary>
        void CleanThemAll();
    }
}
