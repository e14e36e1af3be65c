using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Events;

namespace Global.Core.ViewModels
{
    /// <summary>
    /// The reality-check pop-up: time played, winnings and losses; go on or log out.
    /// </summary>
    public interface IRealityCheckViewModel : IMvxDialogViewModel
    {
        void ClosePopup(LoggedOut obj);
    }
}
