namespace Apps.Core.Infrastructure.Settings
{
    /// <summary>
    /// Interface for instanciating container.
    /// </summary>
    public interface IAppSettings
    {
        /// <summary>
        /// Read and write settings persisted between launches.
        /// </summary>
        string PhoneCultureName { get; set; }

        int ChangeSetNumber { get; set; }

        string LanguageCode { get; set; }
    }
}
