/*
 * Contract mapping an API carousel into flat lines, given three async id-based delegates for
 * navigating to a live event, a pre-live event and a competition.
 */
using System.Collections.ObjectModel;
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public interface IHomeCarouselBuilder
    {
        ObservableCollection<AppFlatLine> MapHomeCarousel(CarouselVm apiHomeCarouselsVm, Delegate.ExecuteActionWithIdAsync navigateToLive, Delegate.ExecuteActionWithIdAsync navigateToPreLive, Delegate.ExecuteActionWithIdAsync navigateToCompetition);
    }
}
