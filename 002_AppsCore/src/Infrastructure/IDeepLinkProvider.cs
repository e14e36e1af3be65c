using System;
using System.Collections.Generic;

namespace Apps.Core.Infrastructure
{
    /// <summary>
    /// To be implemented by each application.
    /// </summary>
    public interface IDeepLinkProvider
    {
        /// <summary>
        /// The map of header path of this app.
        /// </summary>
        Dictionary<string, Type> Map { get; }

        /// <summary>
        /// The map of paths dedicated to detail screens of this app.
        /// </summary>
        Dictionary<string, Type> DetailsMap { get; }

        /// <summary>
        /// View model type used for detail paths, alongside DetailsMap.
        /// </summary>
        Type DetailViewModelType { get; }

        /// <summary>
        /// Provide navigation args for this app so that iOS and Android duplicates can be removed.
        /// </summary>
        /// <param name="key">The string used to build the parameterized path ex: 'events/_eventId'.</param>
        /// <param name="parameters">The dictionary of parameters the path internaly hold and the mvxInterfaceInclusionType associated if any.</param>
        object GetNavigationArgs(string key, Dictionary<string, object> parameters);
    }
}
