using System.Reflection;
using Cirrious.MvvmCross.ViewModels;

namespace Global.AppAndroid.Core.Infrastructure
{
    /// <summary>
    /// What the global screens add to the app's presenter: their assemblies, and the requests for
    /// their view models, which are shown inside a GlobalActivity.
    /// </summary>
    public interface IDroidGlobalPresenter
    {
        Assembly[] AndroidViewsAssemblies { get; }
        Assembly[] ViewsAssemblies { get; }
        Assembly[] ViewModelsAssemblies { get; }
        bool CanHandleShow(MvxViewModelRequest request);
        bool CanHandleShow(IMvxViewModel viewModel);
        bool IsUniversRestriction(MvxViewModelRequest request);
        MvxViewModelRequest CreateIndirection(MvxViewModelRequest request);
        bool IsGlobalActivy { get; }
        bool HandleClose(IMvxViewModel viewModel);
    }
}
