/*
 * Wraps Google Tag Manager: an awaitable initialization taking the app language, plus
 * fire-and-forget pushes of the language and of screen names by view model type or path.
 */
using System;
using System.Threading.Tasks;

namespace Apps.Core.Infrastructure
{
    public interface IGoogleTagManagerService
    {
        Task InitializeAsync(string appLanguage);

        void PushAppLanguageFireAndForget(string appLanguage);

        void PushScreenNameEventForFireAndForget(Type viewModelType);

        void PushScreenNameEventForFireAndForget(string path);
    }
}
