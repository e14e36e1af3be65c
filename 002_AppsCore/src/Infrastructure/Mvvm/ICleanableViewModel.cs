/*
 * Lets a view model release its resources through a CleanUp call.
 */
namespace Apps.Core.Infrastructure.Mvvm
{
    public interface ICleanableViewModel
    {
        void CleanUp();
    }
}
