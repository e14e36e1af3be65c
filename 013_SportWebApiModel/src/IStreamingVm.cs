namespace Sport.WebApi.Model
{
    public interface IStreamingVm
    {
        /// <summary>
        /// IsUserEligible and IsAvailable are independent flags, so any combination of the two can
        /// be set.
        /// </summary>
        bool IsUserEligible { get; set; }

        bool IsAvailable { get; set; }

        StreamingRatioVm Ratio { get; set; }

        /// <summary>
        ///     Url of Wamcast server if IsUserEligible is true
        ///     if false you can put something
        /// </summary>
        string Url { get; set; }

        /// <summary>
        ///     If true the server is hosted at the client team
        /// </summary>
        bool IsPlayerSelfHosted { get; set; }

        /// <summary>
        ///     Client ip present in the front-end request
        /// </summary>
        string ClientIp { get; set; }

        /// <summary>
        ///     Id in the Bwin system for streaming requests
        /// </summary>
        int ExternalId { get; set; }
    }
}
