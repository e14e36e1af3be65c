/*
 * Messenger messages for the app going to the background or the foreground, and for a language
 * change; only the language message carries data beyond its sender.
 */
using MvvmCross.Plugins.Messenger;

namespace Apps.Core.Infrastructure.Messages
{
    public class AppInBackgroundMessage : MvxMessage
    {
        public AppInBackgroundMessage(object sender)
            : base(sender)
        {
        }
    }

    public class AppInForegroundMessage : MvxMessage
    {
        public AppInForegroundMessage(object sender)
            : base(sender)
        {
        }
    }

    /// <summary>
    /// The user's language changed; texts are to be read again.
    /// </summary>
    public class LanguageChanged : MvxMessage
    {
        /// <summary>
        /// ViewModelBase subscribes to this message and raises TextSource changed on each view
        /// model.
        /// </summary>
        public LanguageChanged(object sender, string siteCode, string languageCode)
            : base(sender)
        {
            SiteCode = siteCode;
            LanguageCode = languageCode;
        }

        public string SiteCode { get; private set; }

        public string LanguageCode { get; private set; }
    }
}
