using Apps.Core.Infrastructure.Mvvm;
using Cirrious.MvvmCross.ViewModels;

namespace Global.Core.ViewModels
{
    /// <summary>
    /// The account screen: balances, account menu, deposit, withdrawal and logout.
    /// </summary>
    public interface IAccountViewModel : IMvxViewModel, INavigationViewModel
    {
    }
}
