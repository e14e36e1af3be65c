namespace Global.Core.ViewModels.Transactions
{
    /// <summary>
    /// One line of the transaction history.
    /// </summary>
    public interface ITransactionViewModel
    {
        string Date { get; }

        string Libelle { get; }

        string Credit { get; }

        string Debit { get; }
    }
}
