/*
 * View model for an alert notification: an id, a code, an active flag and a trad id.
 */
namespace Sport.WebApi.Model
{
    public class AlertNotificationVm
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public bool IsActive { get; set; }
        public int TradId { get; set; }
    }
}
