/*
 * Response wrapper holding one BettingPermission value from the web API model.
 */
using Sport.WebApi.Model;

namespace Sport.Apps.Core.WebApi
{
    public class BettingPermissionResponse
    {
        public BettingPermission BettingPermission { get; set; }
    }
}
