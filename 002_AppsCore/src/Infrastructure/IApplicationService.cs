/*
 * Exposes three flags telling whether the app runs as Fr, Pt or It.
 */
namespace Apps.Core.Infrastructure
{
    public interface IApplicationService
    {
        bool IsFr { get; }
        bool IsPt { get; }
        bool IsIt { get; }
    }
}
