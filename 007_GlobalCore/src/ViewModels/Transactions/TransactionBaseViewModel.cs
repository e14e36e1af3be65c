/*
 * Turns a transaction model into display strings: the date, the formatted credit and debit
 * amounts, and a label chosen by the transaction's Code. The constructor fills every property
 * once. GetLibelle maps each known code to one of three forms: a translated prefix joined to a
 * reference, a translated template with placeholders filled in, or the model's own label text.
 * Unknown codes fall back to LibelleTransaction, with Libelle appended when it differs. Every
 * translation key is read from the "global" group.
 */
using System;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Account;
using Global.Core.Domains.Translations;
using Global.Core.Helpers;

namespace Global.Core.ViewModels.Transactions
{
    /// <summary>
    /// Provides an abstraction to <see cref="T:TransactionModel{TCarrier}" /> variations.
    /// </summary>
    public abstract class TransactionBaseViewModel<TModel> : ViewModelBaseOneScreenAtOnce, ITransactionViewModel
        where TModel : TransactionBaseModel
    {
        private readonly ITranslationService _translationService;

        protected TransactionBaseViewModel(TModel transactionModel, ITranslationService translationService)
        {
            
            // This must be assigned before GetLibelle runs below, because most codes read it.
            _translationService = translationService;
            Date = transactionModel.Date;
            // A missing amount yields an empty string, not a formatted zero.
            Credit = transactionModel.CreditAmount.HasValue ? transactionModel.CreditAmount.FormatAmountWithDevise() : string.Empty;
            Debit = transactionModel.DebitAmount.HasValue ? transactionModel.DebitAmount.FormatAmountWithDevise() : string.Empty;
            Libelle = GetLibelle(transactionModel);
        }

        public string Date { get; protected set; }
        public string Libelle { get; protected set; }
        public string Credit { get; protected set; }
        public string Debit { get; protected set; }

        protected string GetLibelle(TModel transactionModel)
        {
            string state;
            // A string switch matches exactly and case-sensitively, so "bet" would fall to the
            // default branch, while "griddebit" must stay lowercase.
            switch (transactionModel.Code)
            {
                case "Cashback":
                    // With key text T and reference R, the result is "T R".
                    return JoinTradIdAndString("Transactions_CashbackTransactionLabel", transactionModel.StakeReference);

                case "Bet":
                    return JoinTradIdAndString("Transactions_BetTransactionLabel", transactionModel.StakeReference);

                case "Livebet":
                    return JoinTradIdAndString("Transactions_LiveBetTransactionLabel", transactionModel.StakeReference);

                case "griddebit":
                    return JoinTradIdAndString("Transactions_BetSuper14TransactionLabel", transactionModel.Super14Reference);

                case "gridcredit":
                    return JoinTradIdAndString("Transactions_WinBetTransactionLabel", transactionModel.Super14Reference);

                // Turf codes take their reference from Message rather than StakeReference.
                case "TurfBet":
                    return JoinTradIdAndString("Transactions_BetTransactionLabel", transactionModel.Message);

                case "TurfWin":
                    return JoinTradIdAndString("Transactions_WinBetTransactionLabel", transactionModel.Message);

                case "TurfCancel":
                    return JoinTradIdAndString("Transactions_TurfBetCancelTransactionLabel", transactionModel.Message);

                case "PoolWin":
                    // Colossus templates carry an {{ID}} placeholder that is filled with
                    // RefColossus.
                    return FormatColossusLabel(transactionModel, "TransactionsColossusWin");

                case "PoolBet":
                // Both pool bet codes share one template.
                case "PoolBetFnl":
                    return FormatColossusLabel(transactionModel, "TransactionsColossusBet");

                case "PoolCshOut":
                    return FormatColossusLabel(transactionModel, "TransactionsColossusCashout");

                case "PoolVoid":
                    return FormatColossusLabel(transactionModel, "TransactionsColossusVoid");

                case "Backbet":
                case "Backlivbet":
                    return JoinTradIdAndString("Transactions_BackBetTransactionLabel", transactionModel.StakeReference);

                case "TotoCre":
                    // Toto templates are filled by replacing the literal words PRODUCT and ID.
                    return TotoLibelle(transactionModel, "TransactionsLibTotoCre");

                case "TotoBakDeb":
                    return TotoLibelle(transactionModel, "TransactionsLibTotoBakDeb");

                case "TotoDeb":
                    return TotoLibelle(transactionModel, "TransactionsLibTotoDeb");

                case "TotoBakCre":
                    return TotoLibelle(transactionModel, "TransactionsLibTotoBakCre");

                case "Archive":
                case "bonus":
                case "GameCancel":
				case "Gamecredit":
				case "Gamedebit":
                case "CasCancel":
                case "Cascredit":
                case "Casdebit":
                    // These codes show the model's label text as it is, with no translation.
                    return transactionModel.LibelleTransaction;

                case "Win":
                    // A stake reference starting with 'L' gets the live-bet win label. Any other
                    // first character gets the plain win label.
                    state = transactionModel.StakeReference[0] == 'L' 
                        ? "Transactions_WinLiveBetTransactionLabel" 
                        : "Transactions_WinBetTransactionLabel";
                    return JoinTradIdAndString(state, transactionModel.StakeReference);

                case "Boost":
                    state = transactionModel.StakeReference[0] == 'L' 
                        ? "Transactions_WinLiveBetTransactionLabel" 
                        : "Transactions_WinBetTransactionLabel";
                
                    // With BonusPercent 10, multi text M, win text W and reference R, the result
                    // is "M + 10% - W R".
                    return string.Join(" ",
                        _translationService.Get("global", "Transactions_MultiTransactionLabel"),
                            "+",
                            transactionModel.BonusPercent + "%",
                            "-",
                            _translationService.Get("global", state),
                            transactionModel.StakeReference);

                case "CashOut":
                    return JoinTradIdAndString("Transactions_PartialCashOut", transactionModel.StakeReference);

                case "FCashOut":
                    return JoinTradIdAndString("Transactions_FullCashOut", transactionModel.StakeReference);

                default:
                    // LibelleTransaction "A" with Libelle "B" gives "A - B". When Libelle is empty
                    // or equal to "A", the result is just "A".
                    var libelle = new System.Text.StringBuilder(transactionModel.LibelleTransaction);
                        if (!string.IsNullOrEmpty(transactionModel.Libelle) 
                            && transactionModel.Libelle != transactionModel.LibelleTransaction)
                            libelle.AppendFormat(" - {0}", transactionModel.Libelle);
                        return libelle.ToString();
            }
        }

        /// <summary>
        /// Joins the translated text and the message with a single space.
        /// </summary>
        private string JoinTradIdAndString(string tradId, string message) { return string.Join(" ", _translationService.Get("global", tradId), message); }

        private string TotoLibelle(TModel transactionModel, string tradId)
		{
			// Every occurrence of PRODUCT is replaced first, then every occurrence of ID, using
			// plain substring replacement.
			return _translationService.Get("global", tradId)
					.Replace("PRODUCT", transactionModel.SupertotoProduct)
					.Replace("ID", transactionModel.SupertotoBetId.ToString());
		}

        private string FormatColossusLabel(TModel transactionModel, string tradId)
        {
            // Every occurrence of {{ID}} in the translated template is replaced with RefColossus.
            return _translationService.Get("global", tradId).Replace("{{ID}}", transactionModel.RefColossus.ToString());
        }
    }
}
