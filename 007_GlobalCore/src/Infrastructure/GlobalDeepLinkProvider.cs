/*
 * Maps deep-link keys to view model types for navigation: list keys in Map and detail keys in
 * DetailsMap, where both detail keys open PromotionViewModel. Only those two detail keys produce
 * navigation arguments, built from the link's parameters.
 */
using System;
using System.Collections.Generic;
using Apps.Core.Infrastructure;
using Global.Core.ViewModels;
using Global.Core.ViewModels.SideMenu;

namespace Global.Core.Infrastructure
{
    public class GlobalDeepLinkProvider : IGlobalDeepLinkProvider, IDeepLinkProvider
    {
        private readonly Dictionary<string, Type> _map = new Dictionary<string, Type>
        {
            {"register", typeof(RegisterViewModel)},
            {"promotions", typeof(PromotionsViewModel)}
        };

        private readonly Dictionary<string, Type> _detailsMap = new Dictionary<string, Type>
        {
            {"promotion", typeof(PromotionViewModel)},
            {"challenge", typeof(PromotionViewModel)}
        };

        public Dictionary<string, Type> Map
        {
            get { return _map; }
        }

        public Dictionary<string, Type> DetailsMap
        {
            get { return _detailsMap; }
        }

        /// <summary>
        /// The same type is returned for every detail link, whatever its key.
        /// </summary>
        public Type DetailViewModelType
        {
            get { return typeof (GlobalViewModel); }
        }

        public object GetNavigationArgs(string key, Dictionary<string, object> parameters)
        {
            // Any key other than the two detail keys yields null. Both parameters must be present
            // and hold boxed ints; otherwise the dictionary indexer throws KeyNotFoundException or
            // the unboxing cast throws InvalidCastException.
            if (key != "promotion" && key != "challenge") return null;

            return new PromotionViewModel.NavigationArgs
            {
                PromotionId = (int)parameters["PromotionId"],
                PromotionType = (int)parameters["PromotionType"]
            };
        }
    }

}
