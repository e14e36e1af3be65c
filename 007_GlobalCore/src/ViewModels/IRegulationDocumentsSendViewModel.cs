using Global.Core.ViewModels.Documents;

namespace Global.Core.ViewModels
{
    /// <summary>
    /// Sends the documents of an account regulation, opened with the regulation token.
    /// </summary>
    public interface IRegulationDocumentsSendViewModel : IDocumentsSendViewModel
    {
        string RegulationToken { get; }
    }
}
