/*
 * Runs a per-session reality check for the logged-in user. It copies the legal setting from
 * ILegalService into the shared UserRealityCheck model and adds up winnings and losses for the
 * movements after the last known movement id. From these it builds a translated popup text with
 * losses, winnings and elapsed minutes. InitRealityCheckUserAsync has to run after authentication
 * before the other methods see an enabled check. GetPopupMessageAsync refreshes the totals first,
 * SetPopupResultAsync either logs out or restarts the cycle, GetEndDate turns cooldown and cycle
 * start into a delay in milliseconds, and UpdateRealityCheckUserLogOut clears the model so the
 * next login starts over.
 */
using System;
using System.Threading.Tasks;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Legal;
using Global.Core.Domains.Translations;
using Global.Core.Helpers;
using Apps.Core.Infrastructure;

namespace Global.Core.Domains.Account
{
    public class RealityCheckService : IRealityCheckService
    {
        private readonly IUserContext _userContext;
        private readonly IAuthService _authService;
        private readonly ILegalService _legalService;
        private readonly ITranslationService _translationService;
        private readonly IErrorHandler _errorHandler;
        /// <summary>
        /// The only model every method reads and writes. It is readonly and created in the
        /// constructor, so callers of GetUserRealityCheckModel hold this same instance and see its
        /// fields change in place.
        /// </summary>
        public readonly UserRealityCheckModel UserRealityCheck;

        /// <summary>
        /// Last setting fetched by RefreshLegalContextAsync. It is null until a fetch returns a
        /// context, and a null context leaves the previous value in place.
        /// </summary>
        private UserRealityCheckLegalSetting _userRealityCheckLegalSetting;

        public RealityCheckService(IUserContext userContext, IAuthService authService, ILegalService legalService, ITranslationService translationService, IErrorHandler errorHandler)
        {
            _userContext = userContext;
            _authService = authService;
            _errorHandler = errorHandler;
            _translationService = translationService;
            _legalService = legalService;
            UserRealityCheck = new UserRealityCheckModel();
        }

        public async Task RefreshLegalContextAsync()
        {
            var legalContext = await _legalService.GetLegalContextAsync(System.Threading.CancellationToken.None);
            if (legalContext != null)
            {
                this._userRealityCheckLegalSetting = legalContext.UserRealityCheckLegalSetting;
            }
        }

        public UserRealityCheckModel GetUserRealityCheckModel()
        {
            return this.UserRealityCheck;
        }
        
        public async Task<UserWinningsAndLossesRealityCheck> GetWinningsLossessAsync()
        {
            // Asks only for movements after LastMvtId. Before initialisation LastLoginDate is
            // null, so default(DateTime), the minimum date, is sent.
            var result = await _legalService.GetRealityCheckTransactionsAsync(System.Threading.CancellationToken.None, UserRealityCheck.LastMvtId, UserRealityCheck.LastLoginDate.GetValueOrDefault());
            
            if (result != null)
            {
                // Totals add up across calls and storing LastMvtId keeps movements from being
                // counted twice. Example: Losses 10 plus a result with Losses 5 gives 15. A null
                // result changes nothing.
                UserRealityCheck.LastMvtId = result.LastMvtId;
                UserRealityCheck.Losses += result.Losses;
                UserRealityCheck.Winnings += result.Winnings;
            }

            return result;
        }

        public async Task<string> GetPopupMessageAsync()
        {
            try
            {
                // Refreshes the totals first so the message includes the latest movements. The
                // return value is not needed because the totals are read from UserRealityCheck
                // below.
                await this.GetWinningsLossessAsync();

                //Check si l'option est activé
                var minutes = 0.0;
                // Elapsed time is measured from the legal setting's login date, not from
                // UserRealityCheck.LastLoginDate. It stays 0 when the check is off or that date is
                // missing.
                if (IsRealityCheckEnable() && _userRealityCheckLegalSetting.LastLoginDate.HasValue)
                {
                    var endTime = DateTime.UtcNow;
                    // Example: a login at 10:00:00 UTC and now 10:44:40 gives 44.67 minutes, which
                    // rounds to 45.
                    minutes = Math.Round(endTime.Subtract(_userRealityCheckLegalSetting.LastLoginDate.GetValueOrDefault().ToUniversalTime()).TotalMinutes);
                }
                //Generate message
                var l = (decimal)UserRealityCheck.Losses;
                var w = (decimal)UserRealityCheck.Winnings;
                string mess = _translationService.Get("global", "PopUpTransactionDesc");
                // Fills the {{losses}}, {{winnings}} and {{time}} placeholders of the template and
                // removes CRLF pairs. The minutes are written with the current culture.
                mess = mess.Replace("{{losses}}", l.FormatAmountWithDevise()).Replace("{{winnings}}", w.FormatAmountWithDevise()).Replace("{{time}}", minutes.ToString()).Replace("\r\n", "");
                return mess;
            }
            catch (Exception ex)
            {
                // Any failure in the fetch, the translation or the formatting is passed to the
                // error handler, and the caller gets an empty string instead of an exception.
                _errorHandler.Handle(ex);
            }

            return string.Empty;
        }
        
