/*
 * Returns the MvvmCross language binder to use for a given view model.
 */
using Cirrious.MvvmCross.Localization;

namespace Apps.Core.Infrastructure.Mvvm
{
    public interface IMvxLanguageBinderFactory
    {
        IMvxLanguageBinder Get(ViewModelBase viewModel);
    }
}
