/*
 * Declares the deposit progress states and the reality-check contract: refresh the legal context,
 * read winnings and losses, get and answer a popup, record a continue or logout choice, and expose
 * the end date, the enabled flag and the user model.
 */
using System.Threading.Tasks;
using Global.Core.Domains.Legal;

namespace Global.Core.Domains.Account
{
    public enum DepositStates
    {
        NoDepositDone = 0,
        FirstDepositDone = 1,
        SecondDepositDone = 2,
    }

    public interface IRealityCheckService
    {
        Task RefreshLegalContextAsync();
        Task<UserWinningsAndLossesRealityCheck> GetWinningsLossessAsync();
        Task<string> GetPopupMessageAsync();
        /// <summary>
        /// The @ prefix lets the keyword continue serve as the parameter name.
        /// </summary>
        Task SetPopupResultAsync(bool @continue);
        void UpdateRealityCheckUserContinue();
        void UpdateRealityCheckUserLogOut();
        Task InitRealityCheckUserAsync();
        int GetEndDate();
        bool IsRealityCheckEnable();
        UserRealityCheckModel GetUserRealityCheckModel();
    }
}
