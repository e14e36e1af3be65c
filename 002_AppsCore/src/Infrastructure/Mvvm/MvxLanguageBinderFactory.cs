/*
 * Creates a language binder keyed by the first segment of the view model's full type name and its
 * short type name. For A.B.HomeViewModel, these are "A" and "HomeViewModel".
 */
using System.Linq;
using Cirrious.MvvmCross.Localization;

namespace Apps.Core.Infrastructure.Mvvm
{
    class MvxLanguageBinderFactory : IMvxLanguageBinderFactory
    {
        public IMvxLanguageBinder Get(ViewModelBase viewModel)
        {
            var type = viewModel.GetType();
            var namesparces = type.FullName.Split('.');
            return new MvxLanguageBinder(namesparces.First(), type.Name);
        }
    }
}
