/*
 * Lists the account menu entries for French accounts, each a pair of translation key and view
 * model type, in display order.
 */
using Global.Core.Domains.Account.Account;
using Global.Core.Infrastructure.Ui;
using Global.Core.ViewModels;
using Global.Core.ViewModels.Fr;
using Global.Core.ViewModels.Transactions;

namespace Global.Core.Providers
{
    /// <summary>
    /// The account menu of French accounts: transactions, documents, limits and responsible
    /// gaming.
    /// </summary>
    public class FrAccountMenuProvider : IAccountMenuProvider
    {
        /// <summary>
        /// One array is built per provider instance and the property returns that same array, so a
        /// caller that changes an element changes it for every later reader.
        /// </summary>
        private readonly RelativeView[] _relativeViews =
        {
            new RelativeView("Account_Transactions", typeof(ITransactionsViewModel)),
            new RelativeView("Account_Documents", typeof(IDocumentsViewModel)),
            new RelativeView("Account_Limits", typeof(FrLimitsViewModel)),
            new RelativeView("Account_ResponsibleGaming", typeof(AccountResponsibleGamingViewModel))
        };

        public RelativeView[] RelativeViews
        {
            get { return _relativeViews; }
        }
    }
}
