/*
 * User context for the Italian site that adds the AAMS identity and the last login date to the
 * base context. They are filled from two sources, a user model received from the server and a
 * saved context state, each time after the base has copied its own fields. User info updates also
 * set Balance from TotalBalance.
 */
using System;
using Apps.Core.Infrastructure;
using Global.Core.Infrastructure.Settings;
using Global.Core.Infrastructure.StateMachine;

namespace Global.Core.Domains.Auth.It
{
    public class ItUserContext : BaseUserContext<ItUserModel, ItUserInfoModel, ItUserContextState>, IItUserContext
    {
        /// <summary>
        /// Filled from the user model's LastLoginDateIso or from a saved state.
        /// </summary>
        public DateTime? LastLoginDate { get; set; }

        /// <summary>
        /// Server text for the last login. The JSON converter prefers it over LastLoginDate when it
        /// is not blank.
        /// </summary>
        public string LastLoginDateString { get; set; }

        /// <summary>
        /// Replaced with a new object on every model or state load, so after one load it is never
        /// null. Its fields are null when the source has no AAMS data.
        /// </summary>
        public ItContextAamsInfo Aams { get; protected set; }

        public ItUserContext(IMessenger messenger, IGlobalSettings globalSettings, IApplicationStateMachineService applicationStateMachineService, ICurrencyService currencyService, IUserContextStateService userContextStateService)
            : base(messenger, globalSettings, applicationStateMachineService, currencyService, userContextStateService)
        {
            this.Language = new ItLanguageModel();
        }

        protected override void SetValuesFromUserModel(ItUserModel itUserModel)
        {
            base.SetValuesFromUserModel(itUserModel);

            // Built even when itUserModel.Aams is null, so readers need only check the fields and
            // not Aams itself.
            Aams = new ItContextAamsInfo
            {
                FullName = itUserModel.Aams != null ? itUserModel.Aams.FullName : null,
                FiscalCode = itUserModel.Aams != null ? itUserModel.Aams.FiscalCode : null,
                GamingAccount = itUserModel.Aams != null ? itUserModel.Aams.GamingAccount : null
            };

            this.LastLoginDate = itUserModel.LastLoginDateIso;
            this.LastLoginDateString = itUserModel.LastLoginDate;
        }

        protected override void SetValueFromUserContextState(ItUserContextState state)
        {
            base.SetValueFromUserContextState(state);

            // Same rule as for the user model: a state without Aams still gives an object with
            // null fields.
            Aams = new ItContextAamsInfo
            {
                FullName = state.Aams != null ? state.Aams.FullName : null,
                FiscalCode = state.Aams != null ? state.Aams.FiscalCode : null,
                GamingAccount = state.Aams != null ? state.Aams.GamingAccount : null
            };

            this.LastLoginDate = state.LastLoginDate;
            this.LastLoginDateString = state.LastLoginDateString;
        }

        protected override void SetUserInfoModelValues(ItUserInfoModel model)
        {
            // A null model leaves both base values and Balance unchanged. Otherwise the base runs
            // first and Balance is then overwritten.
            if (model == null)
                return;

            base.SetUserInfoModelValues(model);

            // Uses TotalBalance, not RealMoney. A null TotalBalance is assigned as it is.
            this.Balance = model.TotalBalance;
        }
    }
}
