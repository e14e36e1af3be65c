namespace Apps.Core.Infrastructure.Navigation
{
    public interface INavigationInfo
    {
        /// <summary>
        /// Whether the current viewmodel is the root one.
        /// </summary>
        bool CurrentViewIsRoot { get; }
    }
}
