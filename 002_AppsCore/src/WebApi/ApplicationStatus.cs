/*
 * Holds a static foreground flag, starting true, that HttpClientWrapper checks before sending.
 */
namespace Apps.Core.WebApi
{
    public class ApplicationStatus
    {
        public delegate void RegisterStartedTimer(bool forceRefresh);

        public static bool IsAppForeGround = true;
    }
}
