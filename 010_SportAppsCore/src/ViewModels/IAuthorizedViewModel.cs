namespace Sport.Apps.Core.ViewModels
{
    /// <summary>
    /// Marks a screen that shows the logged-in user's own data and closes when the user logs out.
    /// </summary>
    public interface IAuthorizedViewModel
    {
    }
}
