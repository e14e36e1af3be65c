/*
 * Tracks two separate flags, pre-visible and visible, each with a setter and a getter.
 */
namespace Apps.Core.Infrastructure.Mvvm
{
    public interface IVisible
    {
        void SetIsPreVisible(bool isLoaded);
        void SetIsVisible(bool isVisible);

        bool GetIsVisible();

        bool GetIsPreVisible();
    }
}