        /// <summary>
        /// A false answer logs the user out. A true answer restarts the cycle, but only while the
        /// check is enabled and shown.
        /// </summary>
        public async Task SetPopupResultAsync(bool @continue)
        {
            if (!@continue)
            {
                await _authService.LogoutAsync(System.Threading.CancellationToken.None);
            }
            else
            {
                UpdateRealityCheckUserContinue();
            }
        }

        public void UpdateRealityCheckUserContinue()
        {
            if (UserRealityCheck != null && UserRealityCheck.Enable)
            {
                if (UserRealityCheck.ShowPopup)
                {
                    // Moves the cycle start to now, so the next cooldown is counted from the
                    // moment the user chose to continue.
                    UserRealityCheck.LastLoginDate = DateTime.UtcNow;
                }
            }
        }

        public void UpdateRealityCheckUserLogOut()
        {
            if (UserRealityCheck != null && UserRealityCheck.Enable)
            {
                if (UserRealityCheck.ShowPopup)
                {
                    // Clears the totals, the movement id, the start date and Initialized so the
                    // next InitRealityCheckUserAsync sets everything up again. All of this is
                    // skipped when Enable or ShowPopup is false.
                    UserRealityCheck.LastLoginDate = null;
                    UserRealityCheck.LastMvtId = 0;
                    UserRealityCheck.Losses = 0;
                    UserRealityCheck.Winnings = 0;
                    UserRealityCheck.Initialized = false;

                }
            }
        }

        public async Task InitRealityCheckUserAsync()
        {
            try
            {
                // Does nothing for anonymous users or once Initialized is true. If the setting is
                // missing or disabled, Initialized stays false and later calls fetch the context
                // again.
                if (_userContext.Authenticated && !UserRealityCheck.Initialized)
                {
                    //Legal Context
                    await this.RefreshLegalContextAsync();
                    if (_userRealityCheckLegalSetting != null && _userRealityCheckLegalSetting.IsEnabled && _userRealityCheckLegalSetting.ShowPopup)
                    {
                        // First setup: the cycle starts at the server's login date converted to
                        // UTC, and a missing cooldown becomes 0.
                        if (!UserRealityCheck.LastLoginDate.HasValue)
                        {
                            UserRealityCheck.LastLoginDate = _userRealityCheckLegalSetting.LastLoginDate.GetValueOrDefault().ToUniversalTime();
                            UserRealityCheck.Cooldown = _userRealityCheckLegalSetting.CooldownTime.GetValueOrDefault();
                            UserRealityCheck.Enable = _userRealityCheckLegalSetting.IsEnabled;
                            UserRealityCheck.ShowPopup = _userRealityCheckLegalSetting.ShowPopup;
                        }
                        // A changed cooldown or ShowPopup restarts the cycle at now. Right after
                        // first setup both values already match, so the server login date is kept.
                        if ((UserRealityCheck.Cooldown != _userRealityCheckLegalSetting.CooldownTime.GetValueOrDefault()) || (UserRealityCheck.ShowPopup != _userRealityCheckLegalSetting.ShowPopup))
                        {
                            UserRealityCheck.LastLoginDate = DateTime.UtcNow;
                        }
                        UserRealityCheck.Cooldown = _userRealityCheckLegalSetting.CooldownTime.GetValueOrDefault();
                        UserRealityCheck.Enable = _userRealityCheckLegalSetting.IsEnabled;
                        UserRealityCheck.ShowPopup = _userRealityCheckLegalSetting.ShowPopup;
                        UserRealityCheck.Initialized = true;
                    }
                }
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }

        public int GetEndDate()
        {
            try
            {
                var startTime = UserRealityCheck.LastLoginDate.GetValueOrDefault();
                var endTime = DateTime.UtcNow;
                // Milliseconds since the cycle start, modulo the cycle length, give the position
                // in the current cycle. Example: cooldown 60 and 150 minutes elapsed gives
                // 9,000,000 % 3,600,000 = 1,800,000, so 1,800,000 ms remain and 1,805,000 is
                // returned. A cooldown of 0 divides by zero, and the fallback is returned.
                var passedMillisecondsFromLastYHCycle = (int)((long)endTime.Subtract(startTime).TotalMilliseconds % (UserRealityCheck.Cooldown * 60000));
                var timeToNextYHCycle = (UserRealityCheck.Cooldown * 60000) - passedMillisecondsFromLastYHCycle;
                // Adds five seconds past the cycle boundary.
                var endDate = timeToNextYHCycle + 5000;
                return endDate;
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
            // Fallback after any error: 300,000 ms, which is five minutes.
            return 300000;
        }

        public bool IsRealityCheckEnable()
        {
            // Both Enable and ShowPopup must be true. Only InitRealityCheckUserAsync sets them.
            return UserRealityCheck != null && UserRealityCheck.Enable && UserRealityCheck.ShowPopup;
        }
    }
}
