/*
 * Contract mapping API live summaries to lite live view models, either singly, as a list, or as an
 * AppLivesVm with a forHome flag; despite the Async suffix, each member returns its result
 * directly rather than a task.
 */
using System.Collections.Generic;
using Sport.Apps.Core.Vm.Live;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public interface ILiveEventBuilder
    {
        AppLiveLiteVm MapApiEventToAppLiveLiteVmAsync(LiveResumeVm eventFromApi);
        List<AppLiveLiteVm> MapApiEventsToAppLiveLiteVmAsync(IEnumerable<LiveResumeVm> liveEventsFromApi);
        AppLivesVm MapApiEventsToAppLivesVmAsync(IEnumerable<LiveResumeVm> liveEventsFromApi, bool forHome);
    }
}
