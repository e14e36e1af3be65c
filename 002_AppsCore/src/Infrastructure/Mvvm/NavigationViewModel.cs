/*
 * Base view model for navigable screens. It holds a ShellCustomization that SetShellCustomization
 * can replace. Its navigation hooks allow leaving by default and ignore incoming parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Apps.Core.Infrastructure.Mvvm
{
    public abstract class NavigationViewModel : ViewModelBase, INavigationViewModel
    {
        protected NavigationViewModel()
        {
            // Every navigation view model starts with this fixed default until a subclass or
            // caller replaces it.
            ShellCustomization = new ShellCustomization(false, false, false, false, false, false, false, null, true, false, false, false, false);
        }

        public ShellCustomization ShellCustomization { get; protected set; }

        public virtual async Task<bool> OnNavigatingFromAsync()
        {
            return await Task.FromResult(true);
        }

        public virtual void OnNavigatedTo(IDictionary<string, string> requestParams)
        {
            
        }

        public void SetShellCustomization(ShellCustomization shellCustomization)
        {
            ShellCustomization = shellCustomization;
        }
    }
}
