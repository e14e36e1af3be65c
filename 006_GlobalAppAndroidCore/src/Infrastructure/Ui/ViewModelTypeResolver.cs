/*
 * Finds a view model type by its tag. It scans the types defined in the presenter's view-model
 * assemblies in assembly order. It returns the first type whose GetTagName result equals the tag,
 * or null when none match.
 */
using System;
using System.Linq;
using Apps.Core.Infrastructure.Navigation;
using AppAndroid.Core.Infrastructure.Navigation;
using Global.Core.Infrastructure.Ui;

namespace Global.AppAndroid.Core.Infrastructure.Ui
{
    public class ViewModelTypeResolver : IViewModelTypeResolver
	{
        private readonly IDroidGlobalPresenter _globalPresenter;

        public ViewModelTypeResolver(IDroidGlobalPresenter globalPresenter)
		{
            _globalPresenter = globalPresenter;
		}

        public Type GeType(string viewModelTag)
        {
            return _globalPresenter.ViewModelsAssemblies.SelectMany(a => a.DefinedTypes).FirstOrDefault(t => t.GetTagName() == viewModelTag);
        }
	}
}
