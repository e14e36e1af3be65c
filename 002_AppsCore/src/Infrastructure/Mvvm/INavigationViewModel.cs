/*
 * Navigation hooks for a view model: it receives request parameters on arrival, answers with a
 * boolean asynchronously when navigated away from, and exposes a shell customization.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Apps.Core.Infrastructure.Mvvm
{
    /// <summary>
    /// Experimental
    /// </summary>
    public interface INavigationViewModel
    {
        void OnNavigatedTo(IDictionary<string, string> requestParams);

        Task<bool> OnNavigatingFromAsync();

        ShellCustomization ShellCustomization { get; }
    }
}
