/*
 * Maps deep-link keys to view-model types, with SportDetailViewModel as the detail view model. It
 * also builds navigation arguments from a link's parameters.
 */
using System;
using Apps.Core.Infrastructure;
using Sport.Apps.Core.ViewModels;
using System.Collections.Generic;
using Sport.Apps.Core.Services;

namespace Sport.Apps.Core.Infrastructure
{
    public class SportDeepLinkProvider : ISportDeepLinkProvider, IDeepLinkProvider
    {
        private readonly Dictionary<string, Type> _map;
        private readonly Dictionary<string, Type> _detailsMap;

        public SportDeepLinkProvider()
        {
            // Both maps use the default case-sensitive ordinal string comparer, so "Home" does not
            // match "home".
            _map = new Dictionary<string, Type>() 
            {
                {"home", typeof(SportHomeViewModel)},
            };

            _detailsMap = new Dictionary<string, Type>() 
            {
                { "competition", typeof(SportCompetitionViewModel) },
                { "live", typeof(SportLiveViewModel) },
                { "event", typeof(SportMatchViewModel) },
            };
        }
        public Dictionary<string, Type> Map
        {
            get { return _map; }
        }

        public Dictionary<string, Type> DetailsMap
        {
            get { return _detailsMap; }
        }

        public Type DetailViewModelType
        {
            get { return typeof(SportDetailViewModel); }
        }

        public object GetNavigationArgs(string key, Dictionary<string, object> parameters)
        {
            // "promotion" yields null. Any other key needs "NavigationId" boxed as an int and
            // "ViewModelType" as a string. A missing entry throws KeyNotFoundException, and a
            // boxed long such as 5L throws InvalidCastException.
            if (key == "promotion") return null;
            else return
                new SportNavigationArgs()
                {
                    NavigationId = (int)(parameters["NavigationId"]),
                    ViewModelType = (string)(parameters["ViewModelType"]),
                };
        }
    }
}
