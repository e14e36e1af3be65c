using System.Threading.Tasks;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.WebApi;

namespace Sport.Apps.Core.Helpers
{
    public static class CompetitionNavigationHelper
    {
        /// <summary>
        /// Reads the competition, then opens it in the detail screen: on its long-term bets when it
        /// has nothing else, on its matches otherwise. Runs as a task of the calling view model, so
        /// the loading bar shows and errors go to its error handler.
        /// </summary>
        public static Task NavigateToCompetition(ViewModelBase viewModel, ISportApiClientProxy sportApiClientProxy, int competitionId)
        {
            return viewModel.ExecuteAsync(async cancellationToken =>
            {
                var competition = await sportApiClientProxy.GetCompetitionAsync(competitionId, cancellationToken, false);
                var viewModelType = competition != null && competition.HasOnlyOutright
                    ? typeof(SportOutrightsViewModel)
                    : typeof(SportCompetitionViewModel);
                var args = new SportNavigationArgs(competitionId, viewModelType.FullName);
                var dispatcher = MvxSingleton<IMvxMainThreadDispatcher>.Instance as IMvxViewDispatcher;
                dispatcher?.ShowViewModel(new MvxViewModelRequest(typeof(SportDetailViewModel),
                    new MvxBundle(args.ToSimplePropertyDictionary()), null, MvxRequestedBy.UserAction));
            });
        }
    }
}
