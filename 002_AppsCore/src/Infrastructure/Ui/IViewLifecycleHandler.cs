/*
 * Receives view lifecycle callbacks for create, show, hide and finish.
 */
namespace Apps.Core.Infrastructure.Ui
{
    public interface IViewLifecycleHandler
    {
        void OnCreate();

        void OnShow();

        void OnHide();

        void OnFinish();
    }
}
