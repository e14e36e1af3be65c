/*
 * Contract mapping API alert notifications to app alert view models, optionally together with the
 * user's int alert ids, and mapping one app alert back to the API type.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Sport.Apps.Core.Vm.Alert;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public interface IAlertBuilder
    {
        ObservableCollection<AppAlertVm> Map(List<AlertNotificationVm> alertsFromApi);
        ObservableCollection<AppAlertVm> Map(List<AlertNotificationVm> alertsApi, List<int> userAlertsApi);
        AlertNotificationVm Map(AppAlertVm alertVm);
    }
}
