using System;

using Global.Core.Infrastructure;

using Sport.Apps.Core.ViewModels;

namespace Sport.Apps.Core.Infrastructure
{
    /// <summary>
    /// Sport product specification of IMainViewModelPovider 
    /// </summary>
    public class SportMainViewModelProvider : IMainViewModelProvider
    {
        /// <summary>
        /// Fixed at construction, and the private setter keeps the type from being reassigned from
        /// outside.
        /// </summary>
        public SportMainViewModelProvider()
        {
            this.MainViewModelType = typeof(SportMainViewModel);
        }

        /// <summary>
        /// Gets main view model type for Sport product
        /// </summary>
        public Type MainViewModelType { get; private set; }
    }
}
