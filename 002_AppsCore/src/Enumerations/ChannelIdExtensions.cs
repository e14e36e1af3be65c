namespace Apps.Core.Enumerations
{
    public static class ChannelIdExtensions
    {
        /// <summary>
        /// The application behind a channel number, for example 8 gives EvsavelFrAndroidApp.
        /// </summary>
        public static ChannelId GetApplicationId(this int channelId)
        {
            return (ChannelId)channelId;
        }
    }
}
