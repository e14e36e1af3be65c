using Apps.Core.Infrastructure.Mvvm;
using Cirrious.MvvmCross.ViewModels;

namespace Global.Core.ViewModels
{
    /// <summary>
    /// The screen of the state of the user's identity documents.
    /// </summary>
    public interface IDocumentsViewModel : IMvxViewModel, INavigationViewModel
    {
    }
}
