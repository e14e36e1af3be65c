/*
 * Lists the available languages and changes the current one, each call async and cancellable. The
 * change takes a LanguageModel, the same type the list holds.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Global.Core.Domains.Language
{
    public interface ILanguageService
    {
        Task<List<LanguageModel>> GetLanguagesAsync(CancellationToken cancellationToken);
        Task ChangeLanguageAsync(LanguageModel language, CancellationToken cancellationToken);
    }
}
