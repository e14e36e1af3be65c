using System;
using Global.Core.Translation;

namespace Global.Core.Domains.Auth
{
    public partial class BaseLoginState<TLoginModel, TUserModel>
    {
        /// <summary>
        /// The key of the text to show for the status. A user who closed the account gets the
        /// temporary or permanent wording (a reactivation date makes it temporary), with the
        /// balance variant when money is left. An unknown error status gets the generic error; a
        /// successful login or a recap needs no text.
        /// </summary>
        private string DetermineMessageCode()
        {
            if (IsAuthenticated || NeedRecap)
                return null;

            if (string.Equals(Status, "AccountDeactivatedByUser", StringComparison.OrdinalIgnoreCase)
                || string.Equals(Status, "AccountBlocked", StringComparison.OrdinalIgnoreCase))
            {
                var isTemporary = User != null && User.ReactivationDate.HasValue;
                var hasBalance = User != null && User.Balance > 0;
                if (isTemporary)
                    return hasBalance ? TranslationValues.Login.Messages.LoginAccountDeactivatedByUserTempWithBalance : TranslationValues.Login.Messages.LoginAccountDeactivatedByUserTemp;
                return hasBalance ? TranslationValues.Login.Messages.LoginAccountDeactivatedByUserPermWithBalance : TranslationValues.Login.Messages.LoginAccountDeactivatedByUserPerm;
            }

            string messageCode;
            return Status != null && StatusSimpleMessagesMap.TryGetValue(Status, out messageCode)
                ? messageCode
                : StatusSimpleMessagesMap["Error"];
        }
    }
}
