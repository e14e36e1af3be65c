/*
 * Messenger notice that TranslationService publishes after refilling its translation cache, with
 * the service as sender.
 */
using Apps.Core.WebApi;
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Domains.Translations
{
    public class TranslationsReadyMessage : MvxMessage
    {
        public TranslationsReadyMessage(object sender)
            : base(sender)
        {
        }
    }
}
