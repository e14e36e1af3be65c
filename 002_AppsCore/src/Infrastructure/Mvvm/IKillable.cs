namespace Apps.Core.Infrastructure.Mvvm
{
    /// <summary>
    /// Implemented by viewmodel which can be removed from navigation stack
    /// without being displayed.
    /// </summary>
    public interface IKillable
    {
        /// <summary>
        /// Removes this view model from the navigation stack.
        /// </summary>
        void KillMe();
    }
}
