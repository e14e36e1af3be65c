/*
 * Describes a stream: whether the user is eligible and it is available, its URL and hosting, the
 * client IP and an external id. The constructor creates Ratio, so it starts non-null with width
 * and height zero.
 */
namespace Sport.WebApi.Model
{
    public class StreamingVm : IStreamingVm
    {
        public bool IsUserEligible { get; set; }
        public bool IsAvailable { get; set; }
        public StreamingRatioVm Ratio { get; set; }
        public string Url { get; set; }
        public bool IsPlayerSelfHosted { get; set; }
        public string ClientIp { get; set; }
        public int ExternalId { get; set; }

        public StreamingVm()
        {
            Ratio = new StreamingRatioVm();
        }
    }
}
