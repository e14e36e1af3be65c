/*
 * A placeholder row for the cash-out list when there are no cash-out bets to show; its text and
 * calendar link depend on an authentication flag fixed in the constructor. Authenticated users get
 * a "no cash-out bets" message and a calendar link whose command publishes
 * CashOutNoBetsClickMessage. Anonymous users get a login prompt, an empty link text and a disabled
 * command.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using MvvmCross.Plugins.Messenger;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Messages;
using Sport.Business.Enumerations.Translations;

namespace Sport.Apps.Core.Vm.Flat.CashOut
{
    public class AppFlatCashOutNoBets : AppFlatLine
    {
        private IMessenger _messenger;

        /// <summary>
        /// Determines whether the user is authenticated.
        /// </summary>
        public bool IsAuthenticated { get; private set; }

        private IMessenger Messenger { get { return _messenger ?? (_messenger = Mvx.Resolve<IMessenger>()); } }

        public AppSportTranslationVm TextTranslationKey
        {
            get
            {              
                // A new translation view model is created on every read, and IsAuthenticated picks
                // which key it wraps.
                return IsAuthenticated
                    ? new AppSportTranslationVm(SportMobileTranslationKeys.NoCashoutBetsAvailable, null)
                    : new AppSportTranslationVm(SportMobileTranslationKeys.PleaseLoginToSeeYourCashoutBets, null);
            }
        }

        public bool IsCalendarLinkVisible
        {
            get { return IsAuthenticated; }
        }

        public string CalendarLinkText
        {
            // Returns an empty string when not authenticated, in step with IsCalendarLinkVisible
            // being false.
            get { return IsAuthenticated ? SportMobileTranslationKeys.CashoutCalendarLinkText.Translate() : string.Empty; }
        }

        public AppFlatCashOutNoBets(bool isAuthenticated)
            : base(FlatLineIdSport.CashOutNoBets)
        {
            IsAuthenticated = isAuthenticated;
        }

        private IMvxCommand _displayCalendarTabCommand;

        public IMvxCommand DisplayCalendarTabCommand
        {
            get
            {
                // Can-execute follows IsCalendarLinkVisible; IsAuthenticated is only set in the
                // constructor, so the command's enabled state stays the same for the row's
                // lifetime.
                return _displayCalendarTabCommand ??
                       (_displayCalendarTabCommand =
                           new Command(
                               () => Messenger.Publish(new CashOutNoBetsClickMessage(this)),
                               () => IsCalendarLinkVisible));
            }
        }
    }
}
