using Apps.Core.Infrastructure.Mvvm;

namespace Global.Core.ViewModels.Webview
{
    /// <summary>
    /// Base view model to share code and reuse id web view
    /// </summary>
    public class SimpleBaseWebViewModel : NavigationViewModel
    {
        public string TargetUrl { get; protected set; }
        public bool NeedToReloadOnConnection { get; protected set; }
        public bool NavigationInScopeDesactivated { get; protected set; }
        /// <summary>
        /// Set by BaseWebViewModel: false on arrival, true on departure.
        /// </summary>
        public bool IsDead { get; set; }
    }
}
