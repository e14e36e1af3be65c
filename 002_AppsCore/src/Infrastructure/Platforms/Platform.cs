namespace Apps.Core.Infrastructure.Platforms
{
    /// <summary>
    /// The device the app runs on, set by the platform's setup.
    /// </summary>
    public static class Platform
    {
        public static Device Device { get; set; }
    }
}
