/*
 * Contract for an object that can dispose a cancellation token it still holds.
 */
namespace Global.Core.ViewModels
{
    public interface ICancellable
    {
        void DisposePendingCancellationToken();
    }
}
