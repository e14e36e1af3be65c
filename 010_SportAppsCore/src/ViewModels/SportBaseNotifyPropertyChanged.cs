/*
 * Base for notify-property-changed models that supply a localized text source to their bindings.
 */
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.MvvmCross.Localization;
using Cirrious.MvvmCross.ViewModels;

namespace Sport.Apps.Core.ViewModels
{
    public abstract class SportBaseNotifyPropertyChanged : MvxNotifyPropertyChanged, ITextSourceModel
    {
        public IMvxLanguageBinder TextSource
        {
            // Each get builds a new binder keyed by "Sport" and the runtime type's name, so each
            // subclass resolves its own texts.
            get { return new MvxLanguageBinder("Sport", GetType().Name); }
        }

        protected SportBaseNotifyPropertyChanged()
        {
        }
    }
}
