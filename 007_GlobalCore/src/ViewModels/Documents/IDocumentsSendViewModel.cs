using Apps.Core.Infrastructure.Mvvm;
using Cirrious.MvvmCross.ViewModels;

namespace Global.Core.ViewModels.Documents
{
    /// <summary>
    /// The screen that sends pictures of the identity documents.
    /// </summary>
    public interface IDocumentsSendViewModel : IMvxViewModel, INavigationViewModel
    {
    }
}
