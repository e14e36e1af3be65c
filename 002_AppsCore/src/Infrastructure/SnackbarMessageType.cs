// ReSharper disable once CheckNamespace

namespace Apps.Core.Infrastructure
{
    public enum SnackbarMessageType
    {
        None = 0,

        Info = 1,
        Success = 2,
        Warning = 3,
        Error = 4,

        /// <summary>
        /// Urgent has no explicit value, so it takes the next one after Error, which is 5.
        /// </summary>
        Urgent
    }
}
