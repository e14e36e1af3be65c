/*
 * Exposes the current language as a read-only model; IUserContext inherits it.
 */
using Global.Core.Domains.Language;

namespace Global.Core.Domains.Auth
{
    public interface IContextLanguage
    {
        LanguageModel Language { get; }
    }
}
