namespace Global.Core.Domains.Account.Documents
{
    /// <summary>
    /// The documents of a Portuguese account regulation.
    /// </summary>
    public interface IPtDocumentsProvider : IDocumentsProvider
    {
    }
}
