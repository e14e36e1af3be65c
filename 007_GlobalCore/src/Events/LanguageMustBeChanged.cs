/*
 * Messenger message carrying the language model that subscribers should switch to; the model is
 * set in the constructor and cannot be reassigned from outside.
 */
using Global.Core.Domains.Language;
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Events
{
    public class LanguageMustBeChanged : MvxMessage
    {
        public LanguageModel LanguageModel { get; private set; }

        public LanguageMustBeChanged(object sender, LanguageModel languageModel)
            : base(sender)
        {
            LanguageModel = languageModel;
        }
    }
}
