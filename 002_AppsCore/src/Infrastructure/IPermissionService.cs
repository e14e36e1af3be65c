/*
 * Answers synchronously whether the camera permission is currently allowed.
 */
namespace Apps.Core.Infrastructure
{
    public interface IPermissionService
    {
        bool IsCameraPermissionAllowed();
    }
}
