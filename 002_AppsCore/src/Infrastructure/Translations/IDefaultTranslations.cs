namespace Apps.Core.Infrastructure.Translations
{
    public interface IDefaultTranslations
    {
        /// <summary>
        /// Texts available before downloaded translations exist.
        /// </summary>
        string NetworkIsMandatoryForFirstLaunch { get; }

        string Error { get; }

        string Retry { get; }

        string Close { get; }

        string FatalError { get; }

        string FatalErrorTitle { get; }

        /// <summary>
        /// To be displayed when a HandleAndAllowRetry is unable to fix the process.
        /// </summary>
        string ApiError { get; }

        /// <summary>
        /// The full default translation text for the given universe.
        /// </summary>
        string DefaultFullTranslations(Universes universe);
    }
}
