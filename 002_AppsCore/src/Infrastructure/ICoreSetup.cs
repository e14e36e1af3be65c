namespace Apps.Core.Infrastructure
{
    /// <summary>
    /// Contains CrossCore related tweak.
    /// Depend on app.
    /// </summary>
    public interface ICoreSetup
    {
        /// <summary>
        /// Per-app platform setup; the order relative to TechnicalErrorHandling is left to the
        /// implementation.
        /// </summary>
        void SetPlatform();

        /// <summary>
        /// The objective of this method is to setup error handling
        /// for any exception that would be thrown asynchronously.
        /// </summary>
        void TechnicalErrorHandling();
    }
}
