/*
 * Maps alerts between the web API model (AlertNotificationVm) and the app's AppAlertVm, in both
 * directions. The list overloads return a new ObservableCollection, empty when the input is null,
 * so callers can bind the result without a null check. The two-argument overload ignores each API
 * item's own IsActive. It marks an alert active when its Id is in the user's id list, and adds a
 * label translated from the item's TradId through the injected translations service.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Alert;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public class AlertBuilder : IAlertBuilder
    {
        private readonly ITranslationsService _translationService;

        public AlertBuilder(ITranslationsService translationService)
        {
            _translationService = translationService;
        }

        /// <summary>
        /// Convert to ObservableCollection&lt;AppAlertVm&gt; from List&lt;AlertNotificationVm&gt;(api)
        /// </summary>
        /// <param name="alertsFromApi"></param>
        /// <returns></returns>
        public ObservableCollection<AppAlertVm> Map(List<AlertNotificationVm> alertsFromApi)
        {
            // Created before the null check so that a null input yields an empty collection rather
            // than null.
            var returnedObservableCollection = new ObservableCollection<AppAlertVm>();
            if(alertsFromApi == null)
                return returnedObservableCollection;

            foreach(var alertApi in alertsFromApi)
            {
                // Copies Id, IsActive and Code as they are; no Label is set here, unlike the
                // two-list overload.
                returnedObservableCollection.Add(new AppAlertVm
                {
                    Id = alertApi.Id,
                    IsActive = alertApi.IsActive,
                    Code = alertApi.Code
                });
            }

            return returnedObservableCollection;
        }

        public AlertNotificationVm Map(AppAlertVm alertVm)
        {
            var returnedAlertApi = new AlertNotificationVm();
            if (alertVm == null)
                return null;

            // Only Id and IsActive go back to the API model; Code and Label are not copied.
            returnedAlertApi.Id = alertVm.Id;
            returnedAlertApi.IsActive = alertVm.IsActive;

            return returnedAlertApi;
        }

        /// <summary>
        /// Convert to ObservableCollection&lt;AppAlertVm&gt; from List&lt;AlertNotificationVm&gt;(api)
        /// </summary>
        /// <param name="alertsApi"></param>
        /// <param name="userAlertsApi"></param>
        /// <returns></returns>
        public ObservableCollection<AppAlertVm> Map(List<AlertNotificationVm> alertsApi, List<int> userAlertsApi)
        {
            var returnedObservableCollection = new ObservableCollection<AppAlertVm>();
            // A null or empty alert list returns an empty collection without looking at the user
            // list.
            if (alertsApi == null || !(alertsApi.Count > 0))
                return returnedObservableCollection;

            foreach (var alertApi in alertsApi)
            {
                // A null user list leaves every alert inactive. Example: alerts with Id 3 and 7
                // and user ids [7] give IsActive false for 3 and true for 7.
                var isActive = userAlertsApi != null && userAlertsApi.Contains(alertApi.Id);
                var translation = GetTranslation(alertApi.TradId);
                returnedObservableCollection.Add(new AppAlertVm
                {
                    Id = alertApi.Id,
                    IsActive = isActive,
                    Code = alertApi.Code,
                    Label = translation
                });
            }

            return returnedObservableCollection;
        }

        public string GetTranslation(int tradId)
        {
            return _translationService.TranslateAsync(tradId);
        }
    }
}
