using System.Collections.Generic;
using System.Reflection;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.ViewModels;

namespace Apps.Core.ViewModels
{
    /// <summary>
    /// Registers the finder that gives each view the view model it shows, looked up in the given
    /// view-model assemblies with the given view-to-view-model naming.
    /// </summary>
    public static class ViewModelTypeFinderInitializer
    {
        public static void Initialize(IEnumerable<Assembly> viewModelAssemblies, IMvxNameMapping viewToViewModelNaming)
        {
            Mvx.RegisterSingleton<IMvxViewModelTypeFinder>(new MvxViewModelViewTypeFinder(viewModelAssemblies, viewToViewModelNaming));
        }
    }
}
