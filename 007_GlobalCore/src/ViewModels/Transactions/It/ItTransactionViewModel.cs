/*
 * Wraps an ItTransactionModel for display by copying its stake and ticket references, stake id and
 * legacy flag. Its command opens the IItTicketViewModel dialog with a TicketNavigationArgs built
 * from the stake data. The command is enabled only when both references are non-empty.
 */
using System.Windows.Input;
using Apps.Core.Infrastructure.Commands;
using Global.Core.Domains.Account;
using Global.Core.Domains.Account.It;
using Global.Core.Domains.Translations;

namespace Global.Core.ViewModels.Transactions.It
{
    public class ItTransactionViewModel : TransactionBaseViewModel<ItTransactionModel>
    {
        private readonly ICommand _openTicketPopupCommand;

        public ICommand OpenTicketPopupCommand
        {
            get { return _openTicketPopupCommand; }
        }

        public string StakeReference { get; private set; }
        public string TicketReference { get; private set; }
        public int? StakeId { get; private set; }
        public bool IsLegacy { get; private set; }

        /// <summary>
        /// Prefers the stake reference. For example, StakeReference "" and TicketReference "T1"
        /// yield "T1".
        /// </summary>
        public string TransactionReference
        {
            get { return !string.IsNullOrEmpty(StakeReference) ? StakeReference : TicketReference; }
        }

        public ItTransactionViewModel(ItTransactionModel transactionModel, ITranslationService translationService)
            : base(transactionModel, translationService)
        {
            StakeReference = transactionModel.StakeReference;
            TicketReference = transactionModel.TicketReference;
            StakeId = transactionModel.StakeId;
            IsLegacy = transactionModel.IsLegacy;

            _openTicketPopupCommand = new Command(OpenTicketPopup, CanExecuteOpenTicketPopup);
        }

        private void OpenTicketPopup()
        {
            // A missing StakeId is sent as 0, because TicketNavigationArgs.StakeId is a
            // non-nullable int.
            var parameter = new TicketNavigationArgs
            {
                StakeId = StakeId ?? 0,
                StakeReference = StakeReference,
            };

            ShowDialogViewModel<IItTicketViewModel>(parameter);
        }

        private bool CanExecuteOpenTicketPopup()
        {
            // Both references must be present, although only StakeReference and StakeId go to the
            // dialog.
            return !string.IsNullOrEmpty(StakeReference) && !string.IsNullOrEmpty(TicketReference);
        }
    }

    /// <summary>
    /// Navigation payload for the ticket dialog.
    /// </summary>
    public class TicketNavigationArgs
    {
        public string StakeReference { get; set; }
        public int StakeId { get; set; }
    }
}
